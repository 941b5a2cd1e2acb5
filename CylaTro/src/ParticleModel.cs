namespace CylaTro
{
    /// <summary>
    /// CelestialPaticle
    /// </summary>
    public abstract class ParticleModel : CelestialObject
    {
        /// <summary>
        /// Time left before Age makes the particle die; counts down by the amount passed to Age.
        /// </summary>
        private double lifetimeLeft;
        private ParticleTypes particleType = ParticleTypes.Debris;

        public enum ParticleTypes
        {
            Fireball = 0, Debris, Blast, Spark, Smoke, Flame
        }

        /// <summary>
        /// gets / sets the ParticleType
        /// </summary>
        public ParticleTypes ParticleType
        {
            get { return this.particleType; }
            set { this.particleType = value; }
        }

        /// <summary>
        /// gets / sets the LifetimeLeft
        /// </summary>
        public double LifetimeLeft
        {
            get { return this.lifetimeLeft; }
            set { this.lifetimeLeft = value; }
        }

        #region ParticleModel

        public ParticleModel()
        {
            // Defaults apply to all particles; subclasses change them after construction.
            this.Radius = 0.5;
            this.Health = 20;
            this.ParticleType = ParticleTypes.Debris;
        }

        #endregion Public MethodsParticleModel

        #region Public Methods

        /// <summary>
        /// CollideWith
        /// </summary>
        public override void CollideWith(CelestialObject otherBody)
        {
            // Any collision kills the particle whatever it hit, including other particles.
            if (this.IsCollidingWith(otherBody))
            {
                this.Die();
            }
        }

        /// <summary>
        /// make the particle age - all particles have a 
        /// limited lifespan defined by their lifetimeLeft property
        /// </summary>
        public virtual void Age(double amount)
        {
            // Dies only once the value goes below zero, so exactly zero survives one more call.
            this.LifetimeLeft -= amount;
            if (this.LifetimeLeft < 0) { this.Die(); }
        }

        /// <summary>
        /// Explode
        /// </summary>
        public virtual void Explode()
        {
        }

        /// <summary>
        /// Die()
        /// </summary>
        public override void Die()
        {
            // Explode runs before Vanish so subclasses can still spawn effects from the particle's
            // position.
            this.Explode();
            this.Vanish();
        }

        #endregion Public Methods
    }
}
