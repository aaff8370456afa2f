using System;
using System.Collections.Generic;
using System.Linq;
using Brimerel.MIP.Platform.Domain;
using Brimerel.MIP.Reader.Domain;
using ValidationError = Brimerel.MIP.Platform.Domain.ValidationError;

namespace Brimerel.MIP.Reader.VarioskanFlash.Domain
{
    using ResourcesVF = Resources.VarioskanFlash_Domain;

    /// <summary>
    /// Provide common rules for measurement classes.
    /// </summary>
    public partial class ProtocolRules : ReaderProtocolRules
    {
        /// <summary>
        /// Validates a defined Protocol before execution.
        /// </summary>
        /// <param name="actualInstrument">Instrument to be used.</param>
        /// <param name="checkPlateBeforeExecution">Value indicating whether things relating to the plate specifically should be checked.</param>
        /// <param name="errors">List of validation errors.</param>
        /// <returns><c>true</c> if the protocol is valid; otherwise, <c>false</c>.</returns>
        public override bool PreExecutionValidate(IInstrument actualInstrument, bool checkPlateBeforeExecution, List<PreExecutionInformation> errors)
        {
            // The plate and waste-well checks run only on request, so validation can happen with
            // no plate loaded. Each check stops at the first failure and adds exactly one error.
            if (checkPlateBeforeExecution)
            {
                if (!actualInstrument.IsPlateIn)
                {
                    var error = new PreExecutionInformation(PreExecutionInformationType.Error)
                    {
                        Message = ResourcesVF.RulesErrorPlateNotIn
                    };
                    errors.Add(error);

                    return false;
                }

                if (!actualInstrument.IsWasteWellsInserted)
                {
                    var error = new PreExecutionInformation(PreExecutionInformationType.Error)
                    {
                        Message = ResourcesVF.RulesErrorNoWasteWells
                    };
                    errors.Add(error);

                    return false;
                }
            }

            // The methods and technology types are fetched once and reused for every measurement
            // step, rather than queried again for each step.
            var cachedMethods = this.CurrentSession.Instrument.GetMeasurementMethods();
            var cachedTypes = this.CurrentSession.Instrument.GetMeasurementTechnologyTypes();
            foreach (MeasurementStep measurement in this.CurrentSession.Protocol.ProtocolSteps.Where(
                s => s.IsMeasurementStep()))
            {
                // The first step lacking its method or technology stops validation. The message
                // names that step only.
                if (!measurement.Validate(cachedMethods, cachedTypes))
                {
                    var error = new PreExecutionInformation(PreExecutionInformationType.Error)
                    {
                        Message = string.Format(ResourcesVF.RulesErrorMeasureMethodOrTechnologyMissing, measurement.Name)
                    };
                    errors.Add(error);

                    return false;
                }
            }

            bool hasLuminosity, hasFilterBasedMeasurement;
            // The two flags are read whenever the call returns true. A protocol with no
            // luminometric measurement skips both the calibration check and the filter check.
            if (this.CurrentSession.Protocol.HasLuminometricMeasurement(out hasLuminosity, out hasFilterBasedMeasurement))
            {
                // Check whether luminescence reading is o.k. (calibrated)
                if (hasLuminosity && !this.CurrentSession.Instrument.IsLuminoModuleCalibrated())
                {
                    var error = new PreExecutionInformation(PreExecutionInformationType.Error)
                    {
                        Message = ResourcesVF.RulesErrorLuminoModuleNotCalibrated
                    };
                    errors.Add(error);

                    return false;
                }

                // Check whether all used filters are calibrated
                if (hasFilterBasedMeasurement)
                {
                    var filters = this.CurrentSession.Instrument.GetLuminoFilters();
                    foreach (var luminoFilter in this.CurrentSession.Protocol.GetLuminoFilters())
                    {
                        // Every filter the protocol uses must correspond to at least one filter
                        // fitted in the instrument. Filters in the instrument that the protocol
                        // does not use are ignored.
                        if (!filters.Any(f => luminoFilter.IsCorresponding(f)))
                        {
                            var error = new PreExecutionInformation(PreExecutionInformationType.Error)
                                {
                                    Message = ResourcesVF.RulesErrorLuminoFilterMissingFromInstrument
                                };
                            errors.Add(error);
                            return false;
                        }
                    }
                }
            }

            // A tray code of byte.MaxValue is treated as a universal tray with no adapters. This
            // is rejected before any adapter lookup, because that lookup would have nothing to
            // match.
            if (actualInstrument.PlateTrayCode == byte.MaxValue)
            {
                var error = new PreExecutionInformation(PreExecutionInformationType.Error)
                {
                    Message = ResourcesVF.RulesErrorUniversalTrayWithNoAdapters
                };
                errors.Add(error);

                return false;
            }

            // check tips if any dispensing is done
            var protocol = this.CurrentSession.Protocol;

            // The dispense steps are enumerated more than once below, first for Any and then for
            // the loop. Both passes must yield the same sequence.
            IEnumerable<DispenseStep> dispenseSteps = protocol.GetDispenseSteps();
            bool hasDispenseSteps = dispenseSteps.Any();
            bool hasBottomMeasurement = protocol.HasBottomOpticsMeasurement();

            // platform check only if we are using different trays than the Simulator
            // If this Instrument is a simulator and the tray is the test (333) tray, skip the checks.
            if (actualInstrument.PlateTrayCode != CommonConst.SIMULATOR_PLATE_ADAPTER || !this.CurrentSession.Instrument.IsSimulator)
            {
                // Adapter and plate checks are skipped only when the simulator is combined with
                // tray code 333. A real instrument with code 333, or the simulator with any other
                // tray, is still checked.
                PlateAdapter adapter = this.CurrentSession.Instrument.GetPlateAdapter();
                if (adapter == null)
                {
                    var error = new PreExecutionInformation(PreExecutionInformationType.Error)
                    {
                        Message = ResourcesVF.RulesErrorNoAdapterInInstrument
                    };
                    errors.Add(error);
                    return false;
                }

                // check if dispense capability for the tray is set if dispenses are used
                if (hasDispenseSteps && !adapter.SupportsDispensing)
                {
                    var error = new PreExecutionInformation(PreExecutionInformationType.Error)
                    {
                        Message = ResourcesVF.RulesErrorAdapterDoesNotSupportDispensing
                    };
                    errors.Add(error);
                    return false;
                }

                // Plates are matched to the adapter by template Id only. A set makes each lookup
                // constant-time, and duplicate template Ids collapse harmlessly.
                HashSet<Guid> adapterPlateIds = new HashSet<Guid>(adapter.PlateTemplates.Select(t => t.Id));

                // Every plate in the layout must fit the adapter. The first plate that fails ends
                // validation, so the reported error refers to that plate only.
                foreach (PlateTemplate t in this.CurrentSession.PlateLayout.Plates.Select(p => p.PlateTemplate).ToList())
                {
                    if (!adapterPlateIds.Contains(t.Id))
                    {
                        var error = new PreExecutionInformation(PreExecutionInformationType.Error)
                        {
                            Message = ResourcesVF.RulesErrorAdapterNotCompatibleWithPlate
                        };
                        errors.Add(error);
                        return false;
                    }

                    // bottom optics distance out of plate range
                    if (hasBottomMeasurement)
                    {
                        // Distance is plate height plus the adapter's tray height minus well
                        // depth. For example, 14.0 + 10.0 - 10.8 = 13.2, which is below 14.4 and
                        // is rejected. 14.0 + 12.0 - 10.8 = 15.2 lies inside 14.4..29.2 and
                        // passes. Both bounds are inclusive.
                        decimal distanceFromOptics = (t.PhysicalSizeZ + adapter.TrayZHeight) - t.WellDepth;
                        if (distanceFromOptics < CommonConst.MINIMUM_DISTANCE_TO_BOTTOM_OPTICS_MM)
                        {
                            var error = new PreExecutionInformation(PreExecutionInformationType.Error)
                                {
                                    Message = ResourcesVF.RulesErrorTooCloseBottomOptics
                                };
                            errors.Add(error);
                            return false;
                        }

                        if (distanceFromOptics > CommonConst.MAXIMUM_DISTANCE_TO_BOTTOM_OPTICS_MM)
                        {
                            var error = new PreExecutionInformation(PreExecutionInformationType.Error)
                            {
                                Message = ResourcesVF.RulesErrorTooFarFromBottomOptics
                            };
                            errors.Add(error);
                            return false;
                        }

                        // hardcoded check, shouldn't check if the plate is supported, it does not help the user
                        if (t.GetWellCount() >= 1536)
                        {
                            var error = new PreExecutionInformation(PreExecutionInformationType.Error)
                            {
                                Message = ResourcesVF.RulesErrorBottomOpticsNotSelectable
                            };
                            errors.Add(error);
                            return false;
                        }
                    }

                    // Dispensing must be supported by both the adapter, checked earlier, and each
                    // plate template. This check only applies when the protocol contains dispense
                    // steps.
                    if (hasDispenseSteps && !t.CanDispense())
                    {
                        var error = new PreExecutionInformation(PreExecutionInformationType.Error)
                        {
                            Message = ResourcesVF.RulesErrorPlateDoesNotSupportDispensing
                        };
                        errors.Add(error);
                        return false;
                    }
                }
            }

            // check dependences
            if (hasDispenseSteps)
            {
                // Check if a dispenser step is on a valid dispenser that is primed,
                // check that the tip position is set to a position valid for the dispenser,
                // check that the dispense volume does not exceed the maximum allowed volume of the dispenser.
                IEnumerable<IDispenserParameters> dispenserParameters = actualInstrument.GetDispenserParameters();
                // A dispenser must be both known to the instrument and primed. Unknown dispensers
                // are reported separately in the else branch.
                IEnumerable<uint> primedDispensers = actualInstrument.GetPrimedDispensers();
                foreach (DispenseStep dispenseStep in dispenseSteps)
                {
                    // If several parameter sets share a dispenser number, only the first is used.
                    IDispenserParameters dispenser = dispenserParameters.FirstOrDefault(p => p.Dispenser == dispenseStep.Dispenser);
                    if (dispenser != null)
                    {
                        if (!primedDispensers.Contains(dispenser.Dispenser))
                        {
                            var error = new PreExecutionInformation(PreExecutionInformationType.Error)
                                {
                                    Message = string.Format(ResourcesVF.RulesErrorDispenserNotPrimed, dispenseStep.Dispenser)
                                };
                            errors.Add(error);
                            return false;
                        }

                        // The tip position is taken from the instrument's dispenser settings, not
                        // from the step, so moving the tip can invalidate existing steps.
                        if (!dispenseStep.Position.IsValid(dispenser.TipPosition))
                        {
                            var error = new PreExecutionInformation(PreExecutionInformationType.Error)
                                {
                                    Message = string.Format(ResourcesVF.RulesErrorTipWrongPosition, dispenseStep.Name, dispenseStep.Dispenser)
                                };
                            errors.Add(error);
                            return false;
                        }

                        uint minAllowedVol, maxAllowedVol;
                        // The limits are looked up by dispenser number alone, so the same step
                        // volume can pass on one dispenser and fail on another. The upper bound is
                        // checked first, so a step that breaks both reports only the maximum.
                        GetAbsoluteDispenseVolumeLimits((uint)dispenseStep.Dispenser, out minAllowedVol, out maxAllowedVol);
                        // The int volume and the uint limit are compared as long, so the
                        // comparison never wraps whatever the dispenser's limit is.
                        if (dispenseStep.Volume > maxAllowedVol)
                        {
                            var error = new PreExecutionInformation(PreExecutionInformationType.Error)
                                {
                                    Message = string.Format(ResourcesVF.RulesErrorDispenseVolumeOverAbsoluteMax,
                                                            dispenseStep.Name, dispenseStep.Dispenser, maxAllowedVol)
                                };
                            errors.Add(error);
                            return false;
                        }

                        if (dispenseStep.Volume < minAllowedVol)
                        {
                            var error = new PreExecutionInformation(PreExecutionInformationType.Error)
                                {
                                    Message = string.Format(ResourcesVF.RulesErrorDispenseVolumeBelowAbsoluteMin,
                                                            dispenseStep.Name, dispenseStep.Dispenser, minAllowedVol)
                                };
                            errors.Add(error);
                            return false;
                        }
                    }
                    else
                    {
                        var error = new PreExecutionInformation(PreExecutionInformationType.Error)
                            {
                                Message = string.Format(ResourcesVF.RulesErrorDispenserNotFound, dispenseStep.Dispenser)
                            };
                        errors.Add(error);
                        return false;
                    }
                }

                // check the dispensed volume stays within the well fill limit
                bool excess = CumulativeDispenseCalculator.IsOverflow(this.CurrentSession, this.CapabilityKnowledge.WellMaxFillLimit);
                if (excess)
                {
                    var error = new PreExecutionInformation(PreExecutionInformationType.Error)
                    {
                        Message = string.Format(ResourcesVF.RulesErrorCumulativeDispenseVolume, this.CapabilityKnowledge.WellMaxFillLimit)
                    };
                    errors.Add(error);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Validates the protocol root.
        /// </summary>
        /// <param name="protocol">The protocol.</param>
        /// <param name="errors">List of validation errors.</param>
        /// <returns>
        /// <c>true</c> if the protocol root is valid; otherwise, <c>false</c>.
        /// </returns>
        public override bool ValidateProtocolRoot(Protocol protocol, List<ValidationError> errors)
        {
            // Only one group of kinetic loop steps is allowed.
            // Temperature monitoring with multiple or only one is allowed.
            if (!this.ValidateTemperatureMonitoring(protocol, errors))
            {
                return false;
            }

            // Only check kinetic interval if it is valid in Temperature monitoring.
            if (!ValidateProtocolWellInterval(protocol, errors))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Validates a step in the context of a protocol.
        /// </summary>
        /// <param name="step">The step to be validated.</param>
        /// <param name="errors">List of validation errors.</param>
        /// <returns>
        /// <c>True</c> if the step is valid; otherwise, <c>false</c>.
        /// </returns>
        public override bool ValidateStep(IProtocolStep step, List<ValidationError> errors)
        {
            bool isValid = false;
            switch (step.Type)
            {
                case StepType.TRFMultiWL:
#pragma warning disable 612, 618
                    // Warnings 612 and 618 are suppressed only around this call, because the step
                    // type and its validator are marked obsolete but are still accepted.
                    isValid = this.ValidateTRFMultiWLMeasurement(step as TRFMultiWLMeasurementStep, errors);
#pragma warning restore 612, 618
                    break;

                case StepType.TRFSpectrum:
                    isValid = this.ValidateTRFSpectrumMeasurement(step as TRFSpectrumMeasurementStep, errors);
                    break;

                case StepType.FluorometricMultiWL:
                    isValid = this.ValidateFluorometricMultiWLMeasurement(step as FluorometricMultiWLMeasurementStep, errors);
                    break;

                case StepType.FluorometricSpectrum:
                    isValid = this.ValidateFluorometricSpectrumMeasurement(step as FluorometricSpectrumMeasurementStep, errors);
                    break;

                case StepType.Photometric:
                    isValid = this.ValidatePhotometricMultiWLMeasurement(step as PhotometricMultiWavelengthMeasurementStep, errors);
                    break;

                case StepType.PhotometricSpectrum:
                    isValid = this.ValidatePhotometricSpectrumMeasurement(step as PhotometricSpectrumMeasurementStep, errors);
                    break;

                case StepType.LuminometricWithFilters:
                    isValid = this.ValidateLuminometricMeasurement(step as LuminometricMeasurementStep, errors);
                    break;

                case StepType.LuminometricSpectrum:
                    isValid = this.ValidateLuminometricSpectrumMeasurement(step as LuminometricSpectrumMeasurementStep, errors);
                    break;

                case StepType.Shake:
                    isValid = ValidateShakeStep(step as ShakeStep, errors);
                    break;

                case StepType.Dispense:
                    isValid = ValidateDispenseStep(step as DispenseStep, errors);
                    break;

                case StepType.KineticLoop:
                    isValid = ValidateKineticLoopStep(step as KineticLoopStep, errors);
                    break;

                case StepType.WellLoop:
                    isValid = ValidateWellLoopStep(step as WellLoopStep, errors);
                    break;

                case StepType.AreaDefinition:
                    isValid = this.ValidateAreaStep(step as AreaDefinitionStep, errors);
                    break;

                case StepType.Pause:
                    isValid = ValidatePauseStep(step as PauseStep, errors);
                    break;

                case StepType.PlateIn:
                    isValid = this.ValidatePlateInStep(step as PlateInStep, errors);
                    break;

                case StepType.PlateOut:
                    isValid = this.ValidatePlateOutStep(step as PlateOutStep, errors);
                    break;

                case StepType.Container:
                    // A container has no settings of its own to validate. Only the placement check
                    // below applies to it.
                    isValid = true;
                    break;

                default:
                    // Every StepType value must have a case here. A new step type throws here
                    // instead of passing validation silently.
                    throw new ArgumentOutOfRangeException("No implementation of this step type validation.");
            }

            // Whether the step is allowed in its place in the protocol is checked for every type,
            // including Container. Its result is combined with the type-specific result, so either
            // one can make the step invalid.
            isValid &= CanHaveProtocolStep(step, errors);

            // Sort the errors. First by severity and
            // when the information is provided, report
            // the information later on top of the list.
            // Example:
            // 1. Error  - positive
            // 2. Error  - null
            // 3. Error  - negative
            // 4. Error  - negative
            // 5. Warning- positive
            // 6. Warning- positive
            // 7. Warning- negative
            errors = errors.SortBySeverity();

            return isValid;
        }

        /// <summary>
        /// Initializes the values of the step being configured.
        /// </summary>
        public override void InitializeStep(ProtocolStep step)
        {
            switch (step.Type)
            {
                // Only luminometric steps get default values here. All other step types are left
                // unchanged.
                case StepType.LuminometricWithFilters:
                    this.InitializeLuminometricFilters(step as LuminometricMeasurementStep);
                    break;
            }
        }

        /// <summary>
        /// Gets the visibility status of multi point control for the specified step.
        /// </summary>
        /// <param name="stepId">The step id.</param>
        /// <returns>If true, multipoint controls element shown; otherwise, false.</returns>
        public override bool GetMultiPointControlVisibility(Guid stepId)
        {
            if (this.IsMultipointMeasurementAllowed)
            {
                // A step id that is not in the session is not guarded here.
                ProtocolStep step = this.CurrentSession.GetProtocolStep(stepId);

                if (step.Type == StepType.FluorometricMultiWL)
                {
                    var measure = step as MeasurementStep;
                    // Multipoint reading is offered only for bottom reads outside a kinetic loop,
                    // and only when every plate is a standard template with at most 96 wells and
                    // more than one diameter point. An empty plate list satisfies All and
                    // therefore shows the control.
                    if (measure != null && measure.IsBottomReading() && !measure.IsInsideKineticLoop())
                    {
                        if (this.CurrentSession.PlateLayout.Plates.All(
                                p => p.PlateTemplate.Type == PlateTemplateType.Standard && 
                                p.PlateTemplate.GetWellCount() <= 96 && 
                                p.PlateTemplate.WellDiameterPointCount > 1))
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Gets the visibility status of FluoroSpotEquivalentMeasurement control for the specified step.
        /// </summary>
        /// <param name="stepId">The step id.</param>
        /// <returns>If true, FluoroSpotEquivalentMeasurement controls element shown; otherwise, false.</returns>
        public override bool GetFluoroSpotEquivalentMeasurementControlVisibility(Guid stepId)
        {
            if (this.IsMultipointMeasurementAllowed)
            {
                ProtocolStep step = this.CurrentSession.GetProtocolStep(stepId);

                if (step.Type == StepType.FluorometricMultiWL)
                {
                    var measure = step as MeasurementStep;
                    if (measure != null && !measure.IsInsideKineticLoop())
                    {
                        var fl = measure as FluorometricMeasurementStep;
                        if (fl != null && fl.Reading == ReadingType.OnTop)
                        {
                            // A null setting on any plate hides the control, the same as false. An
                            // empty plate list shows it.
                            if (this.CurrentSession.PlateLayout.Plates.All(
                                    p => 
                                    p.PlateTemplate.IsFluoroSpotEquivalentMeasurementEnabled.HasValue && 
                                    p.PlateTemplate.IsFluoroSpotEquivalentMeasurementEnabled.Value))
                            {
                                return true;
                            }
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Gets the well count limits for the measure group.
        /// </summary>
        /// <param name="min">Minimum number of wells.</param>
        /// <param name="max">Maximum number of wells.</param>
        /// <exception cref="System.Exception">Current session not set</exception>
        public override void GetMeasureGroupSizeLimits(out int min, out int max)
        {
            // The minimum group size is always one well. The maximum is the well count of the
            // default template, and there is no fallback when the session, layout or template is
            // missing.
            min = MINIMUM_MEASURE_GROUP_SIZE;

            if (this.CurrentSession != null && this.CurrentSession.PlateLayout != null && this.CurrentSession.PlateLayout.DefaultPlateTemplate != null)
            {
                max = this.CurrentSession.PlateLayout.DefaultPlateTemplate.GetWellCount();
            }
            else
            {
                throw new Exception("Current session not set");
            }
        }

        /// <summary>
        /// Gets the valid movements for a multi-point measurement.
        /// </summary>
        /// <returns>A enumeration of valid movements.</returns>
        public override IEnumerable<int> GetValidMovements()
        {
            var result = new List<int>();

            // Every defined MovementType value is offered, in declaration order, with no filtering
            // by step.
            foreach (var type in Enum.GetValues(typeof(MovementType)))
            {
                result.Add((int)type);
            }
            
            return result;
        }

        /// <summary>
        /// Gets the lag time limits for the specified step.
        /// </summary>
        /// <param name="min">The minimum.</param>
        /// <param name="max">The maximum.</param>
        /// <param name="isZeroAllowed">if set to <c>true</c> then zero is allowable.</param>
        /// <param name="stepId">The step id.</param>
        /// <param name="errors">The errors.</param>
        /// <returns>
        /// true, if valid (definable); false, if not.
        /// </returns>
        public override bool GetLagTimeLimits(out TimeSpan min, out TimeSpan max, out bool isZeroAllowed, Guid stepId, List<ValidationError> errors = null)
        {
            bool isValid = true;

            isZeroAllowed = true;

            MeasurementStep step = this.GetMeasurementStep(stepId);

            int minTime, maxTime;
            GetLagTimeLimits(out minTime, out maxTime, step);
            // Negative or inverted limits mean no usable lag range exists for the step. The out
            // values are still converted below, so callers always receive a min and a max even
            // when false is returned.
            if (minTime < 0 || maxTime < 0 || minTime > maxTime)
            {
                if (errors != null)
                {
                    errors.Add(new ValidationError
                    { 
                        Category = ValidationErrorCategory.BusinessLogic,
                        Severity = Platform.Domain.Severity.Error,
                        Property = "LagTime",
                        Message = ResourcesVF.RulesErrorIntervalCanNotCalculateLimits,
                        StepId = step.Id
                    });
                }

                isValid = false;
            }

            // These are converted even on failure, because out parameters must be assigned.
            // Callers should check the return value before trusting the range.
            min = FromCentiSeconds(minTime).Value;
            max = FromCentiSeconds(maxTime).Value;
            return isValid;
        }

        /// <summary>
        /// Validates the interval time.
        /// </summary>
        /// <param name="lagTime">The lag time.</param>
        /// <param name="stepId">The step id.</param>
        /// <param name="errors">A list of errors containing the current errors.</param>
        /// <returns>
        /// true, if valid; otherwise false.
        /// </returns>
        public override bool IsLagTimeValid(TimeSpan lagTime, Guid stepId, List<ValidationError> errors)
        {
            MeasurementStep step = this.GetMeasurementStep(stepId);

            bool isValid = true;
            // Both checks always run, so a value outside the range that is also not in whole
            // centiseconds reports both problems rather than stopping at the first.
            if (!this.IsLagTimeValid(ToCentiSeconds(lagTime), step, errors))
            {
                isValid = false;
            }

            // verify time can be accepted by instrument
            if (!this.IsValidInstrumentTimeValue(lagTime))
            {
                errors.Add(new ValidationError
                {
                    Category = ValidationErrorCategory.BusinessLogic,
                    Severity = Platform.Domain.Severity.Warning,
                    Property = "LagTime",
                    Message = ResourcesVF.RulesErrorTimeNotInFullCentiseconds,
                    StepId = step.Id
                });
                isValid = false;
            }

            return isValid;
        }

        /// <summary>
        /// Gets the sampling time UI limits.
        /// The limits are independent of the selected filter, filterset or settings like the number of flashes.
        /// </summary>
        /// <param name="min">The minimum.</param>
        /// <param name="max">The maximum.</param>
        /// <param name="stepId">The step id.</param>
        /// <returns>true, if success.</returns>
        public override bool GetSamplingTimeUILimits(out TimeSpan min, out TimeSpan max, Guid stepId)
        {
            MeasurementStep step = this.GetMeasurementStep(stepId);

            // These limits come from the step alone and ignore the filters or flash settings.
            // Always returning true means the UI always gets a range.
            min = GetMinSamplingTime(step);
            max = GetMaxSamplingTime(step);

            return true;
        }

        /// <summary>
        /// Gets the sampling time limits for the specified step.
        /// </summary>
        /// <param name="min">The minimum.</param>
        /// <param name="max">The maximum.</param>
        /// <param name="isZeroAllowed">if set to <c>true</c> then zero is allowable.</param>
        /// <param name="stepId">The step id.</param>
        /// <param name="errors">The errors.</param>
        /// <returns>
        /// true, if valid (definable); false, if not.
        /// </returns>
        public override bool GetSamplingTimeLimits(out TimeSpan min, out TimeSpan max, out bool isZeroAllowed, Guid stepId, List<ValidationError> errors = null)
        {
            bool isValid = true;

            // Zero is not an allowed sampling time, unlike lag time and filter interval, which
            // both allow zero.
            isZeroAllowed = false;

            MeasurementStep step = this.GetMeasurementStep(stepId);

            int minTime, maxTime;

            // A failed calculation and an inverted range (min > max) both produce the same warning
            // message. Only the inverted case resets isValid here, because in the failed case it
            // is already false.
            isValid = this.GetSamplingTimeLimits(out minTime, out maxTime, step);

            if (isValid)
            {
                if (minTime > maxTime)
                {
                    if (errors != null)
                    {
                        errors.Add(new ValidationError
                        {
                            Category = ValidationErrorCategory.BusinessLogic,
                            Severity = Platform.Domain.Severity.Warning,
                            Property = "SamplingTime",
                            Message = ResourcesVF.RulesErrorSamplingTimeCanNotCalculateLimits,
                            StepId = step.Id
                        });
                    }

                    isValid = false;
                }
            }
            else
            {
                if (errors != null)
                {
                    errors.Add(new ValidationError
                    {
                        Category = ValidationErrorCategory.BusinessLogic,
                        Severity = Platform.Domain.Severity.Warning,
                        Property = "SamplingTime",
                        Message = ResourcesVF.RulesErrorSamplingTimeCanNotCalculateLimits,
                        StepId = step.Id
                    });
                }
            }

            // minTime and maxTime hold whatever the calculation left in them on failure. These
            // values are only meaningful when the method returns true.
            min = FromCentiSeconds(minTime).Value;
            max = FromCentiSeconds(maxTime).Value;

            return isValid;
        }

        /// <summary>
        /// Validates whether the sampling time is valid.
        /// </summary>
        /// <param name="samplingTime">The sampling time.</param>
        /// <param name="stepId">The step id.</param>
        /// <param name="errors">A list of errors containing the current errors.</param>
        /// <returns>
        /// true, if valid; otherwise false.
        /// </returns>
        public override bool IsSamplingTimeValid(TimeSpan samplingTime, Guid stepId, List<ValidationError> errors)
        {
            // The false flag selects the default variant of the overload. Only the overload taking
            // that flag decides what the flag changes.
            return this.IsSamplingTimeValid(samplingTime, stepId, errors, false);
        }

        /// <summary>
        /// Gets the filter interval limits for the specified step.
        /// </summary>
        /// <param name="min">The minimum.</param>
        /// <param name="max">The maximum.</param>
        /// <param name="isZeroAllowed">if set to <c>true</c> then zero is allowable.</param>
        /// <param name="isApplicable">if set to <c>true</c> then the interval setting is applicable.</param>
        /// <param name="stepId">The step id.</param>
        /// <param name="errors">The errors.</param>
        /// <returns>
        /// true, if valid (definable); false, if not.
        /// </returns>
        public override bool GetFilterIntervalLimits(out TimeSpan min, out TimeSpan max, out bool isZeroAllowed, out bool isApplicable, Guid stepId, List<ValidationError> errors = null)
        {
            bool isValid = true;

            // A zero filter interval is always accepted, whatever the computed limits are.
            isZeroAllowed = true;

            MeasurementStep step = this.GetMeasurementStep(stepId);

            int minTime, maxTime;
            this.GetFilterIntervalLimits(out minTime, out maxTime, out isApplicable, step);
            // An inverted range counts as an error only when a filter interval applies to the
            // step. When it does not apply, any limits are returned as they are and the result
            // stays true.
            if (isApplicable && minTime > maxTime)
            {
                if (errors != null)
                {
                    errors.Add(new ValidationError
                    {
                        Category = ValidationErrorCategory.BusinessLogic,
                        Severity = Platform.Domain.Severity.Warning,
                        Property = "FilterInterval",
                        Message = ResourcesVF.RulesErrorFilterIntervalCanNotCalculateLimits,
                        StepId = step.Id
                    });
                }

                isValid = false;
            }

            min = FromCentiSeconds(minTime).Value;
            max = FromCentiSeconds(maxTime).Value;

            return isValid;
        }
    }
}
