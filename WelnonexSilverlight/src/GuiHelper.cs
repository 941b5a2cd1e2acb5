/*
 * Converts the game's colour values into Silverlight colours and brushes by casting each channel
 * to a byte.
 */
using System.Windows.Media;
using System.Windows.Ink;
using CylaTro;

namespace WelnonexSilverlight
{
	public static class GuiHelper
	{
		public static Color GetColour(CylaTro.Colour col)
		{
			return Color.FromArgb((byte)col.A, (byte)col.R, (byte)col.G, (byte)col.B);
		}

		/// <summary>
		/// Builds a new brush from the player's main colour, using the same channel casts as
		/// GetColour.
		/// </summary>
		public static SolidColorBrush GetColourBrush(Player player)
		{
			return new SolidColorBrush(Color.FromArgb((byte)player.MainColour.A, (byte)player.MainColour.R,
			                                          (byte)player.MainColour.G, (byte)player.MainColour.B));
		}
	}
}
