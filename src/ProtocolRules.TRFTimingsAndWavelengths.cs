/*
 * Validates TRF spectrum and TRF multi-wavelength measurement steps, appending ValidationError
 * entries to a list the caller passes in and returning whether the step passed. The spectrum check
 * first requires Delay and Integration values. It then compares each against reading-side minimum
 * and maximum constants, and their sum against a combined limit. The multi-wavelength check
 * rejects a null, empty or oversized wavelength list, otherwise it runs
 * AreTRFMultiWLWavelengthsValid on each excitation/emission pair, whose bounds come from
 * GetTRFWaveLengthLimits. Errors accumulate, so one call can add several entries, and
 * warning-severity entries never make a result false.
 */
using System.Collections.Generic;
using Brimerel.MIP.Platform.Domain;
using Brimerel.MIP.Reader.Domain;
using Brimerel.MIP.Reader.VarioskanFlash.Domain.Resources;

namespace Brimerel.MIP.Reader.VarioskanFlash.Domain
{
    /// <summary>
    /// Specific rules regarding measurement type steps and their attached properties validation.
    /// </summary>
    public partial class ProtocolRules : ReaderProtocolRules
    {
        /// <summary>
        /// Validation of TRF Spectrum step timings, before or after specific rules are fulfilled
        /// </summary>
        /// <param name="step"></param>
        /// <param name="errors"></param>
        /// <returns>
        /// true : all specific rules are fulfilled and method can continue with additional global validation before validating.
        /// false : one or more values are too high or too low => no additional global validation and method return false, validation process is over.
        /// </returns>
        private bool ValidateTRFSpectrumTimings(TRFSpectrumMeasurementStep step, List<ValidationError> errors)
        {
            // The flag starts true and only error-severity findings clear it; the list may already
            // hold entries from other checks, so the return value, not the list count, tells
            // whether this step failed.
            var isValid = true;

            // Missing values are checked in order and the chain stops at the first one: with both
            // Delay and Integration null, only the Delay error is added, and the range checks are
            // skipped because they read .Value, which throws on a nullable without a value.
            if (!step.Delay.HasValue)
            {
                var error = new ValidationError
                {
                    Category = ValidationErrorCategory.General,
                    Severity = Severity.Error,
                    Property = nameof(step.Delay),
                    Message = VarioskanFlash_Domain.RulesErrorNoValue,
                    StepId = step.Id
                };

                errors.Add(error);
                isValid = false;
            }
            else if (!step.Integration.HasValue)
            {
                var error = new ValidationError
                {
                    Category = ValidationErrorCategory.General,
                    Severity = Severity.Error,
                    Property = nameof(step.Integration),
                    Message = VarioskanFlash_Domain.RulesErrorNoValue,
                    StepId = step.Id
                };

                errors.Add(error);
                isValid = false;
            }
            else
            {
                // Both branches give the same value, so the reading side currently changes nothing;
                // the same holds for the other three limits below. A different limit per reading
                // type would go into one of the branches.
                var minimumDelay = step.Reading == ReadingType.OnTop ? CommonConst.TRF_SPECTRUM_ABOVE_PLATE_DELAY_TIME_MIN_MICROSECONDS : CommonConst.TRF_SPECTRUM_BELOW_PLATE_DELAY_TIME_MIN_MICROSECONDS;
                // Bounds are inclusive: a delay equal to the minimum passes and only strictly
                // smaller values fail; the limit itself is formatted into the message.
                if (step.Delay.Value < minimumDelay)
                {
                    var error = new ValidationError
                    {
                        Category = ValidationErrorCategory.General,
                        Severity = Severity.Error,
                        Property = nameof(step.Delay),
                        Message = string.Format(VarioskanFlash_Domain.RulesErrorTimeTooShort, minimumDelay),
                        StepId = step.Id
                    };

                    errors.Add(error);
                    isValid = false;
                }

                var maximumDelay = step.Reading == ReadingType.OnTop ? CommonConst.TRF_SPECTRUM_ABOVE_PLATE_DELAY_TIME_MAX_MICROSECONDS : CommonConst.TRF_SPECTRUM_BELOW_PLATE_DELAY_TIME_MAX_MICROSECONDS;
                // The too-long check runs whether or not the too-short one fired, so every limit
                // is evaluated on each call rather than stopping at the first failure.
                if (step.Delay.Value > maximumDelay)
                {
                    var error = new ValidationError
                    {
                        Category = ValidationErrorCategory.General,
                        Severity = Severity.Error,
                        Property = nameof(step.Delay),
                        Message = string.Format(VarioskanFlash_Domain.RulesErrorTimeTooLong, maximumDelay),
                        StepId = step.Id
                    };

                    errors.Add(error);
                    isValid = false;
                }

                var minimumIntegration = step.Reading == ReadingType.OnTop ? CommonConst.TRF_SPECTRUM_ABOVE_PLATE_INTEGRATION_TIME_MIN_MICROSECONDS : CommonConst.TRF_SPECTRUM_BELOW_PLATE_INTEGRATION_TIME_MIN_MICROSECONDS;
                // Integration limits are checked the same way, and delay and integration findings
                // don't exclude each other, so an out-of-range delay and an out-of-range
                // integration each add their own entry.
                if (step.Integration.Value < minimumIntegration)
                {
                    var error = new ValidationError
                    {
                        Category = ValidationErrorCategory.General,
                        Severity = Severity.Error,
                        Property = nameof(step.Integration),
                        Message = string.Format(VarioskanFlash_Domain.RulesErrorTimeTooShort, minimumIntegration),
                        StepId = step.Id
                    };

                    errors.Add(error);
                    isValid = false;
                }

                var maximumIntegration = step.Reading == ReadingType.OnTop ? CommonConst.TRF_SPECTRUM_ABOVE_PLATE_INTEGRATION_TIME_MAX_MICROSECONDS : CommonConst.TRF_SPECTRUM_BELOW_PLATE_INTEGRATION_TIME_MAX_MICROSECONDS;
                // An integration above its maximum still reaches the combined check below, which
                // can add a second error against the same property.
                if (step.Integration.Value > maximumIntegration)
                {
                    var error = new ValidationError
                    {
                        Category = ValidationErrorCategory.General,
                        Severity = Severity.Error,
                        Property = nameof(step.Integration),
                        Message = string.Format(VarioskanFlash_Domain.RulesErrorTimeTooLong, maximumIntegration),
                        StepId = step.Id
                    };

                    errors.Add(error);
                    isValid = false;
                }

                // Each value can lie within its own range while their sum exceeds the combined
                // limit; e.g. with a limit of 1000, a delay of 600 and an integration of 600 give
                // 1200 and add this error. It is attached to Integration, so that field is marked
                // rather than Delay.
                if (step.Delay.Value + step.Integration.Value > CommonConst.TRF_DELAY_PLUS_INTEGRATION_MAX_MICROS_UI)
                {
                    var error = new ValidationError
                    {
                        Category = ValidationErrorCategory.General,
                        Severity = Severity.Error,
                        Property = nameof(step.Integration),
                        Message = string.Format(VarioskanFlash_Domain.RulesErrorTRFDelayAndIntegrationTooLong, CommonConst.TRF_DELAY_PLUS_INTEGRATION_MAX_MICROS_UI),
                        StepId = step.Id
                    };

                    errors.Add(error);
                    isValid = false;
                }
            }

            return isValid;
        }

