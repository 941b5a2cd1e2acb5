using System.Windows.Media;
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
    }
}
