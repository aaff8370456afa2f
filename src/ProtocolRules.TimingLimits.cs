using System;
using System.Collections.Generic;
using System.Linq;
using Brimerel.MIP.Platform.Domain;
using Brimerel.MIP.Reader.Domain;
using Brimerel.MIP.Reader.VarioskanFlash.Domain.Resources;

namespace Brimerel.MIP.Reader.VarioskanFlash.Domain
{
	public partial class ProtocolRules : ReaderProtocolRules
	{
		/// <summary>
		/// Check MeasurementStep has object reference, and its properties follow what defined in rules file.
		/// </summary>
		/// <param name="step">Step to test rules on.</param>
		/// <param name="errors">Validation errors found.</param>
		/// <returns>TRUE if the step is AllValid</returns>
		protected override bool ValidateMeasurementStep(MeasurementStep step, List<ValidationError> errors)
		{
			// Every check below runs only when the base rules pass, so a step that fails there
			// gets no Varioskan-specific errors and is reported invalid.
			bool valid = base.ValidateMeasurementStep(step, errors);

			if (valid)
			{
				// check multipoint dimensions
				int x = step.WellPointsXDimension;
				if ((x < CommonConst.MINIMUM_WELL_POINTS_X) || (x > CommonConst.MAXIMUM_WELL_POINTS_X))
				{
					errors.Add(new ValidationError { Category = ValidationErrorCategory.General, Severity = Severity.Error, Property = "WellPointsXDimension", Message = "Multipoint X points", StepId = step.Id });
					valid = false;
				}

				int y = step.WellPointsYDimension;
				if ((y < CommonConst.MINIMUM_WELL_POINTS_Y) || (y > CommonConst.MAXIMUM_WELL_POINTS_Y))
				{
					errors.Add(new ValidationError { Category = ValidationErrorCategory.General, Severity = Severity.Error, Property = "WellPointsYDimension", Message = "Multipoint Y points", StepId = step.Id });
					valid = false;
				}

				int z = step.WellPointsZDimension;
				if (z != WELL_POINTS_Z)
				{
					errors.Add(new ValidationError { Category = ValidationErrorCategory.General, Severity = Severity.Error, Property = "WellPointsZDimension", Message = "Multipoint Z points", StepId = step.Id });
					valid = false;
				}

				// check measurement group size
				int lagTimeCs;
				int filterIntervalCs;
				int wellMeasurementTimeCs;
				int kineticMeasurementTimeCs;
				int groupMeasurementTimeCs;
				if ((CurrentSession != null) && (CurrentSession.PlateLayout != null) && (CurrentSession.PlateLayout.DefaultPlateTemplate != null) && (CurrentSession.PlateLayout.DefaultPlateTemplate.Type != PlateTemplateType.Hole))
				{
					// A null group size is rejected. The upper bound is the well count of the
					// default plate template, so with 96 wells a group size of 97 fails. The check
					// is skipped when there is no session, layout or template, or when the
					// template type is Hole.
					if ((step.MeasureGroupSize == null) || (step.MeasureGroupSize < MINIMUM_MEASURE_GROUP_SIZE) || (step.MeasureGroupSize > CurrentSession.PlateLayout.DefaultPlateTemplate.GetWellCount()))
					{
						errors.Add(new ValidationError { Category = ValidationErrorCategory.General, Severity = Severity.Error, Property = "MeasureGroupSize", Message = VarioskanFlash_Domain.RulesErrorMeasurementGroupSizeNotValid, StepId = step.Id });
						valid = false;
					}
				}

				// check kinetic count
				if (step.IsKineticMeasurement())
				{
					// The larger of the device and editor minimums is 2, so a kinetic step needs at
					// least two loops. KineticCount.Value is read without a HasValue test, so a
					// kinetic step is expected to carry a count.
					int minLoopCount = Math.Max(CommonConst.MINIMUM_KINETIC_LOOP_COUNT, CommonConst.MINIMUM_KINETIC_LOOP_COUNT_UI);
					if (step.KineticCount.Value < minLoopCount)
					{
						errors.Add(new ValidationError { Category = ValidationErrorCategory.General, Severity = Severity.Error, Property = "KineticCount", Message = string.Format(VarioskanFlash_Domain.RulesErrorLoopCountUnderMin, minLoopCount), StepId = step.Id });
						valid = false;
					}

					// The smaller of the device and editor maximums is 1000, so the loop count is
					// capped at 1000.
					int maxLoopCount = Math.Min(CommonConst.MAXIMUM_KINETIC_LOOP_COUNT, CommonConst.MAXIMUM_KINETIC_LOOP_COUNT_UI);
					if (step.KineticCount.Value > maxLoopCount)
					{
						errors.Add(new ValidationError { Category = ValidationErrorCategory.General, Severity = Severity.Error, Property = "KineticCount", Message = string.Format(VarioskanFlash_Domain.RulesErrorLoopCountOverMax, maxLoopCount), StepId = step.Id });
						valid = false;
					}
				}

				// check multipoint in kinetic operations
				if (step.IsMultipoint && step.IsInsideKineticLoop())
				{
					errors.Add(new ValidationError { Category = ValidationErrorCategory.General, Severity = Severity.Error, Property = "IsMultipoint", Message = VarioskanFlash_Domain.RulesErrorMultipointInsideKineticLoop, StepId = step.Id });
					valid = false;
				}

				// check Fluorospot equivalent in kinetic operations
				if ((step.IsFluoroSpotEquivalentMeasurement == true) && step.IsInsideKineticLoop())
				{
					errors.Add(new ValidationError { Category = ValidationErrorCategory.General, Severity = Severity.Error, Property = "IsFluoroSpotEquivalentMeasurement", Message = VarioskanFlash_Domain.RulesErrorFluorospotEquivalentMeasurementInsideKineticLoop, StepId = step.Id });
					valid = false;
				}

				// check sampling time
				if (step.SamplingTime.HasValue && !IsSamplingTimeValid(step.SamplingTime.Value, step.Id, errors, true))
				{
					valid = false;
				}

				// check lag time
				lagTimeCs = step.GetLagTimeCentiseconds();
				// Each interval check runs only for a positive value; zero means the interval is
				// not set and needs no check.
				if ((lagTimeCs > 0) && (!IsLagTimeValid(lagTimeCs, step, errors)))
				{
					valid = false;
				}

				// check filter interval
				filterIntervalCs = step.GetFilterIntervalCentiseconds();
				if ((filterIntervalCs > 0) && (!IsFilterIntervalValid(filterIntervalCs, step, errors)))
				{
					valid = false;
				}

				// check well interval
				wellMeasurementTimeCs = GetWellIntervalCentiseconds();
				if ((wellMeasurementTimeCs > 0) && (!IsWellIntervalValid(wellMeasurementTimeCs, step, errors)))
				{
					valid = false;
				}

				// check kinetic interval
				kineticMeasurementTimeCs = step.GetKineticIntervalCentiseconds();
				if ((kineticMeasurementTimeCs > 0) && (!IsKineticIntervalValid(kineticMeasurementTimeCs, step, errors)))
				{
					valid = false;
				}

				// check group interval
				groupMeasurementTimeCs = step.GetGroupIntervalCentiseconds();
				if ((groupMeasurementTimeCs > 0) && (!IsGroupIntervalValid(groupMeasurementTimeCs, step, errors)))
				{
					valid = false;
				}
			}

			return valid;
		}