        /// <summary>
        /// TRF-62C : Multiwavelength reader : Protocol editor: special rules
        /// </summary>
        /// <param name="step"></param>
        /// <param name="errors"></param>
        /// <returns></returns>
        private bool ValidateTRFMultiWLStepWavelengths(TRFMultiWLMeasurementStep step, List<ValidationError> errors)
        {
            var isValid = true;

            // Null and empty lists are treated alike, reported on the Wavelengths property, and no
            // pair is checked.
            if (step.Wavelengths == null || step.Wavelengths.Count == 0)
            {
                // No wavelengths set in the step => error
                var error = new ValidationError
                {
                    Category = ValidationErrorCategory.General,
                    Severity = Severity.Error,
                    Property = nameof(step.Wavelengths),
                    Message = VarioskanFlash_Domain.RulesErrorNoWavelengths,
                    StepId = step.Id
                };

                errors.Add(error);
                isValid = false;
            }
            else if (step.Wavelengths.Count > CommonConst.TRF_MULTIWL_MAX_NUMBER_OF_WAVELENGTHS)
            {
                // Too many wavelengths can't be stored in TRF => error
                var error = new ValidationError
                {
                    Category = ValidationErrorCategory.General,
                    Severity = Severity.Error,
                    Property = nameof(step.Wavelengths),
                    Message = string.Format(VarioskanFlash_Domain.RulesErrorTooManyWavelengths, CommonConst.TRF_MULTIWL_MAX_NUMBER_OF_WAVELENGTHS),
                    StepId = step.Id
                };

                // An oversized list is rejected as a whole without checking any pair, so per-pair
                // errors appear only once the count is within the limit.
                errors.Add(error);
                isValid = false;
            }
            else
            {
                // Check correctness of the wavelength pairs
                foreach (var wp in step.Wavelengths)
                {
                    // Every pair is checked without stopping at the first failure, so each bad
                    // pair adds its own entries; a pair with only warnings returns true and leaves
                    // isValid unchanged.
                    if (!AreTRFMultiWLWavelengthsValid(step, wp.ExcitationWavelength, wp.EmissionWavelength, errors))
                    {
                        isValid = false;
                    }
                }
            }

            // False when the list is missing, empty or too long, or when any pair had a range
            // error.
            return isValid;
        }

