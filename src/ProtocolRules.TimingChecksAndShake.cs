/*
 * Validates the timing settings of a measurement step (sampling time and the lag, filter, well,
 * kinetic and group intervals) and the settings of a shake step. Each check appends
 * ValidationError entries to a list owned by the caller and returns false if any of its checks
 * failed. Checks do not stop at the first failure, so one call can report several errors. The
 * interval checks share one pattern: a value of zero or less is skipped, a Get...Limits helper
 * supplies bounds through out parameters, and a bound in centiseconds is multiplied by 10 to give
 * the milliseconds shown in the message. The well-count helpers size a measurement from the step's
 * area definition, or from the session plate layout when there is none.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brimerel.MIP.Platform.Domain;
using Brimerel.MIP.Reader.Domain;
using Brimerel.MIP.Reader.VarioskanFlash.Domain.Resources;
using Brimerel.MIP.Platform.Common;

namespace Brimerel.MIP.Reader.VarioskanFlash.Domain
{
    public partial class ProtocolRules : ReaderProtocolRules
    {
        #region IsValid

        /// <summary>
        /// Runs three independent checks on one sampling time, and each failed check adds its own
        /// error. The middle check hands the value, converted to centiseconds, to an overload that
        /// takes the step object and receives the same error list and the preExecutiontests flag,
        /// so errors from both overloads end up in one list.
        /// </summary>
        protected bool IsSamplingTimeValid(TimeSpan samplingTime, Guid stepId, List<ValidationError> errors, bool preExecutiontests = false)
        {

            // The step is looked up once by id, and its Id is reused as the StepId of every error
            // this method adds.
            var step = GetMeasurementStep(stepId);
            var valid = true;
            // A failure here is reported with the whole-centiseconds message and the SamplingTime
            // property, so the user is pointed at the field itself.
            if (!IsValidInstrumentTimeValue(samplingTime))
            {
                errors.Add(new ValidationError()
                {
                    Category = ValidationErrorCategory.Validity,
                    Severity = Severity.Error,
                    Property = "SamplingTime",
                    Message = VarioskanFlash_Domain.RulesErrorTimeNotInFullCentiseconds,
                    StepId = step.Id
                });
                valid = false;
            }
            // This result only clears valid and adds no error here; any message for the
            // centisecond-based rules has to come from the overload.
            if (!IsSamplingTimeValid(ToCentiSeconds(samplingTime), step, errors, preExecutiontests))
            {
                valid = false;
            }
            // Unlike the first check, this error sets no Property, so it is tied to the step as a
            // whole rather than to the sampling time field.
            if (!IsValidSamplingTimeValue(samplingTime))
            {
                errors.Add(new ValidationError()
                {
                    Category = ValidationErrorCategory.Validity,
                    Severity = Severity.Error,
                    Message = VarioskanFlash_Domain.SamplingTimeValueIsNotCorrect,
                    StepId = step.Id
                });
                valid = false;
            }
            return valid;
        }

        /// <summary>
        /// A lag time of zero or less counts as unset, so the method returns true without fetching
        /// any limits. For a positive value the limits come from GetLagTimeLimits. An upper bound
        /// of zero or less means no lag time fits the step's other timing settings, so a single
        /// combination error is reported instead of a range error.
        /// </summary>
        protected bool IsLagTimeValid(int lagTime, MeasurementStep step, List<ValidationError> errors)
        {
            var valid = true;
            if (lagTime > 0)
            {
                int lagTimeLowerBound;
                int lagTimeUpperBound;
                GetLagTimeLimits(out lagTimeLowerBound, out lagTimeUpperBound, step);
                if (lagTimeUpperBound <= 0)
                {
                    errors.Add(new ValidationError()
                    {
                        Category = ValidationErrorCategory.Logic,
                        Severity = Severity.Error,
                        Property = "LagTime",
                        Message = VarioskanFlash_Domain.RulesErrorTimingCombination,
                        StepId = step.Id
                    });
                    valid = false;
                }
                else
                {
                    // The lower and upper checks are independent, so a lag time that is outside
                    // inconsistent bounds could get both messages.
                    if (lagTimeLowerBound > lagTime)
                    {
                        // The bound is in centiseconds and is used as milliseconds after
                        // multiplying by 10, and Math.Max keeps the TimeSpan from going negative.
                        // For example, a lower bound of 150 gives 1500 ms, which prints as
                        // 00:00:01.5. The one-digit fraction shows tenths only, so a bound of 123
                        // centiseconds prints as 00:00:01.2.
                        var value = Math.Max(lagTimeLowerBound * 10, 0);
                        TimeSpan ts = new TimeSpan(0, 0, 0, 0, value);
                        errors.Add(new ValidationError()
                        {
                            Category = ValidationErrorCategory.Logic,
                            Severity = Severity.Error,
                            Property = "LagTime",
                            Message = string.Format(VarioskanFlash_Domain.RulesErrorIntervalTooShort, ts.ToString(@"hh\:mm\:ss\.f")),
                            StepId = step.Id
                        });
                        valid = false;
                    }
                    if (lagTimeUpperBound < lagTime)
                    {
                        // The upper bound is converted and formatted the same way as the lower
                        // bound: 3000 centiseconds gives 30000 ms, shown as 00:00:30.0.
                        var value = Math.Max(lagTimeUpperBound * 10, 0);
                        TimeSpan ts = new TimeSpan(0, 0, 0, 0, value);
                        errors.Add(new ValidationError()
                        {
                            Category = ValidationErrorCategory.Logic,
                            Severity = Severity.Error,
                            Property = "LagTime",
                            Message = string.Format(VarioskanFlash_Domain.RulesErrorIntervalTooLong, ts.ToString(@"hh\:mm\:ss\.f")),
                            StepId = step.Id
                        });
                        valid = false;
                    }
                }
            }
            return valid;
        }

        /// <summary>
        /// A filter interval of zero or less skips every check. GetFilterIntervalLimits also
        /// reports whether a constraint applies at all for this step. When it does not, any
        /// positive value passes. Unlike the lag time check, there is no combination error for an
        /// upper bound of zero or less.
        /// </summary>
        protected bool IsFilterIntervalValid(int filterInterval, MeasurementStep step, List<ValidationError> errors)
        {
            var valid = true;
            if (filterInterval > 0)
            {
                int intervalLowerBound;
                int intervalUpperBound;
                bool constraintApplies;
                GetFilterIntervalLimits(out intervalLowerBound, out intervalUpperBound, out constraintApplies, step);
                if (constraintApplies)
                {
                    if (intervalLowerBound > filterInterval)
                    {
                        // The two-digit fraction used here shows full centisecond resolution: a
                        // lower bound of 5 centiseconds gives 50 ms, shown as 00:00:00.05.
                        var value = Math.Max(intervalLowerBound * 10, 0);
                        TimeSpan ts = new TimeSpan(0, 0, 0, 0, value);
                        errors.Add(new ValidationError()
                        {
                            Category = ValidationErrorCategory.Logic,
                            Severity = Severity.Error,
                            Property = "FilterInterval",
                            Message = string.Format(VarioskanFlash_Domain.RulesErrorIntervalTooShort, ts.ToString(@"hh\:mm\:ss\.ff")),
                            StepId = step.Id
                        });
                        valid = false;
                    }
                    if (intervalUpperBound < filterInterval)
                    {
                        var value = Math.Max(intervalUpperBound * 10, 0);
                        TimeSpan ts = new TimeSpan(0, 0, 0, 0, value);
                        errors.Add(new ValidationError()
                        {
                            Category = ValidationErrorCategory.Logic,
                            Severity = Severity.Error,
                            Property = "FilterInterval",
                            Message = string.Format(VarioskanFlash_Domain.RulesErrorIntervalTooLong, ts.ToString(@"hh\:mm\:ss\.ff")),
                            StepId = step.Id
                        });
                        valid = false;
                    }
                }
            }
            return valid;
        }

        /// <summary>
        /// This method validates the well interval according to the logic defined based on the various settings.
        /// </summary>
        /// <param name="wellInterval"></param>
        /// <param name="step"></param>
        /// <param name="errors"></param>
        /// <returns></returns>
        protected bool IsWellIntervalValid(int wellInterval, MeasurementStep step, List<ValidationError> errors)
        {
            // Follows the same skip rules as the filter interval: the value must be positive and
            // the limits must report that a constraint applies. Here the combination error is
            // raised only for an upper bound below zero, so an upper bound of exactly zero falls
            // through to the range checks. The range messages carry a plain millisecond number
            // rather than a formatted TimeSpan.
            var valid = true;
            if (wellInterval > 0)
            {
                int intervalLowerBound;
                int intervalUpperBound;
                bool constraintApplies;
                GetWellIntervalLimits(out intervalLowerBound, out intervalUpperBound, out constraintApplies, step);
                if (constraintApplies)
                {
                    if (intervalUpperBound < 0)
                    {
                        errors.Add(new ValidationError()
                        {
                            Category = ValidationErrorCategory.Logic,
                            Severity = Severity.Error,
                            Property = "WellInterval",
                            Message = VarioskanFlash_Domain.RulesErrorTimingCombination,
                            StepId = step.Id
                        });
                        valid = false;
                    }
                    else
                    {
                        var groupInterval = step.GetGroupIntervalCentiseconds();
                        if (intervalLowerBound > wellInterval)
                        {
                            // For example, a lower bound of 12 centiseconds is passed to the
                            // message as 120, meaning 120 ms.
                            var value = Math.Max(intervalLowerBound * 10, 0);
                            errors.Add(new ValidationError()
                            {
                                Category = ValidationErrorCategory.Logic,
                                Severity = Severity.Error,
                                Property = "WellInterval",
                                Message = string.Format(VarioskanFlash_Domain.RulesErrorTimeTooShortMs, value),
                                StepId = step.Id
                            });
                            valid = false;
                        }
                        if (intervalUpperBound < wellInterval)
                        {
                            var value = Math.Max(intervalUpperBound * 10, 0);
                            errors.Add(new ValidationError()
                            {
                                Category = ValidationErrorCategory.Logic,
                                Severity = Severity.Error,
                                Property = "WellInterval",
                                Message = string.Format(VarioskanFlash_Domain.RulesErrorTimeTooLongMs, value),
                                StepId = step.Id
                            });
                            valid = false;
                        }
                    }
                }
            }
            return valid;
        }

        protected bool IsKineticIntervalValid(int kineticInterval, MeasurementStep step, List<ValidationError> errors)
        {
            // Follows the same pattern as the filter interval. The limits are named for the
            // sampling time, and the messages use the one-digit tenths format, so a 25 centisecond
            // minimum prints as 00:00:00.2.
            var valid = true;
            if (kineticInterval > 0)
            {
                int minimumIntervalAtSamplingTime;
                int maximumIntervalAtSamplingTime;
                bool constraintApplies;
                GetKineticIntervalLimits(out minimumIntervalAtSamplingTime, out maximumIntervalAtSamplingTime, out constraintApplies, step);
                if (constraintApplies)
                {
                    if (minimumIntervalAtSamplingTime > kineticInterval)
                    {
                        var value = Math.Max(minimumIntervalAtSamplingTime * 10, 0);
                        TimeSpan ts = new TimeSpan(0, 0, 0, 0, value);

                        errors.Add(new ValidationError()
                        {
                            Category = ValidationErrorCategory.Logic,
                            Severity = Severity.Error,
                            Property = "KineticInterval",
                            Message = string.Format(VarioskanFlash_Domain.RulesErrorIntervalTooShort, ts.ToString(@"hh\:mm\:ss\.f")),
                            StepId = step.Id
                        });
                        valid = false;
                    }
                    if (maximumIntervalAtSamplingTime < kineticInterval)
                    {
                        var value = Math.Max(maximumIntervalAtSamplingTime * 10, 0);
                        TimeSpan ts = new TimeSpan(0, 0, 0, 0, value);

                        errors.Add(new ValidationError()
                        {
                            Category = ValidationErrorCategory.Logic,
                            Severity = Severity.Error,
                            Property = "KineticInterval",
                            Message = string.Format(VarioskanFlash_Domain.RulesErrorIntervalTooLong, ts.ToString(@"hh\:mm\:ss\.f")),
                            StepId = step.Id
                        });
                        valid = false;
                    }
                }
            }
            return valid;
        }
        /// <summary>
        /// This method validates the group interval according to the logic defined based on the various settings.
        /// </summary>
        /// <param name="groupInterval"></param>
        /// <param name="step"></param>
        /// <param name="errors"></param>
        /// <returns></returns>
        protected bool IsGroupIntervalValid(int groupInterval, MeasurementStep step, List<ValidationError> errors)
        {
            // On top of the usual bounds, there is a consistency rule for group size 1. When every
            // group is a single well, a positive well interval must equal the group interval. The
            // well interval is read by GetWellIntervalCentiseconds without the step, and the error
            // is filed under the WellInterval property.
            var valid = true;
            if (groupInterval > 0)
            {
                int intervalLowerBound;
                int intervalUpperBound;
                bool constraintApplies;
                GetGroupIntervalLimits(out intervalLowerBound, out intervalUpperBound, out constraintApplies, step);
                if (constraintApplies)
                {
                    var wellInterval = GetWellIntervalCentiseconds();
                    // For example, with a group size of 1, a well interval of 50 and a group
                    // interval of 60, the error is reported. A well interval of 0 skips this rule
                    // entirely.
                    if (step.MeasureGroupSize.Value == 1 && wellInterval > 0 && wellInterval != groupInterval)
                    {
                        errors.Add(new ValidationError()
                        {
                            Category = ValidationErrorCategory.Logic,
                            Severity = Severity.Error,
                            Property = "WellInterval",
                            Message = VarioskanFlash_Domain.RulesErrorGroupIntervalGroupSize1,
                            StepId = step.Id
                        });
                        valid = false;
                    }

                    // These range checks run even when the group-size rule has already failed, so
                    // both kinds of error can be reported together.
                    if (intervalLowerBound > groupInterval)
                    {
                        var value = Math.Max(intervalLowerBound * 10, 0);
                        TimeSpan ts = new TimeSpan(0, 0, 0, 0, value);
                        errors.Add(new ValidationError()
                        {
                            Category = ValidationErrorCategory.Logic,
                            Severity = Severity.Error,
                            Property = "GroupInterval",
                            Message = string.Format(VarioskanFlash_Domain.RulesErrorIntervalTooShort, ts.ToString(@"hh\:mm\:ss\.f")),
                            StepId = step.Id
                        });
                        valid = false;
                    }
                    if (intervalUpperBound < groupInterval)
                    {
                        var value = Math.Max(intervalUpperBound * 10, 0);
                        TimeSpan ts = new TimeSpan(0, 0, 0, 0, value);
                        errors.Add(new ValidationError()
                        {
                            Category = ValidationErrorCategory.Logic,
                            Severity = Severity.Error,
                            Property = "GroupInterval",
                            Message = string.Format(VarioskanFlash_Domain.RulesErrorIntervalTooLong, ts.ToString(@"hh\:mm\:ss\.f")),
                            StepId = step.Id
                        });
                        valid = false;
                    }
                }
            }
            return valid;
        }

        /// <summary>
        /// Counts the wells per plate that this step must measure. If an area definition above the
        /// step lists wells, they are grouped by plate id and the largest group wins. For example,
        /// 12 wells on one plate and 8 on another give 12. With no such ancestor, or with an empty
        /// well list, the session plate layout supplies the maximum instead.
        /// </summary>
        protected int GetNumberOfWellsToMeasure(MeasurementStep step)
        {
            var wellCount = 0;
            var areaDefinitionStep = step.GetAncestor(StepType.AreaDefinition, true) as AreaDefinitionStep;
            if (areaDefinitionStep != null && areaDefinitionStep.WellLocations.Count > 0)
            {
                wellCount = areaDefinitionStep.WellLocations
                    .GroupBy(w => w.Plate.Id)
                    .Max(g => g.Count());
            }
            else
            {
                wellCount = CurrentSession.PlateLayout.GetMaximumNumberOfWellsToMeasure();
            }
            return wellCount;
        }

        protected int GetGroupCount(MeasurementStep step)
        {
            // This is a ceiling division, so a partial last group still counts as a group. For
            // example, 96 wells with a group size of 10 gives 9.6, which rounds up to 10 groups.
            return (int)Math.Ceiling((double)GetNumberOfWellsToMeasure(step) / step.MeasureGroupSize.Value);
        }

        protected int GetTotalNumberOfMeasurementPoints(MeasurementStep step)
        {
            // The group count is multiplied back by the group size, so the padding in the last
            // partial group is counted. In the example above, 10 groups × 10 wells × 2 well points
            // gives 200 points, even though only 96 wells exist.
            return GetGroupCount(step) * step.MeasureGroupSize.Value * step.WellPoints.Count;
        }
        #endregion IsValid

        protected override void GetRulesFromInstrument(Instrument instrument)
        {
            // The base rules are loaded first, and the Shake step type is then added on top of
            // whatever the base class registered.
            base.GetRulesFromInstrument(instrument);
            AddStepType(StepType.Shake);
        }

        /// <summary>
        /// Collects every shake-step error instead of stopping early. The force checks run only
        /// when the speed is in the allowed UI list, while the duration checks run whatever the
        /// outcome of the speed and force checks.
        /// </summary>
        protected bool ValidateShakeStep(ShakeStep step, List<ValidationError> errors)
        {
            var valid = true;

            ValidationError validationError;
            // The maximum-shake-times rule returns at most one error through the out parameter,
            // and it is added only on failure.
            if (!ValidateMaximumShakeTimes(step, out validationError))
            {
                errors.Add(validationError);
                valid = false;
            }
            // The speed in RPM is read once and reused for the allowed-speed check, the amplitude
            // lookup, the table key and the minimum duration.
            int shakeFrequencyRpm = step.GetShakeSpeedRpm();
            if (!CommonConst.AllowedShakeFrequenciesRPM_UI.Contains(shakeFrequencyRpm))
            {
                errors.Add(new ValidationError()
                {
                    Category = ValidationErrorCategory.Logic,
                    Severity = Severity.Error,
                    Property = "Frequency",
                    Message = VarioskanFlash_Domain.RulesErrorShakeInvalidSpeed,
                    StepId = step.Id
                });
                valid = false;
            }
            else
            {
                //Check that force selection is valid.
                if (step.Force.HasValue)
                {
                    //Validate shake speed and force settings for current instrument.
                    var wellCount = IsMicroDropTemplate ? 96 : GetNumberOfWellsInPlate();
                    // Micro-drop templates are sized as 96 wells whatever the plate holds. A null
                    // amplitude means the calculator has no value for this well count, speed and
                    // force, so a force error is reported and the remaining force checks are
                    // skipped.
                    var force = ShakeAmplitudeCalculator.GetShakeAmplitude(wellCount, shakeFrequencyRpm, step.Force.Value);
                    if (!force.HasValue)
                    {
                        errors.Add(new ValidationError()
                        {
                            Category = ValidationErrorCategory.Logic,
                            Severity = Severity.Error,
                            Property = "Force",
                            Message = VarioskanFlash_Domain.RulesErrorShakeForceNotValid,
                            StepId = step.Id
                        });
                        valid = false;
                    }
                    else
                    {
                        bool low, medium, high;
                        // Availability is looked up from step.Frequency.Value rather than from the
                        // RPM derived above, and it yields one flag for each force level.
                        GetAvailableShakeForceSelections(step.Frequency.Value, out low, out medium, out high);

                        bool invalidForce = false;
                        // A force value other than High, Medium or Low leaves invalidForce false,
                        // so this check raises no error for it.
                        switch (step.Force.Value)
                        {
                            case ShakingForce.High:
                                invalidForce = !high;
                                break;
                            case ShakingForce.Medium:
                                invalidForce = !medium;
                                break;
                            case ShakingForce.Low:
                                invalidForce = !low;
                                break;
                        }
                        if (invalidForce)
                        {
                            errors.Add(new ValidationError()
                            {
                                Category = ValidationErrorCategory.Logic,
                                Severity = Severity.Error,
                                Property = "Force",
                                Message = VarioskanFlash_Domain.RulesErrorShakeInvalidForceForPlate,
                                StepId = step.Id
                            });
                            valid = false;
                        }

                        // If no force level is available, the speed itself is flagged as unusable
                        // for the plate. This can come on top of the force error: choosing High
                        // with all three flags false adds both errors.
                        if (!low && !medium && !high)
                        {
                            errors.Add(new ValidationError()
                            {
                                Category = ValidationErrorCategory.Logic,
                                Severity = Severity.Error,
                                Property = "Frequency",
                                Message = VarioskanFlash_Domain.RulesErrorShakeInvalidSpeedForPlate,
                                StepId = step.Id
                            });
                            valid = false;
                        }

                        //Validate shake amplitude against the instrument's maximum for this speed.
                        ushort maximumShakeAmplitude;
                        // The per-speed amplitude table is keyed by the RPM cast to ushort. A
                        // speed that is missing from the table is reported as its own error rather
                        // than being passed.
                        if (CommonConst.MaximumShakeAmplitudesMm.TryGetValue((ushort)shakeFrequencyRpm, out maximumShakeAmplitude))
                        {
                            // The amplitude is known to be non-null in this branch, so this
                            // comparison is a plain numeric test against the instrument maximum
                            // for the speed.
                            if (force > maximumShakeAmplitude)
                            {
                                errors.Add(new ValidationError()
                                {
                                    Category = ValidationErrorCategory.Logic,
                                    Severity = Severity.Error,
                                    Property = "Force",
                                    Message = VarioskanFlash_Domain.RulesErrorShakeAmplitudeGreaterThanInstrumentCapable,
                                    StepId = step.Id
                                });
                                valid = false;
                            }
                        }
                        else
                        {
                            errors.Add(new ValidationError()
                            {
                                Category = ValidationErrorCategory.Logic,
                                Severity = Severity.Error,
                                Property = "Force",
                                Message = VarioskanFlash_Domain.RulesErrorShakeSpeedNotFoundInSpeedAmplitudeTable,
                                StepId = step.Id
                            });
                            valid = false;
                        }
                    }
                }
                else
                {
                    errors.Add(new ValidationError()
                    {
                        Category = ValidationErrorCategory.Logic,
                        Severity = Severity.Error,
                        Property = "Force",
                        Message = VarioskanFlash_Domain.RulesErrorShakeForceNotSelected,
                        StepId = step.Id
                    });
                    valid = false;
                }
            }

            //Check that shake duration is valid.
            if (step.ShakeDuration != null)
            {
                // With a non-positive speed there is no frequency to derive a minimum from, so all
                // duration and pulse checks are skipped.
                if (shakeFrequencyRpm > 0)
                {
                    // The minimum duration is two periods of the shake frequency, 2 divided by the
                    // frequency in Hz, in seconds. At 10 Hz, for example, the minimum is 0.2 s.
                    TimeSpan shakeMinimumDuration = TimeSpan.FromSeconds(2 / CommonHelpers.RPMToHz(shakeFrequencyRpm));
                    if (step.ShakeDuration < shakeMinimumDuration)
                    {
                        errors.Add(new ValidationError()
                        {
                            Category = ValidationErrorCategory.Logic,
                            Severity = Severity.Error,
                            Property = "ShakeDuration",
                            Message = VarioskanFlash_Domain.RulesErrorShakeDurationTooShortForSpeed,
                            StepId = step.Id
                        });
                        valid = false;
                    }
                    // In pulse mode, one on period plus its optional off period must also last at
                    // least the minimum duration. With a 0.2 s minimum, an on time of 0.1 s and no
                    // off time is rejected, while 0.1 s on plus 0.1 s off passes.
                    if (step.ShakeType == ShakeType.Pulse)
                    {
                        if (step.OnTime != null)
                        {
                            TimeSpan shakeTotalPulseTime = (TimeSpan)step.OnTime;
                            if (step.OffTime != null)
                                shakeTotalPulseTime += (TimeSpan)step.OffTime;
                            if (shakeTotalPulseTime < shakeMinimumDuration)
                            {
                                errors.Add(new ValidationError()
                                {
                                    Category = ValidationErrorCategory.Logic,
                                    Severity = Severity.Error,
                                    Property = "OnTime",
                                    Message = VarioskanFlash_Domain.RulesErrorShakeOnTimeTooShort,
                                    StepId = step.Id
                                });
                                valid = false;
                            }
                        }
                        else
                        {
                            // This branch is reached only when OnTime is null, so a pulse shake
                            // without an on time always gets the missing-value error here.
                            if (step.OnTime == null)
                            {
                                errors.Add(new ValidationError()
                                {
                                    Category = ValidationErrorCategory.Logic,
                                    Severity = Severity.Error,
                                    Property = "OnTime",
                                    Message = VarioskanFlash_Domain.RulesErrorShakeOnTimeNoValue,
                                    StepId = step.Id
                                });
                                valid = false;
                            }
                            if (step.OffTime == null)
                            {
                                if (step.OnTime != null && step.ShakeDuration != null && step.OnTime < step.ShakeDuration)
                                {
                                    errors.Add(new ValidationError()
                                    {
                                        Category = ValidationErrorCategory.Logic,
                                        Severity = Severity.Error,
                                        Property = "OffTime",
                                        Message = VarioskanFlash_Domain.RulesErrorShakeOnTimeNoValue,
                                        StepId = step.Id
                                    });
                                    valid = false;
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // A missing duration is reported here, and with no duration the speed-based pulse
                // checks are never run.
                errors.Add(new ValidationError()
                {
                    Category = ValidationErrorCategory.Logic,
                    Severity = Severity.Error,
                    Property = "ShakeDuration",
                    Message = VarioskanFlash_Domain.RulesErrorShakeDurationNoValue,
                    StepId = step.Id
                });
                valid = false;
            }
            return valid;
        }
    }
}
