/*
 * Validates measurement steps of a reader protocol and reports the value ranges a step allows.
 * Public overrides take a step id and resolve it through the base class. Time values pass through
 * ToCentiSeconds to integer-based overloads, and each time value also gets its own check that it
 * is a valid instrument time. Limit getters convert integer limits back with FromCentiSeconds and
 * flag a step whose computed minimum exceeds its maximum. The protected Validate* methods chain
 * per-type checks: reading-position availability, timings, wavelengths, then the shared
 * ValidateMeasurementStep, adding each failure to the caller's list and returning false if any
 * check failed.
 */
using System;
using System.Collections.Generic;
using Brimerel.MIP.Platform.Common;
using Brimerel.MIP.Platform.Domain;
using Brimerel.MIP.Reader.Domain;
using Brimerel.MIP.Reader.VarioskanFlash.Domain.Resources;

namespace Brimerel.MIP.Reader.VarioskanFlash.Domain
{
    public partial class ProtocolRules : ReaderProtocolRules
    {
		/// <summary>
		/// Runs two independent checks and reports both: the integer overload's rules and
		/// IsValidInstrumentTimeValue on the raw TimeSpan. Neither check stops the other, so a
		/// value that breaks both adds two errors. errors must be non-null here, because the
		/// full-centisecond error is added without a null test.
		/// </summary>
		public override bool IsFilterIntervalValid(TimeSpan filterInterval, Guid stepId, List<ValidationError> errors)
		{
			MeasurementStep step = base.GetMeasurementStep(stepId);
			bool result = true;
			// The integer overload judges the converted value; a value that is not in full
			// centiseconds is reported by the check below, not by this one.
			if (!this.IsFilterIntervalValid(ProtocolRules.ToCentiSeconds(filterInterval), step, errors))
			{
				result = false;
			}
			if (!this.IsValidInstrumentTimeValue(filterInterval))
			{
				// This error sets no Property, unlike the limit errors in the getters below, so it
				// is tied only to the step.
				ValidationError item = new ValidationError
				{
					Category = ValidationErrorCategory.Rules,
					Severity = Severity.Error,
					Message = VarioskanFlash_Domain.RulesErrorTimeNotInFullCentiseconds,
					StepId = step.Id
				};
				errors.Add(item);
				result = false;
			}
			return result;
		}
		/// <summary>
		/// Reports the allowed well interval as TimeSpan limits. isZeroAllowed is always true here,
		/// and isApplicable comes from the integer overload. errors may be null, because every add
		/// is guarded.
		/// </summary>
		public override bool GetWellIntervalLimits(out TimeSpan min, out TimeSpan max, out bool isZeroAllowed, out bool isApplicable, Guid stepId, List<ValidationError> errors = null)
		{
			bool result = true;
            isZeroAllowed = true;

			MeasurementStep step = base.GetMeasurementStep(stepId);
            int timeMin;
			int timeMax;
            this.GetWellIntervalLimits(out timeMin, out timeMax, out isApplicable, step);
			// Only an applicable step is tested for an inverted range. Example: limits of 150 and
			// 100 centiseconds give a false return, yet min and max are still written from 150 and
			// 100, so callers must check the return value before using them.
			if (isApplicable && timeMin > timeMax)
			{
				if (errors != null)
				{
					// The well interval reuses the kinetic-interval message resource; only the
					// Property value tells the two errors apart.
					ValidationError item = new ValidationError
					{
						Category = ValidationErrorCategory.Rules,
						Severity = Severity.Error,
                        Property = "WellInterval",
						Message = VarioskanFlash_Domain.RulesErrorKineticIntervalCanNotCalculateLimits,
						StepId = step.Id
					};
					errors.Add(item);
				}
				result = false;
			}
			// Limits are written on every path, including the failed one, because out parameters
			// must be assigned before the method returns.
			min = ProtocolRules.FromCentiSeconds(timeMin).Value;
			max = ProtocolRules.FromCentiSeconds(timeMax).Value;
            return result;
		}
		/// <summary>
		/// Same two-stage pattern as IsFilterIntervalValid, for the well interval: the integer
		/// overload's rules plus the full-centisecond check, both always run and errors must be
		/// non-null.
		/// </summary>
		public override bool IsWellIntervalValid(TimeSpan wellInterval, Guid stepId, List<ValidationError> errors)
		{
			MeasurementStep step = base.GetMeasurementStep(stepId);
			bool result = true;
			if (!this.IsWellIntervalValid(ProtocolRules.ToCentiSeconds(wellInterval), step, errors))
			{
				result = false;
			}
			if (!this.IsValidInstrumentTimeValue(wellInterval))
			{
				ValidationError item = new ValidationError
				{
					Category = ValidationErrorCategory.Rules,
					Severity = Severity.Error,
					Message = VarioskanFlash_Domain.RulesErrorTimeNotInFullCentiseconds,
					StepId = step.Id
				};
				errors.Add(item);
				result = false;
			}
			return result;
		}
        /// <summary>
        /// Resolves the step with GetStep and accepts only a TRF multi-wavelength step. Any other
        /// type throws ArgumentException instead of producing a validation error. delay and
        /// integration are passed unchanged to the typed overload.
        /// </summary>
        public override bool AreDelayAndIntegrationValid(Guid stepId, int delay, int integration, List<ValidationError> errors)
		{
            ProtocolStep protocolStep = base.GetStep(stepId);
            if (!(protocolStep is TRFMultiWLMeasurementStep))
            {
                throw new ArgumentException("Cannot validate delay and integration: step is not a TRF multi wavelength step");
            }
            // The as cast cannot yield null here, because the is test above has already matched
            // the type.
            return this.AreTRFMultiWlDelayAndIntegrationValid(protocolStep as TRFMultiWLMeasurementStep, delay, integration, errors);
        }
		/// <summary>
		/// Guard-then-delegate: a step of the wrong type throws, while a bad wavelength is reported
		/// through errors by the typed overload.
		/// </summary>
		public override bool IsPhotometricMultiWLWavelengthValid(Guid stepId, int excitationWavelength, List<ValidationError> errors)
		{
            ProtocolStep protocolStep = base.GetStep(stepId);
            if (!(protocolStep is PhotometricMultiWavelengthMeasurementStep))
            {
                throw new ArgumentException("Cannot validate wavelength: step is not a photometric multi wavelength step");
            }
            return this.IsPhotometricWavelengthValid(protocolStep as PhotometricMultiWavelengthMeasurementStep, excitationWavelength, errors);
        }