        /// <summary>
        /// TRF-62C : additional wavelength  rules in addition the the global RuleValidationStep, for the multi wavelength method
        /// </summary>
        /// <param name="step">The step not yet validated globally with more generic rules</param>
        /// <param name="errors">The errors that might be updated in the specific ruleset</param>
        /// <returns></returns>
        private bool AreTRFMultiWLWavelengthsValid(TRFMultiWLMeasurementStep step, int excitationWavelength, int emissionWavelength, List<ValidationError> errors)
        {
            var isValid = true;

            // Excitation and emission each get their own inclusive range from
            // GetTRFWaveLengthLimits, depending on the step and looked up again for every pair
            // checked.
            GetTRFWaveLengthLimits(step, out var excWlMin, out var excWlMax, out var emWlMin, out var emWlMax, out var stepWlMin, out var stepWlMax);

            // The four range checks are independent: a pair can fail on both excitation and
            // emission and add two errors, all on the Wavelengths property since a single pair has
            // no property name of its own.
            if (excitationWavelength < excWlMin)
            {
                var error = new ValidationError
                {
                    Category = ValidationErrorCategory.General,
                    Severity = Severity.Error,
                    Property = nameof(step.Wavelengths),
                    Message = string.Format(VarioskanFlash_Domain.RulesErrorWavelengthBelowMin, excWlMin),
                    StepId = step.Id
                };

                errors.Add(error);
                isValid = false;
            }

            if (excitationWavelength > excWlMax)
            {
                var error = new ValidationError
                {
                    Category = ValidationErrorCategory.General,
                    Severity = Severity.Error,
                    Property = nameof(step.Wavelengths),
                    Message = string.Format(VarioskanFlash_Domain.RulesErrorWavelengthOverMax, excWlMax),
                    StepId = step.Id
                };

                errors.Add(error);
                isValid = false;
            }

            if (emissionWavelength < emWlMin)
            {
                var error = new ValidationError
                {
                    Category = ValidationErrorCategory.General,
                    Severity = Severity.Error,
                    Property = nameof(step.Wavelengths),
                    Message = string.Format(VarioskanFlash_Domain.RulesErrorWavelengthBelowMin, emWlMin),
                    StepId = step.Id
                };

                errors.Add(error);
                isValid = false;
            }

            if (emissionWavelength > emWlMax)
            {
                var error = new ValidationError
                {
                    Category = ValidationErrorCategory.General,
                    Severity = Severity.Error,
                    Property = nameof(step.Wavelengths),
                    Message = string.Format(VarioskanFlash_Domain.RulesErrorWavelengthOverMax, emWlMax),
                    StepId = step.Id
                };

                errors.Add(error);
                isValid = false;
            }

            // The delta is emission minus excitation; e.g. excitation 340 and emission 615 give
            // 275, which triggers none of the warnings below.
            var emissionExcitationDelta = emissionWavelength - excitationWavelength;
            // A zero or negative delta only warns; it does not touch isValid, so a pair whose
            // emission is not longer than its excitation still validates.
            if (emissionExcitationDelta <= 0)
            {
                var errorEmExDelta = new ValidationError
                {
                    Category = ValidationErrorCategory.General,
                    Severity = Severity.Warning,
                    Property = nameof(step.Wavelengths),
                    Message = VarioskanFlash_Domain.EmissionWlShouldBeLongerThanExcitation,
                    StepId = step.Id
                };

                errors.Add(errorEmExDelta);
            }

            // The closeness warnings apply only to positive deltas, so a pair already warned above
            // is not warned twice; with NARROW excitation bandwidth a delta of 17 warns while 18
            // does not.
            if (emissionExcitationDelta > 0 && emissionExcitationDelta < 18 && step.ExcitationBandwidth == BandwidthSelection.NARROW)
            {
                var error = new ValidationError
                {
                    Category = ValidationErrorCategory.General,
                    Severity = Severity.Warning,
                    Property = nameof(step.Wavelengths),
                    Message = VarioskanFlash_Domain.ExcitationAndEmissionTooCloseNarrowBw,
                    StepId = step.Id
                };

                errors.Add(error);
            }

            // WIDE uses the larger threshold of 25, so a delta of 20 warns under WIDE but not
            // under NARROW; any other bandwidth selection gets no closeness warning.
            if (emissionExcitationDelta > 0 && emissionExcitationDelta < 25 && step.ExcitationBandwidth == BandwidthSelection.WIDE)
            {
                var error = new ValidationError
                {
                    Category = ValidationErrorCategory.General,
                    Severity = Severity.Warning,
                    Property = nameof(step.Wavelengths),
                    Message = VarioskanFlash_Domain.ExcitationAndEmissionTooCloseNormalBw,
                    StepId = step.Id
                };

                errors.Add(error);
            }

            // The result reflects only the range errors; warnings added above leave it true.
            return isValid;
        }

    }
}
