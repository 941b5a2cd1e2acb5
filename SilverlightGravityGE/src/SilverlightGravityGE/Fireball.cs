/*
 * Shows a particle as a coloured disc on the game canvas. Display passes the stored ellipse to
 * GuiHelper.PlaceDisc with the position, radius and colour, and keeps whatever comes back. Clear
 * takes the ellipse off the canvas and nulls it. New particles and bullets come from Factory, and
 * subclasses such as Blast change the colour in their constructor.
 */
using System.Windows.Media;
using System.Windows.Shapes;
using CylaTro;

namespace SilverlightGravityGE
{
    /// <summary>
    /// A glowing disc of the particle's radius, built once and then moved each frame.
    /// </summary>
    public class Fireball : ParticleModel
    {
        Ellipse body;
        protected Color colour = Color.FromArgb(255, 255, 200, 40);

        public override void Display(GameCanvasBase gc)
        {
            body = GuiHelper.PlaceDisc(gc, body, X, Y, Radius, colour);
        }

        public override void Clear(GameCanvasBase gc)
        {
            ((GameCanvas)gc).GameCanvasGUI.Children.Remove(body);
            body = null;
        }

        public override ParticleModel CreateParticle(ParticleModel.ParticleTypes type)
        {
            return Factory.CreateParticle(type);
        }

        public override BulletModel CreateBullet(BulletModel.BulletTypes type)
        {
            return Factory.CreateBullet(type);
        }
    }
}
