using System;
using System.Linq;

namespace CylaTro
{
    /// <summary>
    /// store conversions for trig functions
    /// "at the time of writing," our vector class convention is:
    /// x => the horizontal axis and represents width, 
    /// y => the vertical axis and represents height
    /// and angles are measured so that North (or up) is 0 degrees
    /// and that theta is returned -> (0 -> +pi) (in radians);
    /// so sin(theta) implies x and 
    /// cos(theta) implies y
    /// NB the Angle struct does not really serve any purpose from 27_09_2009
    /// </summary>
    public struct Angle
    {
        /// <summary>
        /// converts an angle measured in a clock-wise fassion from north \
        /// to radians.  
        /// </summary>
        internal static double ToRadians(double angleInDegrees)
        {
            // Degrees to radians, e.g. 90 becomes pi/2.
            return angleInDegrees / 180 * Math.PI;
        }

        /// <summary>
        /// converts an angle in Radians measured clockwise from north 
        /// into Degrees
        /// </summary>
        internal static double ToDegrees(double angleInRad)
        {
            // Radians to degrees, e.g. pi becomes 180.
            return (angleInRad / Math.PI) * 180;
        }

    }
}
