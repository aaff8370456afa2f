/*
 * Narrows the shared reader protocol rules to what this instrument and the session's current plate
 * allow. Most queries read the current session's protocol, plate layout and default plate
 * template, so a session with a protocol and a layout should be set before calling them.
 * Instrument limits come from the InstrumentCapability built in the constructor, and the well fill
 * limit comes from CapabilityKnowledge. Several overrides call the base version first and then
 * only tighten its answer. PreExecutionProtocolCheck validates a protocol before a run, adding
 * errors to the caller's list, and GetPreExecutionCheckRequest describes what to ask the
 * instrument before that run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brimerel.MIP.Platform.Domain;
using Brimerel.MIP.Reader.Domain;
using Brimerel.MIP.Reader.VarioskanFlash.Domain.Resources;

namespace Brimerel.MIP.Reader.VarioskanFlash.Domain
{
    /// <summary>
    /// Specific rules for the Varioskan Flash.
    /// </summary>
    public partial class ProtocolRules : ReaderProtocolRules
    {
        #region Constants

        /// <summary>
        /// Minimum number of wells for measurement groups
        /// </summary>
        private const int MINIMUM_MEASURE_GROUP_SIZE = 1;

        /// <summary>
        /// The points Z
        /// </summary>
        private const int WELL_POINTS_Z = 1;

        #endregion Constants

        #region Constructors

        /// <summary>
        /// Both members assigned here are needed later: InstrumentCapability supplies the
        /// measurement methods and dispenser volume ranges for the session's instrument, and
        /// CapabilityKnowledge supplies the well fill limit used when capping dispense volumes.
        /// </summary>
        public ProtocolRules(Session session) : base(session)
        {
            this.CapabilityKnowledge = new ProtocolCapabilityKnowledge();
            this.InstrumentCapability = new InstrumentCapability(session.Instrument);
        }

        #endregion Constructors

        #region Public methods

        /// <summary>
        /// Determines whether the TRF bottom reading selection is visible.
        /// </summary>
        public bool IsTRFBottomReadingSelectionVisible
        {
            get
            {
                // True only when the instrument's available measurement methods include
                // fluorometry; the protocol itself is not consulted.
                return InstrumentCapability.AvailableMeasurementMethods.IsMeasurementMethodIncluded(MeasurementMethods.Fluorometry);
            }
        }

        /// <summary>
        /// Determines if the protocol is specific to optics with a max of Precision Plates. 
        /// This is checked by default by the parent class first, then we need to 
        /// check the number of wells for this product.
        /// </summary>
        /// <returns></returns>
        public override bool IsOpticsSelectable()
        {
            bool isOpticsSelectable = false;

            // The base result decides first, and the well count can only turn a true result into
            // false, never the other way.
            isOpticsSelectable = base.IsOpticsSelectable();

            if (isOpticsSelectable == true)
            {
                // Need to check what we can do with plate
                if (this.GetNumberOfWellsInPlate() >= 1536)
                {
                    isOpticsSelectable = false;
                }
            }

            return isOpticsSelectable;
        }

        /// <summary>
        /// Check if current session has any bottom optics measurements in any step
        /// </summary>
        /// <returns></returns>
        public override bool IsBottomOpticsMeasurementsInCurrentProtocol()
        {
            // A missing session, protocol or step list gives false rather than an exception.
            if (CurrentSession != null && CurrentSession.Protocol != null && CurrentSession.Protocol.ProtocolSteps != null)
            {
                // A step counts only if it reports itself as a measurement step, is a
                // MeasurementStep instance and reads from the bottom; the type test comes before
                // the cast, so the cast cannot yield null.
                if (CurrentSession.Protocol.ProtocolSteps.Any(s => s.IsMeasurementStep() && s is MeasurementStep && (s as MeasurementStep).IsBottomReading()))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Get possible steps depending on number of wells
        /// </summary>
        /// <returns></returns>
        public override IEnumerable<StepType> GetAvailableStepTypes()
        {
            var availableStepTypes = base.GetAvailableStepTypes();
            // With no session or no plate layout, the base list is returned unfiltered.
            var plateLayout = CurrentSession == null ? null : CurrentSession.PlateLayout;

            if (plateLayout == null)
            {
                return availableStepTypes;
            }

            // Where is lazy, so IsStepSupportedByPlateTemplate runs each time the result is
            // enumerated, always against the layout captured on the line above.
            return availableStepTypes.Where(x => IsStepSupportedByPlateTemplate(x, plateLayout));
        }

        /// <summary>
        /// Gets the kinetic loop limits for the values specific to this instrument.
        /// </summary>
        /// <param name="min">The kinetic loop minimum.</param>
        /// <param name="max">The kinetic loop maximum.</param>
        public override void GetKineticLoopLimits(out int min, out int max)
        {
            // These limits come from shared UI constants and do not depend on the session, plate
            // or instrument.
            min = CommonConst.MINIMUM_KINETIC_LOOP_COUNT_UI;
            max = CommonConst.MAXIMUM_KINETIC_LOOP_COUNT_UI;
        }

        /// <summary>
        /// Gets the well count limits for this instrument.
        /// The max is the number of wells in the plate
        /// The min is the minimum measurement group size
        /// </summary>
        /// <param name="min"></param>
        /// <param name="max"></param>
        public override void GetWellCountLimits(out int min, out int max)
        {
            min = MINIMUM_MEASURE_GROUP_SIZE;

            // Session, layout and default template are used without null checks, so this throws
            // when any is missing; a 96-well template gives a range of 1 to 96.
            max = CurrentSession.PlateLayout.DefaultPlateTemplate.WellCount;
        }

        /// <summary>
        /// Returns WellInterval value in centi seconds.
        /// </summary>
        /// <returns></returns>
        public override int GetWellIntervalCentiseconds()
        {
            // Needs both a session and a protocol; the conversion to centiseconds is delegated to
            // ToCentiSeconds.
            return this.ToCentiSeconds(this.CurrentSession.Protocol.WellInterval);
        }

        /// <summary>
        /// Returns a list of available shake speeds in rpm
        /// </summary>
        /// <returns></returns>
        public override IList<int> GetAvailableShakeSpeedsRpm(int? force)
        {
            // A micro drop template is treated as 96 wells for shaking whatever its real well
            // count.
            int wellCount = IsMicroDropTemplate ? 96 : GetNumberOfWellsInPlate();
            // A null force is passed through for the base conversion to interpret before the speed
            // lookup.
            ShakingForce? requestedForce = base.ToShakingForce(force);
            return ShakeAmplitudeCalculator.GetAvailableShakeSpeedsRpm(wellCount, requestedForce);
        }

        /// <summary>
        /// Check which shake force selections are selectable.
        /// </summary>
        /// <param name="shakeSpeedRPM"></param>
        /// <param name="isLowSelectable"></param>
        /// <param name="isMediumSelectable"></param>
        /// <param name="isHighSelectable"></param>
        public override bool GetAvailableShakeForceSelections(int shakeSpeedRPM, out bool isLowSelectable, out bool isMediumSelectable, out bool isHighSelectable)
        {
            // isLowSelectable, isMediumSelectable, isHighSelectable are false from default initializer, so base call is needed.
            bool rv = ShakeAmplitudeCalculator.GetAvailableShakeForceSelections(IsMicroDropTemplate ? 96 : GetNumberOfWellsInPlate(), shakeSpeedRPM, out isLowSelectable, out isMediumSelectable, out isHighSelectable);
            // The calculator fills the three flags first, and the base call may then adjust them
            // by reference using the product id and plate template; the returned value stays the
            // calculator's result regardless of the base adjustment.
            base.GetAvailableShakeForceSelections(CurrentSession.Instrument.InstrumentType.ProductId, CurrentSession.PlateLayout.DefaultPlateTemplate, ref isLowSelectable, ref isMediumSelectable, ref isHighSelectable);
            return rv;
        }

        /// <summary>
        /// Gets the dispense volume limits [nl]
        /// </summary>
        /// <param name="dispenser"></param>
        /// <param name="min"></param>
        /// <param name="max"></param>
        /// <param name="stepId">protocol step id</param>
        /// <returns></returns>
        public override bool GetDispenseVolumeLimits(uint dispenser, out uint min, out uint max, Guid stepId = default(Guid))
        {
            uint absoluteMax = 0;
            uint absoluteMin = 0;
            // The out values are assigned before the result is checked, so callers get usable
            // limits even when false is returned.
            bool rv = GetAbsoluteDispenseVolumeLimits(dispenser, out absoluteMin, out absoluteMax);
            // This throws when there is no session, layout or template, even if the instrument
            // lookup already failed.
            uint wellMax = GetMaximumDispenseVolumeFromWell();

            min = absoluteMin;
            // The cap is the smaller of the instrument maximum and the well-derived maximum; an
            // instrument range of 1000 to 20000 with a well maximum of 40000 gives 20000.
            max = Math.Min(absoluteMax, wellMax);

            if (!rv)
            {
                return false;
            }

            // For a known dispense step, limit to the free volume left in the well
            if (stepId != default(Guid) && CurrentSession != null && CurrentSession.Protocol != null)
            {
                var step = CurrentSession.Protocol.GetStep(stepId);
                if (step != null && step.Type == StepType.Dispense)
                {
                    DispenseStep dispenseStep = step as DispenseStep;
                    if (dispenseStep != null)
                    {
                        // The free volume depends on the other dispenses in the session and on the
                        // well fill limit, so the cap tightens as earlier steps add liquid.
                        uint freeVolume = CumulativeDispenseCalculator.GetFreeVolume(CurrentSession, CapabilityKnowledge.WellMaxFillLimit, dispenseStep);
                        max = Math.Min(max, freeVolume);
                        // Keeps min from ever exceeding max: with a minimum of 1000 and only 500
                        // free, both limits become 500.
                        min = Math.Min(max, min);
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Get dispense absolute volume range 
        /// </summary>
        /// <param name="dispenser">dispenser number</param>
        /// <param name="min">min volume</param>
        /// <param name="max">max volume</param>
        /// <returns></returns>
        public override bool GetAbsoluteDispenseVolumeLimits(uint dispenser, out uint min, out uint max)
        {
            int inst_min;
            int inst_max;

            // The dispenser number is cast to int for the instrument query, and the instrument's
            // signed limits are cast back to uint.
            bool rv = InstrumentCapability.GetDispensingVolumeRange((int)dispenser, out inst_min, out inst_max);

            if (rv)
            {
                min = (uint)inst_min;
                max = (uint)inst_max;
                return rv;
            }

            // When the instrument has no range for this dispenser, the limits are left wide open
            // and the false result tells the caller they are not real limits.
            min = uint.MinValue;
            max = (uint)int.MaxValue;

            return rv;
        }

        /// <summary>
        /// Gets the maximum dispense volume from well
        /// </summary>
        /// <returns></returns>
        public override uint GetMaximumDispenseVolumeFromWell()
        {
            if (CurrentSession == null || CurrentSession.PlateLayout == null 
                || CurrentSession.PlateLayout.DefaultPlateTemplate == null)
            {
                throw new Exception("Current session not set or platelayout does not exist");
            }

            // result = wellVolume * 0.8
            return ((uint) CurrentSession.PlateLayout.DefaultPlateTemplate.WellVolume * CommonConst.DISPENSING_WELL_VOLUME_LIMIT_PERCENT) / 100;
        }

        /// <summary>
        /// Helper function that checks if the tip position is valid (depending on the dispenser serial number)
        /// </summary>
        /// <param name="dispenser">Dispenser serial [1, 2]</param>
        /// <param name="dispenseStep">Protocol step</param>
        /// <param name="acceptDefaultPositions">Should the function accept default dispenser position</param>
        /// <returns></returns>
        public override bool IsValidTipPosition(uint dispenser, IProtocolStep dispenseStep, bool acceptDefaultPositions = true)
        {
            var currentStep = dispenseStep as DispenseStep;
            // A null step also fails this type test, so null raises an ArgumentException too.
            if (!(dispenseStep is DispenseStep))
            {
                throw new ArgumentException("Step is not dispense step");
            }

            DispenserTipPosition position = currentStep.Position;
            // Only the step's tip position is passed on; validation itself happens in the overload
            // taking a DispenserTipPosition.
            return this.IsValidTipPosition(dispenser, position, acceptDefaultPositions);
        }

        /// <summary>
        /// Determines whether dispense step is able to have measurement iteration limits
        /// </summary>
        /// <param name="stepId">dispense step id</param>
        /// <param name="mustHaveMeasurement">checks if loop has measurement as sub child as well</param>
        /// <returns>returns true if dispense step can have measurement iterations</returns>
        public override bool CanDispenseStepHaveMeasurementIteration(Guid stepId, bool mustHaveMeasurement = false)
        {
            bool result = false;

            if (CurrentSession != null && CurrentSession.Protocol != null)
            {
                var step = CurrentSession.Protocol.GetStep(stepId);
                if (step != null && step.Type == StepType.Dispense)
                {
                    DispenseStep dispenseStep = step as DispenseStep;
                    // A dispense step outside any kinetic loop never qualifies, whatever
                    // mustHaveMeasurement is.
                    if (dispenseStep != null && dispenseStep.IsInsideKineticLoop())
                    {
                        if (mustHaveMeasurement)
                        {
                            // Only the kinetic loop found by GetAncestor is searched for
                            // measurements.
                            var kineticLoopStep = dispenseStep.GetAncestor(StepType.KineticLoop, true) as KineticLoopStep;
                            if (kineticLoopStep != null)
                            {
                                List<Step> childSteps = new List<Step>();
                                CurrentSession.Protocol.GetChildren(kineticLoopStep, childSteps, true, true, false);
                                // Any descendant whose step type is a measurement type is enough
                                // to qualify.
                                result = childSteps.Any(c => c.Type.IsMeasurementStepType());
                            }
                        }
                        else
                        {
                            result = true;
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Returns measurement iteration limits that are available in the dispenser step
        /// </summary>
        /// <param name="stepId">dispense step id</param>
        /// <param name="min">min number of measurement iterations</param>
        /// <param name="max">max number of measurement iterations</param>
        /// <param name="mustHaveMeasurement">checks if loop has measurement as sub child as well</param>
        /// <returns>returns true if limits are valid</returns>
        public override bool GetDispenseStepMeasurementIterationLimits(Guid stepId, out uint min, out uint max,
            bool mustHaveMeasurement = false)
        {
            // The minimum is always one iteration, even when false is returned.
            min = 1;

            if (CurrentSession != null && CurrentSession.Protocol != null)
            {
                var step = CurrentSession.Protocol.GetStep(stepId);
                if (step != null && step.Type == StepType.Dispense)
                {
                    DispenseStep dispenseStep = step as DispenseStep;
                    if (dispenseStep != null && dispenseStep.IsInsideKineticLoop())
                    {
                        var kineticLoopStep = dispenseStep.GetAncestor(StepType.KineticLoop, true) as KineticLoopStep;
                        if (kineticLoopStep != null)
                        {
                            // A loop bounded by total duration has no fixed iteration count, so no
                            // limits are given for it; only a loop with a loop count and no total
                            // duration produces a maximum.
                            if (!kineticLoopStep.TotalDuration.HasValue)
                            {
                                if (kineticLoopStep.LoopCount.HasValue)
                                {
                                    if (mustHaveMeasurement)
                                    {
                                        List<Step> childSteps = new List<Step>();
                                        CurrentSession.Protocol.GetChildren(kineticLoopStep, childSteps, true, true, false);
                                        if (childSteps.Any(c => c.Type.IsMeasurementStepType()))
                                        {
                                            // For a loop count of 10 the limits are 1 to 10.
                                            max = (uint)kineticLoopStep.LoopCount.Value;
                                            return true;
                                        }
                                    }
                                    else
                                    {
                                        max = (uint)kineticLoopStep.LoopCount.Value;
                                        return true;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Every path that does not find a usable loop count ends here with max 0 and false.
            max = 0;
            return false;
        }

        /// <inheritdoc />
        public override bool PreExecutionProtocolCheck(bool checkPlateBeforeExecution, List<PreExecutionInformation> errors)
        {
            // Errors go into the caller's list; runApp starts from the base result and is only
            // ever set to false afterwards, so a base failure cannot be undone by the checks
            // below.
            bool runApp = base.PreExecutionProtocolCheck(checkPlateBeforeExecution, errors);

            var currentSession = CurrentSession;
            if (currentSession != null)
            {
                if (currentSession.Protocol == null)
                {
                    throw new Exception("Session must have protocol");
                }

                var protocol = currentSession.Protocol;
                if (protocol.HasDispenseSteps())
                {
                    // Protocols with dispense steps need the plate check before execution; without
                    // it an error is added, but checking continues.
                    if (!checkPlateBeforeExecution)
                    {
                        PreExecutionInformation error = new PreExecutionInformation(PreExecutionInformationType.Error);
                        error.Message = VarioskanFlash_Domain.RulesErrorPlateCheckNotSet;
                        errors.Add(error);
                        runApp = false;
                    }

                    var dispenseSteps = protocol.GetDispenseSteps();
                    // Maps each dispenser number to the first tip position seen for it, so every
                    // later dispense step must agree with that mapping.
                    var tipPositionPerDispense = new Dictionary<int, DispenserTipPosition>();
                    foreach (var dispenseStep in dispenseSteps)
                    {
                        if (tipPositionPerDispense.ContainsKey(dispenseStep.Dispenser))
                        {
                            // Dispenser 1 at position A twice is accepted; dispenser 1 at A and
                            // then at B is reported as ambiguous.
                            if (tipPositionPerDispense[dispenseStep.Dispenser] == dispenseStep.Position)
                            {
                                // Same position is ok
                                continue;
                            }
                            else
                            {
                                PreExecutionInformation error = new PreExecutionInformation(PreExecutionInformationType.Error);
                                error.Message = string.Format(VarioskanFlash_Domain.RulesErrorTipPositionAmbiguous, dispenseStep.Name, dispenseStep.Dispenser);
                                errors.Add(error);
                                runApp = false;
                                break;
                            }
                        }
                        else if(tipPositionPerDispense.ContainsValue(dispenseStep.Position))
                        {
                            PreExecutionInformation error = new PreExecutionInformation(PreExecutionInformationType.Error);
                            error.Message = string.Format(VarioskanFlash_Domain.RulesErrorTipsInSamePosition, dispenseStep.Name, dispenseStep.Dispenser);
                            errors.Add(error);
                            runApp = false;
                            // Both tip checks stop at the first conflict, so at most one tip
                            // position error is added.
                            break;
                        }

                        // Reached only for a dispenser not yet in the map, because matching
                        // positions continue and conflicts break.
                        tipPositionPerDispense[dispenseStep.Dispenser] = dispenseStep.Position;
                    }
                }

                // The three PLC checks run independently and do not stop early, so up to three PLC
                // errors can be added together.
                if (IsPlcSelected())
                {
                    if (!IsPlcPlateTemplateValid())
                    {
                        PreExecutionInformation error = new PreExecutionInformation(PreExecutionInformationType.Error);
                        error.Message = VarioskanFlash_Domain.RulesErrorPlcTemplateNotValid;
                        errors.Add(error);
                        runApp = false;
                    }

                    if (protocol.IsLoopWithMultipleDispenses())
                    {
                        PreExecutionInformation error = new PreExecutionInformation(PreExecutionInformationType.Error);
                        error.Message = VarioskanFlash_Domain.RulesErrorPlcMultipleDispense;
                        errors.Add(error);
                        runApp = false;
                    }

                    if (!CheckPlcBlanks())
                    {
                        PreExecutionInformation error = new PreExecutionInformation(PreExecutionInformationType.Error);
                        error.Message = VarioskanFlash_Domain.RulesErrorPlcBlankNeeded;
                        errors.Add(error);
                        runApp = false;
                    }
                }

                if (protocol.WellInterval != null)
                {
                    // A well interval that converts to zero centiseconds disables the block
                    // interval comparison.
                    int wellInterval = ToCentiSeconds(protocol.WellInterval);
                    if (wellInterval > 0)
                    {
                        // Only the steps in ProtocolSteps that are well loops over a single well
                        // with a block interval set are compared.
                        foreach (WellLoopStep wellLoop in protocol.ProtocolSteps.Where(x => x.Type == StepType.WellLoop).Select(x => x as WellLoopStep).Where(
                            x => x.WellCount.HasValue && x.WellCount.Value == 1 && x.BlockInterval.HasValue))
                        {
                            int intervalOfBlockCs = ToCentiSeconds(wellLoop.BlockInterval);
                            // A zero block interval is ignored; otherwise it must match the well
                            // interval, so 50 against 100 centiseconds is an error, and only the
                            // first mismatch is reported.
                            if (intervalOfBlockCs > 0 && intervalOfBlockCs != wellInterval)
                            {
                                PreExecutionInformation error = new PreExecutionInformation(PreExecutionInformationType.Error);
                                error.Message = VarioskanFlash_Domain.RulesErrorWellIntervalBlockIntervalInconsistent;
                                errors.Add(error);
                                runApp = false;
                                break;
                            }
                        }
                    }
                }

                return runApp;
            }

            // Without a session nothing is added to the errors and the run is refused.
            return false;
        }

        /// <inheritdoc />
        public override PreExecutionCheckRequest GetPreExecutionCheckRequest(bool checkPlateBeforeExecution)
        {
            var currentSession = CurrentSession;
            if (currentSession != null)
            {
                if (currentSession.Protocol == null)
                {
                    // Unlike the missing-session case, which returns null, a session without a
                    // protocol or template throws.
                    throw new Exception("Session must have protocol");
                }

                if (currentSession.PlateLayout == null || currentSession.PlateLayout.DefaultPlateTemplate == null)
                {
                    throw new Exception("Session must have plate layout and default plate template.");
                }

                var protocol = currentSession.Protocol;
                var data = new PreExecutionCheckRequest();
                // Measurement methods and the tray code are always requested, whatever the
                // protocol contains.
                data.AskMeasurementMethods = true;

                data.CheckPlateSensing = checkPlateBeforeExecution;

                uint plateAcceleration = currentSession.PlateLayout.DefaultPlateTemplate.GetPlateAcceleration(currentSession.Instrument.InstrumentType.ProductId);
                // Plate move parameters are set only when the template has a nonzero acceleration
                // for this product or the protocol uses a settle delay; with neither, they keep
                // the request's defaults.
                if (plateAcceleration > 0 || protocol.UseSettleDelay)
                {
                    data.SetPlateMoveParameters = true;
                    data.PlateAcceleration = plateAcceleration;

                    if (protocol.UseSettleDelay)
                    {
                        // The template's settle delay is sent in centiseconds, and zero is sent
                        // when only the acceleration triggered the plate move parameters.
                        data.SettleDelay = (uint)this.ToCentiSeconds(currentSession.PlateLayout.DefaultPlateTemplate.GetSettleDelay());
                    }
                    else
                    {
                        data.SettleDelay = 0;
                    }
                }

                data.AskTrayCode = true;
                if (protocol.HasDispenseSteps())
                {
                    // Dispenser report and primed dispensers are requested only when the protocol
                    // has dispense steps.
                    data.AskDispenserReport = true;
                    data.AskPrimedDispensers = true;
                }

                bool hasFilter, hasEnergyTransfer;
                // Without a luminometric measurement, both lumino flags keep their default values
                // instead of being set to false here.
                if (protocol.HasLuminometricMeasurement(out hasEnergyTransfer, out hasFilter))
                {
                    data.AskLuminoFilters = hasFilter;
                    data.AskLuminoModuleReport = hasEnergyTransfer;
                }

                return data;
            }

            // A missing session yields null rather than an exception, so callers must handle a
            // null request.
            return null;
        }

        #endregion  // Public methods
    }
}
