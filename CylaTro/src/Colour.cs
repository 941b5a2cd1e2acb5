/*
 * Holds a colour as four plain int channels, red, green, blue and alpha, with no range check on
 * any of them.
 */
namespace CylaTro
{
    public class Colour
    {
        int r;
        public int R
        {
            get { return r; }
            set { r = value; }
        }
        int g;
        public int G
        {
            get { return g; }
            set { g = value; }
        }
        int b;
        public int B
        {
            get { return b; }
            set { b = value; }
        }

        int a;
        public int A
        {
            get { return a; }
            set { a = value; }
        }

        public Colour(int red, int green, int blue, int alpha)
        {
            r = red;
            g = green;
            b = blue;
            a = alpha;
        }

        /// <summary>
        /// The three-argument constructor fixes alpha at 255, the largest 8-bit channel value.
        /// </summary>
        public Colour(int red, int green, int blue)
        {
            r = red;
            g = green;
            b = blue;
            a = 255;
        }
    }
}
