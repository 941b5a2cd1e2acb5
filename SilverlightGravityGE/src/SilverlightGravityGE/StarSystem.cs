/*
 * Supplies the Silverlight drawing side of a star system. It sizes the system from the aspect
 * ratio it is given and creates the concrete planet, bullet, particle and ship classes that draw
 * themselves on the canvas.
 */
using CylaTro;

namespace SilverlightGravityGE
{
    public class StarSystem: StarSystemModel
    {
        public StarSystem(double aspectRatio)
        {
            // Width is always SystemSize and height follows the ratio; a ratio of 0.75 makes the
            // system 0.75 times SystemSize tall.
            this.systemHeight = SystemSize* aspectRatio;
            this.systemWidth = SystemSize;

        }

        public override void Display(GameCanvasBase gc)
        {
            base.Display(gc);
            ((GameCanvas)gc).GameCanvasGUI.Visibility = System.Windows.Visibility.Visible;
        }

        /// <summary>
        /// Empties the whole canvas, removing every shape the bodies added in one step.
        /// </summary>
        public override void Clear(GameCanvasBase gc)
        {
            ((GameCanvas)gc).GameCanvasGUI.Children.Clear();
        }


        public override PlanetModel CreatePlanet(double radius, PlanetModel.PlanetTypes typeOfPlanet)
        {
            // Every type gives a Planet; the radius is passed on but the type is not.
            switch (typeOfPlanet)
            {
                case PlanetModel.PlanetTypes.GasGiant: return new Planet(radius);
                case PlanetModel.PlanetTypes.EarthLike: return new Planet(radius);
                default :return new Planet(radius);
            }
        }

        public override BulletModel CreateBullet()
        {
            return new Bullet();
        }

        public override ParticleModel CreateParticle()
        {
            return new Debris();
        }

        public override ShipModel CreateShip(double radius, Player owningPlayer)
        {
            return new Ship(radius, owningPlayer);
        }
    }
}
