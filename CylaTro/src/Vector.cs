using System;
using System.Linq;

namespace CylaTro
{
    /// <summary>
    /// Implements a basic Vector class with operators
    /// for addition subtraction multipliaction and division
    /// 
    /// Also implements a static method for creating
    /// a vector from an angle and a length
    /// and properties for length and theta
    /// </summary>
    public struct Vector
    {
        /// <summary>
        /// Value type, so assigning a vector copies it and changing a copy never affects the
        /// original.
        /// </summary>
        private double x, y;

        /// <summary>
        /// X - the horizontal component of this vector
        /// </summary>
        public double X { get { return x; } set { x = value; } }

        /// <summary>
        /// Y - the vertical component of this vector
        /// </summary>
        public double Y { get { return y; } set { y = value; } }

        /// <summary>
        /// constructor overload 
        /// </summary>
        /// <param name="theX">x component</param>
        /// <param name="theY">y component</param>
        public Vector(double theX, double theY)
        {
            this.x = theX;
            this.y = theY;
        }

        /// <summary>
        /// static method for creating Vector objects 
        /// from an angle(clockwise from north in radians) and a length
        /// </summary>
        public static Vector PolarVector(double angle,double length)
        {
            // Angle is measured clockwise from north, so sin gives x and cos gives y, e.g. pi/2
            // points along +x.
            double theX = length * Math.Sin(angle);
            double theY = length * Math.Cos(angle);

            return new Vector(theX,theY);
        }

        /// <summary>
        /// gets / sets the length property, increses or decreses the length, but does not change the angle
        /// </summary>
        public double Length
        {   get { return Math.Sqrt(y * y + x * x); }
            // Zero length gives NaN components because it divides by the current length.
            set { double newScale = value / this.Length;
            this.x *= newScale;
            this.y *= newScale;
            }
        }

        /// <summary>
        /// get / set the theta property, 
        /// theta is the angle from the north clockwise
        /// the angle will be returned/accepted in Radians...   (0d -> +pi) radians
        /// </summary>
        public double Theta
        {   get { return Math.Atan2(this.X, this.Y); }
            // Keeps the length and turns to the new angle; a zero vector stays zero.
            set
            {   double length = this.Length;
                // Atan2(X, Y) in the getter uses the same north-based convention, so getting and
                // setting round-trip.
                this.X = length * Math.Sin(value);//theta (0deg is North, so sin, cos are reversed.)
                this.Y = length * Math.Cos(value);
            }
        }

        /// <summary>
        /// + operator
        /// </summary>
        public static Vector operator +(Vector V1, Vector V2)
        {
            // Returns a new vector; neither operand is changed.
            return new Vector { X = V1.X + V2.X, Y = V1.Y + V2.Y };
        }

        /// <summary>
        /// - operator
        /// </summary>
        public static Vector operator -(Vector V1, Vector V2)
        {
            return new Vector { X = V1.X - V2.X, Y = V1.Y - V2.Y };
        }

        /// <summary>
        /// * operator double * vector
        /// </summary>
        public static Vector operator *(double factor, Vector V1)
        {
            return new Vector { X = V1.X * factor, Y = V1.Y * factor };
        }

        /// <summary>
        /// * operator vector * double
        /// </summary>
        public static Vector operator *(Vector V1, double factor)
        {
            return new Vector { X = V1.X * factor, Y = V1.Y * factor };
        }

        /// <summary>
        /// calculate the dot product of this vector
        /// </summary>
        public double Dot(Vector B)
        {
            // Result is positive when the vectors point within 90 degrees of each other and zero
            // when they are perpendicular.
            return this.X * B.X + this.Y * B.Y;
        }
    }
}