		/// <summary>
		/// Get the valid sampling times limits.
		/// </summary>
		/// <param name="min">Minimum sampling time.</param>
		/// <param name="max">Maximum sampling time.</param>
		/// <param name="step">Measurement step.</param>
		/// <returns>true, if the limits could be determined; false, if not.</returns>
		protected bool GetSamplingTimeLimits(out int min, out int max, MeasurementStep step)
		{
			// The minimum comes straight from the configured limit. Only the maximum can make the
			// limits unusable, so the result reflects isValid from GetMaximumSamplingTime.
			min = ToCentiSeconds(GetMinSamplingTime(step));
			bool isValid;
			max = GetMaximumSamplingTime(step, out isValid);
			return isValid;
		}

		/// <summary>
		/// Get the valid lag time limits.
		/// </summary>
		/// <param name="min">Minimum lag time.</param>
		/// <param name="max">Maximum lag time.</param>
		/// <param name="step">Measurement step.</param>
		protected void GetLagTimeLimits(out int min, out int max, MeasurementStep step)
		{
			min = ToCentiSeconds(GetMinLagTime(step));
			max = GetMaximumLagTime(step);
		}

		/// <summary>
		/// Get the valid filter interval limits.
		/// </summary>
		/// <param name="min">Minimum filter interval.</param>
		/// <param name="max">Maximum filter interval.</param>
		/// <param name="isApplicable">true if applicable.</param>
		/// <param name="step">Measurement step.</param>
		protected void GetFilterIntervalLimits(out int min, out int max, out bool isApplicable, MeasurementStep step)
		{
			if (step.GetNumberOfWavelengths() > 1)
			{
				// A filter interval applies only with two or more wavelengths. Its minimum is one
				// sampling time, so the next wavelength cannot start before the current sample
				// ends.
				min = GetSamplingTimeCs(step);
				max = GetMaximumFilterInterval(step);
				isApplicable = true;
			}
			else
			{
				min = max = 0;
				isApplicable = false;
			}
		}

		/// <summary>
		/// Get the valid well interval limits.
		/// </summary>
		/// <param name="min">Minimum well interval.</param>
		/// <param name="max">Maximum well interval.</param>
		/// <param name="isApplicable">true if applicable.</param>
		/// <param name="step">Measurement step.</param>
		protected void GetWellIntervalLimits(out int min, out int max, out bool isApplicable, MeasurementStep step)
		{
			// A null group size compares as false here, so it falls into the not-applicable
			// branch, the same as a group of one well.
			if (step.MeasureGroupSize > 1)
			{
				min = GetWellMeasurementTime(step);
				max = GetMaximumWellInterval(step);
				isApplicable = true;
			}
			else
			{
				max = min = 0;
				isApplicable = false;
			}
		}

