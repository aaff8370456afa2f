// Stand-in for the host platform (Brimerel.MIP.Reader.Domain), which can't be had: the base of a reader's protocol rules.
using System;
using System.Collections.Generic;
using System.Linq;
using Brimerel.MIP.Platform.Domain;

namespace Brimerel.MIP.Reader.Domain
{
    /// <summary>
    /// Base of a reader's protocol rules. The host's generic rules, which a reader only chains to, pass here.
    /// </summary>
    public abstract class ReaderProtocolRules
    {
        /// <summary>
        /// Holds a reader's protocol rules. The base constructor calls the virtual
        /// GetRulesFromInstrument, so an override runs before the derived class's constructor body
        /// and cannot use fields that body sets. That call fills the allowed step types from the
        /// session's instrument. Protected helpers read the session's plate layout and steps, count
        /// the selected wells, map ints to shaking forces and check shake times against the
        /// instrument's maxima. Derived readers implement the abstract limit, validation and
        /// pre-execution members.
        /// </summary>
        private readonly List<StepType> stepTypes = new List<StepType>();

        protected ReaderProtocolRules(Session session)
        {
            CurrentSession = session;
            GetRulesFromInstrument(session.Instrument);
        }

        public Session CurrentSession { get; }

        public IProtocolCapabilityKnowledge CapabilityKnowledge { get; protected set; }

        public InstrumentCapabilityBase InstrumentCapability { get; protected set; }

        public bool IsMultipointMeasurementAllowed => InstrumentCapability.IsMultipointMeasurementCapability;

        protected bool IsMicroDropTemplate => CurrentSession.PlateLayout?.DefaultPlateTemplate?.Type == PlateTemplateType.MicroDrop;

        /// <summary>
        /// The step types the instrument's measurement methods and dispensers allow, and the generic ones.
        /// </summary>
        protected virtual void GetRulesFromInstrument(Instrument instrument)
        {
            MeasurementMethods methods = instrument.GetMeasurementMethods();
            if (methods.IsMeasurementMethodIncluded(MeasurementMethods.Photometry))
            {
                stepTypes.AddRange(new[] { StepType.Photometric, StepType.PhotometricSpectrum });
            }
            if (methods.IsMeasurementMethodIncluded(MeasurementMethods.Fluorometry))
            {
                stepTypes.AddRange(new[] { StepType.FluorometricMultiWL, StepType.FluorometricSpectrum });
                if (instrument.GetMeasurementTechnologyTypes().HasFlag(MeasurementTechnologyTypes.TimeResolved))
                {
                    stepTypes.AddRange(new[] { StepType.TRFMultiWL, StepType.TRFSpectrum });
                }
            }
            if (methods.IsMeasurementMethodIncluded(MeasurementMethods.Luminometry))
            {
                stepTypes.AddRange(new[] { StepType.LuminometricWithFilters, StepType.LuminometricSpectrum });
            }
            if (instrument.Dispensers.Count > 0)
            {
                stepTypes.Add(StepType.Dispense);
            }
            stepTypes.AddRange(new[] { StepType.KineticLoop, StepType.WellLoop, StepType.AreaDefinition, StepType.Pause, StepType.PlateIn, StepType.PlateOut });
        }

        protected void AddStepType(StepType stepType)
        {
            if (!stepTypes.Contains(stepType))
            {
                stepTypes.Add(stepType);
            }
        }

        public virtual IEnumerable<StepType> GetAvailableStepTypes()
        {
            return stepTypes.ToList();
        }

        /// <summary>
        /// Optics are selectable when the instrument offers bottom measurement.
        /// </summary>
        public virtual bool IsOpticsSelectable()
        {
            return CurrentSession.Instrument.GetMeasurementMethods().IsMeasurementMethodIncluded(MeasurementMethods.Bottom);
        }

        protected int GetNumberOfWellsInPlate()
        {
            return CurrentSession.PlateLayout?.DefaultPlateTemplate?.GetWellCount() ?? 0;
        }

        protected ShakingForce? ToShakingForce(int? force)
        {
            return force.HasValue && Enum.IsDefined(typeof(ShakingForce), force.Value) ? (ShakingForce)force.Value : (ShakingForce?)null;
        }

        protected ProtocolStep GetStep(Guid stepId)
        {
            return CurrentSession?.GetProtocolStep(stepId);
        }

        protected MeasurementStep GetMeasurementStep(Guid stepId)
        {
            return GetStep(stepId) as MeasurementStep;
        }

