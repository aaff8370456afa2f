/*
 * Validates and prepares the luminometric, photometric spectrum, sampling time and well interval
 * settings of protocol steps for the Varioskan Flash, as one part of the partial ProtocolRules
 * class. Each Validate method appends ValidationError entries, tagged with the step or protocol
 * id, to a list the caller owns. Each returns false when it added any, so a caller can gather
 * every problem in one pass. The Get...Limits methods hand out wavelength bounds from CommonConst
 * through out parameters. The sampling time helpers all rely on CalculateSamplingTimeRemainder,
 * whose resolution grows with the size of the value. Filter validation and filter initialisation
 * both read the emission filter wheel of the instrument.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brimerel.MIP.Reader.Domain;
using Brimerel.MIP.Platform.Domain;
using Brimerel.MIP.Reader.VarioskanFlash.Domain.Resources;
using Brimerel.MIP.Platform.Common;

namespace Brimerel.MIP.Reader.VarioskanFlash.Domain
{
	/// <summary>
    /// Implementation for the Varioskan Flash. 
    /// </summary>
    public partial class ProtocolRules : ReaderProtocolRules
    {
        /// <summary>
        /// Checks the given PhotometricMeasurementSpectrumStep for wavelength limits
        /// </summary>
        private bool ValidatePhotometricSpectrumStepWavelengths(PhotometricSpectrumMeasurementStep step, List<ValidationError> errors)
        {
            // Stays true unless a check below adds an error; every error path sets it to false, so
            // the return value matches whether the list grew.
            bool valid = true;
            
            // The three null checks form an else-if chain, so at most one missing value is
            // reported per call. No range check runs until all three values are set, which is what
            // lets the later .Value reads go ahead without null checks.
            if (!step.StartWavelength.HasValue)
            {
                errors.Add(new ValidationError
                {
                    Category = ValidationErrorCategory.Step,
                    Severity = Severity.Error,
                    Property = "StartWavelength",
                    Message = VarioskanFlash_Domain.RulesErrorNoValue,
                    StepId = step.Id
                });
                valid = false;
            }
            else if (!step.EndWavelength.HasValue)
            {
                errors.Add(new ValidationError
                {
                    Category = ValidationErrorCategory.Step,
                    Severity = Severity.Error,
                    Property = "EndWavelength",
                    Message = VarioskanFlash_Domain.RulesErrorNoValue,
                    StepId = step.Id
                });
                valid = false;
            }
            else if (!step.StepSize.HasValue)
            {
                errors.Add(new ValidationError
                {
                    Category = ValidationErrorCategory.Step,
                    Severity = Severity.Error,
                    Property = "StepSize",
                    Message = VarioskanFlash_Domain.RulesErrorNoValue,
                    StepId = step.Id
                });
                valid = false;
            }
            else
            {
                // Once all three values are present, each range check below runs on its own, so
                // one step can collect several errors; for example, a start below its minimum and
                // an end above its maximum give two entries.
                if (step.StartWavelength < CommonConst.PHOTOMETRIC_SPECTRUM_EXCITATION_START_MIN_NM)
                {
                    errors.Add(new ValidationError
                    {
                        Category = ValidationErrorCategory.Step,
                        Severity = Severity.Error,
                        Property = "StartWavelength",
                        Message = string.Format(VarioskanFlash_Domain.RulesErrorWavelengthBelowMin, CommonConst.PHOTOMETRIC_SPECTRUM_EXCITATION_START_MIN_NM),
                        StepId = step.Id
                    });
                    valid = false;
                }
                if (step.StartWavelength > CommonConst.PHOTOMETRIC_SPECTRUM_EXCITATION_START_MAX_NM)
                {
                    errors.Add(new ValidationError
                    {
                        Category = ValidationErrorCategory.Step,
                        Severity = Severity.Error,
                        Property = "StartWavelength",
                        Message = string.Format(VarioskanFlash_Domain.RulesErrorWavelengthOverMax, CommonConst.PHOTOMETRIC_SPECTRUM_EXCITATION_START_MAX_NM),
                        StepId = step.Id
                    });
                    valid = false;
                }
                
                if (step.EndWavelength < CommonConst.PHOTOMETRIC_SPECTRUM_EXCITATION_END_MIN_NM)
                {
                    errors.Add(new ValidationError
                    {
                        Category = ValidationErrorCategory.Step,
                        Severity = Severity.Error,
                        Property = "EndWavelength",
                        Message = string.Format(VarioskanFlash_Domain.RulesErrorWavelengthBelowMin, CommonConst.PHOTOMETRIC_SPECTRUM_EXCITATION_END_MIN_NM),
                        StepId = step.Id
                    });
                    valid = false;
                }
                if (step.EndWavelength > CommonConst.PHOTOMETRIC_SPECTRUM_EXCITATION_END_MAX_NM)
                {
                    errors.Add(new ValidationError
                    {
                        Category = ValidationErrorCategory.Step,
                        Severity = Severity.Error,
                        Property = "EndWavelength",
                        Message = string.Format(VarioskanFlash_Domain.RulesErrorWavelengthOverMax, CommonConst.PHOTOMETRIC_SPECTRUM_EXCITATION_END_MAX_NM),
                        StepId = step.Id
                    });
                    valid = false;
                }

                // The distance is absolute, so a descending scan such as start 600 and end 400 is
                // measured like 400 to 600, giving 200.
                int distance = Math.Abs(step.EndWavelength.Value - step.StartWavelength.Value);
                // Equal start and end is reported on EndWavelength and does not stop the step size
                // checks that follow.
                if (distance == 0)
                {
                    errors.Add(new ValidationError
                    {
                        Category = ValidationErrorCategory.Step,
                        Severity = Severity.Error,
                        Property = "EndWavelength",
                        Message = VarioskanFlash_Domain.RulesErrorWavelengthStartEqEnd,
                        StepId = step.Id
                    });
                    valid = false;
                }
                // The range and divisibility checks run only when the step size reaches the
                // minimum; below it, only the below-min error is added. Example, assuming the
                // sizes lie within the limits: start 300, end 400 and step 30 give distance 100,
                // and 100 % 30 = 10 adds the not-even error. A step of 150 adds the
                // bigger-than-range error and, since 100 % 150 = 100, the not-even error as well.
                if (step.StepSize.Value >= CommonConst.PHOTOMETRIC_SPECTRUM_EXCITATION_STEP_MIN_NM)
                {
                    if (distance < step.StepSize)
                    {
                        errors.Add(new ValidationError
                        {
                            Category = ValidationErrorCategory.Step,
                            Severity = Severity.Error,
                            Property = "StepSize",
                            Message = VarioskanFlash_Domain.RulesErrorWavelengthStepBiggerThanRange,
                            StepId = step.Id
                        });
                        valid = false;
                    }
                    if (distance % step.StepSize != 0)
                    {
                        errors.Add(new ValidationError
                        {
                            Category = ValidationErrorCategory.Step,
                            Severity = Severity.Error,
                            Property = "StepSize",
                            Message = VarioskanFlash_Domain.RulesErrorWavelengthStepNotEven,
                            StepId = step.Id
                        });
                        valid = false;
                    }
                    // The maximum is checked last, so an oversized step can carry several StepSize
                    // errors at once.
                    if (step.StepSize > CommonConst.PHOTOMETRIC_SPECTRUM_EXCITATION_STEP_MAX_NM)
                    {
                        errors.Add(new ValidationError
                        {
                            Category = ValidationErrorCategory.Step,
                            Severity = Severity.Error,
                            Property = "StepSize",
                            Message = string.Format(VarioskanFlash_Domain.RulesErrorWavelengthStepOverMax, CommonConst.PHOTOMETRIC_SPECTRUM_EXCITATION_STEP_MAX_NM),
                            StepId = step.Id
                        });
                        valid = false;
                    }
                }
                else
                {
                    errors.Add(new ValidationError
                    {
                        Category = ValidationErrorCategory.Step,
                        Severity = Severity.Error,
                        Property = "StepSize",
                        Message = string.Format(VarioskanFlash_Domain.RulesErrorWavelengthStepBelowMin, CommonConst.PHOTOMETRIC_SPECTRUM_EXCITATION_STEP_MIN_NM),
                        StepId = step.Id
                    });
                    valid = false;
                }

            }

            return valid;
        }

        /// <summary>
        /// Gets the photometric wave length limits.
        /// </summary>
        /// <param name="step">The step.</param>
        /// <param name="excitationWavelengthMin">Min excitation wavelength.</param>
        /// <param name="excitationWavelengthMax">Max excitation wavelength.</param>
        /// <param name="emissionWavelengthMin">Min emission wavelength.</param>
        /// <param name="emissionWavelengthMax">Max emission wavelength.</param>
        /// <param name="stepWavelengthMin">Min step wavelength.</param>
        /// <param name="stepWavelengthMax">Max step wavelength.</param>
        private void GetPhotometricWaveLengthLimits(PhotometricMeasurementStep step, out int excitationWavelengthMin, out int excitationWavelengthMax,
           out int emissionWavelengthMin, out int emissionWavelengthMax, out int stepWavelengthMin, out int stepWavelengthMax)
        {
            // Both emission limits are zero whichever step type is passed.
            emissionWavelengthMin = default(int);
            emissionWavelengthMax = default(int);

            switch (step.Type)
            {
                // Plain photometric steps take the multi-wavelength UI excitation limits and have
                // no step size, so both step limits come back as zero.
                case StepType.Photometric:
                    excitationWavelengthMin = CommonConst.PHOTOMETRIC_MULTIWL_EXCITATION_MIN_NM_UI;
                    excitationWavelengthMax = CommonConst.PHOTOMETRIC_MULTIWL_EXCITATION_MAX_NM_UI;
                    stepWavelengthMin = default(int);
                    stepWavelengthMax = default(int);
                    break;
                // Spectrum steps report one excitation span, from the lowest allowed start to the
                // highest allowed end, together with the same step size bounds that
                // ValidatePhotometricSpectrumStepWavelengths applies.
                case StepType.PhotometricSpectrum:
                    excitationWavelengthMin = CommonConst.PHOTOMETRIC_SPECTRUM_EXCITATION_START_MIN_NM;
                    excitationWavelengthMax = CommonConst.PHOTOMETRIC_SPECTRUM_EXCITATION_END_MAX_NM;
                    stepWavelengthMin = CommonConst.PHOTOMETRIC_SPECTRUM_EXCITATION_STEP_MIN_NM;
                    stepWavelengthMax = CommonConst.PHOTOMETRIC_SPECTRUM_EXCITATION_STEP_MAX_NM;
                    break;
                // Any other step type throws, so callers may pass only Photometric or
                // PhotometricSpectrum steps.
                default:
                    throw new ArgumentOutOfRangeException("Unknown photometric step type.");
            }
        }

        /// <summary>
        /// Checks a luminometric step through four exclusive branches. A Normal step passes, a
        /// non-empty filter list is checked in preference to wavelengths, a non-empty wavelength
        /// list comes next, and otherwise the step is rejected for having neither.
        /// </summary>
        private bool ValidateLuminometricStepWavelengths(LuminometricMeasurementStep step, List<ValidationError> errors)
        {
            bool valid = true;

            // A Normal step is accepted as is; its filters and wavelengths are not inspected even
            // when set.
            if (step.Normal)
            {
                valid = true;
            }
            else if ((step.Filters != null) && (step.Filters.Count > 0))
            {
               // Filters are first matched against the instrument's filter wheel. The count limit
               // below is checked only if every filter matches, so a step with an unknown filter
               // gets no too-many error in the same pass.
               if (!ValidateLuminometricFiltersAgainstInstrument(step, errors))
               {
                  valid = false;
               }
               if (valid && step.Filters.Count > CommonConst.LUMINOMETRIC_FILTER_MAX_NUMBER_OF_WAVELENGTHS)
               {
                  errors.Add(new ValidationError
                  {
                     Category = ValidationErrorCategory.Step,
                     Severity = Severity.Error,
                     Property = "Filters",
                     Message = string.Format(VarioskanFlash_Domain.RulesErrorLuminoStepTooManyFilters, CommonConst.LUMINOMETRIC_FILTER_MAX_NUMBER_OF_WAVELENGTHS),
                     StepId = step.Id
                  });
                  valid = false;
               }
            }
            else if ((step.Wavelengths != null) && (step.Wavelengths.Count > 0))
            {
                // The count error and the per-wavelength range errors are independent, so a list
                // that is both too long and holds out-of-range values collects all of them.
                if (step.Wavelengths.Count > CommonConst.LUMINOMETRIC_MULTIWL_MAX_NUMBER_OF_WAVELENGTHS)
                {
                    errors.Add(new ValidationError
                    {
                        Category = ValidationErrorCategory.Step,
                        Severity = Severity.Error,
                        Property = "Wavelengths",
                        Message = string.Format(VarioskanFlash_Domain.RulesErrorTooManyWavelengths, CommonConst.LUMINOMETRIC_MULTIWL_MAX_NUMBER_OF_WAVELENGTHS),
                        StepId = step.Id
                    });
                    valid = false;
                }

                // Each out-of-range wavelength adds its own error, so two wavelengths below the
                // minimum add two identical entries.
                foreach (LuminometricWavelength lumWl in step.Wavelengths)
                {
                    if (lumWl.Wavelength < CommonConst.LUMINOMETRIC_MULTIWL_EMISSION_MIN_NM_UI)
                    {
                        errors.Add(new ValidationError
                        {
                            Category = ValidationErrorCategory.Step,
                            Severity = Severity.Error,
                            Property = "Wavelengths",
                            Message = string.Format(VarioskanFlash_Domain.RulesErrorWavelengthBelowMin, CommonConst.LUMINOMETRIC_MULTIWL_EMISSION_MIN_NM_UI),
                            StepId = step.Id
                        });
                        valid = false;
                    }
                    if (lumWl.Wavelength > CommonConst.LUMINOMETRIC_MULTIWL_EMISSION_MAX_NM_UI)
                    {
                        errors.Add(new ValidationError
                        {
                            Category = ValidationErrorCategory.Step,
                            Severity = Severity.Error,
                            Property = "Wavelengths",
                            Message = string.Format(VarioskanFlash_Domain.RulesErrorWavelengthOverMax, CommonConst.LUMINOMETRIC_MULTIWL_EMISSION_MAX_NM_UI),
                            StepId = step.Id
                        });
                        valid = false;
                    }
                }
            }
            else
            {
                // With neither filters nor wavelengths, the same message is added once for Filters
                // and once for Wavelengths, so both properties are flagged.
                errors.Add(new ValidationError
                {
                    Category = ValidationErrorCategory.Step,
                    Severity = Severity.Error,
                    Property = "Filters",
                    Message = VarioskanFlash_Domain.RulesErrorLuminoNoFiltersNoWLs,
                    StepId = step.Id
                });
                errors.Add(new ValidationError
                {
                    Category = ValidationErrorCategory.Step,
                    Severity = Severity.Error,
                    Property = "Wavelengths",
                    Message = VarioskanFlash_Domain.RulesErrorLuminoNoFiltersNoWLs,
                    StepId = step.Id
                });
                valid = false;
            }
            return valid;
        }

        /// <summary>
        /// Validates the luminometric spectrum step wavelengths.
        /// </summary>
        /// <param name="step">The step.</param>
        /// <param name="errors">The errors.</param>
        /// <returns></returns>
        private bool ValidateLuminometricSpectrumStepWavelengths(LuminometricSpectrumMeasurementStep step, List<ValidationError> errors)
        {
            // Start, end and step size are read here without null checks, so every range check
            // runs on each call, unlike in the photometric spectrum check.
            bool valid = true;

            if (step.StartWavelength < CommonConst.LUMINOMETRIC_SPECTRUM_EMISSION_START_MIN_NM)
            {
                errors.Add(new ValidationError
                {
                    Category = ValidationErrorCategory.Step,
                    Severity = Severity.Error,
                    Property = "StartWavelength",
                    Message = string.Format(VarioskanFlash_Domain.RulesErrorWavelengthBelowMin, CommonConst.LUMINOMETRIC_SPECTRUM_EMISSION_START_MIN_NM),
                    StepId = step.Id
                });
                valid = false;
            }
            if (step.StartWavelength > CommonConst.LUMINOMETRIC_SPECTRUM_EMISSION_START_MAX_NM)
            {
                errors.Add(new ValidationError
                {
                    Category = ValidationErrorCategory.Step,
                    Severity = Severity.Error,
                    Property = "StartWavelength",
                    Message = string.Format(VarioskanFlash_Domain.RulesErrorWavelengthOverMax, CommonConst.LUMINOMETRIC_SPECTRUM_EMISSION_START_MAX_NM),
                    StepId = step.Id
                });
                valid = false;
            }

            if (step.EndWavelength < CommonConst.LUMINOMETRIC_SPECTRUM_EMISSION_END_MIN_NM)
            {
                errors.Add(new ValidationError
                {
                    Category = ValidationErrorCategory.Step,
                    Severity = Severity.Error,
                    Property = "EndWavelength",
                    Message = string.Format(VarioskanFlash_Domain.RulesErrorWavelengthBelowMin, CommonConst.LUMINOMETRIC_SPECTRUM_EMISSION_END_MIN_NM),
                    StepId = step.Id
                });
                valid = false;
            }
            if (step.EndWavelength > CommonConst.LUMINOMETRIC_SPECTRUM_EMISSION_END_MAX_NM)
            {
                errors.Add(new ValidationError
                {
                    Category = ValidationErrorCategory.Step,
                    Severity = Severity.Error,
                    Property = "EndWavelength",
                    Message = string.Format(VarioskanFlash_Domain.RulesErrorWavelengthOverMax, CommonConst.LUMINOMETRIC_SPECTRUM_EMISSION_END_MAX_NM),
                    StepId = step.Id
                });
                valid = false;
            }
                
            // The distance is absolute, as in the photometric check: start 500 and end 450 give
            // 50.
            int distance = Math.Abs(step.EndWavelength - step.StartWavelength);
            if (distance == 0)
            {
                errors.Add(new ValidationError
                {
                    Category = ValidationErrorCategory.Step,
                    Severity = Severity.Error,
                    Property = "EndWavelength",
                    Message = VarioskanFlash_Domain.RulesErrorWavelengthStartEqEnd,
                    StepId = step.Id
                });
                valid = false;
            }
            // The step size checks run only at or above the minimum, so the modulo below never
            // sees a step size under that bound. The order here is range, maximum, divisibility.
            // For example, distance 50 with step 20 fails divisibility because 50 % 20 = 10,
            // provided 20 lies within the step limits.
            if (step.StepSize >= CommonConst.LUMINOMETRIC_SPECTRUM_EMISSION_STEP_MIN_NM)
            {
                if (distance < step.StepSize)
                {
                    errors.Add(new ValidationError
                    {
                        Category = ValidationErrorCategory.Step,
                        Severity = Severity.Error,
                        Property = "StepSize",
                        Message = VarioskanFlash_Domain.RulesErrorWavelengthStepBiggerThanRange,
                        StepId = step.Id
                    });
                    valid = false;
                }
                if (CommonConst.LUMINOMETRIC_SPECTRUM_EMISSION_STEP_MAX_NM < step.StepSize)
                {
                    errors.Add(new ValidationError
                    {
                        Category = ValidationErrorCategory.Step,
                        Severity = Severity.Error,
                        Property = "StepSize",
                        Message = string.Format(VarioskanFlash_Domain.RulesErrorWavelengthStepOverMax, CommonConst.LUMINOMETRIC_SPECTRUM_EMISSION_STEP_MAX_NM),
                        StepId = step.Id
                    });
                    valid = false;
                }
                if (distance % step.StepSize != 0)
                {
                    errors.Add(new ValidationError
                    {
                        Category = ValidationErrorCategory.Step,
                        Severity = Severity.Error,
                        Property = "StepSize",
                        Message = VarioskanFlash_Domain.RulesErrorWavelengthStepNotEven,
                        StepId = step.Id
                    });
                    valid = false;
                }
            }
            else
            {
                errors.Add(new ValidationError
                {
                    Category = ValidationErrorCategory.Step,
                    Severity = Severity.Error,
                    Property = "StepSize",
                    Message = string.Format(VarioskanFlash_Domain.RulesErrorWavelengthStepBelowMin, CommonConst.LUMINOMETRIC_SPECTRUM_EMISSION_STEP_MIN_NM),
                    StepId = step.Id
                });
                valid = false;
            }

            return valid;
        }

        /// <summary>
        /// Gets the luminometric wave length limits.
        /// </summary>
        /// <param name="excitationWavelengthMin">Min excitation wavelength.</param>
        /// <param name="excitationWavelengthMax">Max excitation wavelength.</param>
        /// <param name="emissionWavelengthMin">Min emission wavelength.</param>
        /// <param name="emissionWavelengthMax">Max emission wavelength.</param>
        private void GetLuminometricWaveLengthLimits(out int excitationWavelengthMin, out int excitationWavelengthMax, out int emissionWavelengthMin,
           out int emissionWavelengthMax)
        {
            // Luminescence steps may have no filter and thus no wavelengths.
            excitationWavelengthMin = default(int);
            // Excitation bounds are zero. The emission bounds are the same UI limits that
            // ValidateLuminometricStepWavelengths applies to each listed wavelength.
            excitationWavelengthMax = default(int);
            emissionWavelengthMin = CommonConst.LUMINOMETRIC_MULTIWL_EMISSION_MIN_NM_UI;
            emissionWavelengthMax = CommonConst.LUMINOMETRIC_MULTIWL_EMISSION_MAX_NM_UI;
        }

        /// <summary>
        /// Validates the luminometric filters against instrument.
        /// </summary>
        private bool ValidateLuminometricFiltersAgainstInstrument(LuminometricMeasurementStep step, List<ValidationError> errors)
        {
           // On the path from ValidateLuminometricStepWavelengths this runs only once the filter
           // list is known to be non-null and non-empty.
           List<LuminometricFilter> stepFilters = step.Filters;

           // The allowed filters come from the emission module filter wheel of the current
           // session's instrument; if that list is empty, every step filter is unmatched.
           IList<Filter> filters = CurrentSession.Instrument.GetFilters(InstrumentModuleType.Emission, FilterContainerType.FilterWheel);
           // Finds the first step filter that no instrument filter corresponds to. Only that one
           // is reported, even when several are unmatched.
           LuminometricFilter invalidFilter = stepFilters.FirstOrDefault(filter =>
               !filters.Any(instrumentFilter => filter.IsCorresponding(instrumentFilter)));
           if (invalidFilter != null)
           {
               errors.Add(new ValidationError
               {
                   Category = ValidationErrorCategory.Step,
                   Severity = Severity.Error,
                   Property = "Filters",
                   Message = string.Format(VarioskanFlash_Domain.RulesErrorInvalidLuminometricFilter, 
                     invalidFilter.Name, invalidFilter.FilterPosition, invalidFilter.Wavelength, invalidFilter.Bandwidth),
                   StepId = step.Id
               });
           }

           // True exactly when every step filter matched; the single error above is the only one
           // this method can add.
           return (invalidFilter == null);
        }

        /// <summary>
        /// Returns how far a millisecond value lies from the grid for its size: a 10 ms grid below
        /// 1 s, 100 ms below 10 s, and 1 s from 10 s up. For example, 750 gives 0, 1234 gives 34
        /// and 12345 gives 345; zero means the value is on the grid. A negative input falls into
        /// the first branch and, because C# % keeps the sign of the dividend, gives a remainder of
        /// zero or below.
        /// </summary>
        private int CalculateSamplingTimeRemainder(int milliseconds)
        {
             int samplingTimeRemainder = default(int);
             if (milliseconds < 1000)
             {
                 samplingTimeRemainder = milliseconds % 10;
             }
             else if (milliseconds < 10000)
             {
                 samplingTimeRemainder = milliseconds % 100;
             }
             else
             {
                 samplingTimeRemainder = milliseconds % 1000;
             }
             return samplingTimeRemainder;
        }

        private bool IsValidSamplingTimeValue(TimeSpan samplingTime)
        {
            // The cast truncates fractional milliseconds before the check, so 1200.9 ms counts as
            // 1200 ms and is valid.
            if (CalculateSamplingTimeRemainder((int)samplingTime.TotalMilliseconds) != default(int))
            {
                return false;
            }
            return true;
        }
        
        private bool IsValidSamplingTimeValue(int centiSeconds)
        {
            // Centiseconds become milliseconds by multiplying by 10. So 123 cs is 1230 ms,
            // remainder 30, and is invalid, while 120 cs is 1200 ms and is valid. Any value under
            // 100 cs passes, since it is already a multiple of 10 ms.
            if (CalculateSamplingTimeRemainder(centiSeconds * 10) != 0)
            {
                return false;
            }
            return true;
        }
       
        /// <summary>
        /// Brings a centisecond value into the step's min-max sampling range and onto the grid of
        /// CalculateSamplingTimeRemainder, and returns centiseconds. An input of int.MaxValue
        /// returns the step's maximum directly.
        /// </summary>
        private int TruncateToValidSamplingTime(int centiSeconds, MeasurementStep step)
        {
            TimeSpan maxSamplingTime = GetMaxSamplingTime(step);
            if (centiSeconds < int.MaxValue)
            {
                // Holds the requested time in milliseconds; for example, 1234 cs becomes 12340 ms.
                double maxSamplingTimeMilliSeconds = centiSeconds * 10;
                // A value above the maximum or below the minimum is set to that bound as is; only
                // values inside the range are trimmed to the grid.
                if (maxSamplingTimeMilliSeconds > maxSamplingTime.TotalMilliseconds)
                {
                    maxSamplingTimeMilliSeconds = maxSamplingTime.TotalMilliseconds;
                }
                else if (maxSamplingTimeMilliSeconds < GetMinSamplingTime(step).TotalMilliseconds)
                {
                    maxSamplingTimeMilliSeconds = GetMinSamplingTime(step).TotalMilliseconds;
                }
                else
                {
                    // Subtracting the remainder rounds down to the grid: 12340 ms has remainder
                    // 340 and becomes 12000 ms, and 1234 ms would become 1200 ms.
                    maxSamplingTimeMilliSeconds -= CalculateSamplingTimeRemainder((int)maxSamplingTimeMilliSeconds);
                }
                // The result goes back through ToCentiSeconds with Round.Down.
                return ToCentiSeconds(maxSamplingTimeMilliSeconds, Round.Down);
            }
            return ToCentiSeconds(maxSamplingTime);
        }

        /// <summary>
        /// Round up or down.
        /// </summary>
        protected enum Round 
        {
            /// <summary>
            /// Round up.
            /// </summary>
            Up,
            /// <summary>
            /// Round down.
            /// </summary>
            Down
        };

        /// <summary>
        /// Converts to the instrument's time resolution. upDown is not used; the helper always
        /// gets true.
        /// </summary>
        TimeSpan ToInstrumentTimeSpan(TimeSpan span, Round upDown=Round.Down)
        {
          return CommonHelpers.ToInstrumentTimeSpan(span, CommonConst.TIME_RESOLUTION_MS, true);
        }

        static TimeSpan? FromCentiSeconds(int centiseconds)
        {
            // A static wrapper over the shared helper; its result is nullable.
            return CommonHelpers.FromCentiSeconds(centiseconds);
        }

        /// <summary>
        /// Checks the protocol's WellInterval in two stages: first against every measurement step,
        /// then against the BlockInterval of single-well well loop steps. It returns false at the
        /// first stage that fails, after adding one error tagged with the protocol id.
        /// </summary>
        private bool ValidateProtocolWellInterval(Platform.Domain.Protocol protocol, List<ValidationError> errors)
        {
            // Well interval is valid for every measurement step in every case
            var steps = from x in protocol.ProtocolSteps where x.IsMeasurementStep() select (x as MeasurementStep);
            // Step errors go to a local list rather than to errors, so at most one protocol-level
            // error is added, and its message is taken from the first step error.
            var stepErrors = new List<ValidationError>();
            int wellIntervalCentiseconds = ToCentiSeconds(protocol.WellInterval);
            // All stops at the first step that fails, so stepErrors holds errors only up to that
            // step. If it holds none, the generic invalid-interval message is used instead.
            if (!steps.All(x => IsWellIntervalValid(wellIntervalCentiseconds, x, stepErrors)))
            {
                string message = stepErrors.Count > 0 ? stepErrors[0].Message : VarioskanFlash_Domain.RulesErrorInvalidWellInterval;
                errors.Add(new ValidationError()
                {
                    Category = ValidationErrorCategory.Conditional,
                    Message = message,
                    Property = "WellInterval",
                    Severity = Severity.Error,
                    StepId = protocol.Id
                });
                return false;
            }

            // Additionaly if well loop step with well count 1 uses BlockInterval, it must be the same as WellInterval
            if (protocol.WellInterval.HasValue && wellIntervalCentiseconds > 0)
            {
                // Runs only when a positive well interval is set, and selects the well loop steps
                // that have a WellCount of exactly 1 and a BlockInterval value.
                var wlSteps = from x in protocol.ProtocolSteps where x.Type == StepType.WellLoop select x as WellLoopStep;
                wlSteps = wlSteps.Where(x => x.WellCount.HasValue && x.WellCount.Value == 1 && x.BlockInterval.HasValue);
                foreach (var step in wlSteps)
                {
                    int blockIntervalCentiseconds = ToCentiSeconds(step.BlockInterval);
                    // A zero block interval is ignored; any other value must equal the well
                    // interval. For example, a well interval of 50 cs with a block interval of 60
                    // cs adds the error and returns at that step without checking the rest.
                    if (blockIntervalCentiseconds > 0 && blockIntervalCentiseconds != wellIntervalCentiseconds)
                    {
                        errors.Add(new ValidationError()
                        {
                            Category = ValidationErrorCategory.Conditional,
                            Message = VarioskanFlash_Domain.RulesErrorWellIntervalBlockIntervalInconsistent,
                            Property = "WellInterval",
                            Severity = Severity.Error,
                            StepId = protocol.Id
                        });
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Gives a luminometric step a one-entry filter list, built from the lowest-position
        /// emission filter-wheel filter in InstrumentCapability. If no such filter exists,
        /// step.Filters is left as it was.
        /// </summary>
        private void InitializeLuminometricFilters(LuminometricMeasurementStep step)
        {
            Filter instrumentFilter =
                InstrumentCapability.GetFilters(InstrumentModuleType.Emission, FilterContainerType.FilterWheel).OrderBy(x => x.Position).FirstOrDefault();

            if (instrumentFilter != null)
            {
                // A missing bandwidth becomes 0, and the new filter gets a fresh Guid rather than
                // an id taken from the instrument filter.
                var firstFilter = new LuminometricFilter
                {
                    Id = Guid.NewGuid(),
                    FilterPosition = instrumentFilter.Position,
                    Wavelength = instrumentFilter.Wavelength,
                    Bandwidth = instrumentFilter.Bandwidth ?? default(int),
                    Name = instrumentFilter.Name
                };

                // Replaces any existing filter list rather than adding to it.
                step.Filters = new List<LuminometricFilter> {firstFilter};
            }
        }
    }
}
