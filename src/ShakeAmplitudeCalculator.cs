/*
 * Looks up shake amplitudes from per-plate tables keyed by shaking frequency in RPM. Each table
 * entry holds a (low, medium, high) tuple of nullable amplitudes, where null means that force is
 * not offered at that speed. The public methods report which forces can be selected at a speed,
 * the amplitude for one force, and the speeds that are available. They read the tables through
 * GetShakeAmplitudes or GetFrequencesAndAmplitudes. A well count with no table, or a speed that is
 * not a key, yields false, null or an empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brimerel.MIP.Reader.Domain;

namespace Brimerel.MIP.Reader.VarioskanFlash.Domain
{
	public static class ShakeAmplitudeCalculator
	{
		/// <summary>
		/// Returns true whenever the speed is in the table, even if all three amplitudes there are
		/// null; the flags then simply mirror which tuple items are set.
		/// </summary>
		public static bool GetAvailableShakeForceSelections(int numberOfWells, int frequencyRPM, out bool isLowSelectable, out bool isMediumSelectable, out bool isHighSelectable)
		{
			int? low;
			int? medium;
			int? high;
			if (GetShakeAmplitudes(numberOfWells, frequencyRPM, out high, out medium, out low))
			{
				isLowSelectable = low.HasValue;
				isMediumSelectable = medium.HasValue;
				isHighSelectable = high.HasValue;
				return true;
			}
			isHighSelectable = false;
			isMediumSelectable = false;
			isLowSelectable = false;
			return false;
		}

		public static int? GetShakeAmplitude(int numberOfWells, int frequencyRPM, ShakingForce force)
		{
			int? low;
			int? medium;
			int? high;
			// High is tuple Item3 and low is Item1, the same mapping GetAvailableShakeSpeedsRpm uses.
			if (GetShakeAmplitudes(numberOfWells, frequencyRPM, out high, out medium, out low))
			{
				// A force value other than High, Medium or Low falls out of the switch and returns
				// null even when the speed exists.
				switch (force)
				{
				case ShakingForce.High:
					return high;
				case ShakingForce.Medium:
					return medium;
				case ShakingForce.Low:
					return low;
				}
			}
			return null;
		}

		public static IList<int> GetAvailableShakeSpeedsRpm(int numberOfWells, ShakingForce? force)
		{
			List<int> list = new List<int>();
			// A null table for an unsupported well count becomes an empty dictionary, so the
			// result is an empty list rather than an exception; ordering by key makes the list
			// ascending in RPM.
			IOrderedEnumerable<KeyValuePair<int, Tuple<int?, int?, int?>>> frequencesAndAmplitudes = from x in GetFrequencesAndAmplitudes(numberOfWells) ?? new Dictionary<int, Tuple<int?, int?, int?>>()
				orderby x.Key
				select x;
			foreach (KeyValuePair<int, Tuple<int?, int?, int?>> item in frequencesAndAmplitudes)
			{
				Tuple<int?, int?, int?> value = item.Value;
				bool isAvailable;
				if (force.HasValue)
				{
					switch (force.Value)
					{
					case ShakingForce.High:
						isAvailable = value.Item3.HasValue;
						break;
					case ShakingForce.Medium:
						isAvailable = value.Item2.HasValue;
						break;
					case ShakingForce.Low:
						isAvailable = value.Item1.HasValue;
						break;
					default:
						isAvailable = false;
						break;
					}
				}
				else
				{
					// With no force given, any offered force keeps the speed; for example, an
					// entry (null, 2, null) is listed for null and Medium, but not for Low or
					// High.
					isAvailable = (value.Item1.HasValue || value.Item2.HasValue || value.Item3.HasValue);
				}
				if (isAvailable)
				{
					list.Add(item.Key);
				}
			}
			return list;
		}

		private static bool GetShakeAmplitudes(int numberOfWells, int frequencyRPM, out int? high, out int? medium, out int? low)
		{
			// The outputs are cleared first so they read null whenever false is returned.
			high = null;
			medium = null;
			low = null;
			Dictionary<int, Tuple<int?, int?, int?>> frequencesAndAmplitudes = GetFrequencesAndAmplitudes(numberOfWells);
			if (frequencesAndAmplitudes != null && frequencesAndAmplitudes.TryGetValue(frequencyRPM, out var value))
			{
				low = value.Item1;
				medium = value.Item2;
				high = value.Item3;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Well counts 6, 12 and 24 have their own tables. Any count of 48 or more shares one
		/// table. Every other count, such as 0 or 36, gets null.
		/// </summary>
		private static Dictionary<int, Tuple<int?, int?, int?>> GetFrequencesAndAmplitudes(int numberOfWells)
		{
			switch (numberOfWells)
			{
			case 6:
				return CommonConst.FrequencyRPM_AmplitudesMm_6_Well_Plate;
			case 12:
				return CommonConst.FrequencyRPM_AmplitudesMm_12_Well_Plate;
			case 24:
				return CommonConst.FrequencyRPM_AmplitudesMm_24_Well_Plate;
			default:
				if (numberOfWells >= 48)
				{
					return CommonConst.FrequencyRPM_AmplitudesMm_48_WellsOrMore_Plate;
				}
				return null;
			}
		}
	}
}