        /// <summary>
        /// The wells of the step's area definition; 0 when it has none.
        /// </summary>
        protected int GetSelectedWellsCount(MeasurementStep step)
        {
            var area = step.GetAncestor(StepType.AreaDefinition, true) as AreaDefinitionStep;
            return area?.WellLocations.Count ?? 0;
        }

        /// <summary>
        /// Path length correction is selected on a photometric step.
        /// </summary>
        protected bool IsPlcSelected()
        {
            return CurrentSession.Protocol.ProtocolSteps.OfType<PhotometricMeasurementStep>().Any(s => s.PathLenghtCorrection);
        }

        protected bool CheckPlcBlanks()
        {
            return CurrentSession.PlateLayout.HasBlankInAnyPlate();
        }

        /// <summary>
        /// Shake duration, on time and off time against the instrument's maxima.
        /// </summary>
        protected bool ValidateMaximumShakeTimes(ShakeStep step, out ValidationError error)
        {
            InstrumentCapability.GetShakeTimingMaximumValues(out TimeSpan durationMax, out TimeSpan onTimeMax, out TimeSpan offTimeMax);
            string property = step.ShakeDuration > durationMax ? "ShakeDuration" : step.OnTime > onTimeMax ? "OnTime" : step.OffTime > offTimeMax ? "OffTime" : null;
            error = property == null ? null : CreateShakeTimeError(step, property);
            return error == null;
        }

        protected bool ValidateMaximumShakeTimes(KineticLoopStep step, ref ValidationError error)
        {
            InstrumentCapability.GetShakeTimingMaximumValues(out TimeSpan durationMax, out TimeSpan onTimeMax, out TimeSpan offTimeMax);
            string property = step.ShakeOnTime > onTimeMax ? "ShakeOnTime" : step.ShakeOffTime > offTimeMax ? "ShakeOffTime" : null;
            if (property != null)
            {
                error = CreateShakeTimeError(step, property);
            }
            return property == null;
        }

        private static ValidationError CreateShakeTimeError(ProtocolStep step, string property)
        {
            return new ValidationError { Category = ValidationErrorCategory.Logic, Severity = Severity.Error, Property = property, Message = "Shake time is over the instrument's maximum.", StepId = step.Id };
        }

        /// <summary>
        /// The host's check of a step's place in the protocol; of it, only the plate template check is reader-specific.
        /// </summary>
        protected bool CanHaveProtocolStep(IProtocolStep step, List<ValidationError> errors)
        {
            return ValidateStepTypeWithPlateTemplate(step, errors);
        }

        // The host's generic rules, which the reader only chains to: they pass here.
        protected virtual bool ValidateStepTypeWithPlateTemplate(IProtocolStep step, IList<ValidationError> errors) => true;

        protected virtual bool ValidateMeasurementStep(MeasurementStep step, List<ValidationError> errors) => true;

        protected virtual bool ValidatePauseStep(PauseStep step, List<ValidationError> errors) => true;

        protected bool ValidateTemperatureMonitoring(Protocol protocol, List<ValidationError> errors) => true;

        protected bool ValidateAreaStep(AreaDefinitionStep step, List<ValidationError> errors) => true;

        protected bool IsPlcPlateTemplateValid() => true;

        protected void GetAvailableShakeForceSelections(int productId, PlateTemplate plateTemplate, ref bool isLowSelectable, ref bool isMediumSelectable, ref bool isHighSelectable)
        {
        }

        public virtual bool PreExecutionProtocolCheck(bool checkPlateBeforeExecution, List<PreExecutionInformation> errors) => true;

