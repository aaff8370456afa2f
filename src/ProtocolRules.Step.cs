/*
 * Looks up per-step timing limits for measurement steps and checks protocol steps against the
 * current plate layout and the TRF multi-wavelength timing bounds. The five limit getters share
 * one shape. Each switches on the step type, casts the step to its concrete class, and picks a
 * CommonConst value by reading position or by the Normal flag. If no case returns, it throws
 * NotImplementedException. ValidateStepTypeWithPlateTemplate runs the base check first, then tests
 * the session's plate layout through IsStepSupportedByPlateTemplate. The TRF validator walks every
 * wavelength pair and adds one error per broken bound, so a caller gets the full list rather than
 * the first failure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brimerel.MIP.Platform.Domain;
using Brimerel.MIP.Platform.Common;
using Brimerel.MIP.Reader.Domain;
using Brimerel.MIP.Reader.VarioskanFlash.Domain.Resources;

namespace Brimerel.MIP.Reader.VarioskanFlash.Domain
{
	/// <summary>
	/// Business rules of the Varioskan Flash instrument.
	/// </summary>
	public partial class ProtocolRules : ReaderProtocolRules
	{
        /// <summary>
        /// Only the FluorometricMultiWL case picks different constants for OnTop and Bottom
        /// reading. The fluorometric spectrum and TRF cases return one constant for both, and the
        /// luminometric filter case chooses by the Normal flag. The other four getters repeat this
        /// case layout, so a step type added to one getter must be added to all five, or the
        /// missing getter throws.
        /// </summary>
        protected virtual TimeSpan GetMinSamplingTime( MeasurementStep step )
        {
            switch ( step.Type )
            {
                case StepType.Photometric:
                    return CommonConst.PHOTOMETRIC_MULTIWL_SAMPLING_TIME_MIN;

                case StepType.PhotometricSpectrum:
                    return CommonConst.PHOTOMETRIC_SPECTRUM_SAMPLING_TIME_MIN;

                case StepType.FluorometricMultiWL:
                    // step.Type must match the concrete class, because the as cast yields null on
                    // a mismatch and the Reading access would then throw instead of returning a
                    // limit.
                    var multiWlStep = step as FluorometricMultiWLMeasurementStep;
                    // OnTop reading maps to the ABOVE_PLATE constant and Bottom reading maps to
                    // the BELOW_PLATE constant.
                    if ( multiWlStep.Reading == ReadingType.OnTop )
	                {
		                return CommonConst.FLUOROMETRIC_MULTIWL_ABOVE_PLATE_SAMPLING_TIME_MIN;
                    }
                    if( multiWlStep.Reading == ReadingType.Bottom )
	                {
		                return CommonConst.FLUOROMETRIC_MULTIWL_BELOW_PLATE_SAMPLING_TIME_MIN;
                    }
                    // A Reading value other than OnTop or Bottom leaves the switch here and ends
                    // in the NotImplementedException below, not in a default limit.
                    break;

                case StepType.FluorometricSpectrum:
                    var spectrumStep = step as FluorometricSpectrumMeasurementStep;
                    // Both branches return the same constant, so here the Reading value only
                    // decides between returning and falling through to the throw.
                    if ( spectrumStep.Reading == ReadingType.OnTop )
	                {
                        return CommonConst.FLUOROMETRIC_SPECTRUM_SAMPLING_TIME_MIN;
                    }
                    if( spectrumStep.Reading == ReadingType.Bottom )
	                {
                        return CommonConst.FLUOROMETRIC_SPECTRUM_SAMPLING_TIME_MIN;
                    }
                    break;

                case StepType.TRFSpectrum:
                    var trfSpectrumStep = step as TRFSpectrumMeasurementStep;
                    // Same rule as the fluorometric spectrum case: one constant for both reading
                    // positions, and any other Reading value reaches the throw.
                    if ( trfSpectrumStep.Reading == ReadingType.OnTop )
	                {
                        return CommonConst.TRF_SPECTRUM_SAMPLING_TIME_MIN;
                    }
                    if ( trfSpectrumStep.Reading == ReadingType.Bottom )
	                {
                        return CommonConst.TRF_SPECTRUM_SAMPLING_TIME_MIN;
                    }
                    break;

                case StepType.TRFMultiWL:
                    var trfMultiWlStep = step as TRFMultiWLMeasurementStep;
                    if ( trfMultiWlStep.Reading == ReadingType.OnTop )
	                {
                        return CommonConst.TRF_MULTIWL_SAMPLING_TIME_MIN;
                    }
                    if ( trfMultiWlStep.Reading == ReadingType.Bottom )
	                {
                        return CommonConst.TRF_MULTIWL_SAMPLING_TIME_MIN;
                    }
                    break;

                case StepType.LuminometricSpectrum:
                    return CommonConst.LUMINOMETRIC_SPECTRUM_SAMPLING_TIME_MIN;

                case StepType.LuminometricWithFilters:
                    // This case checks no Reading value and so always returns. A step with Normal
                    // set gets the NORMAL limit, and every other luminometric filter step gets the
                    // FILTER limit.
                    if ( ( step as LuminometricMeasurementStep ).Normal )
	                {
		                return CommonConst.LUMINOMETRIC_NORMAL_SAMPLING_TIME_MIN;
	                }
	                return CommonConst.LUMINOMETRIC_FILTER_SAMPLING_TIME_MIN;
            }

            // Step types without a case, such as Dispense, reach this throw. Callers must not
            // ask for limits of non-measurement steps.
            throw new NotImplementedException( "No minimum sampling time defined for this method" );
        }

        /// <summary>
        /// Uses the same case layout as GetMinSamplingTime with the LAG_TIME_MAX constants. The
        /// above-plate and below-plate split again applies only to fluorometric multi-wavelength
        /// steps.
        /// </summary>
        protected virtual TimeSpan GetMaxLagTime( MeasurementStep step )
        {
            switch ( step.Type )
            {
                case StepType.Photometric:
                    return CommonConst.PHOTOMETRIC_MULTIWL_LAG_TIME_MAX;

                case StepType.PhotometricSpectrum:
                    return CommonConst.PHOTOMETRIC_SPECTRUM_LAG_TIME_MAX;

                case StepType.FluorometricMultiWL:
                    var multiWlStep = step as FluorometricMultiWLMeasurementStep;
                    if ( multiWlStep.Reading == ReadingType.OnTop )
	                {
                        return CommonConst.FLUOROMETRIC_MULTIWL_ABOVE_PLATE_LAG_TIME_MAX;
                    }
                    if( multiWlStep.Reading == ReadingType.Bottom )
	                {
                        return CommonConst.FLUOROMETRIC_MULTIWL_BELOW_PLATE_LAG_TIME_MAX;
                    }
                    break;

                case StepType.FluorometricSpectrum:
                    var spectrumStep = step as FluorometricSpectrumMeasurementStep;
                    if ( spectrumStep.Reading == ReadingType.OnTop )
	                {
                        return CommonConst.FLUOROMETRIC_SPECTRUM_LAG_TIME_MAX;
                    }
                    if( spectrumStep.Reading == ReadingType.Bottom )
	                {
                        return CommonConst.FLUOROMETRIC_SPECTRUM_LAG_TIME_MAX;
                    }
                    break;

                case StepType.TRFSpectrum:
                    var trfSpectrumStep = step as TRFSpectrumMeasurementStep;
                    if ( trfSpectrumStep.Reading == ReadingType.OnTop )
	                {
                        return CommonConst.TRF_SPECTRUM_LAG_TIME_MAX;
                    }
                    if ( trfSpectrumStep.Reading == ReadingType.Bottom )
	                {
                        return CommonConst.TRF_SPECTRUM_LAG_TIME_MAX;
                    }
                    break;

                case StepType.TRFMultiWL:
                    var trfMultiWlStep = step as TRFMultiWLMeasurementStep;
                    if ( trfMultiWlStep.Reading == ReadingType.OnTop )
	                {
                        return CommonConst.TRF_MULTIWL_LAG_TIME_MAX;
                    }
                    if ( trfMultiWlStep.Reading == ReadingType.Bottom )
	                {
                        return CommonConst.TRF_MULTIWL_LAG_TIME_MAX;
                    }
                    break;

                case StepType.LuminometricSpectrum:
                    return CommonConst.LUMINOMETRIC_SPECTRUM_LAG_TIME_MAX;

                case StepType.LuminometricWithFilters:
                    if ( ( step as LuminometricMeasurementStep ).Normal )
	                {
		                return CommonConst.LUMINOMETRIC_NORMAL_LAG_TIME_MAX;
	                }
	                return CommonConst.LUMINOMETRIC_FILTER_LAG_TIME_MAX;
            }

            // Each getter throws its own message, so the exception text shows which of the five
            // limits had no entry.
            throw new NotImplementedException( "No maximum lag time defined for this method" );
        }

        /// <summary>
        /// Chooses its branch exactly as GetMaxLagTime does, so the minimum and maximum lag for one
        /// step always come from the same constant family: above or below plate, normal or filter.
        /// </summary>
        protected virtual TimeSpan GetMinLagTime( MeasurementStep step )
        {
            switch ( step.Type )
            {
                case StepType.Photometric:
                    return CommonConst.PHOTOMETRIC_MULTIWL_LAG_TIME_MIN;

                case StepType.PhotometricSpectrum:
                    return CommonConst.PHOTOMETRIC_SPECTRUM_LAG_TIME_MIN;

                case StepType.FluorometricMultiWL:
                    var multiWlStep = step as FluorometricMultiWLMeasurementStep;
                    if ( multiWlStep.Reading == ReadingType.OnTop )
	                {
                        return CommonConst.FLUOROMETRIC_MULTIWL_ABOVE_PLATE_LAG_TIME_MIN;
                    }
                    if( multiWlStep.Reading == ReadingType.Bottom )
	                {
                        return CommonConst.FLUOROMETRIC_MULTIWL_BELOW_PLATE_LAG_TIME_MIN;
                    }
                    break;

                case StepType.FluorometricSpectrum:
                    var spectrumStep = step as FluorometricSpectrumMeasurementStep;
                    // A Reading value that is neither OnTop nor Bottom breaks out and ends in the
                    // throw, as in the other spectrum cases.
                    if (spectrumStep.Reading == ReadingType.OnTop )
	                {
                        return CommonConst.FLUOROMETRIC_SPECTRUM_LAG_TIME_MIN;
                    }
                    if(spectrumStep.Reading == ReadingType.Bottom )
	                {
                        return CommonConst.FLUOROMETRIC_SPECTRUM_LAG_TIME_MIN;
                    }
                    break;

                case StepType.TRFSpectrum:
                    var trfSpectrumStep = step as TRFSpectrumMeasurementStep;
                    if ( trfSpectrumStep.Reading == ReadingType.OnTop )
	                {
                        return CommonConst.TRF_SPECTRUM_LAG_TIME_MIN;
                    }
                    if ( trfSpectrumStep.Reading == ReadingType.Bottom )
	                {
                        return CommonConst.TRF_SPECTRUM_LAG_TIME_MIN;
                    }
                    break;

                case StepType.TRFMultiWL:
                    var trfMultiWlStep = step as TRFMultiWLMeasurementStep;
                    if ( trfMultiWlStep.Reading == ReadingType.OnTop )
	                {
                        return CommonConst.TRF_MULTIWL_LAG_TIME_MIN;
                    }
                    if ( trfMultiWlStep.Reading == ReadingType.Bottom )
	                {
                        return CommonConst.TRF_MULTIWL_LAG_TIME_MIN;
                    }
                    break;

                case StepType.LuminometricSpectrum:
                    return CommonConst.LUMINOMETRIC_SPECTRUM_LAG_TIME_MIN;

                case StepType.LuminometricWithFilters:
                    if ( ( step as LuminometricMeasurementStep ).Normal )
	                {
		                return CommonConst.LUMINOMETRIC_NORMAL_LAG_TIME_MIN;
	                }
                    return CommonConst.LUMINOMETRIC_FILTER_LAG_TIME_MIN;
            }

            throw new NotImplementedException( "No minimum lag time defined for this method" );
        }
        
        /// <summary>
        /// Returns the DURATION_MAX constant chosen by the same step-type, reading and Normal rules
        /// as the sampling and lag getters.
        /// </summary>
        protected virtual TimeSpan GetMaxStepDuration( MeasurementStep step )
        {
            switch ( step.Type )
            {
                case StepType.Photometric:
                    return CommonConst.PHOTOMETRIC_MULTIWL_DURATION_MAX;

                case StepType.PhotometricSpectrum:
                    return CommonConst.PHOTOMETRIC_SPECTRUM_DURATION_MAX;

                case StepType.FluorometricMultiWL:
                    var multiWlStep = step as FluorometricMultiWLMeasurementStep;
                    if ( multiWlStep.Reading == ReadingType.OnTop )
	                {
                        return CommonConst.FLUOROMETRIC_MULTIWL_ABOVE_PLATE_DURATION_MAX;
                    }
                    if( multiWlStep.Reading == ReadingType.Bottom )
	                {
                        return CommonConst.FLUOROMETRIC_MULTIWL_BELOW_PLATE_DURATION_MAX;
                    }
                    break;

                case StepType.FluorometricSpectrum:
                    var spectrumStep = step as FluorometricSpectrumMeasurementStep;
                    if ( spectrumStep.Reading == ReadingType.OnTop )
	                {
                        return CommonConst.FLUOROMETRIC_SPECTRUM_DURATION_MAX;
                    }
                    if( spectrumStep.Reading == ReadingType.Bottom )
	                {
                        return CommonConst.FLUOROMETRIC_SPECTRUM_DURATION_MAX;
                    }
                    break;

                case StepType.TRFSpectrum:
                    var trfSpectrumStep = step as TRFSpectrumMeasurementStep;
                    if ( trfSpectrumStep.Reading == ReadingType.OnTop )
	                {
                        return CommonConst.TRF_SPECTRUM_DURATION_MAX;
                    }
                    if ( trfSpectrumStep.Reading == ReadingType.Bottom )
	                {
                        return CommonConst.TRF_SPECTRUM_DURATION_MAX;
                    }
                    break;

                case StepType.TRFMultiWL:
                    var trfMultiWlStep = step as TRFMultiWLMeasurementStep;
                    if ( trfMultiWlStep.Reading == ReadingType.OnTop )
	                {
                        return CommonConst.TRF_MULTIWL_DURATION_MAX;
                    }
                    if ( trfMultiWlStep.Reading == ReadingType.Bottom )
	                {
                        return CommonConst.TRF_MULTIWL_DURATION_MAX;
                    }
                    break;

                case StepType.LuminometricSpectrum:
                    return CommonConst.LUMINOMETRIC_SPECTRUM_DURATION_MAX;

                case StepType.LuminometricWithFilters:
		            // Normal set selects LUMINOMETRIC_NORMAL_DURATION_MAX; otherwise the filter
		            // maximum is returned without any further check.
		            if ( (step as LuminometricMeasurementStep).Normal )
	                {
		                return CommonConst.LUMINOMETRIC_NORMAL_DURATION_MAX;
	                }
	                return CommonConst.LUMINOMETRIC_FILTER_DURATION_MAX;
            }

            throw new NotImplementedException( "No maximum step duration defined for this method" );
        }

        /// <summary>
        /// Lower bound that pairs with GetMaxStepDuration and follows the same branches. Step types
        /// with no case here still throw, as they do in every other getter.
        /// </summary>
        protected virtual TimeSpan GetMinStepDuration( MeasurementStep step )
        {
            switch ( step.Type )
            {
                case StepType.Photometric:
                    return CommonConst.PHOTOMETRIC_MULTIWL_DURATION_MIN;

                case StepType.PhotometricSpectrum:
                    return CommonConst.PHOTOMETRIC_SPECTRUM_DURATION_MIN;

                case StepType.FluorometricMultiWL:
                    var multiWlStep = step as FluorometricMultiWLMeasurementStep;
                    if ( multiWlStep.Reading == ReadingType.OnTop )
	                {
                        return CommonConst.FLUOROMETRIC_MULTIWL_ABOVE_PLATE_DURATION_MIN;
                    }
                    if( multiWlStep.Reading == ReadingType.Bottom )
	                {
                        return CommonConst.FLUOROMETRIC_MULTIWL_BELOW_PLATE_DURATION_MIN;
                    }
                    break;

                case StepType.FluorometricSpectrum:
                    var spectrumStep = step as FluorometricSpectrumMeasurementStep;
                    if ( spectrumStep.Reading == ReadingType.OnTop )
	                {
                        return CommonConst.FLUOROMETRIC_SPECTRUM_DURATION_MIN;
                    }
                    if (spectrumStep.Reading == ReadingType.Bottom )
	                {
                        return CommonConst.FLUOROMETRIC_SPECTRUM_DURATION_MIN;
                    }
                    break;

                case StepType.TRFSpectrum:
                    var trfSpectrumStep = step as TRFSpectrumMeasurementStep;
                    if ( trfSpectrumStep.Reading == ReadingType.OnTop )
                    {
                        return CommonConst.TRF_SPECTRUM_DURATION_MIN;
                    }
                    if ( trfSpectrumStep.Reading == ReadingType.Bottom )
                    {
                        return CommonConst.TRF_SPECTRUM_DURATION_MIN;
                    }
                    break;

                case StepType.TRFMultiWL:
                    var trfMultiWlStep = step as TRFMultiWLMeasurementStep;
                    if ( trfMultiWlStep.Reading == ReadingType.OnTop )
                    {
                        return CommonConst.TRF_MULTIWL_DURATION_MIN;
                    }
                    if ( trfMultiWlStep.Reading == ReadingType.Bottom )
                    {
                        return CommonConst.TRF_MULTIWL_DURATION_MIN;
                    }
                    break;

                case StepType.LuminometricSpectrum:
                    return CommonConst.LUMINOMETRIC_SPECTRUM_DURATION_MIN;

                case StepType.LuminometricWithFilters:
                    if ( ( step as LuminometricMeasurementStep ).Normal )
                    {
                        return CommonConst.LUMINOMETRIC_NORMAL_DURATION_MIN;
                    }
                    return CommonConst.LUMINOMETRIC_FILTER_DURATION_MIN;
            }

            throw new NotImplementedException( "No minimum step duration defined for this method" );
        }

        /// <summary>
        /// Adds the plate-layout rule on top of the base step-type check. The method returns true
        /// only when the base check passes, a layout exists and the layout supports the step's
        /// type.
        /// </summary>
        protected override bool ValidateStepTypeWithPlateTemplate( IProtocolStep step, IList<ValidationError> errors )
        {
            // The base check runs first. If it fails, the method returns at once, so no layout
            // error is ever added after a base failure.
            if( !base.ValidateStepTypeWithPlateTemplate( step, errors ) )
                return false;

            // A missing session or a missing layout both make the method return false without
            // adding an error, so the caller sees a failure with no message from here.
            var layout = CurrentSession?.PlateLayout;
            if( layout == null )
                return false;

            if( !IsStepSupportedByPlateTemplate( step.Type, layout ) )
            {
                // The step is looked up by id only for its display name. If the lookup finds
                // nothing, the message is formatted with an empty name.
                var protocolStep = CurrentSession.GetProtocolStep( step.Id );
                // Inserting at index 0 puts this error ahead of every error already in the list.
                errors.Insert( 0, new ValidationError
                {
                    Category = ValidationErrorCategory.Unknown,
                    Severity = Severity.Error,
                    Message = string.Format( Resources.VarioskanFlash_Domain.RulesErrorStepNotSupportedByPlateLayout, protocolStep != null ? protocolStep.Name : string.Empty ),
                    StepId = step.Id
                } );
                return false;
            }

            return true;
        }

        /// <summary>
        /// Truncation happens before the remainder is taken, so a span of 15.7 ms is tested as 15.
        /// A negative span that is a whole multiple also gives a zero remainder and passes.
        /// </summary>
        protected bool IsValidInstrumentTimeValue( TimeSpan span )
        {
            // The time is valid only if it is a whole multiple of TIME_RESOLUTION_MS in
            // milliseconds. The fraction of a millisecond is cut off before the remainder is
            // taken. The int cast can overflow for very long spans.
            if( ( int )span.TotalMilliseconds % CommonConst.TIME_RESOLUTION_MS != 0)
	        {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Round.Down passes true to the helper's rounding flag, and any other Round value passes
        /// false. Both ToCentiSeconds overloads below hand the helper the same TIME_RESOLUTION_MS.
        /// </summary>
        protected int ToCentiSeconds( double milliSeconds, Round upDown = Round.Down )
        {
            return CommonHelpers.ToCentiSeconds( milliSeconds, CommonConst.TIME_RESOLUTION_MS, upDown == Round.Down );
        }

        /// <summary>
        /// This overload is chosen only for a TimeSpan? argument.
        /// </summary>
        protected int ToCentiSeconds( TimeSpan? span )
        {
            return CommonHelpers.ToCentiSeconds( span, CommonConst.TIME_RESOLUTION_MS );
        }

        /// <summary>
        /// A plain TimeSpan argument binds to this static overload rather than the nullable one,
        /// because an exact type match beats the lifted conversion.
        /// </summary>
        protected static int ToCentiSeconds( TimeSpan span )
        {
            return CommonHelpers.ToCentiSeconds( span, CommonConst.TIME_RESOLUTION_MS );
        }

        /// <summary>
        /// A reduced-fill-volume template on any plate restricts the whole layout. Otherwise, only
        /// Dispense needs a per-plate check.
        /// </summary>
        private bool IsStepSupportedByPlateTemplate( StepType stepType, PlateLayout layout )
        {
            // Any returns false for a layout with no plates, so an empty layout skips this
            // restriction.
            if( layout.Plates.Any( p => p.PlateTemplate.Type == PlateTemplateType.ReducedFillVolume ) )
            {
                // Dispense, both TRF types, AlphaScreen, both luminometric types and
                // CellLocationAssay are rejected. Every other type passes, and this early return
                // means the dispense check below is not reached.
                return stepType != StepType.Dispense &&
                       stepType != StepType.TRFMultiWL &&
                       stepType != StepType.TRFSpectrum &&
                       stepType != StepType.AlphaScreen &&
                       stepType != StepType.LuminometricWithFilters &&
                       stepType != StepType.LuminometricSpectrum &&
                       stepType != StepType.CellLocationAssay;
            }

            if( stepType == StepType.Dispense )
            {
                // Every plate's template must allow dispensing. All returns true for an empty
                // plate list, so Dispense is accepted when there are no plates.
                return layout.Plates.All( p => p.PlateTemplate.CanDispense() );
            }
            
            return true;
        }

        /// <summary>
        /// Returns false when there are no wavelength pairs or when any pair breaks a timing bound.
        /// The errors for all pairs are added to the list passed in.
        /// </summary>
        private bool ValidateTRFMultiWlTimings( TRFMultiWLMeasurementStep step, List<ValidationError> errors )
        {
            var res = true;
            // A null list and an empty list are handled the same way. One error is added against
            // the Wavelengths property, and no pair checks run.
            if( step.Wavelengths == null || step.Wavelengths.Count == 0 )
            {
                errors.Add( new ValidationError()
                {
                    Category = ValidationErrorCategory.Unknown,
                    Severity = Severity.Error,
                    Property = "Wavelengths",
                    Message = VarioskanFlash_Domain.RulesErrorNoWavelengths,
                    StepId = step.Id
                } );
                res = false;
            }
            else
            {
                // There is no early exit. Every pair is checked, its errors are added, and res
                // stays false once any pair fails.
                foreach( var pair in step.Wavelengths )
                {
                    if( !AreTRFMultiWlDelayAndIntegrationValid( step, pair.Delay, pair.Integration, errors ) )
                    {
                        res = false;
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// Runs five independent checks and adds one error for each bound broken. A pair can
        /// therefore add several errors, such as a delay that is too short together with a
        /// delay-plus-integration sum that is too long.
        /// </summary>
        private bool AreTRFMultiWlDelayAndIntegrationValid( TRFMultiWLMeasurementStep step, int delay, int integration, List<ValidationError> errors )
        {
            var res = true;

            // Any Reading value other than OnTop gets the BELOW_PLATE limits here, unlike the
            // limit getters, which throw for readings they do not list.
            var checkedDelay = step.Reading == ReadingType.OnTop ? CommonConst.TRF_MULTIWL_ABOVE_PLATE_DELAY_TIME_MIN_MICROSECONDS : CommonConst.TRF_MULTIWL_BELOW_PLATE_DELAY_TIME_MIN_MICROSECONDS;
            if( delay < checkedDelay )
            {
                // Every error here names the Wavelengths property rather than a single pair, so an
                // error does not say which pair broke the bound.
                errors.Add( new ValidationError()
                {
                    Category = ValidationErrorCategory.Unknown,
                    Severity = Severity.Error,
                    Property = "Wavelengths",
                    Message = string.Format( VarioskanFlash_Domain.RulesErrorTimeTooShort, checkedDelay ),
                    StepId = step.Id
                } );
                res = false;
            }

            // checkedDelay is reused for the upper bound. The minimum and maximum checks do not
            // depend on each other's result.
            checkedDelay = step.Reading == ReadingType.OnTop ? CommonConst.TRF_MULTIWL_ABOVE_PLATE_DELAY_TIME_MAX_MICROSECONDS : CommonConst.TRF_MULTIWL_BELOW_PLATE_DELAY_TIME_MAX_MICROSECONDS;
            if( delay > checkedDelay )
            {
                errors.Add( new ValidationError()
                {
                    Category = ValidationErrorCategory.Unknown,
                    Severity = Severity.Error,
                    Property = "Wavelengths",
                    Message = string.Format( VarioskanFlash_Domain.RulesErrorTimeTooLong, checkedDelay ),
                    StepId = step.Id
                } );
                res = false;
            }

            // Integration uses its own minimum constants, chosen by the same OnTop-or-else rule as
            // the delay.
            var checkedIntegration = step.Reading == ReadingType.OnTop ? CommonConst.TRF_MULTIWL_ABOVE_PLATE_INTEGRATION_TIME_MIN_MICROSECONDS : CommonConst.TRF_MULTIWL_BELOW_PLATE_INTEGRATION_TIME_MIN_MICROSECONDS;
            if( integration < checkedIntegration )
            {
                errors.Add( new ValidationError()
                {
                    Category = ValidationErrorCategory.Unknown,
                    Severity = Severity.Error,
                    Property = "Wavelengths",
                    Message = string.Format( VarioskanFlash_Domain.RulesErrorTimeTooShort, checkedIntegration ),
                    StepId = step.Id
                } );
                res = false;
            }

            // Integration uses the matching maximum constants, chosen by the same OnTop-or-else
            // rule.
            checkedIntegration = step.Reading == ReadingType.OnTop ? CommonConst.TRF_MULTIWL_ABOVE_PLATE_INTEGRATION_TIME_MAX_MICROSECONDS : CommonConst.TRF_MULTIWL_BELOW_PLATE_INTEGRATION_TIME_MAX_MICROSECONDS;
            if( integration > checkedIntegration )
            {
                errors.Add( new ValidationError()
                {
                    Category = ValidationErrorCategory.Unknown,
                    Severity = Severity.Error,
                    Property = "Wavelengths",
                    Message = string.Format( VarioskanFlash_Domain.RulesErrorTimeTooLong, checkedIntegration ),
                    StepId = step.Id
                } );
                res = false;
            }

            // Ensure that the delay + integration time is not more than 2400 microseconds.
            if( delay + integration > CommonConst.TRF_DELAY_PLUS_INTEGRATION_MAX_MICROS_UI )
            {
                errors.Add( new ValidationError()
                {
                    Category = ValidationErrorCategory.Unknown,
                    Severity = Severity.Error,
                    Property = "Wavelengths",
                    Message = string.Format( VarioskanFlash_Domain.RulesErrorTRFDelayAndIntegrationTooLong, CommonConst.TRF_DELAY_PLUS_INTEGRATION_MAX_MICROS_UI ),
                    StepId = step.Id
                } );
                res = false;
            }

            // This is true only when all five checks passed. The caller combines the results
            // across pairs, so one false marks the whole step invalid.
            return res;
        }
    }
}