		/// <summary>
		/// Get the valid kinetic interval limits.
		/// </summary>
		/// <param name="min">Minimum kinetic interval.</param>
		/// <param name="max">Maximum kinetic interval.</param>
		/// <param name="isApplicable">true if applicable.</param>
		/// <param name="step">Measurement step.</param>
		protected void GetKineticIntervalLimits(out int min, out int max, out bool isApplicable, MeasurementStep step)
		{
			if (step.IsKineticMeasurement())
			{
				// The kinetic interval must be at least one full sweep over the group.
				min = GetGroupSingleSweepMeasurementTime(step);
				max = GetMaximumKineticInterval(step);
				isApplicable = true;
			}
			else
			{
				min = max = 0;
				isApplicable = false;
			}
		}

		/// <summary>
		/// Get the valid group interval limits.
		/// </summary>
		/// <param name="min">Minimum group interval.</param>
		/// <param name="max">Maximum group interval.</param>
		/// <param name="isApplicable">true if applicable.</param>
		/// <param name="step">Measurement step.</param>
		protected void GetGroupIntervalLimits(out int min, out int max, out bool isApplicable, MeasurementStep step)
		{
			if (GetGroupCount(step) > 1)
			{
				// The group interval must cover lag time plus the whole group measurement,
				// including every kinetic loop.
				min = GetGroupExecutionTime(step);
				max = GetMaximumGroupInterval(step);
				isApplicable = true;
			}
			else
			{
				min = max = 0;
				isApplicable = false;
			}
		}

		/// <summary>
		/// Get the maximum existing lag time.
		/// </summary>
		/// <param name="step">Measurement step.</param>
		/// <returns>The maximum lag time found.</returns>
		protected int GetMaximumLagTime(MeasurementStep step)
		{
			int groupInterval = GetGroupIntervalLimit(step);
			// Int32.MaxValue stands for an unbounded limit and is never reduced, so no later
			// subtraction can make it look like a finite number.
			if (groupInterval < Int32.MaxValue)
			{
				// Lag time must fit within the group interval left after measuring. For example, a
				// 1000 cs group interval with 700 cs of measurement leaves at most 300 cs of lag.
				groupInterval -= GetGroupMeasurementTime(step);
			}

			int max = ToCentiSeconds(GetMaxLagTime(step));
			return Math.Min(groupInterval, max);
		}

		/// <summary>
		/// Get the maximum existing sampling time.
		/// </summary>
		/// <param name="step">Measurement step.</param>
		/// <param name="isValid">Is the returned limit a valid one?</param>
		/// <returns>The maximum sampling time found.</returns>
		protected int GetMaximumSamplingTime(MeasurementStep step, out bool isValid)
		{
			int max = CalculateMaximumSamplingTime(step);

			// set outer VarioskanFlash limit
			int varioMax = ToCentiSeconds(GetMaxSamplingTime(step));
			// Above the instrument maximum the value is clamped and treated as valid. Below the
			// instrument minimum no valid sampling time exists. Between the two, the value is
			// rounded to a value the instrument accepts.
			if (max > varioMax)
			{
				max = varioMax;
				isValid = true;
			}
			else
			{
				// if is less than min is invalid
				// if is greater than max valid
				int varioMin = ToCentiSeconds(GetMinSamplingTime(step));
				if (max < varioMin)
				{
					isValid = false;
				}
				else
				{
					// convert to valid VarioskanFlash value
					max = TruncateToValidSamplingTime(max, step);
					isValid = true;
				}
			}

			return max;
		}

		/// <summary>
		/// Calculate the maximum INSTRUMENT sampling time in Centiseconds
		/// according to Inner loop limits in priorities:
		/// - Filter interval
		/// - Well interval
		/// - Kinetic interval
		/// - Group interval
		/// - Outer limits, such as step duration or Tower one
		/// </summary>
		/// <param name="step">Measurement step.</param>
		/// <returns>The maximum sampling time found.</returns>
		protected int CalculateMaximumSamplingTime(MeasurementStep step)
		{
			// instrument max sampling limit
			int max = Int32.MaxValue;

			// The innermost defined interval sets the limit. A filter interval is used only for
			// multi-wavelength steps, and a well interval only when the group holds more than one
			// well.
			if (step.IsMultiWavelength() && (step.GetFilterIntervalCentiseconds() > 0))
			{
				// filter interval
				max = step.GetFilterIntervalCentiseconds();
			}
			else if (!step.IsGroupSingleWell() && (GetWellIntervalCentiseconds() > 0))
			{
				// well interval
				// one measurement per well and wavelength
				max = GetWellIntervalCentiseconds() - (step.WellPoints.Count * GetSettleDelayTimeCs(step)); // remove settle delay
				max /= step.WellPoints.Count * step.GetNumberOfWavelengths();

			}
			else
			{
				max = GetMaxSamplingTimeFromOuterLimits(step);
			}

			return max;
		}

