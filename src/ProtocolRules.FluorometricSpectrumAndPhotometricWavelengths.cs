/*
 * Checks the wavelength settings of fluorometric spectrum steps and photometric multi-wavelength
 * steps. Each problem is added to the caller's list as a ValidationError, and the method returns
 * false when any Error-severity problem was found. The spectrum check first requires five values,
 * stopping at the first missing one. It then gets limits from GetFluorometricWaveLengthLimits,
 * chosen by step type and reading direction, and tests the fixed and scanned wavelengths against
 * the excitation or emission range, depending on which side is fixed. Warnings about excitation
 * and emission being too close are added without changing the result. The photometric check
 * validates the wavelength count, then passes each entry to IsPhotometricWavelengthValid.
 */
using System;
using System.Collections.Generic;
using Brimerel.MIP.Reader.Domain;
using Brimerel.MIP.Reader.VarioskanFlash.Domain.Resources;
using Brimerel.MIP.Platform.Domain;

namespace Brimerel.MIP.Reader.VarioskanFlash.Domain
{
    /// <summary>
    /// Class containing all rules selectors/validations
    /// </summary>
    public partial class ProtocolRules : ReaderProtocolRules
    {
        /// <summary>
        /// Validates the value properties in a fluorometric spectrum step.
        /// </summary>
        /// <param name="step">Step to be validated</param>
        /// <param name="errors">List where to write validation errors</param>
        /// <returns>True if the step was valid</returns>
        private bool ValidateFluorometricSpectrumStepWavelengths(FluorometricSpectrumMeasurementStep step, List<ValidationError> errors)
        {
            // Only Error-severity entries clear this flag; the Warning entries added for Stokes
            // shift leave the step valid.
            bool isValid = true;

            // check that all values have been entered
            if (step.FixedWavelength == null)
            {
                // The else-if chain reports only the first missing value, checked in the order
                // FixedWavelength, StartWavelength, EndWavelength, StepSize, FixedWavelengthType.
                // For example, if both StartWavelength and EndWavelength are null, only
                // StartWavelength gets an error until it is filled in.
                errors.Add(new ValidationError { Category = ValidationErrorCategory.Input, Severity = Severity.Error, Property = "FixedWavelength", Message = VarioskanFlash_Domain.RulesErrorNoValue, StepId = step.Id });
                isValid = false;
            }
            else if (step.StartWavelength == null)
            {
                errors.Add(new ValidationError { Category = ValidationErrorCategory.Input, Severity = Severity.Error, Property = "StartWavelength", Message = VarioskanFlash_Domain.RulesErrorNoValue, StepId = step.Id });
                isValid = false;
            }
            else if (step.EndWavelength == null)
            {
                errors.Add(new ValidationError { Category = ValidationErrorCategory.Input, Severity = Severity.Error, Property = "EndWavelength", Message = VarioskanFlash_Domain.RulesErrorNoValue, StepId = step.Id });
                isValid = false;
            }
            else if (step.StepSize == null)
            {
                errors.Add(new ValidationError { Category = ValidationErrorCategory.Input, Severity = Severity.Error, Property = "StepSize", Message = VarioskanFlash_Domain.RulesErrorNoValue, StepId = step.Id });
                isValid = false;
            }
            else if (step.FixedWavelengthType == null)
            {
                // Once this check is reached, all five values are non-null. The later range and
                // step checks depend on that.
                errors.Add(new ValidationError { Category = ValidationErrorCategory.Input, Severity = Severity.Error, Property = "FixedWavelengthType", Message = VarioskanFlash_Domain.RulesErrorNoValue, StepId = step.Id });
                isValid = false;
            }

            // Range checks run only when every value is present, so the later (int) casts and
            // .Value reads never see a null.
            if (isValid)
            {
                // other checks
                int excMin, excMax, emMin, emMax, stepMin, stepMax;
                // Limits come from the spectrum branch for OnTop or Bottom reading. Any other
                // Reading value throws ArgumentOutOfRangeException, which is not caught here and
                // propagates out of this validator.
                GetFluorometricWaveLengthLimits(step, out excMin, out excMax, out emMin, out emMax, out stepMin, out stepMax);
                // With the emission side fixed, the scan runs over excitation: FixedWavelength is
                // checked against emission limits, and Start and End against excitation limits.
                // Any FixedWavelengthType other than EMISSION falls to the else branch and is
                // treated as a fixed excitation.
                if (step.FixedWavelengthType == WavelengthType.EMISSION)
                {
                    // The below-minimum and above-maximum tests are separate ifs. Each failing
                    // bound adds its own error, and every property is checked even after an
                    // earlier one fails.
                    if (step.FixedWavelength < emMin)
                    {
                        errors.Add(new ValidationError { Category = ValidationErrorCategory.Input, Severity = Severity.Error, Property = "FixedWavelength", Message = string.Format(VarioskanFlash_Domain.RulesErrorWavelengthBelowMin, emMin), StepId = step.Id });
                        isValid = false;
                    }
                    if (step.FixedWavelength > emMax)
                    {
                        errors.Add(new ValidationError { Category = ValidationErrorCategory.Input, Severity = Severity.Error, Property = "FixedWavelength", Message = string.Format(VarioskanFlash_Domain.RulesErrorWavelengthOverMax, emMax), StepId = step.Id });
                        isValid = false;
                    }
                    if (step.StartWavelength < excMin)
                    {
                        errors.Add(new ValidationError { Category = ValidationErrorCategory.Input, Severity = Severity.Error, Property = "StartWavelength", Message = string.Format(VarioskanFlash_Domain.RulesErrorWavelengthBelowMin, excMin), StepId = step.Id });
                        isValid = false;
                    }
                    if (step.StartWavelength > excMax)
                    {
                        errors.Add(new ValidationError { Category = ValidationErrorCategory.Input, Severity = Severity.Error, Property = "StartWavelength", Message = string.Format(VarioskanFlash_Domain.RulesErrorWavelengthOverMax, excMax), StepId = step.Id });
                        isValid = false;
                    }
                    if (step.EndWavelength < excMin)
                    {
                        errors.Add(new ValidationError { Category = ValidationErrorCategory.Input, Severity = Severity.Error, Property = "EndWavelength", Message = string.Format(VarioskanFlash_Domain.RulesErrorWavelengthBelowMin, excMin), StepId = step.Id });
                        isValid = false;
                    }
                    if (step.EndWavelength > excMax)
                    {
                        errors.Add(new ValidationError { Category = ValidationErrorCategory.Input, Severity = Severity.Error, Property = "EndWavelength", Message = string.Format(VarioskanFlash_Domain.RulesErrorWavelengthOverMax, excMax), StepId = step.Id });
                        isValid = false;
                    }

                    // Measures the separation between the fixed emission and the scan's
                    // EndWavelength; StartWavelength is not used here. For example, emission 520
                    // and end 500 give a shift of 20.
                    int stokesShift = (int)step.FixedWavelength - (int)step.EndWavelength;

                    // A zero or negative shift only adds a warning; isValid is not changed, so the
                    // step can still pass.
                    if (stokesShift <= 0)
                    {
                        errors.Add(new ValidationError { Category = ValidationErrorCategory.Input, Severity = Severity.Warning, Property = "EndWavelength", Message = VarioskanFlash_Domain.EmissionWlShouldBeLongerThanExcitation, StepId = step.Id });
                    }
                    // The closeness limit depends on bandwidth: under 18 nm for NARROW, under 25
                    // nm for WIDE. A shift of 20 passes with NARROW but warns with WIDE. Other
                    // bandwidth values get no closeness warning.
                    if (stokesShift > 0 && stokesShift < 18 && step.ExcitationBandwidth == BandwidthSelection.NARROW)
                    {
                        errors.Add(new ValidationError { Category = ValidationErrorCategory.Input, Severity = Severity.Warning, Property = "EndWavelength", Message = VarioskanFlash_Domain.ExcitationAndEmissionTooCloseNarrowBw, StepId = step.Id });
                    }
                    if (stokesShift > 0 && stokesShift < 25 && step.ExcitationBandwidth == BandwidthSelection.WIDE)
                    {
                        errors.Add(new ValidationError { Category = ValidationErrorCategory.Input, Severity = Severity.Warning, Property = "EndWavelength", Message = VarioskanFlash_Domain.ExcitationAndEmissionTooCloseNormalBw, StepId = step.Id });
                    }
                }
                else
                {
                    // With excitation fixed, the scan runs over emission: FixedWavelength uses the
                    // excitation limits, and Start and End use the emission limits.
                    if (step.FixedWavelength < excMin)
                    {
                        errors.Add(new ValidationError { Category = ValidationErrorCategory.Input, Severity = Severity.Error, Property = "FixedWavelength", Message = string.Format(VarioskanFlash_Domain.RulesErrorWavelengthBelowMin, excMin), StepId = step.Id });
                        isValid = false;
                    }
                    if (step.FixedWavelength > excMax)
                    {
                        errors.Add(new ValidationError { Category = ValidationErrorCategory.Input, Severity = Severity.Error, Property = "FixedWavelength", Message = string.Format(VarioskanFlash_Domain.RulesErrorWavelengthOverMax, excMax), StepId = step.Id });
                        isValid = false;
                    }
                    if (step.StartWavelength < emMin)
                    {
                        errors.Add(new ValidationError { Category = ValidationErrorCategory.Input, Severity = Severity.Error, Property = "StartWavelength", Message = string.Format(VarioskanFlash_Domain.RulesErrorWavelengthBelowMin, emMin), StepId = step.Id });
                        isValid = false;
                    }
                    if (step.StartWavelength > emMax)
                    {
                        errors.Add(new ValidationError { Category = ValidationErrorCategory.Input, Severity = Severity.Error, Property = "StartWavelength", Message = string.Format(VarioskanFlash_Domain.RulesErrorWavelengthOverMax, emMax), StepId = step.Id });
                        isValid = false;
                    }
                    if (step.EndWavelength < emMin)
                    {
                        errors.Add(new ValidationError { Category = ValidationErrorCategory.Input, Severity = Severity.Error, Property = "EndWavelength", Message = string.Format(VarioskanFlash_Domain.RulesErrorWavelengthBelowMin, emMin), StepId = step.Id });
                        isValid = false;
                    }
                    if (step.EndWavelength > emMax)
                    {
                        errors.Add(new ValidationError { Category = ValidationErrorCategory.Input, Severity = Severity.Error, Property = "EndWavelength", Message = string.Format(VarioskanFlash_Domain.RulesErrorWavelengthOverMax, emMax), StepId = step.Id });
                        isValid = false;
                    }
                    // Here the shift is the emission scan's StartWavelength minus the fixed
                    // excitation. For example, excitation 485 and start 500 give 15, which warns
                    // under both NARROW (below 18) and WIDE (below 25).
                    int stokesShift = (int)step.StartWavelength - (int)step.FixedWavelength;
                    if (stokesShift <= 0)
                    {
                        errors.Add(new ValidationError { Category = ValidationErrorCategory.Input, Severity = Severity.Warning, Property = "StartWavelength", Message = VarioskanFlash_Domain.EmissionWlShouldBeLongerThanExcitation, StepId = step.Id });
                    }
                    if (stokesShift > 0 && stokesShift < 18 && step.ExcitationBandwidth == BandwidthSelection.NARROW)
                    {
                        errors.Add(new ValidationError { Category = ValidationErrorCategory.Input, Severity = Severity.Warning, Property = "StartWavelength", Message = VarioskanFlash_Domain.ExcitationAndEmissionTooCloseNarrowBw, StepId = step.Id });
                    }
                    if (stokesShift > 0 && stokesShift < 25 && step.ExcitationBandwidth == BandwidthSelection.WIDE)
                    {
                        errors.Add(new ValidationError { Category = ValidationErrorCategory.Input, Severity = Severity.Warning, Property = "StartWavelength", Message = VarioskanFlash_Domain.ExcitationAndEmissionTooCloseNormalBw, StepId = step.Id });
                    }
                }

                // Range is negative when EndWavelength is below StartWavelength. The checks below
                // use Math.Abs, so descending scans are measured the same way as ascending ones.
                // This runs even when the bound checks above failed, so range errors can appear
                // alongside bound errors.
                var range = step.EndWavelength.Value - step.StartWavelength.Value;
                // Start equal to End leaves nothing to scan. This is reported as an Error against
                // EndWavelength.
                if (Math.Abs(range) == 0)
                {
                    errors.Add(new ValidationError { Category = ValidationErrorCategory.Input, Severity = Severity.Error, Property = "EndWavelength", Message = VarioskanFlash_Domain.RulesErrorWavelengthStartEqEnd, StepId = step.Id });
                    isValid = false;
                }

                // A StepSize below stepMin goes straight to the else branch. The range, evenness
                // and maximum checks are then skipped, so only the minimum error is reported.
                if (step.StepSize >= stepMin)
                {
                    // The scan must span at least one step. For example, start 500, end 510 and
                    // step 20 give range 10, which is less than 20 and is an error.
                    if (Math.Abs(range) < step.StepSize)   // Step must be smaller than range size
                    {
                        errors.Add(new ValidationError { Category = ValidationErrorCategory.Input, Severity = Severity.Error, Property = "StepSize", Message = VarioskanFlash_Domain.RulesErrorWavelengthStepBiggerThanRange, StepId = step.Id });
                        isValid = false;
                    }
                    // The step has to divide the absolute range exactly. Range 100 with step 5
                    // leaves remainder 0 and passes; with step 3 it leaves remainder 1 and is an
                    // error.
                    if (Math.Abs(range) % step.StepSize.Value != 0) // Step must be a multiple of the size of the range
                    {
                        errors.Add(new ValidationError { Category = ValidationErrorCategory.Input, Severity = Severity.Error, Property = "StepSize", Message = VarioskanFlash_Domain.RulesErrorWavelengthStepNotEven, StepId = step.Id });
                        isValid = false;
                    }
                    // The maximum is checked only after the minimum has passed. An oversized step
                    // can therefore also trigger the smaller-than-range error above.
                    if (step.StepSize > stepMax)
                    {
                        errors.Add(new ValidationError { Category = ValidationErrorCategory.Input, Severity = Severity.Error, Property = "StepSize", Message = string.Format(VarioskanFlash_Domain.RulesErrorWavelengthOverMax, stepMax), StepId = step.Id });
                        isValid = false;
                    }
                }
                else
                {
                    // The message is formatted with stepMin, so the user sees the smallest step
                    // allowed.
                    errors.Add(new ValidationError { Category = ValidationErrorCategory.Input, Severity = Severity.Error, Property = "StepSize", Message = string.Format(VarioskanFlash_Domain.RulesErrorWavelengthBelowMin, stepMin), StepId = step.Id });
                    isValid = false;
                }
            }

            // True only if no Error-severity entry was added in any of the checks above.
            return isValid;
        }