        public abstract bool IsBottomOpticsMeasurementsInCurrentProtocol();
        public abstract void GetKineticLoopLimits(out int min, out int max);
        public abstract void GetWellCountLimits(out int min, out int max);
        public abstract int GetWellIntervalCentiseconds();
        public abstract IList<int> GetAvailableShakeSpeedsRpm(int? force);
        public abstract bool GetAvailableShakeForceSelections(int shakeSpeedRPM, out bool isLowSelectable, out bool isMediumSelectable, out bool isHighSelectable);
        public abstract bool GetDispenseVolumeLimits(uint dispenser, out uint min, out uint max, Guid stepId = default(Guid));
        public abstract bool GetAbsoluteDispenseVolumeLimits(uint dispenser, out uint min, out uint max);
        public abstract uint GetMaximumDispenseVolumeFromWell();
        public abstract bool IsValidTipPosition(uint dispenser, IProtocolStep dispenseStep, bool acceptDefaultPositions = true);
        public abstract bool CanDispenseStepHaveMeasurementIteration(Guid stepId, bool mustHaveMeasurement = false);
        public abstract bool GetDispenseStepMeasurementIterationLimits(Guid stepId, out uint min, out uint max, bool mustHaveMeasurement = false);
        public abstract PreExecutionCheckRequest GetPreExecutionCheckRequest(bool checkPlateBeforeExecution);
        public abstract bool PreExecutionValidate(IInstrument actualInstrument, bool checkPlateBeforeExecution, List<PreExecutionInformation> errors);
        public abstract bool ValidateProtocolRoot(Protocol protocol, List<ValidationError> errors);
        public abstract bool ValidateStep(IProtocolStep step, List<ValidationError> errors);
        public abstract void InitializeStep(ProtocolStep step);
        public abstract bool GetMultiPointControlVisibility(Guid stepId);
        public abstract bool GetFluoroSpotEquivalentMeasurementControlVisibility(Guid stepId);
        public abstract void GetMeasureGroupSizeLimits(out int min, out int max);
        public abstract IEnumerable<int> GetValidMovements();
        public abstract bool GetLagTimeLimits(out TimeSpan min, out TimeSpan max, out bool isZeroAllowed, Guid stepId, List<ValidationError> errors = null);
        public abstract bool IsLagTimeValid(TimeSpan lagTime, Guid stepId, List<ValidationError> errors);
        public abstract bool GetSamplingTimeUILimits(out TimeSpan min, out TimeSpan max, Guid stepId);
        public abstract bool GetSamplingTimeLimits(out TimeSpan min, out TimeSpan max, out bool isZeroAllowed, Guid stepId, List<ValidationError> errors = null);
        public abstract bool IsSamplingTimeValid(TimeSpan samplingTime, Guid stepId, List<ValidationError> errors);
        public abstract bool GetFilterIntervalLimits(out TimeSpan min, out TimeSpan max, out bool isZeroAllowed, out bool isApplicable, Guid stepId, List<ValidationError> errors = null);
        public abstract bool IsFilterIntervalValid(TimeSpan filterInterval, Guid stepId, List<ValidationError> errors);
        public abstract bool GetWellIntervalLimits(out TimeSpan min, out TimeSpan max, out bool isZeroAllowed, out bool isApplicable, Guid stepId, List<ValidationError> errors = null);
        public abstract bool IsWellIntervalValid(TimeSpan wellInterval, Guid stepId, List<ValidationError> errors);
        public abstract bool AreDelayAndIntegrationValid(Guid stepId, int delay, int integration, List<ValidationError> errors);
        public abstract bool IsPhotometricMultiWLWavelengthValid(Guid stepId, int excitationWavelength, List<ValidationError> errors);
        public abstract bool AreFluorometricMultiWLWavelengthsValid(Guid stepId, int excitationWavelength, int emissionWavelength, List<ValidationError> errors);
        public abstract bool AreTRFMultiWLWavelengthsValid(Guid stepId, int excitationWavelength, int emissionWavelength, List<ValidationError> errors);
        public abstract bool GetKineticIntervalLimits(out TimeSpan min, out TimeSpan max, out bool isZeroAllowed, out bool isApplicable, Guid stepId, List<ValidationError> errors = null);
        public abstract bool IsKineticIntervalValid(TimeSpan kineticInterval, Guid stepId, List<ValidationError> errors);
        public abstract bool GetGroupIntervalLimits(out TimeSpan min, out TimeSpan max, out bool isZeroAllowed, out bool isApplicable, Guid stepId, List<ValidationError> errors = null);
        public abstract bool IsGroupIntervalValid(TimeSpan groupInterval, Guid stepId, List<ValidationError> errors);
        public abstract void GetWaveLengthLimits(Guid stepId, out int excitationWavelengthMin, out int excitationWavelengthMax, out int emissionWavelengthMin, out int emissionWavelengthMax, out int stepWavelengthMin, out int stepWavelengthMax);
        public abstract void GetDelayIntegrationLimits(out int delayMin, out int delayMax, out int integrationMin, out int integrationMax);
        public abstract void GetDelayIntegrationLimits(Guid stepId, out int delayMin, out int delayMax, out int integrationMin, out int integrationMax);
    }
}
