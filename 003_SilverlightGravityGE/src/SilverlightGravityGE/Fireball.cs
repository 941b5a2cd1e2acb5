using System.Windows.Controls;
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
            if (body == null)
            {
                body = new Ellipse()
                {
                    Height = GameCanvasBase.ConvertLengthY(Radius * 2),
                    Width = GameCanvasBase.ConvertLengthX(Radius * 2),
                    Fill = new SolidColorBrush(colour)
                };
                ((GameCanvas)gc).GameCanvasGUI.Children.Add(body);
            }
            Canvas.SetLeft(body, GameCanvasBase.ConvertLengthX(X - Radius));
            Canvas.SetTop(body, GameCanvasBase.ConvertLengthY(Y - Radius));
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
