// Stand-in for the host platform (Brimerel.MIP.Platform.Common), which can't be had: the members the reader plug-in calls.
using System;

namespace Brimerel.MIP.Platform.Common
{
    /// <summary>
    /// A closed range of values.
    /// </summary>
    public class Range<T>
    {
        public Range(T min, T max)
        {
            Min = min;
            Max = max;
        }

        public T Min { get; }

        public T Max { get; }
    }

    /// <summary>
    /// Conversions between protocol times and the instrument's centiseconds.
    /// </summary>
    public static class CommonHelpers
    {
        /// <summary>
        /// Milliseconds in units of the multiplier (ms per centisecond), rounded down or up.
        /// </summary>
        public static int ToCentiSeconds(double milliSeconds, uint multiplier, bool roundDown)
        {
            double units = milliSeconds / multiplier;
            return (int)(roundDown ? Math.Floor(units) : Math.Ceiling(units));
        }

        /// <summary>
        /// A missing time is zero.
        /// </summary>
        public static int ToCentiSeconds(TimeSpan? span, uint multiplier)
        {
            return span.HasValue ? ToCentiSeconds(span.Value, multiplier) : 0;
        }

        public static int ToCentiSeconds(TimeSpan span, uint multiplier)
        {
            return ToCentiSeconds(span.TotalMilliseconds, multiplier, true);
        }

        public static TimeSpan? FromCentiSeconds(int centiseconds)
        {
            return TimeSpan.FromMilliseconds(centiseconds * 10.0);
        }

        public static TimeSpan ToInstrumentTimeSpan(TimeSpan span, uint resolution, bool roundDown)
        {
            return TimeSpan.FromMilliseconds(ToCentiSeconds(span.TotalMilliseconds, resolution, roundDown) * (double)resolution);
        }

        public static double RPMToHz(int rpm)
        {
            return rpm / 60.0;
        }
    }

    public static class UnitConversionExtensions
    {
        /// <summary>
        /// Millimetres to the instrument's length unit, the micrometre.
        /// </summary>
        public static uint ConvertMmToInstrumentUnits(this decimal millimetres)
        {
            return (uint)Math.Round(millimetres * 1000m);
        }
    }
}
