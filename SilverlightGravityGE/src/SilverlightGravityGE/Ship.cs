using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using CylaTro;

namespace SilverlightGravityGE
{
    /// <summary>
    /// Canvas view of a ship: a disc in its player's main colour, ringed in white while it is the
    /// current ship, with a line that shows its aim.
    /// </summary>
    public class Ship : ShipModel
    {
        Ellipse body;
        Line aim;

        public Ship(double radius, Player owningPlayer)
            : base(radius, owningPlayer)
        {
        }

        public override void Display(GameCanvasBase gc)
        {
            body = GuiHelper.PlaceDisc(gc, body, X, Y, Radius, GuiHelper.GetColour(OwningPlayer.MainColour));

            // No player is current during a simulation, and CurrentShip cannot be asked then.
            bool isCurrent = Game.CurrentGame.CurrentPlayer != null && Game.CurrentGame.IsCurrentShip(this);
            body.Stroke = isCurrent ? new SolidColorBrush(Color.FromArgb(255, 255, 255, 255)) : null;

            if (IsShowingFiringSolution)
            {
                DisplayFiringSolution(gc);
            }
            else if (aim != null)
            {
                aim.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// The aim starts at the ship's centre and points along the angle in degrees; its length
        /// grows with the power.
        /// </summary>
        public override void DisplayFiringSolution(GameCanvasBase targetDisplay)
        {
            if (aim == null)
            {
                aim = new Line() { Stroke = GuiHelper.GetColourBrush(OwningPlayer) };
                ((GameCanvas)targetDisplay).GameCanvasGUI.Children.Add(aim);
            }
            double tipX, tipY;
            GeomHelper.GetXYFromAngleDistance(GeomHelper.ConvertDegreesToRadians(CurrentFiringSolution.Angle),
                Radius + CurrentFiringSolution.Power / 5, out tipX, out tipY);
            aim.Visibility = Visibility.Visible;
            aim.X2 = GameCanvasBase.ConvertLengthX(tipX);
            aim.Y2 = GameCanvasBase.ConvertLengthY(tipY);
            Canvas.SetLeft(aim, GameCanvasBase.ConvertLengthX(X));
            Canvas.SetTop(aim, GameCanvasBase.ConvertLengthY(Y));
        }

        public override void Clear(GameCanvasBase gc)
        {
            ((GameCanvas)gc).GameCanvasGUI.Children.Remove(body);
            ((GameCanvas)gc).GameCanvasGUI.Children.Remove(aim);
            body = null;
            aim = null;
        }

        /// <summary>
        /// Ships fire canon shells, which Factory.CreateBullet does not make.
        /// </summary>
        public override BulletModel CreateBullet(BulletModel.BulletTypes type)
        {
            return new Bullet();
        }

        public override ParticleModel CreateParticle(ParticleModel.ParticleTypes type)
        {
            return Factory.CreateParticle(type);
        }
    }
}