        /// <summary>
        /// Returns the ranges of fluorometric excitation and emission wavelengths and the range of steps
        /// </summary>
        /// <param name="step">Step whose wavelength ranges are checked</param>
        /// <param name="excitationWavelengthMin">Minimum excitation wavelength</param>
        /// <param name="excitationWavelengthMax">Maximum excitation wavelength</param>
        /// <param name="emissionWavelengthMin">Minimum emission wavelength</param>
        /// <param name="emissionWavelengthMax">Maximum emission wavelength</param>
        /// <param name="stepWavelengthMin">Minimum step</param>
        /// <param name="stepWavelengthMax">Maximum step</param>
        private void GetFluorometricWaveLengthLimits(FluorometricMeasurementStep step, out int excitationWavelengthMin, out int excitationWavelengthMax,
            out int emissionWavelengthMin, out int emissionWavelengthMax,
            out int stepWavelengthMin, out int stepWavelengthMax)
        {
            // Multi-wavelength fluorometric steps have excitation and emission limits but no scan
            // step, so both step limits come back as 0. A Reading other than OnTop or Bottom falls
            // out of this block without returning.
            if (step is FluorometricMultiWLMeasurementStep)
            {
                // OnTop selects the above-plate constants and Bottom selects the below-plate
                // constants. Each branch assigns all six out values before returning.
                if (step.Reading == ReadingType.OnTop)
                {
                    excitationWavelengthMin = CommonConst.FLUOROMETRIC_MULTIWL_ABOVE_PLATE_EXCITATION_MIN_NM_UI;
                    excitationWavelengthMax = CommonConst.FLUOROMETRIC_MULTIWL_ABOVE_PLATE_EXCITATION_MAX_NM_UI;
                    emissionWavelengthMin = CommonConst.FLUOROMETRIC_MULTIWL_ABOVE_PLATE_EMISSION_MIN_NM_UI;
                    emissionWavelengthMax = CommonConst.FLUOROMETRIC_MULTIWL_ABOVE_PLATE_EMISSION_MAX_NM_UI;
                    stepWavelengthMin = 0;
                    stepWavelengthMax = 0;
                    return;
                }
                else if (step.Reading == ReadingType.Bottom)
                {
                    excitationWavelengthMin = CommonConst.FLUOROMETRIC_MULTIWL_BELOW_PLATE_EXCITATION_MIN_NM_UI;
                    excitationWavelengthMax = CommonConst.FLUOROMETRIC_MULTIWL_BELOW_PLATE_EXCITATION_MAX_NM_UI;
                    emissionWavelengthMin = CommonConst.FLUOROMETRIC_MULTIWL_BELOW_PLATE_EMISSION_MIN_NM_UI;
                    emissionWavelengthMax = CommonConst.FLUOROMETRIC_MULTIWL_BELOW_PLATE_EMISSION_MAX_NM_UI;
                    stepWavelengthMin = 0;
                    stepWavelengthMax = 0;
                    return;
                }
            }
            // This is a separate if, not an else. Steps of neither type, or of a matching type
            // with an unhandled Reading, reach the throw below.
            if (step is FluorometricSpectrumMeasurementStep)
            {
                if (step.Reading == ReadingType.OnTop)
                {
                    excitationWavelengthMin = CommonConst.FLUOROMETRIC_SPECTRUM_ABOVE_PLATE_EXCITATION_MIN_NM_UI;
                    excitationWavelengthMax = CommonConst.FLUOROMETRIC_SPECTRUM_ABOVE_PLATE_EXCITATION_MAX_NM_UI;
                    emissionWavelengthMin = CommonConst.FLUOROMETRIC_SPECTRUM_ABOVE_PLATE_EMISSION_MIN_NM_UI;
                    emissionWavelengthMax = CommonConst.FLUOROMETRIC_SPECTRUM_ABOVE_PLATE_EMISSION_MAX_NM_UI;
                    // Only spectrum steps get real step limits. These values feed the StepSize
                    // minimum and maximum checks in ValidateFluorometricSpectrumStepWavelengths.
                    stepWavelengthMin = CommonConst.FLUOROMETRIC_SPECTRUM_ABOVE_PLATE_WAVELENGTH_STEP_MIN_NM;
                    stepWavelengthMax = CommonConst.FLUOROMETRIC_SPECTRUM_ABOVE_PLATE_WAVELENGTH_STEP_MAX_NM;
                    return;
                }
                else if (step.Reading == ReadingType.Bottom)
                {
                    excitationWavelengthMin = CommonConst.FLUOROMETRIC_SPECTRUM_BELOW_PLATE_EXCITATION_MIN_NM_UI;
                    excitationWavelengthMax = CommonConst.FLUOROMETRIC_SPECTRUM_BELOW_PLATE_EXCITATION_MAX_NM_UI;
                    emissionWavelengthMin = CommonConst.FLUOROMETRIC_SPECTRUM_BELOW_PLATE_EMISSION_MIN_NM_UI;
                    emissionWavelengthMax = CommonConst.FLUOROMETRIC_SPECTRUM_BELOW_PLATE_EMISSION_MAX_NM_UI;
                    stepWavelengthMin = CommonConst.FLUOROMETRIC_SPECTRUM_BELOW_PLATE_WAVELENGTH_STEP_MIN_NM;
                    stepWavelengthMax = CommonConst.FLUOROMETRIC_SPECTRUM_BELOW_PLATE_WAVELENGTH_STEP_MAX_NM;
                    return;
                }
            }

            // Every out parameter must be assigned on each path that returns normally. Any
            // combination not matched above ends here instead, so the caller gets no limits.
            throw new ArgumentOutOfRangeException("Unknown fluorometric measurement type");
        }

