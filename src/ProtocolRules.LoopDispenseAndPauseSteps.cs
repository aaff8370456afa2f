/*
 * Validates the protocol steps for a kinetic loop, a well loop, a dispense, a pause and plate in
 * or out, and looks up the maximum sampling time for a measurement step. Each Validate method
 * appends ValidationError entries to the caller's list. Each entry carries a category, a severity,
 * the property at fault, a resource message and the step id. Each method returns false when it
 * added at least one Error-severity entry, while warnings leave the result unchanged. The checks
 * read shared state inherited from the class: CurrentSession, InstrumentCapability,
 * CapabilityKnowledge and IsMicroDropTemplate. Most checks keep running after a failure, so one
 * call can report several problems at once.
 */
namespace Brimerel.MIP.Reader.VarioskanFlash.Domain
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Brimerel.MIP.Platform.Domain;
    using Brimerel.MIP.Reader.Domain;
    using Brimerel.MIP.Reader.VarioskanFlash.Domain.Resources;

    /// <summary>
    /// Defines the logic to validate the informed parameters in the protocol steps.
    /// </summary>
    public partial class ProtocolRules : ReaderProtocolRules
    {
        /// <summary>
        /// Validates a <see cref="KineticLoopStep"/>.
        /// </summary>
        /// <param name="step">The step to validate.</param>
        /// <param name="errors">The list of errors to update in case of validation errors.</param>
        /// <returns><c>true</c> if the validation succeeded; otherwise, <c>false</c>.</returns>
        protected bool ValidateKineticLoopStep(KineticLoopStep step, List<ValidationError> errors)
        {
            // Holder for the consecutive-shaking error. ValidateMaximumShakeTimes fills it through
            // its ref parameter at the end of the method, and it is added to the list only when
            // that check fails.
            ValidationError maxConsecutiveShakingError = null;

            // Starts true and is only ever set to false, so any single Error-severity entry makes
            // the method return false. The TotalDuration warning further down does not change it.
            bool validationIsOK = true;

            // Rejects a loop with no way to end: its total duration in centiseconds is zero and
            // its loop count is either missing or zero. A step with a zero duration but a loop
            // count of 5 passes this check.
            if (step.GetTotalDurationCentiseconds() == 0 && (!step.LoopCount.HasValue || step.LoopCount == 0))
            {
                errors.Add(
                    new ValidationError
                    {
                        Category = ValidationErrorCategory.GeneralKineticLoop,
                        Severity = Severity.Error,
                        Property = "LoopCount",
                        Message = VarioskanFlash_Domain.RulesErrorKineticLoopNoLoopCountOrDuration,
                        StepId = step.Id
                    });
                validationIsOK = false;
            }

            // Verify the loop count is within the Min and Max allowed values.
            if (step.LoopCount.HasValue)
            {
                // Takes the larger of the two minimum constants, so the stricter lower bound
                // applies. A loop count of 0 is excluded by the "> 0" test and is left to the
                // no-count-or-duration check above.
                int minLoopCount = Math.Max(CommonConst.MINIMUM_KINETIC_LOOP_COUNT, CommonConst.MINIMUM_KINETIC_LOOP_COUNT_UI);
                if (step.LoopCount > 0 && step.LoopCount < minLoopCount)
                {
                    errors.Add(
                        new ValidationError
                        {
                            Category = ValidationErrorCategory.GeneralKineticLoop,
                            Severity = Severity.Error,
                            Property = "LoopCount",
                            Message = string.Format(VarioskanFlash_Domain.RulesErrorLoopCountUnderMin, minLoopCount),
                            StepId = step.Id
                        });
                    validationIsOK = false;
                }

                // Takes the smaller of the two maximum constants, so the stricter upper bound
                // applies. Unlike the minimum check, any count above it fails, whatever other
                // fields are set.
                int maxLoopCount = Math.Min(CommonConst.MAXIMUM_KINETIC_LOOP_COUNT, CommonConst.MAXIMUM_KINETIC_LOOP_COUNT_UI);
                if (step.LoopCount > maxLoopCount)
                {
                    errors.Add(
                        new ValidationError
                        {
                            Category = ValidationErrorCategory.GeneralKineticLoop,
                            Severity = Severity.Error,
                            Property = "LoopCount",
                            Message = string.Format(VarioskanFlash_Domain.RulesErrorLoopCountOverMax, maxLoopCount),
                            StepId = step.Id
                        });
                    validationIsOK = false;
                }

                // Check the warning on if number of iterations exceeding upper limit.
                if (step.TotalDuration.HasValue)
                {
                    // This check needs a loop count, a total duration and an interval all at once.
                    // It reports either a zero interval or a sample count above the UI limit.
                    if (step.IterationInterval.HasValue)
                    {
                        // Both values are converted to milliseconds so the division below works on
                        // whole numbers.
                        double totalDurationInMills = step.TotalDuration.Value.TotalMilliseconds;
                        double iterationIntervalInMills = step.IterationInterval.Value.TotalMilliseconds;

                        // An interval of zero is only allowed when the total duration is zero as well.
                        int totalDurationInt = Convert.ToInt32(totalDurationInMills);
                        // Convert.ToInt32 rounds to the nearest integer, so an interval under half
                        // a millisecond becomes 0 and takes the zero-interval branch.
                        int iterationIntervalInt = Convert.ToInt32(iterationIntervalInMills);

                        // A zero interval is only accepted with a zero total duration. The test on
                        // the next line uses the unrounded double total, so any nonzero duration
                        // triggers the error.
                        if (iterationIntervalInt == 0)
                        {
                            if (totalDurationInMills != 0)
                            {
                                errors.Add(
                                    new ValidationError
                                    {
                                        Category = ValidationErrorCategory.GeneralKineticLoop,
                                        Severity = Severity.Error,
                                        Property = "IterationInterval",
                                        Message = VarioskanFlash_Domain.RulesErrorKineticIntervalNotZero,
                                        StepId = step.Id
                                    });
                                validationIsOK = false;
                            }
                        }
                        else
                        {
                            // One sample is taken at the start plus one for each full interval.
                            // For example, a total of 60000 ms with a 1000 ms interval gives 60000
                            // / 1000 + 1 = 61 samples. Integer division drops a partial last
                            // interval, so 60500 ms still gives 61.
                            int numberOfSamples = (totalDurationInt / iterationIntervalInt) + 1;
                            // The positive guards keep negative values out of this check. Because
                            // the entry is only a warning, validationIsOK is not changed here.
                            if (totalDurationInt > 0 && iterationIntervalInt > 0 && numberOfSamples > CommonConst.MAXIMUM_KINETIC_LOOP_COUNT_UI)
                            {
                                errors.Add(
                                    new ValidationError
                                    {
                                        Category = ValidationErrorCategory.GeneralKineticLoop,
                                        Severity = Severity.Warning,
                                        Property = "TotalDuration",
                                         Message = string.Format(VarioskanFlash_Domain.RulesErrorKineticLoopCountTooBig, maxLoopCount, numberOfSamples),
                                        StepId = step.Id
                                    });
                            }
                        }
                    }
                }
            }
            else if (step.IterationInterval.HasValue)
            {
                // With no loop count set, a zero interval is rejected whatever the total duration
                // is. This is stricter than the loop-count branch, which accepts zero with a zero
                // total.
                if (step.IterationInterval.Value == TimeSpan.Zero)
                {
                    errors.Add(
                        new ValidationError
                        {
                            Category = ValidationErrorCategory.GeneralKineticLoop,
                            Severity = Severity.Error,
                            Property = "IterationInterval",
                            Message = VarioskanFlash_Domain.RulesErrorKineticIntervalNotZero,
                            StepId = step.Id
                        });
                    validationIsOK = false;
                }
            }

            // The duration checks run whether or not a loop count is set, so a step can get both
            // count errors and duration errors.
            if (step.TotalDuration.HasValue)
            {
                // Verify the total duration does not exceed the maximum allowed value.
                if (step.TotalDuration.Value > CommonConst.MAXIMUM_KINETIC_LOOP_DURATION)
                {
                    errors.Add(
                        new ValidationError
                        {
                            Category = ValidationErrorCategory.GeneralKineticLoop,
                            Severity = Severity.Error,
                            Property = "TotalDuration",
                            Message = string.Format(
                                    VarioskanFlash_Domain.RulesErrorKineticLoopDurationTooLong,
                                    CommonConst.MAXIMUM_KINETIC_LOOP_DURATION),
                            StepId = step.Id
                        });
                    validationIsOK = false;
                }

                // the interval duration must be smaller or equal to the total duration
                if (step.IterationInterval.HasValue)
                {
                    // The interval must not exceed the total duration. For example, a 2-minute
                    // interval inside a 1-minute loop fails, while equal values pass.
                    if (step.IterationInterval.Value.TotalMilliseconds > step.TotalDuration.Value.TotalMilliseconds)
                    {
                        errors.Add(
                            new ValidationError
                            {
                                Category = ValidationErrorCategory.GeneralKineticLoop,
                                Severity = Severity.Error,
                                Property = "TotalDuration",
                                Message = VarioskanFlash_Domain.RulesErrorKineticIntervalLongerThanTotalDuration,
                                StepId = step.Id
                            });
                        validationIsOK = false;
                    }
                }
            }

            // BackGroundShake is nullable, and the shake checks run only when it is explicitly
            // true. A null or false value skips every shake rule except the consecutive-shaking
            // check at the end.
            if (step.BackGroundShake.HasValue)
            {
                if (step.BackGroundShake.Value)
                {
                    // The speed must be one of the values allowed in the UI list. If it is not,
                    // the force and amplitude checks in the else branch are skipped, so only one
                    // speed error is reported.
                    int shakeSpeedRpm = step.GetShakeSpeedRpm();

                    if (!CommonConst.AllowedShakeFrequenciesRPM_UI.Contains(shakeSpeedRpm))
                    {
                        errors.Add(
                            new ValidationError
                            {
                                Category = ValidationErrorCategory.GeneralKineticLoop,
                                Severity = Severity.Error,
                                Property = "ShakeFrequency",
                                Message = VarioskanFlash_Domain.RulesErrorShakeInvalidSpeed,
                                StepId = step.Id
                            });
                        validationIsOK = false;
                    }
                    else
                    {
                        // A shake force is required once background shaking is on. A missing force
                        // goes to the RulesErrorNoValue entry below.
                        if (step.ShakeForce.HasValue)
                        {
                            // The amplitude depends on the plate's well count, the speed and the
                            // chosen force. For micro-drop templates a fixed count is passed
                            // instead of the plate's count.
                            int? shakeAmplitude = ShakeAmplitudeCalculator.GetShakeAmplitude(this.IsMicroDropTemplate ? 96 : this.GetNumberOfWellsInPlate(), shakeSpeedRpm, step.ShakeForce.Value);
                            // A null amplitude means the calculator has no amplitude for this
                            // plate, speed and force combination, so the further plate and table
                            // checks are skipped.
                            if (!shakeAmplitude.HasValue)
                            {
                                errors.Add(
                                    new ValidationError
                                    {
                                        Category = ValidationErrorCategory.GeneralKineticLoop,
                                        Severity = Severity.Error,
                                        Property = "ShakeForce",
                                        Message = VarioskanFlash_Domain.RulesErrorShakeForceNotValid,
                                        StepId = step.Id
                                    });
                                validationIsOK = false;
                            }
                            else
                            {
                                // Receives one flag per force level that says whether that level
                                // is available at this frequency for the current plate. The flags
                                // drive both the force check and the speed-for-plate check below.
                                this.GetAvailableShakeForceSelections(step.ShakeFrequency.Value, out bool low, out bool medium, out bool high);
                                bool invalidForce = false;
                                // The chosen force is matched against its availability flag. A
                                // force value other than the three listed leaves invalidForce
                                // false.
                                switch (step.ShakeForce)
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
                                    errors.Add(
                                        new ValidationError
                                        {
                                            Category = ValidationErrorCategory.GeneralKineticLoop,
                                            Severity = Severity.Error,
                                            Property = "ShakeForce",
                                            Message = VarioskanFlash_Domain.RulesErrorShakeInvalidForceForPlate,
                                            StepId = step.Id
                                        });
                                    validationIsOK = false;
                                }

                                // Here the speed is valid, but not with any plate.
                                if (!low && !medium && !high)
                                {
                                    // All three flags are false here, which means the speed is in
                                    // the allowed list but no force level works with this plate.
                                    // This can be reported together with the invalid-force entry
                                    // above.
                                    errors.Add(
                                        new ValidationError
                                        {
                                            Category = ValidationErrorCategory.GeneralKineticLoop,
                                            Severity = Severity.Error,
                                            Property = "ShakeFrequency",
                                            Message = VarioskanFlash_Domain.RulesErrorShakeInvalidSpeedForPlate,
                                            StepId = step.Id
                                        });
                                    validationIsOK = false;
                                }

                                // The maximum amplitude for the speed comes from a table keyed by
                                // the speed cast to ushort.
                                if (CommonConst.MaximumShakeAmplitudesMm.TryGetValue((ushort)shakeSpeedRpm, out ushort maximumShakeAmplitude))
                                {
                                    // shakeAmplitude has a value on this path, so the lifted
                                    // comparison is an ordinary numeric test against the table's
                                    // maximum.
                                    if (shakeAmplitude > maximumShakeAmplitude)
                                    {
                                        errors.Add(
                                            new ValidationError
                                            {
                                                Category = ValidationErrorCategory.GeneralKineticLoop,
                                                Severity = Severity.Error,
                                                Property = "ShakeForce",
                                                Message = VarioskanFlash_Domain.RulesErrorShakeAmplitudeGreaterThanInstrumentCapable,
                                                StepId = step.Id
                                            });
                                        validationIsOK = false;
                                    }
                                }
                                else
                                {
                                    // The shake speed was not found in the speed/amplitude table.
                                    errors.Add(
                                        new ValidationError
                                        {
                                            Category = ValidationErrorCategory.GeneralKineticLoop,
                                            Severity = Severity.Error,
                                            Property = "ShakeForce",
                                            Message = VarioskanFlash_Domain.RulesErrorShakeSpeedNotFoundInSpeedAmplitudeTable,
                                            StepId = step.Id
                                        });
                                    // A speed that is allowed but has no row in the amplitude
                                    // table is also a failure, because there is no limit to check
                                    // the amplitude against.
                                    validationIsOK = false;
                                }
                            }
                        }
                        else
                        {
                            errors.Add(
                                new ValidationError
                                {
                                    Category = ValidationErrorCategory.GeneralKineticLoop,
                                    Severity = Severity.Error,
                                    Property = "ShakeForce",
                                    Message = VarioskanFlash_Domain.RulesErrorNoValue,
                                    StepId = step.Id
                                });
                            validationIsOK = false;
                        }
                    }
                }
            }

            // Runs for every kinetic loop, whether shaking is on or not. A false result adds the
            // error that the helper placed in maxConsecutiveShakingError.
            if (!ValidateMaximumShakeTimes(step, ref maxConsecutiveShakingError))
            {
                errors.Add(maxConsecutiveShakingError);
                validationIsOK = false;
            }

            return validationIsOK;
        }

        /// <summary>
        /// Validates a <see cref="WellLoopStep"/>.
        /// </summary>
        /// <param name="step">The step to validate.</param>
        /// <param name="errors">The list of errors to update in case of validation errors.</param>
        /// <returns><c>true</c> if the validation succeeded; otherwise, <c>false</c>.</returns>
        protected bool ValidateWellLoopStep(WellLoopStep step, List<ValidationError> errors)
        {
            // Starts true and is cleared by any error. It also controls whether the interval check
            // below runs.
            bool validationIsOK = true;

            // A missing WellCount is itself an error, reported in the else branch. Only a value
            // that is present gets the range and interval checks.
            if (step.WellCount.HasValue)
            {
                // Verify the well count is within the Min and Max allowed values.
                int availableWellCount = GetNumberOfWellsInPlate();

                // The count may not exceed the wells on the current plate. For example, a well
                // count of 100 on a 96-well plate fails and the message reports 96. Counts at or
                // below the plate size pass, and no lower bound is checked here.
                if (step.WellCount.Value > availableWellCount)
                {
                    errors.Add(
                        new ValidationError
                        {
                            Category = ValidationErrorCategory.GeneralWellLoop,
                            Severity = Severity.Error,
                            Property = "WellCount",
                            Message = string.Format(VarioskanFlash_Domain.RulesErrorWellCountOverNumberOfWells, availableWellCount),
                            StepId = step.Id
                        });
                    validationIsOK = false;
                }

                // The interval comparison only runs when the well count passed, so a step with a
                // bad count gets one error.
                if (validationIsOK)
                {
                    // Without a session or protocol there is no global well interval to compare
                    // with, so the check is skipped and the step passes.
                    if (this.CurrentSession != null && this.CurrentSession.Protocol != null)
                    {
                        // If both global well step interval and block interval are not null they have to be equal
                        if (this.CurrentSession.Protocol.WellInterval.HasValue)
                        {
                            if (step.BlockInterval.HasValue)
                            {
                                // Compare the intervals in centiseconds
                                int globalWellIntervalCentiseconds = ToCentiSeconds(this.CurrentSession.Protocol.WellInterval);
                                int blockIntervalCentiseconds = ToCentiSeconds(step.BlockInterval);

                                // A zero centisecond value on either side counts as "not set", so
                                // the consistency rule only applies when both intervals are
                                // positive.
                                if (globalWellIntervalCentiseconds > 0 && blockIntervalCentiseconds > 0)
                                {
                                    // Both intervals are positive here and must be identical in
                                    // centiseconds. For example, a 150 cs global interval with a
                                    // 200 cs block interval fails.
                                    if (globalWellIntervalCentiseconds != blockIntervalCentiseconds)
                                    {
                                        errors.Add(
                                            new ValidationError
                                            {
                                                Category = ValidationErrorCategory.GeneralWellLoop,
                                                Severity = Severity.Error,
                                                Property = "BlockInterval",
                                                Message = VarioskanFlash_Domain.RulesErrorWellIntervalBlockIntervalInconsistent,
                                                StepId = step.Id
                                            });

                                        validationIsOK = false;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // Reached only when WellCount has no value. No other well-loop checks run in that
                // case.
                errors.Add(
                    new ValidationError
                    {
                        Category = ValidationErrorCategory.GeneralWellLoop,
                        Severity = Severity.Error,
                        Property = "WellCount",
                        Message = VarioskanFlash_Domain.RulesErrorNoValue,
                        StepId = step.Id
                    });
                validationIsOK = false;
            }

            return validationIsOK;
        }

        /// <summary>
        /// Validates a <see cref="DispenseStep"/>.
        /// </summary>
        /// <param name="step">The step to validate.</param>
        /// <param name="errors">The list of errors to update in case of validation errors.</param>
        /// <returns><c>true</c> if the validation succeeded; otherwise, <c>false</c>.</returns>
        protected bool ValidateDispenseStep(DispenseStep step, List<ValidationError> errors)
        {
            bool validationIsOK = true;
            // Every plate in the session layout is checked. Rack plates, slot plates, and
            // templates with fewer than 6 or more than 384 wells cannot be dispensed into. A
            // single such plate fails the step.
            if (this.CurrentSession?.PlateLayout != null && this.CurrentSession.PlateLayout.Plates != null)
            {
                // Check if there are plates not allowed in dispense
                if (this.CurrentSession.PlateLayout.Plates.Any(p => p.PlateTemplate.Type == PlateTemplateType.Rackplate || p.PlateTemplate.Type == PlateTemplateType.Slotplate || p.PlateTemplate.GetWellCount() < 6 || p.PlateTemplate.GetWellCount() > 384))
                {
                    errors.Add(
                        new ValidationError
                        {
                            Category = ValidationErrorCategory.GeneralDispense,
                            Severity = Severity.Error,
                            Message = VarioskanFlash_Domain.RulesErrorPlateTemplateNotValidForDispense,
                            StepId = step.Id
                        });
                    validationIsOK = false;
                }
            }

            // An unsuitable plate ends validation at once, so no dispenser, volume or loop errors
            // are added on top of the plate error.
            if (!validationIsOK)
            {
                return false;
            }

            // The iteration rules only apply when the dispense sits inside a kinetic loop. Outside
            // one, MeasurementIteration is not checked.
            if (step.IsInsideKineticLoop())
            {
                // An iteration below 1 is treated as not set. It is reported with the no-value
                // message rather than a range message.
                if (step.MeasurementIteration < 1)
                {
                    errors.Add(
                            new ValidationError
                            {
                                Category = ValidationErrorCategory.GeneralDispense,
                                Severity = Severity.Error,
                                Property = "MeasurementIteration",
                                Message = VarioskanFlash_Domain.RulesErrorNoValue,
                                StepId = step.Id
                            });
                    validationIsOK = false;
                }

                // Looks up the enclosing kinetic loop so the iteration can be compared with the
                // loop's length.
                var kineticLoop = step.GetAncestor(StepType.KineticLoop, true) as KineticLoopStep;
                // The loop-count bound only applies to a loop defined by count alone. When the
                // loop has a total duration, the iteration is not compared with anything.
                if (!kineticLoop.TotalDuration.HasValue)
                {
                    if (kineticLoop.LoopCount.HasValue)
                    {
                        // The iteration may not be later than the last loop pass. For example,
                        // LoopCount 10 with MeasurementIteration 11 fails, while 10 passes.
                        if (kineticLoop.LoopCount.Value < step.MeasurementIteration)
                        {
                            errors.Add(
                                new ValidationError
                                {
                                    Category = ValidationErrorCategory.GeneralDispense,
                                    Severity = Severity.Error,
                                    Property = "MeasurementIteration",
                                    Message = string.Format(VarioskanFlash_Domain.RulesErrorDispenseIterationBeyondLoopCount, kineticLoop.LoopCount.Value),
                                    StepId = step.Id
                                });
                            validationIsOK = false;
                        }
                    }
                }
            }

            // Dispenser parameters are looked up by the step's dispenser number. A null result
            // means the instrument has no such dispenser, and the else branch reports that instead
            // of any volume check.
            var dispenserParameters = this.InstrumentCapability.GetDispenserParameters((uint)step.Dispenser);
            if (dispenserParameters != null)
            {
                // Verify the dispenser volume is within the Min and Max allowed values for the selected dispenser type.
                GetAbsoluteDispenseVolumeLimits((uint)step.Dispenser, out uint min, out uint max);
                // The min and max come from GetAbsoluteDispenseVolumeLimits for this dispenser.
                // The below-min and over-max checks are independent, though a single volume can
                // only fail one of them.
                if (step.Volume < min)
                {
                    errors.Add(
                        new ValidationError
                        {
                            Category = ValidationErrorCategory.GeneralDispense,
                            Severity = Severity.Error,
                            Property = "Volume",
                            Message = string.Format(VarioskanFlash_Domain.RulesErrorDispenseVolumeBelowMin, min),
                            StepId = step.Id
                        });
                    validationIsOK = false;
                }

                if (step.Volume > max)
                {
                    errors.Add(
                        new ValidationError
                        {
                            Category = ValidationErrorCategory.GeneralDispense,
                            Severity = Severity.Error,
                            Property = "Volume",
                            Message = string.Format(VarioskanFlash_Domain.RulesErrorDispenseVolumeOverMax, max),
                            StepId = step.Id
                        });
                    validationIsOK = false;
                }

                const uint NumberOfStepsFor2500SyringeVolumes = 5;
                const uint SyringeSizeTaurus2500 = 2500;

                // Syringes of size 2500 or larger only accept volumes in steps of 5. For example,
                // 12 gives 12 % 5 = 2 and fails, while 15 passes.
                if (dispenserParameters.SyringeSize >= SyringeSizeTaurus2500)
                {
                    // The volume must be a multiple of 5
                    if ((uint)step.Volume % NumberOfStepsFor2500SyringeVolumes != 0)
                    {
                        errors.Add(
                            new ValidationError
                            {
                                Category = ValidationErrorCategory.GeneralDispense,
                                Severity = Severity.Error,
                                Property = "Volume",
                                Message = string.Format(VarioskanFlash_Domain.RulesErrorDispenseVolumeNotEven, SyringeSizeTaurus2500, NumberOfStepsFor2500SyringeVolumes),
                                StepId = step.Id
                            });
                        validationIsOK = false;
                    }
                }

                // Verify the dispenser volume does not exceed the volume that fits in the well
                uint maximumDispenseVolume = GetMaximumDispenseVolumeFromWell();

                // This is a separate limit from the dispenser range. It is the most that fits in
                // one well, as returned by GetMaximumDispenseVolumeFromWell, so a volume can pass
                // the dispenser limits and still fail here.
                if (step.Volume > maximumDispenseVolume)
                {
                    errors.Add(
                        new ValidationError
                        {
                            Category = ValidationErrorCategory.GeneralDispense,
                            Severity = Severity.Error,
                            Property = "Volume",
                            Message = string.Format(VarioskanFlash_Domain.RulesErrorDispenseVolumeTooBig, maximumDispenseVolume),
                            StepId = step.Id
                        });
                    validationIsOK = false;
                }

                // Verify the total dispense volume in the same well will not overflow
                if (CumulativeDispenseCalculator.IsOverflow(this.CurrentSession, this.CapabilityKnowledge.WellMaxFillLimit))
                {
                    // IsOverflow is given only the session and the fill limit, not this step. Its
                    // result is therefore the same for every dispense step in the session, and
                    // each step validated while an overflow exists gets this error.
                    errors.Add(
                        new ValidationError
                        {
                            Category = ValidationErrorCategory.GeneralDispense,
                            Severity = Severity.Error,
                            Property = "Volume",
                            Message = VarioskanFlash_Domain.RulesErrorDispenseOverflowOtherSteps,
                            StepId = step.Id
                        });
                    validationIsOK = false;
                }
            }
            else
            {
                // Reached only when the instrument returned no parameters for the dispenser
                // number. The message includes that number.
                errors.Add(
                    new ValidationError
                    {
                        Category = ValidationErrorCategory.GeneralDispense,
                        Severity = Severity.Error,
                        Property = "Dispenser",
                        Message = string.Format(VarioskanFlash_Domain.RulesErrorDispenserNotFound, step.Dispenser),
                        StepId = step.Id
                    });
                validationIsOK = false;
            }

            return validationIsOK;
        }

        /// <summary>
        /// checks if the selected tip position is one that is accepted by the currently selected dispenser
        /// </summary>
        /// <param name="dispenser">The dispenser to use for validation.</param>
        /// <param name="position">The tip position to verify.</param>
        /// <param name="acceptDefaultPositions">Indicates if the default value is acceptable to indicate the valid positions.</param>
        /// <returns>True if the tip position specified is acceptable to the dispenser the method checks</returns>
        protected bool IsValidTipPosition(uint dispenser, DispenserTipPosition position, bool acceptDefaultPositions = true)
        {
            // The allowed tip positions come from the dispenser's parameters on the current
            // instrument capability.
            var dispenserParameters = this.InstrumentCapability.GetDispenserParameters(dispenser);
            // The check itself is done by DispenserTipPosition.IsValid. acceptDefaultPositions is
            // passed through unchanged to that call.
            return position.IsValid(dispenserParameters.TipPosition, acceptDefaultPositions);
        }

        /// <summary>
        /// Validates a <see cref="PauseStep"/>.
        /// </summary>
        /// <param name="step">The <see cref="PauseStep"/> where to apply the validations.</param>
        /// <param name="errors">The list of errors to update in case of validation errors.</param>
        /// <returns><c>true</c> if <paramref name="step"/> validation is Ok; otherwise, <c>false</c>.</returns>
        protected override bool ValidatePauseStep(PauseStep step, List<ValidationError> errors)
        {
            // The base class rules run first. Their result is kept, so a base failure still
            // returns false even when the duration check below passes.
            bool validationIsOK = base.ValidatePauseStep(step, errors);

            if (step.PauseTime.HasValue)
            {
                // Verify the pause time is within the limits.
                if (step.PauseTime.Value > CommonConst.GENERAL_STEP_MAXIMUM_DURATION)
                {
                    // Only a pause time that is present is checked. A value above the general step
                    // maximum fails, and a value equal to it passes.
                    errors.Add(
                        new ValidationError
                        {
                            Category = ValidationErrorCategory.GeneralPause,
                            Severity = Severity.Error,
                            Property = "PauseTime",
                            Message = string.Format(VarioskanFlash_Domain.RulesErrorStepMaxDuration, CommonConst.GENERAL_STEP_MAXIMUM_DURATION),
                            StepId = step.Id
                        });
                    validationIsOK = false;
                }
            }

            return validationIsOK;
        }

        /// <summary>
        /// Validates a <see cref="PlateInStep"/>.
        /// </summary>
        /// <param name="step">The <see cref="PlateInStep"/> where to apply the validations.</param>
        /// <param name="errors">The list of errors to update in case of validation errors.</param>
        /// <returns><c>true</c> if <paramref name="step"/> validation is Ok; otherwise, <c>false</c>.</returns>
        /// <remarks>Right now this method will always return true, since there is no protocol-specific rule for <see cref="PlateInStep"/>
        /// (all rules are general and applies to any instrument).
        /// </remarks>
        protected bool ValidatePlateInStep(PlateInStep step, List<ValidationError> errors)
        {
            // The errors list is never touched, so this step type adds no entries.
            return true;
        }

        /// <summary>
        /// Validates a <see cref="PlateOutStep"/>.
        /// </summary>
        /// <param name="step">The <see cref="PlateOutStep"/> where to apply the validations.</param>
        /// <param name="errors">The list of errors to update in case of validation errors.</param>
        /// <returns><c>true</c> if <paramref name="step"/> validation is Ok; otherwise, <c>false</c>.</returns>
        /// <remarks>Right now this method will always return true, since there is no protocol-specific rule for <see cref="PlateOutStep"/>
        /// (all rules are general and applies to any instrument).
        /// </remarks>
        protected bool ValidatePlateOutStep(PlateOutStep step, List<ValidationError> errors)
        {
            // The errors list is never touched, so this step type adds no entries.
            return true;
        }

        /// <summary>
        /// Gets the maximum Sampling Time
        /// </summary>
        /// <param name="step">Step that could by any of the Measurement steps</param>
        /// <returns>Maximum sampling time for given step type</returns>
        protected virtual TimeSpan GetMaxSamplingTime(MeasurementStep step)
        {
            // The maximum depends on the step type and, for some types, on the reading direction
            // or the Normal flag. A type not listed here reaches the exception at the end.
            switch (step.Type)
            {
                case StepType.Photometric:
                    return CommonConst.PHOTOMETRIC_MULTIWL_SAMPLING_TIME_MAX;

                case StepType.PhotometricSpectrum:
                    return CommonConst.PHOTOMETRIC_SPECTRUM_SAMPLING_TIME_MAX;

                case StepType.FluorometricMultiWL:
                    // The cast relies on the step type matching the concrete class. A Reading
                    // value other than OnTop or Bottom breaks out of the switch and reaches the
                    // exception.
                    var fluoroMultiStep = step as FluorometricMultiWLMeasurementStep;
                    if (fluoroMultiStep.Reading == ReadingType.OnTop)
                    {
                        return CommonConst.FLUOROMETRIC_MULTIWL_ABOVE_PLATE_SAMPLING_TIME_MAX;
                    }
                    else if (fluoroMultiStep.Reading == ReadingType.Bottom)
                    {
                        return CommonConst.FLUOROMETRIC_MULTIWL_BELOW_PLATE_SAMPLING_TIME_MAX;
                    }

                    break;

                case StepType.FluorometricSpectrum:
                    // Both reading directions return the same constant. Any other direction falls
                    // through to the exception.
                    var fluoroSpectrumStep = step as FluorometricSpectrumMeasurementStep;
                    if (fluoroSpectrumStep.Reading == ReadingType.OnTop)
                    {
                        return CommonConst.FLUOROMETRIC_SPECTRUM_SAMPLING_TIME_MAX;
                    }
                    else if (fluoroSpectrumStep.Reading == ReadingType.Bottom)
                    {
                        return CommonConst.FLUOROMETRIC_SPECTRUM_SAMPLING_TIME_MAX;
                    }

                    break;

                case StepType.TRFSpectrum:
                    // Both reading directions return the same constant. Any other direction falls
                    // through to the exception.
                    var trfSpectrumStep = step as Reader.Domain.TRFSpectrumMeasurementStep;
                    if (trfSpectrumStep.Reading == ReadingType.OnTop)
                    {
                        return CommonConst.TRF_SPECTRUM_SAMPLING_TIME_MAX;
                    }
                    else if (trfSpectrumStep.Reading == ReadingType.Bottom)
                    {
                        return CommonConst.TRF_SPECTRUM_SAMPLING_TIME_MAX;
                    }

                    break;

                case StepType.TRFMultiWL:
                    // Both reading directions return the same constant. Any other direction falls
                    // through to the exception.
                    var trfMultiStep = step as Reader.Domain.TRFMultiWLMeasurementStep;
                    if (trfMultiStep.Reading == ReadingType.OnTop)
                    {
                        return CommonConst.TRF_MULTIWL_SAMPLING_TIME_MAX;
                    }
                    else if (trfMultiStep.Reading == ReadingType.Bottom)
                    {
                        return CommonConst.TRF_MULTIWL_SAMPLING_TIME_MAX;
                    }

                    break;

                case StepType.LuminometricSpectrum:
                    return CommonConst.LUMINOMETRIC_SPECTRUM_SAMPLING_TIME_MAX;

                case StepType.LuminometricWithFilters:
                    var luminoStep = step as LuminometricMeasurementStep;
                    // The Normal flag chooses between the normal maximum and the filter maximum.
                    // This case always returns, so it never reaches the exception.
                    if (luminoStep.Normal)
                    {
                        return CommonConst.LUMINOMETRIC_NORMAL_SAMPLING_TIME_MAX;
                    }
                    else
                    {
                        return CommonConst.LUMINOMETRIC_FILTER_SAMPLING_TIME_MAX;
                    }
            }

            // Reached for step types without a case above, and for the fluorometric and TRF cases
            // whose Reading is neither OnTop nor Bottom.
            throw new NotImplementedException("No maximum sampling time defined for this method");
        }
    }
}
