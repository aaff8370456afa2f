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
}