        /// <summary>
        /// Same guard as the photometric variant. Both excitation and emission wavelengths go to
        /// the typed overload, which alone decides whether they are valid.
        /// </summary>
        public override bool AreFluorometricMultiWLWavelengthsValid(Guid stepId, int excitationWavelength, int emissionWavelength, List<ValidationError> errors)
		{
            ProtocolStep protocolStep = base.GetStep(stepId);
            if (!(protocolStep is FluorometricMultiWLMeasurementStep))
            {
                throw new ArgumentException("Cannot validate wavelength: step is not a fluorometric multi wavelength step");
            }
            return this.AreFluorometricMultiWLWavelengthsValid(protocolStep as FluorometricMultiWLMeasurementStep, excitationWavelength, emissionWavelength, errors);
        }
		/// <summary>
		/// The type guard matches the one in AreDelayAndIntegrationValid, so both methods accept
		/// the same steps.
		/// </summary>
		public override bool AreTRFMultiWLWavelengthsValid(Guid stepId, int excitationWavelength, int emissionWavelength, List<ValidationError> errors)
		{
			ProtocolStep protocolStep = base.GetStep(stepId);
            if (!(protocolStep is TRFMultiWLMeasurementStep))
            {
                throw new ArgumentException("Cannot validate wavelength: step is not a TRF multi wavelength step");
            }
            return this.AreTRFMultiWLWavelengthsValid(protocolStep as TRFMultiWLMeasurementStep, excitationWavelength, emissionWavelength, errors);
		}
        /// <summary>
        /// Same flow as GetWellIntervalLimits, using the kinetic overload and Property
        /// "KineticInterval". isZeroAllowed is again fixed to true, and errors may be null.
        /// </summary>
        public override bool GetKineticIntervalLimits(out TimeSpan min, out TimeSpan max, out bool isZeroAllowed, out bool isApplicable, Guid stepId, List<ValidationError> errors = null)
		{
			bool result = true;
			isZeroAllowed = true;
			MeasurementStep step = base.GetMeasurementStep(stepId);
			int minCentiSeconds;
			int maxCentiSeconds;
			this.GetKineticIntervalLimits(out minCentiSeconds, out maxCentiSeconds, out isApplicable, step);
			// An inverted range on an applicable step means no valid interval exists; the
			// converted limits are still returned below.
			if (isApplicable && minCentiSeconds > maxCentiSeconds)
			{
				if (errors != null)
				{
					ValidationError item = new ValidationError
					{
						Category = ValidationErrorCategory.Rules,
						Severity = Severity.Error,
						Property = "KineticInterval",
						Message = VarioskanFlash_Domain.RulesErrorKineticIntervalCanNotCalculateLimits,
						StepId = step.Id
					};
					errors.Add(item);
				}
				result = false;
			}
			min = ProtocolRules.FromCentiSeconds(minCentiSeconds).Value;
			max = ProtocolRules.FromCentiSeconds(maxCentiSeconds).Value;
			return result;
		}
		/// <summary>
		/// Kinetic counterpart of IsFilterIntervalValid: the integer rules and the full-centisecond
		/// check both run, so errors must be non-null.
		/// </summary>
		public override bool IsKineticIntervalValid(TimeSpan kineticInterval, Guid stepId, List<ValidationError> errors)
		{
			MeasurementStep step = base.GetMeasurementStep(stepId);
			bool result = true;
			if (!this.IsKineticIntervalValid(ProtocolRules.ToCentiSeconds(kineticInterval), step, errors))
			{
				result = false;
			}
			if (!this.IsValidInstrumentTimeValue(kineticInterval))
			{
				ValidationError item = new ValidationError
				{
					Category = ValidationErrorCategory.Rules,
					Severity = Severity.Error,
					Message = VarioskanFlash_Domain.RulesErrorTimeNotInFullCentiseconds,
					StepId = step.Id
				};
				errors.Add(item);
				result = false;
			}
			return result;
		}
		/// <summary>
		/// Group variant of the limit getters. It differs from the well and kinetic ones only in
		/// the Property name and in using the general RulesErrorIntervalCanNotCalculateLimits
		/// message.
		/// </summary>
		public override bool GetGroupIntervalLimits(out TimeSpan min, out TimeSpan max, out bool isZeroAllowed, out bool isApplicable, Guid stepId, List<ValidationError> errors = null)
		{
			bool result = true;
            isZeroAllowed = true;
            
            MeasurementStep step = base.GetMeasurementStep(stepId);
            int minCsAdjusted;
            int maxCsAdjusted;
            this.GetGroupIntervalLimits(out minCsAdjusted, out maxCsAdjusted, out isApplicable, step);
			if (isApplicable && minCsAdjusted > maxCsAdjusted)
			{
				if (errors != null)
				{
					ValidationError item = new ValidationError
					{
						Category = ValidationErrorCategory.Rules,
						Severity = Severity.Error,
						Property = "GroupInterval",
						Message = VarioskanFlash_Domain.RulesErrorIntervalCanNotCalculateLimits,
						StepId = step.Id
					};
					errors.Add(item);
				}
				result = false;
			}
			min = ProtocolRules.FromCentiSeconds(minCsAdjusted).Value;
			max = ProtocolRules.FromCentiSeconds(maxCsAdjusted).Value;
			return result;
		}
        /// <summary>
        /// Group counterpart of IsFilterIntervalValid, with the same two independent checks and the
        /// same non-null errors requirement.
        /// </summary>
        public override bool IsGroupIntervalValid(TimeSpan groupInterval, Guid stepId, List<ValidationError> errors)
		{
			MeasurementStep step = base.GetMeasurementStep(stepId);
			bool result = true;
			if (!this.IsGroupIntervalValid(ProtocolRules.ToCentiSeconds(groupInterval), step, errors))
			{
				result = false;
			}
			if (!this.IsValidInstrumentTimeValue(groupInterval))
			{
				ValidationError item = new ValidationError
				{
					Category = ValidationErrorCategory.Rules,
					Severity = Severity.Error,
					Message = VarioskanFlash_Domain.RulesErrorTimeNotInFullCentiseconds,
					StepId = step.Id
				};
				errors.Add(item);
				result = false;
			}
			return result;
		}
		/// <summary>
		/// Picks limits by the runtime type of the step, and the first matching branch wins. The
		/// TRF test comes ahead of the fluorometric and photometric ones, which matters if a TRF
		/// step also matched those types. Every branch either assigns all six out values or throws.
		/// </summary>
		public override void GetWaveLengthLimits(Guid stepId, out int excitationWavelengthMin, out int excitationWavelengthMax, out int emissionWavelengthMin, out int emissionWavelengthMax, out int stepWavelengthMin, out int stepWavelengthMax)
		{
            MeasurementStep step = base.GetMeasurementStep(stepId);
            // A null result from GetMeasurementStep is rejected with an exception rather than a
            // validation error.
            if (step == null)
            {
                throw new ArgumentException("Step is not a measurement step");
            }
            if (step is TRFMeasurementStep)
            {
                this.GetTRFWaveLengthLimits(step as TRFMeasurementStep, out excitationWavelengthMin, out excitationWavelengthMax, out emissionWavelengthMin, out emissionWavelengthMax, out stepWavelengthMin, out stepWavelengthMax);
            }
            else if (step is FluorometricMeasurementStep)
            {
                this.GetFluorometricWaveLengthLimits(step as FluorometricMeasurementStep, out excitationWavelengthMin, out excitationWavelengthMax, out emissionWavelengthMin, out emissionWavelengthMax, out stepWavelengthMin, out stepWavelengthMax);
            }
            else if (step is PhotometricMeasurementStep)
            {
                this.GetPhotometricWaveLengthLimits(step as PhotometricMeasurementStep, out excitationWavelengthMin, out excitationWavelengthMax, out emissionWavelengthMin, out emissionWavelengthMax, out stepWavelengthMin, out stepWavelengthMax);
            }
            else if (step is LuminometricMeasurementStep)
            {
                // Luminometric steps use no excitation wavelength and no wavelength step, so those
                // four limits are zero. Only the emission range comes from the multi-wavelength UI
                // constants.
                excitationWavelengthMin = 0;
                excitationWavelengthMax = 0;
                emissionWavelengthMin = CommonConst.LUMINOMETRIC_MULTIWL_EMISSION_MIN_NM_UI;
                emissionWavelengthMax = CommonConst.LUMINOMETRIC_MULTIWL_EMISSION_MAX_NM_UI;
                stepWavelengthMin = 0;
                stepWavelengthMax = 0;
            }
            else if (step is LuminometricSpectrumMeasurementStep)
            {
                // A luminometric spectrum scans emission only. The emission range runs from the
                // start minimum to the end maximum, and the scan step size has its own range.
                excitationWavelengthMin = 0;
                excitationWavelengthMax = 0;
                emissionWavelengthMin = CommonConst.LUMINOMETRIC_SPECTRUM_EMISSION_START_MIN_NM;
                emissionWavelengthMax = CommonConst.LUMINOMETRIC_SPECTRUM_EMISSION_END_MAX_NM;
                stepWavelengthMin = CommonConst.LUMINOMETRIC_SPECTRUM_EMISSION_STEP_MIN_NM;
                stepWavelengthMax = CommonConst.LUMINOMETRIC_SPECTRUM_EMISSION_STEP_MAX_NM;
            }
            else
            {
                // Any other measurement step type throws, so a new step type needs its own branch
                // here.
                throw new ArgumentException("No implementation of this measurement step type");
            }
		}
        /// <summary>
        /// Fixed delay and integration limits that do not depend on any step. The step-specific
        /// overload below uses separate constants for each TRF type and reading position.
        /// </summary>
        public override void GetDelayIntegrationLimits(out int delayMin, out int delayMax, out int integrationMin, out int integrationMax)
		{
			delayMin = 0;
			delayMax = 1400;
			integrationMin = 10;
			integrationMax = 2200;
		}
        /// <summary>
        /// Limits depend on both the TRF step type and the reading position. A non-TRF step, for
        /// which the as cast yields null, reaches the throw at the end. So does a TRF step whose
        /// reading is neither OnTop nor Bottom.
        /// </summary>
        public override void GetDelayIntegrationLimits(Guid stepId, out int delayMin, out int delayMax, out int integrationMin, out int integrationMax)
		{
			TRFMeasurementStep step = base.GetMeasurementStep(stepId) as TRFMeasurementStep;
            if (step != null)
            {
                if (step is TRFMultiWLMeasurementStep)
                {
                    if (step.Reading == ReadingType.OnTop)
                    {
                        delayMin = CommonConst.TRF_MULTIWL_ABOVE_PLATE_DELAY_TIME_MIN_MICROSECONDS;
			            delayMax = CommonConst.TRF_MULTIWL_ABOVE_PLATE_DELAY_TIME_MAX_MICROSECONDS;
			            integrationMin = CommonConst.TRF_MULTIWL_ABOVE_PLATE_INTEGRATION_TIME_MIN_MICROSECONDS;
			            integrationMax = CommonConst.TRF_MULTIWL_ABOVE_PLATE_INTEGRATION_TIME_MAX_MICROSECONDS;
                        return;
                    }
                    else if (step.Reading == ReadingType.Bottom)
                    {
                        delayMin = CommonConst.TRF_MULTIWL_BELOW_PLATE_DELAY_TIME_MIN_MICROSECONDS;
			            delayMax = CommonConst.TRF_MULTIWL_BELOW_PLATE_DELAY_TIME_MAX_MICROSECONDS;
			            integrationMin = CommonConst.TRF_MULTIWL_BELOW_PLATE_INTEGRATION_TIME_MIN_MICROSECONDS;
			            integrationMax = CommonConst.TRF_MULTIWL_BELOW_PLATE_INTEGRATION_TIME_MAX_MICROSECONDS;
                        return;
                    }
                }
                // A multi-wavelength step whose reading matched neither position falls through to
                // here. Unless it is also a spectrum step, control then reaches the throw.
                if (step is TRFSpectrumMeasurementStep)
                {
                    if (step.Reading == ReadingType.OnTop)
                    {
                        delayMin = CommonConst.TRF_SPECTRUM_ABOVE_PLATE_DELAY_TIME_MIN_MICROSECONDS;
			            delayMax = CommonConst.TRF_SPECTRUM_ABOVE_PLATE_DELAY_TIME_MAX_MICROSECONDS;
			            integrationMin = CommonConst.TRF_SPECTRUM_ABOVE_PLATE_INTEGRATION_TIME_MIN_MICROSECONDS;
			            integrationMax = CommonConst.TRF_SPECTRUM_ABOVE_PLATE_INTEGRATION_TIME_MAX_MICROSECONDS;
                        return;
                    }
                    else if (step.Reading == ReadingType.Bottom)
                    {
                        delayMin = CommonConst.TRF_SPECTRUM_BELOW_PLATE_DELAY_TIME_MIN_MICROSECONDS;
			            delayMax = CommonConst.TRF_SPECTRUM_BELOW_PLATE_DELAY_TIME_MAX_MICROSECONDS;
			            integrationMin = CommonConst.TRF_SPECTRUM_BELOW_PLATE_INTEGRATION_TIME_MIN_MICROSECONDS;
			            integrationMax = CommonConst.TRF_SPECTRUM_BELOW_PLATE_INTEGRATION_TIME_MAX_MICROSECONDS;
                        return;
                    }
                }
            }
            // Throwing here also keeps the out parameters from needing values on this path.
            throw new ArgumentException("Step type not supported");
		}
		/// <summary>
		/// A bottom reading needs both selectable optics and the Bottom method in the instrument
		/// capability. Either failure adds the same Reading error and returns at once, so timings
		/// and wavelengths go unchecked. Otherwise timings always run, and the shared
		/// ValidateMeasurementStep runs only when the wavelengths pass.
		/// </summary>
		protected bool ValidateTRFMultiWLMeasurement(TRFMultiWLMeasurementStep step, List<ValidationError> errors)
		{
			bool result = true;
            if (step.Reading == ReadingType.Bottom && !IsOpticsSelectable())
            {
                ValidationError item = new ValidationError
                {
                    Category = ValidationErrorCategory.Rules,
                    Severity = Severity.Error,
                    Property = "Reading",
                    Message = VarioskanFlash_Domain.RulesErrorBottomReadingNotAvailable,
                    StepId = step.Id
                };
                errors.Add(item);
                return false;
            }
            else if (step.Reading == ReadingType.Bottom && !InstrumentCapability.AvailableMeasurementMethods.IsMeasurementMethodIncluded(MeasurementMethods.Bottom))
            {
                ValidationError item = new ValidationError
                {
                    Category = ValidationErrorCategory.Rules,
                    Severity = Severity.Error,
                    Property = "Reading",
                    Message = VarioskanFlash_Domain.RulesErrorBottomReadingNotAvailable,
                    StepId = step.Id
                };
                errors.Add(item);
                return false;
            }
			// Timing and wavelength checks are independent; both run, so one call reports the
			// errors of both.
			if (!this.ValidateTRFMultiWlTimings(step, errors))
			{
				result = false;
			}
			if (this.ValidateTRFMultiWLStepWavelengths(step, errors))
			{
				if (!this.ValidateMeasurementStep(step, errors))
				{
					result = false;
				}
			}
			else
			{
				result = false;
			}
			
			return result;
		}
		/// <summary>
		/// Only the optics failure returns early here. A missing Bottom capability records its
		/// error and validation continues, so timings, wavelengths and the shared checks may still
		/// add errors to the same list.
		/// </summary>
		protected bool ValidateTRFSpectrumMeasurement(TRFSpectrumMeasurementStep step, List<ValidationError> errors)
		{
			bool result = true;
            if (step.Reading == ReadingType.Bottom && !IsOpticsSelectable())
            {
                ValidationError item = new ValidationError
                {
                    Category = ValidationErrorCategory.Rules,
                    Severity = Severity.Error,
                    Property = "Reading",
                    Message = VarioskanFlash_Domain.RulesErrorBottomReadingNotAvailable,
                    StepId = step.Id
                };
                errors.Add(item);
                return false;
            }
            else if (step.Reading == ReadingType.Bottom && !InstrumentCapability.AvailableMeasurementMethods.IsMeasurementMethodIncluded(MeasurementMethods.Bottom))
            {
                ValidationError item = new ValidationError
                {
                    Category = ValidationErrorCategory.Rules,
                    Severity = Severity.Error,
                    Property = "Reading",
                    Message = VarioskanFlash_Domain.RulesErrorBottomReadingNotAvailable,
                    StepId = step.Id
                };
                errors.Add(item);
                result = false;
            }
			// Timings run whatever the capability check above decided.
			if (!this.ValidateTRFSpectrumTimings(step, errors))
			{
				result = false;
			}
			if (this.ValidateTRFSpectrumStepWavelengths(step, errors))
			{
				if (!this.ValidateMeasurementStep(step, errors))
				{
					result = false;
				}
			}
			else
			{
				result = false;
			}
			return result;
		}
		/// <summary>
		/// Validates a fluorometric multi-wavelength step. Any bottom-reading failure returns at once.
		/// </summary>
		protected bool ValidateFluorometricMultiWLMeasurement(FluorometricMultiWLMeasurementStep step, List<ValidationError> errors)
		{
			bool result = true;
            if (step.Reading == ReadingType.Bottom && !IsOpticsSelectable())
            {
                ValidationError item = new ValidationError
                {
                    Category = ValidationErrorCategory.Rules,
                    Severity = Severity.Error,
                    Property = "Reading",
                    Message = VarioskanFlash_Domain.RulesErrorBottomReadingNotAvailable,
                    StepId = step.Id
                };
                errors.Add(item);
                return false;
            }
            else if (step.Reading == ReadingType.Bottom && !InstrumentCapability.AvailableMeasurementMethods.IsMeasurementMethodIncluded(MeasurementMethods.Bottom))
            {
                ValidationError item = new ValidationError
                {
                    Category = ValidationErrorCategory.Rules,
                    Severity = Severity.Error,
                    Property = "Reading",
                    Message = VarioskanFlash_Domain.RulesErrorBottomReadingNotAvailable,
                    StepId = step.Id
                };
                errors.Add(item);
                return false;
            }
			// There is no timing check for this step type; the wavelength check alone decides
			// whether the shared step validation runs.
			if (this.ValidateFluorometricMultiWLStepWavelengths(step, errors))
			{
				if (!this.ValidateMeasurementStep(step, errors))
				{
					result = false;
				}
			}
			else
			{
				result = false;
			}
			return result;
		}
		/// <summary>
		/// Follows the TRF spectrum flow without timings. The optics failure returns early, while
		/// the capability failure only clears result and validation goes on.
		/// </summary>
		protected bool ValidateFluorometricSpectrumMeasurement(FluorometricSpectrumMeasurementStep step, List<ValidationError> errors)
		{
			bool result = true;
            if (step.Reading == ReadingType.Bottom && !IsOpticsSelectable())
            {
                ValidationError item = new ValidationError
                {
                    Category = ValidationErrorCategory.Rules,
                    Severity = Severity.Error,
                    Property = "Reading",
                    Message = VarioskanFlash_Domain.RulesErrorBottomReadingNotAvailable,
                    StepId = step.Id
                };
                errors.Add(item);
                return false;
            }
            else if (step.Reading == ReadingType.Bottom && !InstrumentCapability.AvailableMeasurementMethods.IsMeasurementMethodIncluded(MeasurementMethods.Bottom))
            {
                ValidationError item = new ValidationError
                {
                    Category = ValidationErrorCategory.Rules,
                    Severity = Severity.Error,
                    Property = "Reading",
                    Message = VarioskanFlash_Domain.RulesErrorBottomReadingNotAvailable,
                    StepId = step.Id
                };
                errors.Add(item);
                result = false;
            }
			if (this.ValidateFluorometricSpectrumStepWavelengths(step, errors))
			{
				if (!this.ValidateMeasurementStep(step, errors))
				{
					result = false;
				}
			}
			else
			{
				result = false;
			}
			return result;
		}
		/// <summary>
		/// Photometric steps skip the reading-position checks. After the wavelengths pass, the
		/// shared validation and the path length correction rule run independently, so both may add
		/// errors.
		/// </summary>
		protected bool ValidatePhotometricMultiWLMeasurement(PhotometricMultiWavelengthMeasurementStep step, List<ValidationError> errors)
		{
			bool result = true;
			if (this.ValidatePhotometricMultiWLStepWavelengths(step, errors))
			{
				if (!this.ValidateMeasurementStep(step, errors))
				{
					result = false;
				}
                if (step.PathLenghtCorrection)
                {
                    // Path length correction needs a blank in at least one plate of the current
                    // session's layout. Without one, the step fails with a PathLenghtCorrection
                    // error.
                    if (!base.CurrentSession.PlateLayout.HasBlankInAnyPlate())
					{
						result = false;
						errors.Add(new ValidationError
						{
							Category = ValidationErrorCategory.Rules,
							Severity = Severity.Error,
							Property = "PathLenghtCorrection",
							Message = VarioskanFlash_Domain.RulesErrorPlcBlankNeeded,
							StepId = step.Id
						});
					}
                }
			}
			else
			{
				result = false;
			}
			return result;
		}
		/// <summary>
		/// Same flow as the photometric multi-wavelength method, including the blank requirement
		/// for path length correction, but with the spectrum wavelength checks.
		/// </summary>
		protected bool ValidatePhotometricSpectrumMeasurement(PhotometricSpectrumMeasurementStep step, List<ValidationError> errors)
		{
			bool result = true;
			if (this.ValidatePhotometricSpectrumStepWavelengths(step, errors))
			{
				if (!this.ValidateMeasurementStep(step, errors))
				{
					result = false;
				}
                if (step.PathLenghtCorrection)
                {
                    if (!base.CurrentSession.PlateLayout.HasBlankInAnyPlate())
					{
						result = false;
						errors.Add(new ValidationError
						{
							Category = ValidationErrorCategory.Rules,
							Severity = Severity.Error,
							Property = "PathLenghtCorrection",
							Message = VarioskanFlash_Domain.RulesErrorPlcBlankNeeded,
							StepId = step.Id
						});
					}
                }
			}
			else
			{
				result = false;
			}
			return result;
		}
		/// <summary>
		/// Luminometric steps have no reading-position, timing or blank checks. The wavelength
		/// check alone gates the shared step validation.
		/// </summary>
		protected bool ValidateLuminometricMeasurement(LuminometricMeasurementStep step, List<ValidationError> errors)
		{
			bool result = true;
			if (this.ValidateLuminometricStepWavelengths(step, errors))
			{
				if (!this.ValidateMeasurementStep(step, errors))
				{
					result = false;
				}
			}
			else
			{
				result = false;
			}
			return result;
		}
		/// <summary>
		/// Spectrum counterpart of the method above, gated by the luminometric spectrum wavelength
		/// check instead.
		/// </summary>
		protected bool ValidateLuminometricSpectrumMeasurement(LuminometricSpectrumMeasurementStep step, List<ValidationError> errors)
		{
			bool result = true;
			if (this.ValidateLuminometricSpectrumStepWavelengths(step, errors))
			{
				if (!this.ValidateMeasurementStep(step, errors))
				{
					result = false;
				}
			}
			else
			{
				result = false;
			}
			return result;
		}
    }
}
