/*
 * Validates the wavelength settings of two kinds of measurement step, a TRF spectrum step and a
 * fluorometric multi-wavelength step. Each problem becomes a ValidationError added to a list the
 * caller supplies, and each method returns whether it raised no Error-severity entry. Both
 * validators first look up instrument limits chosen by step type and reading direction. They then
 * run range checks and an excitation-versus-emission proximity check, and the spectrum validator
 * adds scan-range and step-size checks. Warnings go into the same list but never change the
 * returned flag, and no state is kept between calls.
 */
using Brimerel.MIP.Reader.Domain;
using Brimerel.MIP.Reader.VarioskanFlash.Domain.Resources;
using Brimerel.MIP.Platform.Domain;
using System.Collections.Generic;
using System;

namespace Brimerel.MIP.Reader.VarioskanFlash.Domain
{
    /// <summary>
    /// Contains the protocol rules specific to the Varioskan.
    /// </summary>
    public partial class ProtocolRules : ReaderProtocolRules
    {
        /// <summary>
        /// Checks a TRF spectrum step in three stages: required values present, each wavelength
        /// inside its limit, then scan range and step size. One wavelength is held fixed and the
        /// other is scanned from StartWavelength to EndWavelength, and FixedWavelengthType decides
        /// which limits apply to which value. Errors accumulate in errors, so one call can add
        /// several entries for the same step.
        /// </summary>
        private bool ValidateTRFSpectrumStepWavelengths(TRFSpectrumMeasurementStep step, List<ValidationError> errors)
        {
            // Only Error-severity entries clear this flag; Warning entries below leave it true.
            var isValid = true;

            // This is an else-if chain, so only the first missing value is reported, in the order
            // Fixed, Start, End, StepSize, FixedWavelengthType. If any is missing, no range or
            // step checks run. The later code depends on this: it uses .Value and arithmetic on
            // these nullables only in the final else, where all five are known to be non-null.
            if (step.FixedWavelength == null)
            {
                errors.Add(new ValidationError
                {
                    Category = ValidationErrorCategory.Step,
                    Severity = Severity.Error,
                    Property = "FixedWavelength",
                    Message = VarioskanFlash_Domain.RulesErrorNoValue,
                    StepId = step.Id
                });

                isValid = false;
            }
            else if (step.StartWavelength == null)
            {
                errors.Add(new ValidationError
                {
                    Category = ValidationErrorCategory.Step,
                    Severity = Severity.Error,
                    Property = "StartWavelength",
                    Message = VarioskanFlash_Domain.RulesErrorNoValue,
                    StepId = step.Id
                });

                isValid = false;
            }
            else if (step.EndWavelength == null)
            {
                errors.Add(new ValidationError
                {
                    Category = ValidationErrorCategory.Step,
                    Severity = Severity.Error,
                    Property = "EndWavelength",
                    Message = VarioskanFlash_Domain.RulesErrorNoValue,
                    StepId = step.Id
                });
                isValid = false;
            }
            else if (step.StepSize == null)
            {
                errors.Add(new ValidationError
                {
                    Category = ValidationErrorCategory.Step,
                    Severity = Severity.Error,
                    Property = "StepSize",
                    Message = VarioskanFlash_Domain.RulesErrorNoValue,
                    StepId = step.Id
                });
                isValid = false;
            }
            else if (step.FixedWavelengthType == null)
            {
                errors.Add(new ValidationError
                {
                    Category = ValidationErrorCategory.Step,
                    Severity = Severity.Error,
                    Property = "FixedWavelengthType",
                    Message = VarioskanFlash_Domain.RulesErrorNoValue,
                    StepId = step.Id
                });
                isValid = false;
            }
            else
            {
                // Picks the limit set for a spectrum step by reading direction. It throws
                // ArgumentOutOfRangeException when Reading is neither OnTop nor Bottom, so such a
                // step never reaches the range checks.
                GetTRFWaveLengthLimits(step, out int excitationWavelengthMin, out int excitationWavelengthMax, out int emissionWavelengthMin,
                    out int emissionWavelengthMax, out int stepWavelengthMin, out int stepWavelengthMax);

                // Signed gap between the emission-side value and the excitation-side value, drives
                // the proximity warnings. Each branch below computes it in its own way.
                int waveLengthDif;

                // With a fixed emission wavelength, FixedWavelength is checked against the
                // emission limits and both scan ends against the excitation limits. Any other
                // FixedWavelengthType takes the else branch, which swaps the two roles.
                if (step.FixedWavelengthType == WavelengthType.EMISSION)
                {
                    // The range checks are separate ifs rather than else-ifs, so a single value
                    // can fail one of them and other values fail theirs in the same call. For
                    // example, FixedWavelength over the emission maximum and StartWavelength under
                    // the excitation minimum give two entries.
                    if (step.FixedWavelength < emissionWavelengthMin)
                    {
                        errors.Add(new ValidationError
                        {
                            Category = ValidationErrorCategory.Step,
                            Severity = Severity.Error,
                            Property = "FixedWavelength",
                            Message = string.Format(VarioskanFlash_Domain.RulesErrorWavelengthBelowMin, emissionWavelengthMin),
                            StepId = step.Id
                        });
                        isValid = false;
                    }
                    if (step.FixedWavelength > emissionWavelengthMax)
                    {
                        errors.Add(new ValidationError
                        {
                            Category = ValidationErrorCategory.Step,
                            Severity = Severity.Error,
                            Property = "FixedWavelength",
                            Message = string.Format(VarioskanFlash_Domain.RulesErrorWavelengthOverMax, emissionWavelengthMax),
                            StepId = step.Id
                        });
                        isValid = false;
                    }
                    if (step.StartWavelength < excitationWavelengthMin)
                    {
                        errors.Add(new ValidationError
                        {
                            Category = ValidationErrorCategory.Step,
                            Severity = Severity.Error,
                            Property = "StartWavelength",
                            Message = string.Format(VarioskanFlash_Domain.RulesErrorWavelengthBelowMin, excitationWavelengthMin),
                            StepId = step.Id
                        });
                        isValid = false;
                    }
                    if (step.StartWavelength > excitationWavelengthMax)
                    {
                        errors.Add(new ValidationError
                        {
                            Category = ValidationErrorCategory.Step,
                            Severity = Severity.Error,
                            Property = "StartWavelength",
                            Message = string.Format(VarioskanFlash_Domain.RulesErrorWavelengthOverMax, excitationWavelengthMax),
                            StepId = step.Id
                        });
                        isValid = false;
                    }
                    if (step.EndWavelength < excitationWavelengthMin)
                    {
                        errors.Add(new ValidationError
                        {
                            Category = ValidationErrorCategory.Step,
                            Severity = Severity.Error,
                            Property = "EndWavelength",
                            Message = string.Format(VarioskanFlash_Domain.RulesErrorWavelengthBelowMin, excitationWavelengthMin),
                            StepId = step.Id
                        });
                        isValid = false;
                    }
                    if (step.EndWavelength > excitationWavelengthMax)
                    {
                        errors.Add(new ValidationError
                        {
                            Category = ValidationErrorCategory.Step,
                            Severity = Severity.Error,
                            Property = "EndWavelength",
                            Message = string.Format(VarioskanFlash_Domain.RulesErrorWavelengthOverMax, excitationWavelengthMax),
                            StepId = step.Id
                        });
                        isValid = false;
                    }
                    // The null-coalescing operator binds more loosely than subtraction, so this
                    // reads (Fixed - End) ?? 0. Both operands are non-null here, so the fallback
                    // of 0 never applies. Example: fixed emission 615 and excitation scan ending
                    // at 600 give a gap of 15.
                    waveLengthDif = step.FixedWavelength - step.EndWavelength ?? 0;
                    // A zero or negative gap means the scan end reaches or passes the fixed
                    // emission value. This is only a warning: isValid is not changed and the later
                    // step checks still run.
                    if (waveLengthDif <= 0)
                    {
                        errors.Add(new ValidationError
                        {
                            Category = ValidationErrorCategory.Step,
                            Severity = Severity.Warning,
                            Property = "EndWavelength",
                            Message = VarioskanFlash_Domain.EmissionWlShouldBeLongerThanExcitation,
                            StepId = step.Id
                        });
                    }
                    // Proximity thresholds depend on bandwidth: below 18 for NARROW and below 25
                    // for WIDE. With a gap of 15, NARROW and WIDE each give their own warning.
                    // With a gap of 20, only WIDE warns. Any other bandwidth value never triggers
                    // either warning.
                    if (waveLengthDif > 0 && waveLengthDif < 18 && step.ExcitationBandwidth == BandwidthSelection.NARROW)
                    {
                        errors.Add(new ValidationError
                        {
                            Category = ValidationErrorCategory.Step,
                            Severity = Severity.Warning,
                            Property = "EndWavelength",
                            Message = VarioskanFlash_Domain.ExcitationAndEmissionTooCloseNarrowBw,
                            StepId = step.Id
                        });
                    }
                    if (waveLengthDif > 0 && waveLengthDif < 25 && step.ExcitationBandwidth == BandwidthSelection.WIDE)
                    {
                        errors.Add(new ValidationError
                        {
                            Category = ValidationErrorCategory.Step,
                            Severity = Severity.Warning,
                            Property = "EndWavelength",
                            Message = VarioskanFlash_Domain.ExcitationAndEmissionTooCloseNormalBw,
                            StepId = step.Id
                        });
                    }
                }
                else
                {
                    // Mirror of the emission branch: FixedWavelength is checked against the
                    // excitation limits and the scanned Start and End against the emission limits.
                    if (step.FixedWavelength < excitationWavelengthMin)
                    {
                        errors.Add(new ValidationError
                        {
                            Category = ValidationErrorCategory.Step,
                            Severity = Severity.Error,
                            Property = "FixedWavelength",
                            Message = string.Format(VarioskanFlash_Domain.RulesErrorWavelengthBelowMin, excitationWavelengthMin),
                            StepId = step.Id
                        });
                        isValid = false;
                    }
                    if (step.FixedWavelength > excitationWavelengthMax)
                    {
                        errors.Add(new ValidationError
                        {
                            Category = ValidationErrorCategory.Step,
                            Severity = Severity.Error,
                            Property = "FixedWavelength",
                            Message = string.Format(VarioskanFlash_Domain.RulesErrorWavelengthOverMax, excitationWavelengthMax),
                            StepId = step.Id
                        });
                        isValid = false;
                    }
                    if (step.StartWavelength < emissionWavelengthMin)
                    {
                        errors.Add(new ValidationError
                        {
                            Category = ValidationErrorCategory.Step,
                            Severity = Severity.Error,
                            Property = "StartWavelength",
                            Message = string.Format(VarioskanFlash_Domain.RulesErrorWavelengthBelowMin, emissionWavelengthMin),
                            StepId = step.Id
                        });
                        isValid = false;
                    }
                    if (step.StartWavelength > emissionWavelengthMax)
                    {
                        errors.Add(new ValidationError
                        {
                            Category = ValidationErrorCategory.Step,
                            Severity = Severity.Error,
                            Property = "StartWavelength",
                            Message = string.Format(VarioskanFlash_Domain.RulesErrorWavelengthOverMax, emissionWavelengthMax),
                            StepId = step.Id
                        });
                        isValid = false;
                    }
                    if (step.EndWavelength < emissionWavelengthMin)
                    {
                        errors.Add(new ValidationError
                        {
                            Category = ValidationErrorCategory.Step,
                            Severity = Severity.Error,
                            Property = "EndWavelength",
                            Message = string.Format(VarioskanFlash_Domain.RulesErrorWavelengthBelowMin, emissionWavelengthMin),
                            StepId = step.Id
                        });
                        isValid = false;
                    }
                    if (step.EndWavelength > emissionWavelengthMax)
                    {
                        errors.Add(new ValidationError
                        {
                            Category = ValidationErrorCategory.Step,
                            Severity = Severity.Error,
                            Property = "EndWavelength",
                            Message = string.Format(VarioskanFlash_Domain.RulesErrorWavelengthOverMax, emissionWavelengthMax),
                            StepId = step.Id
                        });
                        isValid = false;
                    }
                    // Here the gap is the start of the emission scan minus the fixed excitation
                    // value. For example, fixed excitation 340 and emission scan starting at 360
                    // give 20, which warns only for WIDE bandwidth. As above, ?? 0 applies to the
                    // whole subtraction and both operands are non-null at this point.
                    waveLengthDif = step.StartWavelength - step.FixedWavelength ?? 0;
                    // The warning is attached to StartWavelength rather than EndWavelength,
                    // because in this branch the start of the scan is the value compared with the
                    // fixed one.
                    if (waveLengthDif <= 0)
                    {
                        errors.Add(new ValidationError
                        {
                            Category = ValidationErrorCategory.Step,
                            Severity = Severity.Warning,
                            Property = "StartWavelength",
                            Message = VarioskanFlash_Domain.EmissionWlShouldBeLongerThanExcitation,
                            StepId = step.Id
                        });
                    }
                    if (waveLengthDif > 0 && waveLengthDif < 18 && step.ExcitationBandwidth == BandwidthSelection.NARROW)
                    {
                        errors.Add(new ValidationError
                        {
                            Category = ValidationErrorCategory.Step,
                            Severity = Severity.Warning,
                            Property = "StartWavelength",
                            Message = VarioskanFlash_Domain.ExcitationAndEmissionTooCloseNarrowBw,
                            StepId = step.Id
                        });
                    }
                    if (waveLengthDif > 0 && waveLengthDif < 25 && step.ExcitationBandwidth == BandwidthSelection.WIDE)
                    {
                        errors.Add(new ValidationError
                        {
                            Category = ValidationErrorCategory.Step,
                            Severity = Severity.Warning,
                            Property = "StartWavelength",
                            Message = VarioskanFlash_Domain.ExcitationAndEmissionTooCloseNormalBw,
                            StepId = step.Id
                        });
                    }
                }

                // Math.Abs allows scans in either direction. Start 300, end 400 and start 400, end
                // 300 both give a range of 100.
                var spectrumRange = Math.Abs(step.EndWavelength.Value - step.StartWavelength.Value);
                // Equal start and end is an error on its own and does not stop the step-size
                // checks. With a range of 0 and a step at or above the minimum, the
                // step-bigger-than-range error below is also added.
                if (spectrumRange == 0)
                {
                    errors.Add(new ValidationError
                    {
                        Category = ValidationErrorCategory.Step,
                        Severity = Severity.Error,
                        Property = "EndWavelength",
                        Message = VarioskanFlash_Domain.RulesErrorWavelengthStartEqEnd,
                        StepId = step.Id
                    });
                    isValid = false;
                }
                // The range-based and maximum checks run only when the step size reaches the
                // minimum. Otherwise the else branch reports just the below-minimum error and
                // skips them.
                if (step.StepSize.Value >= stepWavelengthMin)
                {
                    // Example with a range of 100: step 150 fails this check, and 100 % 150 = 100
                    // also fails the divisibility check, so two errors are added.
                    if (spectrumRange < step.StepSize.Value)
                    {
                        errors.Add(new ValidationError
                        {
                            Category = ValidationErrorCategory.Step,
                            Severity = Severity.Error,
                            Property = "StepSize",
                            Message = VarioskanFlash_Domain.RulesErrorWavelengthStepBiggerThanRange,
                            StepId = step.Id
                        });
                        isValid = false;
                    }
                    // The range must be a whole multiple of the step. For range 100, step 5 passes
                    // (remainder 0) and step 30 fails (remainder 10).
                    if (spectrumRange % step.StepSize.Value != 0)
                    {
                        errors.Add(new ValidationError
                        {
                            Category = ValidationErrorCategory.Step,
                            Severity = Severity.Error,
                            Property = "StepSize",
                            Message = VarioskanFlash_Domain.RulesErrorWavelengthStepNotEven,
                            StepId = step.Id
                        });
                        isValid = false;
                    }
                    // The maximum is checked independently of the two checks above. A step that is
                    // too large can add this error alongside them.
                    if (step.StepSize.Value > stepWavelengthMax)
                    {
                        errors.Add(new ValidationError
                        {
                            Category = ValidationErrorCategory.Step,
                            Severity = Severity.Error,
                            Property = "StepSize",
                            Message = string.Format(VarioskanFlash_Domain.RulesErrorWavelengthOverMax, stepWavelengthMax),
                            StepId = step.Id
                        });
                        isValid = false;
                    }
                }
                else
                {
                    // Reached when StepSize is below stepWavelengthMin. The message is formatted
                    // with that minimum.
                    errors.Add(new ValidationError
                    {
                        Category = ValidationErrorCategory.Step,
                        Severity = Severity.Error,
                        Property = "StepSize",
                        Message = string.Format(VarioskanFlash_Domain.RulesErrorWavelengthBelowMin, stepWavelengthMin),
                        StepId = step.Id
                    });
                    isValid = false;
                }
            }

            // True only if every check added nothing but warnings.
            return isValid;
        }

