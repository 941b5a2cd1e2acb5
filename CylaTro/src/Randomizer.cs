using System;
using System.Linq;

namespace CylaTro
{
    public static class Randomizer
    {
        public static Random random = new Random();

        /// <summary>
        /// Returns a random value linearly distributed
        /// around the mean value from mean-variance to
        /// mean+variance
        /// </summary>
        /// <param name="mean"></param>
        /// <param name="variance"></param>
        /// <returns></returns>
        public static double LinearDouble(double mean, double variance)
        {
            
            return random.NextDouble() 
                * 2.0 * variance 
                - variance + mean;
        }

        public static double LinearUnity()
        {

            return random.NextDouble();
                
        }

        public static double LinearRangeDouble(double low, double high)
        {
            // Returns values from low up to but never reaching high. If high is below low, the
            // range is reversed instead of raising an error.
            return random.NextDouble() * (high - low) + low;

        }

        /// <summary>
        /// Returns a random number according to the normal 
        /// distribution with the give variance and mean
        /// </summary>
        /// <param name="mean"></param>
        /// <param name="variance"></param>
        /// <returns></returns>
        public static double NormalDouble(double mean, double variance)
        {
            double u1 = random.NextDouble();
            double u2 = random.NextDouble();
            // Box-Muller transform. If u1 is 0, Log gives negative infinity and the result becomes
            // infinite. The variance argument is used as a standard deviation.
            double rand_std_normal = -Math.Sqrt(-2.0 * Math.Log(u1)) *
                                    Math.Cos(2.0 * Math.PI * u2);
            

            return rand_std_normal * variance + mean;

        }
        /// <summary>
        /// Return a random integer in a given rand of integers 
        /// attempts to be uniformly distributed within that rand
        /// </summary>
        /// <param name="low"></param>
        /// <param name="high"></param>
        /// <returns></returns>
        public static int LinearRangeOfInt(int low, int high)
        {
            // Both ends are included, so LinearRangeOfInt(1, 3) returns 1, 2 or 3.
            return (random.Next(high - low + 1)) + low;

        }


        public static bool Chance(double p)
        {
            return Randomizer.LinearRangeDouble(0.0, 1.0) < p;


        }


        /// <summary>
        /// Returns a double value often close to the middle of 
        /// the range min to max; with the probability freakProb 
        /// it is taken from the range freakMin to freakMax instead
        /// </summary>
        /// <param name="min"></param>
        /// <param name="max"></param>
        /// <param name="freakProb"></param>
        /// <param name="freakMin"></param>
        /// <param name="freakMax"></param>
        /// <returns></returns>
        internal static double DoubleDist(double min, double max, double freakProb, double freakMin, double freakMax)
        {
            // Averaging two uniform draws gives a triangular distribution that peaks at the middle
            // of the range.
            if (Randomizer.Chance(freakProb))
                return (Randomizer.LinearRangeDouble(freakMin, freakMax) + Randomizer.LinearRangeDouble(freakMin, freakMax)) / 2.0;
            else
                return (Randomizer.LinearRangeDouble(min, max) + Randomizer.LinearRangeDouble(min, max)) / 2.0;

        }
    }
}