		/// <summary>
		/// Calculate the maximum INSTRUMENT sampling time in Centiseconds
		/// according to Outer loop limits in priorities:
		/// - Kinetic interval
		/// - Group interval
		/// - Outer limits, such as step duration or Tower one
		/// </summary>
		/// <param name="step">Measurement step.</param>
		/// <returns>The maximum sampling time found.</returns>
		protected int GetMaxSamplingTimeFromOuterLimits(MeasurementStep step)
		{
			// instrument max sampling limit
			int max = Int32.MaxValue;

			// kinetic interval
			if (step.KineticCount.HasValue && (step.KineticCount.Value > 1) && (step.GetKineticIntervalCentiseconds() > 0))
			{
				max = GetMaxSamplingTimeFromKineticInterval(step);
			}
			else if (step.GetGroupIntervalCentiseconds() > 0)
			{
				// in a non kinetic step a group is a single well measurement
				max = GetMaxSamplingTimeFromGroupInterval(step);
			}
			else
			{
				max = GetMaxSamplingTimeFromStepDuration(step);
			}

			return max;
		}

		/// <summary>
		/// Calculate the maximum INSTRUMENT sampling time in Centiseconds 
		/// according to kinetic interval.
		/// </summary>
		/// <param name="step">Measurement step.</param>
		/// <returns>The maximum sampling time.</returns>
		protected int GetMaxSamplingTimeFromKineticInterval(MeasurementStep step)
		{
			int max = step.GetKineticIntervalCentiseconds();
			if (max > 0)
			{
				// there is one measurement per well and wavelength per kinetic loop iteration
				int numMeasurements = step.MeasureGroupSize.Value * step.WellPoints.Count;
				max -= numMeasurements * GetSettleDelayTimeCs(step);
				max /= numMeasurements * step.GetNumberOfWavelengths();
			}
			else
			{
				max = Int32.MaxValue;
			}

			return max;
		}

		/// <summary>
		/// Calculate the maximum INSTRUMENT sampling time in Centiseconds 
		/// according to group interval.
		/// </summary>
		/// <param name="step">Measurement step.</param>
		/// <returns>The maximum sampling time.</returns>
		protected int GetMaxSamplingTimeFromGroupInterval(MeasurementStep step)
		{
			int max = step.GetGroupIntervalCentiseconds();
			if (max > 0)
			{
				int numMeasurements = step.MeasureGroupSize.Value * step.WellPoints.Count;
				int kineticLoops = step.KineticCount.HasValue ? step.KineticCount.Value : 1;

				// Lag time is taken once per group interval. Settle and sampling time are then
				// spread over all kinetic loops of the group.
				max -= step.GetLagTimeCentiseconds();
				max -= numMeasurements * kineticLoops * GetSettleDelayTimeCs(step);
				max /= numMeasurements * kineticLoops * step.GetNumberOfWavelengths();
			}
			else
			{
				max = Int32.MaxValue;
			}

			return max;
		}

		/// <summary>
		/// Calculate the maximum INSTRUMENT sampling time in Centiseconds 
		/// according to group, kinetic and well duration.
		/// </summary>
		/// <param name="step">Measurement step.</param>
		/// <returns>The maximum sampling time.</returns>
		protected int GetMaxSamplingTimeFromStepDuration(MeasurementStep step)
		{
			int max = GetStepMaximumDuration(step);
			if (max < Int32.MaxValue)
			{
				// Inside a well loop the measured well count comes from the loop's WellCount, not
				// from the group size. The cast gives null if the ancestor is not a WellLoopStep.
				if (step.IsInsideWellLoop())
				{
					// inside Well Loop it is not group size but well loop count
					WellLoopStep wellLoop = step.GetAncestor(StepType.WellLoop, true) as WellLoopStep;
					int numMeasurements = wellLoop.WellCount.Value * step.WellPoints.Count;
					int kineticLoops = step.KineticCount.HasValue ? step.KineticCount.Value : 1;

					// Remove lag time and settle delays
					max -= step.GetLagTimeCentiseconds();
					max -= numMeasurements * kineticLoops * GetSettleDelayTimeCs(step);
					max /= numMeasurements * kineticLoops * step.GetNumberOfWavelengths();
				}
				else
				{
					int groupCount = GetGroupCount(step);
					int wellsMeasured = base.GetSelectedWellsCount(step);
					// With no wells selected, one group's size stands in for the well count.
					if (wellsMeasured == 0)
					{
						wellsMeasured = step.MeasureGroupSize.Value;
					}
					int numMeasurements = groupCount * wellsMeasured * step.WellPoints.Count;
					int kineticLoops = step.KineticCount.HasValue ? step.KineticCount.Value : 1;

					// Remove lag time and settle delays
					max -= groupCount * step.GetLagTimeCentiseconds();
					max -= numMeasurements * kineticLoops * GetSettleDelayTimeCs(step);
					max /= numMeasurements * kineticLoops * step.GetNumberOfWavelengths();
				}
			}

			return max;
		}

		/// <summary>
		/// Get the filter interval in centiseconds set or the maximum possible value.
		/// </summary>
		/// <param name="step">Measurement step.</param>
		/// <returns>Filter interval.</returns>
		protected int GetFilterIntervalLimit(MeasurementStep step)
		{
			// get filter interval
			int filterInterval = step.GetFilterIntervalCentiseconds();
			// A filter interval of zero means not set; the largest allowed value is used instead.
			if (filterInterval == 0)
			{
				filterInterval = GetMaximumFilterInterval(step);
			}

			return filterInterval;
		}

