namespace CylaTro
{
    /// <summary>
    /// used by the Ai code - this is a really simplified version of a station
    /// so that it runs faster/can be copied around
    /// </summary>
    public class ShipSim:ShipModel
    {
        /// <summary>
        /// Lightweight copy of a ship for AI trial shots; it draws nothing and makes sim bullets
        /// and particles.
        /// </summary>
        public ShipSim(double theRadius,Player owningPlayer)
            : base(theRadius,owningPlayer)
        {

        }

        #region Methods

        public override BulletModel CreateBullet(BulletModel.BulletTypes type)
        {
            // Simulated bullets avoid any display work during AI trials.
            return new BulletSim();
        }

        public override ParticleModel CreateParticle(ParticleModel.ParticleTypes type)
        {
            return new ParticleSim();
        }

        /// <summary>
        /// Display
        /// </summary>
        public override void Display(GameCanvasBase gc) { }

        /// <summary>
        /// Clear
        /// </summary>
        public override void Clear(GameCanvasBase gc) { }

        /// <summary>
        /// DisplayFiringSolution
        /// </summary>
        public override void DisplayFiringSolution(GameCanvasBase targetDisplay) { }
        #endregion Methods
    }
}
