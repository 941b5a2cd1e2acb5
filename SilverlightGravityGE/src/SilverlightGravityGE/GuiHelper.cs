using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using CylaTro;

namespace SilverlightGravityGE
{
    public static class GuiHelper
    {
        /// <summary>
        /// Each channel is cast to byte, so values outside 0 to 255 wrap instead of being clamped.
        /// </summary>
        public static Color GetColour(Colour col)
        {
            return Color.FromArgb( (byte)col.A, (byte)col.R, (byte)col.G, (byte)col.B );
        }
        /// <summary>
        /// A missing player gets opaque white instead of failing.
        /// </summary>
        public static SolidColorBrush GetColourBrush(Player player)
        {
            if (player != null)
            {
                return new SolidColorBrush(Color.FromArgb((byte)player.MainColour.A, (byte)player.MainColour.R, (byte)player.MainColour.G, (byte)player.MainColour.B));
            }
            return new SolidColorBrush(Color.FromArgb(255, 255, 255, 255));
        }

        /// <summary>
        /// A disc of the radius centred on x,y: made and added to the canvas when it is null, then
        /// moved there. Returns the disc to keep for the next frame.
        /// </summary>
        public static Ellipse PlaceDisc(GameCanvasBase gc, Ellipse disc, double x, double y, double radius, Color colour)
        {
            if (disc == null)
            {
                disc = new Ellipse()
                {
                    Height = GameCanvasBase.ConvertLengthY(radius * 2),
                    Width = GameCanvasBase.ConvertLengthX(radius * 2),
                    Fill = new SolidColorBrush(colour)
                };
                ((GameCanvas)gc).GameCanvasGUI.Children.Add(disc);
            }
            Canvas.SetLeft(disc, GameCanvasBase.ConvertLengthX(x - radius));
            Canvas.SetTop(disc, GameCanvasBase.ConvertLengthY(y - radius));
            return disc;
        }
    }
}
