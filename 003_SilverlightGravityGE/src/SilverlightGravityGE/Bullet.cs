using System.Windows.Controls;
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
            if (body == null)
            {
                body = new Ellipse()
                {
                    Height = GameCanvasBase.ConvertLengthY(Radius * 2),
                    Width = GameCanvasBase.ConvertLengthX(Radius * 2),
                    Fill = new SolidColorBrush(Color.FromArgb(255, 255, 255, 255))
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
