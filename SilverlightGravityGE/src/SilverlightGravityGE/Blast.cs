using System.Windows.Media;

namespace SilverlightGravityGE
{
    /// <summary>
    /// The flash at the centre of an explosion: a fireball's disc in translucent orange.
    /// </summary>
    public class Blast : Fireball
    {
        public Blast()
        {
            colour = Color.FromArgb(160, 255, 120, 20);
        }
    }
}