		/// <summary>
		/// Get the maximum existing filter interval.
		/// </summary>
		/// <param name="step">Measurement step.</param>
		/// <returns>The maximum filter interval found.</returns>
		protected int GetMaximumFilterInterval(MeasurementStep step)
		{
			// instrument calculation
			int numWavelengths = step.GetNumberOfWavelengths();
			int numMeasurements = step.WellPoints.Count;
			int numFilterIntervals = numWavelengths - 1;
			int numFilterIntervalsPerPlate = numMeasurements * numFilterIntervals;
			int numSettleDelaysPerPlate = numMeasurements * GetSettleDelayTimeCs(step);
			int numSamplingTimesPerPlate = numMeasurements * GetSamplingTimeCs(step);

			// kinetic loops
			int kineticLoops = step.KineticCount.HasValue ? step.KineticCount.Value : 1;
			// Kinetic loops limit the filter interval only when each group is a single well.
			// Otherwise the loops are absorbed by the well interval limit.
			int varyingLoops = step.IsGroupSingleWell() ? kineticLoops : 1;

			int max;
			if ((varyingLoops > 1) && (step.GetKineticIntervalCentiseconds() > 0))
			{
				max = step.GetKineticIntervalCentiseconds() - numSettleDelaysPerPlate;
				// With a single wavelength there are no filter intervals to divide by, so the time
				// is split over the well points instead. This avoids a division by zero.
				if (numFilterIntervalsPerPlate > 0)
				{
					max -= numSamplingTimesPerPlate;
					max /= numFilterIntervalsPerPlate;
				}
				else
				{
					max /= numMeasurements;
				}
			}
			else
			{
				// Without a kinetic limit, the filter interval comes from the well interval: first
				// per loop, then per point, then minus settle delay. With several wavelengths, one
				// last sampling time is removed and the rest is split over the wavelength count
				// minus one.
				max = GetWellIntervalLimit(step);
				if (max < Int32.MaxValue)
				{
					if (step.IsGroupSingleWell())
					{
						// remove lag time for the loop
						max -= step.GetLagTimeCentiseconds();
						max /= varyingLoops;
					}

					// split for well points
					max /= numMeasurements;

					// remove settle delay time
					max -= GetSettleDelayTimeCs(step);

					// remove last sampling time
					if (step.GetNumberOfWavelengths() > 1)
					{
						max -= step.GetSamplingTimeCentiseconds();
						max /= step.GetNumberOfWavelengths() - 1;
					}
				}
			}

			return max;
		}

		/// <summary>
		/// Get the well interval in centiseconds set or the maximum possible value.
		/// </summary>
		/// <param name="step">Measurement step.</param>
		/// <returns>Well interval.</returns>
		protected int GetWellIntervalLimit(MeasurementStep step)
		{
			int max;

			// A single-well group has no well interval of its own, so its limit is the group
			// interval, or the step duration split over the groups.
			if (step.IsGroupSingleWell())
			{
				max = step.GetGroupIntervalCentiseconds();
				if (max == 0)
				{
					max = GetStepMaximumDuration(step);
					if (max < Int32.MaxValue)
					{
						max /= GetGroupCount(step);
					}
				}
			}
			else
			{
				max = GetWellIntervalCentiseconds();
				if (max == 0)
				{
					// Each fallback down the chain has to undo more nesting. A kinetic interval is
					// split only over the group size. A group interval loses lag time and is split
					// over kinetic loops and group size. The step duration is also split over the
					// groups first. KineticCount.Value and MeasureGroupSize.Value throw if null.
					max = step.GetKineticIntervalCentiseconds();
					if (max == 0)
					{
						max = step.GetGroupIntervalCentiseconds();
						if (max == 0)
						{
							max = GetStepMaximumDuration(step);
							if (max < Int32.MaxValue)
							{
								// split for group count
								max /= GetGroupCount(step);

								// remove lag time
								max -= step.GetLagTimeCentiseconds();

								// split for kinetic loops
								max /= step.KineticCount.Value;

								// split for measurement group size
								max /= step.MeasureGroupSize.Value;
							}
						}
						else
						{
							// remove lag time
							max -= step.GetLagTimeCentiseconds();

							// split for kinetic loops
							max /= step.KineticCount.Value;

							// split for measurement group size
							max /= step.MeasureGroupSize.Value;
						}
					}
					else
					{
						// split for measurement group size
						max /= step.MeasureGroupSize.Value;
					}
				}
			}

			return max;
		}

		/// <summary>
		/// Get the maximum existing well interval.
		/// </summary>
		/// <param name="step">Measurement step.</param>
		/// <returns>The maximum well interval found.</returns>
		protected int GetMaximumWellInterval(MeasurementStep step)
		{
			int max;

			// A group of n wells has n - 1 well intervals. They share one kinetic interval, less
			// the last well's multipoint time. For example, (1000 - 100) / 3 = 300 cs for 4 wells.
			int numWellIntervals = step.MeasureGroupSize.HasValue ? step.MeasureGroupSize.Value - 1 : 0;
			if (numWellIntervals > 0)
			{
				max = GetKineticIntervalLimit(step);
				if (max < Int32.MaxValue)
				{
					max -= GetMultipointMeasurementTime(step);
					max /= numWellIntervals;
				}
			}
			else
			{
				max = GetGroupIntervalLimit(step);
			}

			return max;
		}

