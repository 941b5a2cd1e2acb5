/*
 * Planet that draws nothing, because Display and Clear are empty, and whose factory methods make
 * the simulation kinds of bullets and particles.
 */
namespace CylaTro
{
    public class PlanetSim : PlanetModel
    {
        public PlanetSim(double theRadius)
            : base(theRadius)
        {
        }

        /// <summary>
        /// The requested type is ignored; every call returns a plain BulletSim.
        /// </summary>
        public override BulletModel CreateBullet(BulletModel.BulletTypes type)
        {
            return new BulletSim();
        }

        public override ParticleModel CreateParticle(ParticleModel.ParticleTypes type)
        {
            return new ParticleSim();
        }

        public override void Display(GameCanvasBase gc)
        {
        }

        public override void Clear(GameCanvasBase gc)
        {
        }
    }
}
