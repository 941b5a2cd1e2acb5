/*
 * Maps bullet and particle type values to the concrete classes drawn on this canvas. Only Plasma
 * bullets and Fireball, Debris and Blast particles are mapped; any other value returns null, so
 * callers must handle a null result.
 */
using CylaTro;

namespace SilverlightGravityGE
{
    public static class Factory
    {
        public static BulletModel CreateBullet(BulletModel.BulletTypes type)
        {
            switch (type)
            {
                case BulletModel.BulletTypes.Plasma:
                    return new Bullet();
            }
            return null;
        }

        public static ParticleModel CreateParticle(ParticleModel.ParticleTypes type)
        {
            switch (type)
            {
                case ParticleModel.ParticleTypes.Fireball:
                    return new Fireball();
                case ParticleModel.ParticleTypes.Debris:
                    return new Debris();
                case ParticleModel.ParticleTypes.Blast:
                    return new Blast();
            }
            return null;
        }
    }
}