		/// <summary>
		/// Get the kinetic interval in centiseconds set or the maximum possible value.
		/// </summary>
		/// <param name="step">Measurement step.</param>
		/// <returns>Kinetic interval.</returns>
		protected int GetKineticIntervalLimit(MeasurementStep step)
		{
			// get kinetic interval
			int kineticIntervalCs = step.GetKineticIntervalCentiseconds();
			if (kineticIntervalCs == 0)
			{
				kineticIntervalCs = GetMaximumKineticInterval(step);
			}

			return kineticIntervalCs;
		}

		/// <summary>
		/// Get the maximum existing kinetic interval.
		/// </summary>
		/// <param name="step">Measurement step.</param>
		/// <returns>The maximum kinetic interval found.</returns>
		protected int GetMaximumKineticInterval(MeasurementStep step)
		{
			int max = GetGroupIntervalLimit(step);
			if (max < Int32.MaxValue)
			{
				max -= step.GetLagTimeCentiseconds();
				// With k loops there are k - 1 kinetic intervals, after lag time and one final
				// sweep are removed. For a single loop, or a null count, the whole remaining time
				// is returned.
				int numKineticLoops = step.KineticCount.HasValue ? step.KineticCount.Value - 1 : 0;
				if (numKineticLoops > 0)
				{
					max -= GetGroupSingleSweepMeasurementTime(step);
					max /= numKineticLoops;
				}
			}

			return max;
		}

		/// <summary>
		/// Get the group interval in centiseconds set or the maximum possible value.
		/// </summary>
		/// <param name="step">Measurement step.</param>
		/// <returns>Group interval.</returns>
		protected int GetGroupIntervalLimit(MeasurementStep step)
		{
			// get group interval
			int groupIntervalCs = step.GetGroupIntervalCentiseconds();
			// A group interval of zero means not set; the largest allowed value is derived from
			// the step duration.
			if (groupIntervalCs == 0)
			{
				groupIntervalCs = GetMaximumGroupInterval(step);
			}

			return groupIntervalCs;
		}

		/// <summary>
		/// Get the maximum existing group interval.
		/// </summary>
		/// <param name="step">Measurement step.</param>
		/// <returns>The maximum group interval found.</returns>
		protected int GetMaximumGroupInterval(MeasurementStep step)
		{
			// step duration
			int max = GetStepMaximumDuration(step);

			// With a single group there is no interval to split, and the step duration is returned
			// as it is.
			int numIntervals = GetGroupCount(step) - 1;
			if ((max < Int32.MaxValue) && (numIntervals > 0))
			{
				max -= GetGroupExecutionTime(step);
				max /= numIntervals;
			}

			return max;
		}

		/// <summary>
		/// Get the maximum existing duration in centiseconds, 
		/// comparing the parameter defaults.
		/// </summary>
		/// <param name="step">Measurement step.</param>
		/// <returns>The step maximum duration found.</returns>
		protected int GetStepMaximumDuration(MeasurementStep step)
		{
			int userDefinedDuration = step.GetDurationCentiseconds();
			// A duration of zero means no limit, shown as Int32.MaxValue. Callers check for that
			// value before doing any arithmetic, so it never overflows.
			if (userDefinedDuration == 0)
			{
				return Int32.MaxValue;
			}

			int globalMaxDuration = ToCentiSeconds(GetMaxStepDuration(step));
			return Math.Min(userDefinedDuration, globalMaxDuration);
		}

		/// <summary>
		/// Get the execution time of the step (all group loops).
		/// </summary>
		/// <param name="step">Measurement step.</param>
		/// <returns>The step execution time found.</returns>
		protected int GetStepExecutionTime(MeasurementStep step)
		{
			return GetGroupExecutionTime(step) * GetGroupCount(step);
		}

		/// <summary>
		/// Get the measurement time of the step (all group loops)
		/// </summary>
		/// <param name="step">Measurement step.</param>
		/// <returns>The step measurement time found.</returns>
		protected int GetStepMeasurementTime(MeasurementStep step)
		{
			return GetGroupMeasurementTime(step) * GetGroupCount(step);
		}

		/// <summary>
		/// Get the single group execution time, including lag time and measurement.
		/// </summary>
		/// <param name="step">Measurement step.</param>
		/// <returns>The group execution time found.</returns>
		protected int GetGroupExecutionTime(MeasurementStep step)
		{
			return step.GetLagTimeCentiseconds() + GetGroupMeasurementTime(step);
		}

