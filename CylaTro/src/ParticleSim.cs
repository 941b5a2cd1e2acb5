/*
 * A particle with no display: both create methods return null and drawing does nothing, so it
 * keeps ParticleModel's ageing, collision and death without a canvas.
 */
namespace CylaTro
{
    public class ParticleSim : ParticleModel
    {
        #region Public Methods

        /// <summary>
        /// CreateBullet
        /// </summary>
        public override BulletModel CreateBullet(BulletModel.BulletTypes type) {return null;}

        /// <summary>
        /// CreatePaticle()
        /// </summary>
        public override ParticleModel CreateParticle(ParticleModel.ParticleTypes type) { return null; }

        /// <summary>
        /// Display
        /// </summary>
        public override void Display(GameCanvasBase gc) { }

        /// <summary>
        /// Clear
        /// </summary>
        public override void Clear(GameCanvasBase gc) { }

        #endregion Public Methods
    }
}
