using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaTro
{
    public static class GeomHelper
    {

        public const double FullCircleRad = Math.PI * 2.0;
        public const double FullCircleDeg = 360;
        public const double RadToDeg = FullCircleDeg / FullCircleRad;
        public const double DegToRad = FullCircleRad / FullCircleDeg;
        /// <summary>
        /// Returns a set of robitrary angles in the range 0,FullCircleRad
        /// roughly equally spaced
        /// </summary>
        /// <param name="number">The number of angles to create</param>
        /// <returns></returns>
        public static List<double> GetUnevenDistributionOfAngles(int number)
        {
            List<double> angles = new List<double>();
            for (int i = 0; i < number; i++)
            {
                // Each angle is jittered by up to half a slot. For four angles, the second lands
                // between 45 and 135 degrees.
                double angle = 0 + (i + Randomizer.LinearRangeDouble(-0.5, 0.5)) * FullCircleRad / (number);
                while (angle > FullCircleRad)
                {
                    angle -= FullCircleRad;
                }
                // Only the first angle can come out negative, and it is wrapped to just below a
                // full circle.
                while (angle < 0)
                {
                    angle += FullCircleRad;
                }
                angles.Add(angle);
            }
            return angles;
        }
        public static double ConvertRadiansToDegrees(double angleInRad)
        {
            return angleInRad * RadToDeg;
        }
        public static double ConvertDegreesToRadians(double angleInDeg)
        {           
                return angleInDeg * DegToRad;
        }
        public static void GetXYFromAngleDistance(double angle, double distance, out double X, out double Y)
        {
            X = distance * Math.Cos(angle);
            Y = distance * Math.Sin(angle);
        }

        /// <summary>
        /// Returns a list of angles in radians that are evenly
        /// distributed starting from the given initial angle
        /// </summary>
        /// <param name="number"></param>
        /// <returns></returns>
        public static List<double> GetEvenDistributionOfAngles(int number, double initialAngle)
        {
            List<double> angles = new List<double>();
            for (int i = 0; i < number; i++)
            {
                double angle = initialAngle + (i ) * FullCircleRad / (number);
                // A value of exactly 2π is not wrapped, and negative start angles are not
                // corrected.
                while (angle > FullCircleRad)
                {
                    angle -= FullCircleRad;
                }
                angles.Add(angle);
            }
            return angles;
        }

        /// <summary>
        /// Returns a random angle in the rand 0 to 2*pi
        /// </summary>
        /// <returns></returns>
        public static double RandomAngle()
        {
            return Randomizer.LinearRangeDouble(0, FullCircleRad);

        }
    }
}
