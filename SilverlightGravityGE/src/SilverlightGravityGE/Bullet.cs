/*
 * Silverlight side of a shell. Display passes its ellipse to GuiHelper.PlaceDisc and keeps the one
 * returned. Clear takes it off the canvas and drops the reference, so the next Display starts with
 * none. Bullet and particle creation goes to Factory.
 */
using System.Windows.Media;
using System.Windows.Shapes;
using CylaTro;

namespace SilverlightGravityGE
{
    /// <summary>
    /// Canvas view of a shell: a small white disc of its radius.
    /// </summary>
    public class Bullet : BulletModel
    {
        Ellipse body;

        public override void Display(GameCanvasBase gc)
        {
            body = GuiHelper.PlaceDisc(gc, body, X, Y, Radius, Color.FromArgb(255, 255, 255, 255));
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