		/// <summary>
		/// Return the estimated lasting of the measurement phase for the group 
		/// (all group loops).
		/// It does not account for the lag time.
		/// </summary>
		/// <param name="step">Current step, providing measurement attributes.</param>
		/// <returns>Estimated group time.</returns>
		protected int GetGroupMeasurementTime(MeasurementStep step)
		{
			int groupDuration = GetGroupSingleSweepMeasurementTime(step);

			if (step.IsKineticMeasurement())
			{
				int kineticInterval = step.GetKineticIntervalCentiseconds();
				// With an interval set, the total is (loops - 1) × interval + one sweep. For
				// example, 5 loops at 200 cs with an 80 cs sweep gives 880 cs. Without an interval
				// the sweeps run back to back.
				if (kineticInterval > 0)
				{
					int durationPerKineticInterval = (step.KineticCount.Value - 1) * kineticInterval;
					groupDuration += durationPerKineticInterval;
				}
				else
				{
					// kinetic defined without kineticinterval
					groupDuration *= step.KineticCount.Value;
				}
			}

			return groupDuration;
		}

		/// <summary>
		/// Return the estimated lasting of the measurement phase for the group,
		/// or a single loop of a kinetic step (not the whole kinetic step).
		/// It does not account for the lag time.
		/// </summary>
		/// <param name="step">Current step, providing measurement attributes.</param>
		/// <returns>Estimated group time.</returns>
		protected int GetGroupSingleSweepMeasurementTime(MeasurementStep step)
		{
			int groupInWellsDuration = GetMultipointMeasurementTime(step);

			if (!step.IsGroupSingleWell())
			{
				int wellInterval = GetWellIntervalCentiseconds();
				if (wellInterval > 0)
				{
					// Same pattern per well: (wells - 1) × well interval + one well's multipoint
					// time.
					int durationPerWellInterval = (step.MeasureGroupSize.Value - 1) * wellInterval;
					groupInWellsDuration += durationPerWellInterval;
				}
				else
				{
					// well interval not defined
					groupInWellsDuration *= step.MeasureGroupSize.Value;
				}
			}

			return groupInWellsDuration;
		}

		/// <summary>
		/// Calculates the lasting of the measurement phase for a single well.
		/// </summary>
		/// <param name="step">Measurement step.</param>
		/// <returns>The measurement duration.</returns>
		protected int GetWellMeasurementTime(MeasurementStep step)
		{
			int measurementTimeCs;
			// Only a one-well kinetic group counts all of its loops as the well's measurement
			// time. Otherwise one well is one multipoint read.
			if ((step.MeasureGroupSize.Value == 1) && step.IsKineticMeasurement())
			{
				int kineticIntervalCs = step.GetKineticIntervalCentiseconds();
				if (kineticIntervalCs > 0)
				{
					measurementTimeCs = kineticIntervalCs * (step.KineticCount.Value - 1);
					measurementTimeCs += GetMultipointMeasurementTime(step);
				}
				else
				{
					measurementTimeCs = GetMultipointMeasurementTime(step) * step.KineticCount.Value;
				}
			}
			else
			{
				measurementTimeCs = GetMultipointMeasurementTime(step);
			}

			return measurementTimeCs;
		}

		/// <summary>
		/// Calculates the lasting of the measurement phase for a multipoint well.
		/// </summary>
		/// <param name="step">Measurement step.</param>
		/// <returns>The measurement duration.</returns>
		protected int GetMultipointMeasurementTime(MeasurementStep step)
		{
			return GetSinglePointMeasurementTime(step) * step.WellPoints.Count;
		}

		/// <summary>
		/// Calculates the lasting of the measurement phase for a single well point.
		/// </summary>
		/// <param name="step">Measurement step.</param>
		/// <returns>The measurement duration.</returns>
		protected int GetSinglePointMeasurementTime(MeasurementStep step)
		{
			int measurementTimeCs = GetSettleDelayTimeCs(step);

			int wavelengthIterations = step.GetNumberOfWavelengths();
			if (wavelengthIterations > 1)
			{
				// Filter intervals run from the start of one wavelength to the start of the next,
				// so only the last wavelength adds a full sampling time. For example, 3
				// wavelengths at a 50 cs interval with 20 cs sampling gives 120 cs plus the settle
				// delay.
				int filterInterval = step.GetFilterIntervalCentiseconds();
				if (filterInterval > 0)
				{
					int filterIntervals = filterInterval * (wavelengthIterations - 1);
					measurementTimeCs += filterIntervals + GetSamplingTimeCs(step);
				}
				else
				{
					measurementTimeCs += GetSamplingTimeCs(step) * wavelengthIterations;
				}
			}
			else
			{
				measurementTimeCs += GetSamplingTimeCs(step);
			}

			return measurementTimeCs;
		}

		/// <summary>
		/// Get the sampling time in centiseconds.
		/// </summary>
		/// <param name="step">Measurement step.</param>
		/// <returns>Sampling time.</returns>
		protected virtual int GetSamplingTimeCs(MeasurementStep step)
		{
			int samplingTime = step.GetSamplingTimeCentiseconds();
			// A sampling time of zero means not set, and the minimum is used so the timing
			// estimates stay positive.
			if (samplingTime == 0)
			{
				samplingTime = ToCentiSeconds(GetMinSamplingTime(step));
			}

			return samplingTime;
		}