        /// <summary>
        /// Returns six limits through out parameters, chosen first by runtime step type and then by
        /// Reading. Multi-wavelength steps receive 0 for both step limits because they have no scan
        /// step. Every return path assigns all six outputs, and the closing throw is the only other
        /// exit.
        /// </summary>
        private void GetTRFWaveLengthLimits(TRFMeasurementStep step, out int excitationWavelengthMin, out int excitationWavelengthMax,
            out int emissionWavelengthMin, out int emissionWavelengthMax, out int stepWavelengthMin, out int stepWavelengthMax)
        {
            // If the step is multi-wavelength but Reading is neither OnTop nor Bottom, control
            // falls through to the spectrum test. Unless that test matches, the method then ends
            // in the throw.
            if (step is TRFMultiWLMeasurementStep)
            {
                if (step.Reading == ReadingType.OnTop)
                {
                    excitationWavelengthMin = CommonConst.TRF_MULTIWL_ABOVE_PLATE_EXCITATION_MIN_NM;
                    excitationWavelengthMax = CommonConst.TRF_MULTIWL_ABOVE_PLATE_EXCITATION_MAX_NM;
                    emissionWavelengthMin = CommonConst.TRF_MULTIWL_ABOVE_PLATE_EMISSION_MIN_NM;
                    emissionWavelengthMax = CommonConst.TRF_MULTIWL_ABOVE_PLATE_EMISSION_MAX_NM;
                    // Zero step limits are a placeholder here; only the spectrum validator uses
                    // step limits.
                    stepWavelengthMin = 0;
                    stepWavelengthMax = 0;
                    return;
                }
                if (step.Reading == ReadingType.Bottom)
                {
                    excitationWavelengthMin = CommonConst.TRF_MULTIWL_BELOW_PLATE_EXCITATION_MIN_NM;
                    excitationWavelengthMax = CommonConst.TRF_MULTIWL_BELOW_PLATE_EXCITATION_MAX_NM;
                    emissionWavelengthMin = CommonConst.TRF_MULTIWL_BELOW_PLATE_EMISSION_MIN_NM;
                    emissionWavelengthMax = CommonConst.TRF_MULTIWL_BELOW_PLATE_EMISSION_MAX_NM;
                    stepWavelengthMin = 0;
                    stepWavelengthMax = 0;
                    return;
                }
            }
            // Spectrum steps get all six limits, including the minimum and maximum step size used
            // by ValidateTRFSpectrumStepWavelengths.
            if (step is TRFSpectrumMeasurementStep)
            {
                if (step.Reading == ReadingType.OnTop)
                {
                    excitationWavelengthMin = CommonConst.TRF_SPECTRUM_ABOVE_PLATE_EXCITATION_MIN_NM;
                    excitationWavelengthMax = CommonConst.TRF_SPECTRUM_ABOVE_PLATE_EXCITATION_MAX_NM;
                    emissionWavelengthMin = CommonConst.TRF_SPECTRUM_ABOVE_PLATE_EMISSION_MIN_NM;
                    emissionWavelengthMax = CommonConst.TRF_SPECTRUM_ABOVE_PLATE_EMISSION_MAX_NM;
                    stepWavelengthMin = CommonConst.TRF_SPECTRUM_ABOVE_PLATE_WAVELENGTH_STEP_MIN_NM;
                    stepWavelengthMax = CommonConst.TRF_SPECTRUM_ABOVE_PLATE_WAVELENGTH_STEP_MAX_NM;
                    return;
                }
                if (step.Reading == ReadingType.Bottom)
                {
                    excitationWavelengthMin = CommonConst.TRF_SPECTRUM_BELOW_PLATE_EXCITATION_MIN_NM;
                    excitationWavelengthMax = CommonConst.TRF_SPECTRUM_BELOW_PLATE_EXCITATION_MAX_NM;
                    emissionWavelengthMin = CommonConst.TRF_SPECTRUM_BELOW_PLATE_EMISSION_MIN_NM;
                    emissionWavelengthMax = CommonConst.TRF_SPECTRUM_BELOW_PLATE_EMISSION_MAX_NM;
                    stepWavelengthMin = CommonConst.TRF_SPECTRUM_BELOW_PLATE_WAVELENGTH_STEP_MIN_NM;
                    stepWavelengthMax = CommonConst.TRF_SPECTRUM_BELOW_PLATE_WAVELENGTH_STEP_MAX_NM;
                    return;
                }
            }
            // Thrown for any other step type, or for a Reading value other than OnTop or Bottom,
            // in either branch.
            throw new ArgumentOutOfRangeException("Unknown trf measurement type");
        }