        /// <summary>
        /// Validates the value properties in a multi photometric step.
        /// </summary>
        /// <param name="step">Multiwavelength step to be validated</param>
        /// <param name="errors">List where to write validation errors</param>
        /// <returns>True if the step was valid</returns>
        private bool ValidatePhotometricMultiWLStepWavelengths(PhotometricMultiWavelengthMeasurementStep step, List<ValidationError> errors)
        {
            // Starts true and is cleared by a count error or by any wavelength that fails its
            // range checks.
            bool isValid = true;

            // check that all values have been entered
            if (step.Wavelengths == null || step.Wavelengths.Count == 0)
            {
                // A null list and an empty list give the same error. The per-wavelength checks are
                // skipped in both cases.
                errors.Add(new ValidationError { Category = ValidationErrorCategory.Input, Severity = Severity.Error, Property = "Wavelengths", Message = VarioskanFlash_Domain.RulesErrorNoWavelengths, StepId = step.Id });
                isValid = false;
            }
            else if (step.Wavelengths.Count > CommonConst.PHOTOMETRIC_MULTIWL_MAX_NUMBER_OF_WAVELENGTHS)
            {
                // Too many entries is reported alone. The per-wavelength range checks are skipped,
                // so out-of-range values show up only after the count is reduced.
                errors.Add(new ValidationError { Category = ValidationErrorCategory.Input, Severity = Severity.Error, Property = "Wavelengths", Message = string.Format(VarioskanFlash_Domain.RulesErrorTooManyWavelengths, CommonConst.PHOTOMETRIC_MULTIWL_MAX_NUMBER_OF_WAVELENGTHS), StepId = step.Id });
                isValid = false;
            }
            else
            {
                // other checks
                foreach (PhotometricWavelength wl in step.Wavelengths)
                {
                    // The loop keeps going after a failure, so every bad wavelength adds its own
                    // errors in one pass. Duplicate wavelengths are not checked.
                    if (!IsPhotometricWavelengthValid(step, wl.Wavelength, errors))
                    {
                        isValid = false;
                    }

                }
            }

            return isValid;
        }