		/// <summary>
		/// Get the settle delay time, depending on the measurement type,
		/// in centiseconds.
		/// </summary>
		/// <param name="step">Measurement step.</param>
		/// <returns>The effective settle delay time.</returns>
		protected int GetSettleDelayTimeCs(MeasurementStep step)
		{
			int settleTime = 0;
			// Bottom readings take no settle delay. PlateLayout and DefaultPlateTemplate are not
			// null-checked here, unlike in the group size check.
			if ((CurrentSession != null) && (CurrentSession.Protocol != null) &&
				(CurrentSession.Protocol.UseSettleDelay) && (!step.IsBottomReading()))
			{
				settleTime = ToCentiSeconds(CurrentSession.PlateLayout.DefaultPlateTemplate.GetSettleDelay());
			}

			return settleTime;
		}

		/// <summary>
		/// Check if the sampling time is valid.
		/// Checks first that the sampling time value is set, then checks for the limits.
		/// If not valid, an error is added.
		/// </summary>
		/// <param name="samplingTime">Sampling time to check.</param>
		/// <param name="step">Measurement step.</param>
		/// <param name="errors">Listo of validation errors de add if not valid.</param>
		/// <param name="preExecutiontests">
		/// Flag to indicate if the test are to be done just before protocol execution and also check the values with wellinterval, filterinterval etc.
		/// If this flag is set to false the test is made only regarding the value limits.
		/// </param>
		/// <returns>TRUE if the sampling time is valid.</returns>
		protected bool IsSamplingTimeValid(int samplingTime, MeasurementStep step, List<ValidationError> errors, bool preExecutiontests = false)
		{
			int min;
			int max;
			// If the limits cannot be worked out, one error is added and the range checks are
			// skipped. The pre-execution checks then also skip, because isValid is already false.
			bool isValid = GetSamplingTimeLimits(out min, out max, step);
			if (isValid)
			{
				if (samplingTime < min)
				{
					// Limits are held in centiseconds, and the messages show milliseconds, hence
					// the factor of 10.
					errors.Add(new ValidationError { Category = ValidationErrorCategory.General, Severity = Severity.Error, Property = "SamplingTime", Message = string.Format(VarioskanFlash_Domain.RulesErrorTimeTooShortMs, min * 10), StepId = step.Id });
					isValid = false;
				}

				// Checks stop at the first failure, so each call adds at most one error.
				if (isValid && (samplingTime > max))
				{
					errors.Add(new ValidationError { Category = ValidationErrorCategory.General, Severity = Severity.Error, Property = "SamplingTime", Message = string.Format(VarioskanFlash_Domain.RulesErrorTimeTooLongMs, max * 10), StepId = step.Id });
					isValid = false;
				}

				if (isValid)
				{
					isValid = IsValidSamplingTimeValue(samplingTime);
					if (!isValid)
					{
						errors.Add(new ValidationError { Category = ValidationErrorCategory.General, Severity = Severity.Error, Property = "SamplingTime", Message = VarioskanFlash_Domain.SamplingTimeValueIsNotCorrect, StepId = step.Id });
					}
				}
			}
			else
			{
				// error, can not get the limits of the value
				errors.Add(new ValidationError { Category = ValidationErrorCategory.General, Severity = Severity.Error, Property = "SamplingTime", Message = VarioskanFlash_Domain.RulesErrorSamplingTimeCanNotCalculateLimits, StepId = step.Id });
			}

			if (preExecutiontests)
			{
				if (isValid)
				{
					isValid = step.IsInsideFilterInterval(samplingTime);
					if (!isValid)
					{
						errors.Add(new ValidationError { Category = ValidationErrorCategory.General, Severity = Severity.Error, Property = "SamplingTime", Message = VarioskanFlash_Domain.RulesErrorSamplingTimeNoFitFilterInterval, StepId = step.Id });
					}
				}

				if (isValid)
				{
					int wellInterval = GetWellIntervalCentiseconds();
					// A well interval of zero means not set, so any sampling time fits it.
					isValid = (wellInterval == 0) || (samplingTime <= wellInterval);
					if (!isValid)
					{
						errors.Add(new ValidationError { Category = ValidationErrorCategory.General, Severity = Severity.Error, Property = "SamplingTime", Message = VarioskanFlash_Domain.RulesErrorSamplingTimeNoFitWellInterval, StepId = step.Id });
					}
				}

				if (isValid)
				{
					isValid = step.IsInsideKineticInterval(samplingTime);
					if (!isValid)
					{
						errors.Add(new ValidationError { Category = ValidationErrorCategory.General, Severity = Severity.Error, Property = "SamplingTime", Message = VarioskanFlash_Domain.RulesErrorSamplingTimeNoFitKineticInterval, StepId = step.Id });
					}
				}

				if (isValid)
				{
					isValid = step.IsInsideGroupInterval(samplingTime);
					if (!isValid)
					{
						errors.Add(new ValidationError { Category = ValidationErrorCategory.General, Severity = Severity.Error, Property = "SamplingTime", Message = VarioskanFlash_Domain.RulesErrorSampligTimeNoFitGroupInterval, StepId = step.Id });
					}
				}
			}

			return isValid;
		}
	}
}
