namespace CylaTro
{
    /// <summary>
    /// this class is needed (mostly) to keep AI stuff happy
    /// in the short term, but should be used wherever possible
    /// because it cuts a direct dependancy to the actual gui class
    /// </summary>
    public class DummyCelestialObject:CelestialObject
    {
        /// <summary>
        /// Sets only the radius; AI code needs a sized body with no display or spawn behaviour.
        /// </summary>
        public DummyCelestialObject(double theRadius)
        {
            this.Radius = theRadius;
        }

        #region PublicMethods

        /// <summary>
        /// Display()
        /// </summary>
        public override void Display(GameCanvasBase gc) { }

        /// <summary>
        /// Clear()
        /// </summary>
        public override void Clear(GameCanvasBase gc) { }

        /// <summary>
        /// CreatePaticle()
        /// </summary>
        public override ParticleModel CreateParticle(ParticleModel.ParticleTypes type)
        {
            // No particles are made; callers must handle null.
            return null;
        }

        /// <summary>
        /// CreateBullet()
        /// </summary>
        public override BulletModel CreateBullet(BulletModel.BulletTypes type)
        {
            // No bullets are made; callers must handle null.
            return null;
        }

        /// <summary>
        /// Die()
        /// </summary>
        public override void Die()
        {
        }

        /// <summary>
        /// CollideWith()
        /// </summary>
        public override void CollideWith(CelestialObject otherBody)
        {
        }

        #endregion
    }
}
