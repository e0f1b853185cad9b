using System;

namespace com.ralsabex.common
{
    public static class CommonUtils
    {
        /// <summary>
        /// Seconds from the first time to the second; negative when the second is earlier.
        /// </summary>
        public static double SecDifference(DateTime from, DateTime to)
        {
            return (to - from).TotalSeconds;
        }

        public static double MilliSecDifference(DateTime from, DateTime to)
        {
            return (to - from).TotalMilliseconds;
        }
    }
}
