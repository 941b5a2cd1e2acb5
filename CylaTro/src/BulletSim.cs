/*
 * A bullet model that draws nothing: whatever type is asked for, it creates plain BulletSim
 * bullets and ParticleSim particles, and Display and Clear leave the canvas untouched.
 */
namespace CylaTro {
    public class BulletSim:BulletModel{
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