        /// <summary>
        /// Validates the excitation and emission pairs of a fluorometric multi-wavelength step. The
        /// whole list is checked first, then each pair is passed to
        /// AreFluorometricMultiWLWavelengthsValid. Returns false if any Error-severity entry was
        /// added.
        /// </summary>
        private bool ValidateFluorometricMultiWLStepWavelengths(FluorometricMultiWLMeasurementStep step, List<ValidationError> errors)
        {
            bool isValid = true;

            // A null or empty list gives one error and returns immediately, so the per-pair checks
            // below never run on a missing list.
            if (step.Wavelengths == null || step.Wavelengths.Count == 0)
            {
                errors.Add(new ValidationError
                {
                    Category = ValidationErrorCategory.Step,
                    Severity = Severity.Error,
                    Property = "Wavelengths",
                    Message = VarioskanFlash_Domain.RulesErrorNoWavelengths,
                    StepId = step.Id
                });
                isValid = false;
                return isValid;
            }
            // An oversized list is also rejected before any pair is examined. In that case no
            // per-pair errors are reported, even for pairs that would fail.
            if (step.Wavelengths.Count > CommonConst.FLUOROMETRIC_MULTIWL_MAX_NUMBER_OF_WAVELENGTHS)
            {
                errors.Add(new ValidationError
                {
                    Category = ValidationErrorCategory.Step,
                    Severity = Severity.Error,
                    Property = "Wavelengths",
                    Message = string.Format(VarioskanFlash_Domain.RulesErrorTooManyWavelengths, CommonConst.FLUOROMETRIC_MULTIWL_MAX_NUMBER_OF_WAVELENGTHS),
                    StepId = step.Id
                });
                isValid = false;
                return isValid;
            }
            // The loop does not stop at the first failing pair, so errors for every bad pair are
            // collected in one pass. Duplicate pairs are each validated and each add their own
            // entries.
            foreach (FluorometricWavelengthPair wlp in step.Wavelengths)
            {
                if (!AreFluorometricMultiWLWavelengthsValid(step, wlp.ExcitationWavelength, wlp.EmissionWavelength, errors))
                {
                    isValid = false;
                }
            }
            return isValid;
        }
        /// <summary>
        /// Checks one excitation and emission pair against the step's limits and adds proximity
        /// warnings. Entries carry the Property "Wavelengths" and the step Id but not the pair's
        /// position, so entries from different pairs look alike apart from their message.
        /// </summary>
        private bool AreFluorometricMultiWLWavelengthsValid(FluorometricMultiWLMeasurementStep step, int excitationWavelength, int emissionWavelength,
            List<ValidationError> errors)
        {
            bool isValid = true;
            // Limits are looked up again for each pair, since this method is called once per pair.
            // The two step-size outputs are received but not read here.
            GetFluorometricWaveLengthLimits(step, out int excitationWavelengthMin, out int excitationWavelengthMax,
                out int emissionWavelengthMin, out int emissionWavelengthMax, out int stepWavelengthMin, out int stepWavelengthMax);

            // The four bound checks are separate ifs, so one pair can add up to two errors, for
            // example excitation under its minimum and emission over its maximum.
            if (excitationWavelength < excitationWavelengthMin)
            {
                errors.Add(new ValidationError
                {
                    Category = ValidationErrorCategory.Step,
                    Severity = Severity.Error,
                    Property = "Wavelengths",
                    Message = "Fluorometric excitation wl below min",
                    StepId = step.Id
                });
                isValid = false;
            }
            if (excitationWavelength > excitationWavelengthMax)
            {
                errors.Add(new ValidationError
                {
                    Category = ValidationErrorCategory.Step,
                    Severity = Severity.Error,
                    Property = "Wavelengths",
                    Message = "Fluorometric excitation wl over max",
                    StepId = step.Id
                });
                isValid = false;
            }
            if (emissionWavelength < emissionWavelengthMin)
            {
                errors.Add(new ValidationError
                {
                    Category = ValidationErrorCategory.Step,
                    Severity = Severity.Error,
                    Property = "Wavelengths",
                    Message = "Fluorometric emission wl below min",
                    StepId = step.Id
                });
                isValid = false;
            }
            if (emissionWavelength > emissionWavelengthMax)
            {
                errors.Add(new ValidationError
                {
                    Category = ValidationErrorCategory.Step,
                    Severity = Severity.Error,
                    Property = "Wavelengths",
                    Message = "Fluorometric emission wl over max",
                    StepId = step.Id
                });
                isValid = false;
            }
            // Positive when emission is longer than excitation. Example: excitation 485 and
            // emission 520 give 35, which raises no warning under either bandwidth.
            int waveLengthDif = emissionWavelength - excitationWavelength;
            // A zero or negative gap, such as excitation 485 and emission 480 giving -5, adds a
            // warning only and leaves isValid unchanged.
            if (waveLengthDif <= 0)
            {
                errors.Add(new ValidationError
                {
                    Category = ValidationErrorCategory.Step,
                    Severity = Severity.Warning,
                    Property = "Wavelengths",
                    Message = VarioskanFlash_Domain.EmissionWlShouldBeLongerThanExcitation,
                    StepId = step.Id
                });
            }
            // Same thresholds as the TRF spectrum check. Excitation 485 and emission 495 give 10,
            // which warns under NARROW and, through the next check, under WIDE.
            if (waveLengthDif > 0 && waveLengthDif < 18 && step.ExcitationBandwidth == BandwidthSelection.NARROW)
            {
                errors.Add(new ValidationError
                {
                    Category = ValidationErrorCategory.Step,
                    Severity = Severity.Warning,
                    Property = "Wavelengths",
                    Message = VarioskanFlash_Domain.ExcitationAndEmissionTooCloseNarrowBw,
                    StepId = step.Id
                });
            }
            // Only gaps from 1 to 24 reach here with WIDE bandwidth. A gap of 20 warns here but
            // not under NARROW.
            if (waveLengthDif > 0 && waveLengthDif < 25 && step.ExcitationBandwidth == BandwidthSelection.WIDE)
            {
                errors.Add(new ValidationError
                {
                    Category = ValidationErrorCategory.Step,
                    Severity = Severity.Warning,
                    Property = "Wavelengths",
                    Message = VarioskanFlash_Domain.ExcitationAndEmissionTooCloseNormalBw,
                    StepId = step.Id
                });
            }
            // Reflects only the four bound checks; the gap warnings never make the pair invalid.
            return isValid;
        }
    }
}
