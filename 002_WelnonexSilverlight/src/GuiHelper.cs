using System.Windows.Media;
using System.Windows.Ink;
using CylaTro;

namespace WelnonexSilverlight
{
	/// <summary>
	/// Converts engine colours into Silverlight colours and brushes.
	/// </summary>
	public static class GuiHelper
	{
		/// <summary>
		/// Color.FromArgb takes alpha first, so the engine's alpha is passed through rather than
		/// dropped.
		/// </summary>
		public static Color GetColour(CylaTro.Colour col)
		{
			return Color.FromArgb(col.A, col.R, col.G, col.B);
		}

		/// <summary>
		/// Each call returns a new brush built from the player's MainColour.
		/// </summary>
		public static SolidColorBrush GetColourBrush(Player player)
		{
			return new SolidColorBrush(Color.FromArgb(((Player)player).MainColour.A, ((Player)player).MainColour.R,
			                                          ((Player)player).MainColour.G, ((Player)player).MainColour.B));
		}
	}
}