        /// <summary>
        /// Checks that a photometric excitation wavelength is valid
        /// </summary>
        /// <param name="step">Multiwavelength step whose excitation wavelength is checked</param>
        /// <param name="excitationWavelength">Wavelength to be checked</param>
        /// <param name="errors">List where to write validation errors, if any</param>
        /// <returns>True if the wavelength was valid</returns>
        private bool IsPhotometricWavelengthValid(PhotometricMultiWavelengthMeasurementStep step, int excitationWavelength, List<ValidationError> errors)
        {
            // The minimum and maximum tests are separate ifs, so one value can add at most one
            // error here. Every error uses the Property "Wavelengths" with no index, so errors
            // from different entries share the same property name.
            bool isValid = true;
            //check if the wavelength is equal or above the minimum
            if (excitationWavelength < CommonConst.PHOTOMETRIC_MULTIWL_EXCITATION_MIN_NM_UI)
            {
                errors.Add(new ValidationError { Category = ValidationErrorCategory.Input, Severity = Severity.Error, Property = "Wavelengths", Message = string.Format(VarioskanFlash_Domain.RulesErrorWavelengthBelowMin, CommonConst.PHOTOMETRIC_MULTIWL_EXCITATION_MIN_NM_UI), StepId = step.Id });
                isValid = false;
            }
            //check if the wavelength is lower or equal to the maximum
            if (excitationWavelength > CommonConst.PHOTOMETRIC_MULTIWL_EXCITATION_MAX_NM_UI)
            {
                errors.Add(new ValidationError { Category = ValidationErrorCategory.Input, Severity = Severity.Error, Property = "Wavelengths", Message = string.Format(VarioskanFlash_Domain.RulesErrorWavelengthOverMax, CommonConst.PHOTOMETRIC_MULTIWL_EXCITATION_MAX_NM_UI), StepId = step.Id });
                isValid = false;
            }
            // False if the value fell outside either photometric bound. The caller uses this to
            // clear its own isValid flag.
            return isValid;
        }

    }
}
