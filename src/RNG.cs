namespace Mokrea
{
    using System;

    /// <summary>
    /// Random numbers for the random order of the transfer.
    /// </summary>
    internal class RNG
    {
        private static Random random = new Random();

        /// <summary>
        /// Returns a uniformly distributed double from min to max.
        /// </summary>
        public static double GetUniform(double min, double max)
        {
            return min + random.NextDouble() * (max - min);
        }
    }
}
