/*
 * Bullets record their start point when fired and throw a ring of debris particles from it. On
 * contact they act on the other body's BulletCollisionResponse: Kill damages the body and ends the
 * shot, KillSkim leaves the bullet untouched, and Teleport moves it. Damage dealt is sorted into
 * self, friendly or enemy totals in the bullet's own ShotStats. Die records time of flight, lets
 * the bullet explode, then sleeps or vanishes it. ApplyStats must come after Fire, because it
 * measures the end distance from the point Fire stored.
 */
namespace CylaTro
{
    public abstract class BulletModel : CelestialObject
    {
        /// <summary>
        /// Hop limit for teleports through a target; passing it kills the bullet. Random teleports
        /// also add to the count, but only a hop through a target checks it.
        /// </summary>
        public const int MaxTeleports = 30;
        private BulletTypes bulletType;

        /// <summary>
        /// Both constructors run InitialiseBullet, which sets this to 50, so the value here never
        /// survives construction.
        /// </summary>
        private double collisionDamage = 60.0;
        /// <summary>
        /// Placeholder start point until Fire stores the real one; ApplyStats measures from
        /// whatever is here.
        /// </summary>
        private double initialX = -99999;
        private double initialY = -99999;
        /// <summary>
        /// Subclasses may change this to set how many debris particles Fire emits.
        /// </summary>
        protected int particlesWhenFired = 10;
        /// <summary>
        /// Per-bullet record that collisions and Die fill in; ApplyStats hands it on to the shared
        /// Stats.
        /// </summary>
        private Stats.ShotStats shotStats = new Stats.ShotStats();

        public BulletModel()
        {
            InitialiseBullet();
        }


        public BulletModel(CelestialObject parent)
            : base(parent)
        {
            InitialiseBullet();
        }

        public BulletTypes BulletType
        {
            get { return bulletType; }
            set { bulletType = value; }
        }

        public double CollisionDamage
        {
            get { return collisionDamage; }
            set { collisionDamage = value; }
        }

        /// <summary>
        /// Shared defaults for both constructors: radius 0.5, health 20, damage 50, and a canon
        /// shell type that Explode and Die treat specially.
        /// </summary>
        private void InitialiseBullet()
        {
            this.Radius = 0.5;
            this.Health = 20.0;
            this.collisionDamage = 50.0;
            this.BulletType = BulletTypes.CanonShell;
        }

        /// <summary>
        /// Acts only while the bodies overlap, and any response not tested here does nothing.
        /// </summary>
        public override void CollideWith(CelestialObject otherBody)
        {
            if (IsCollidingWith(otherBody))
            {
                if (otherBody.BulletCollisionResponse == BulletCollisionResponseType.Kill)
                {
                    PerformBulletKill(otherBody);
                }
                else if (otherBody.BulletCollisionResponse == BulletCollisionResponseType.KillSkim)
                {
                    return;
                }
                else if (otherBody.BulletCollisionResponse == BulletCollisionResponseType.Teleport)
                {
                    if (otherBody.TeleportTarget != null)
                    {
                        this.TeleportToTeleportTarget(otherBody);
                        // Each hop through a target adds 1, so the limit of 30 is passed on the
                        // 31st hop.
                        this.shotStats.teleports++;

                        if (shotStats.teleports > MaxTeleports)
                        {
                            Die();
                        }
                    }
                    else
                    {
                        // With no target, each axis gets a random value from LinearRangeOfInt(0,
                        // 100), and the hop count is not checked.
                        this.TeleportTo(Randomizer.LinearRangeOfInt(0, 100), Randomizer.LinearRangeOfInt(0, 100));
                        this.shotStats.teleports++;
                    }
                }
            }
        }

        /// <summary>
        /// Damage returns the amount dealt and reports whether the body died. Stats are kept only
        /// when both the target and this bullet's Parent are ships, but the bullet dies in every
        /// case.
        /// </summary>
        private void PerformBulletKill(CelestialObject otherBody)
        {
            bool died;
            var theDamage = otherBody.Damage(this.collisionDamage, this, out died);
            if ((otherBody is ShipModel))
            {
                if (Parent is ShipModel)
                {
                    if (otherBody == Parent)
                    {
                        this.shotStats.selfDamage += theDamage;
                        this.shotStats.numberOfSelfHits++;
                        this.shotStats.numberOfSelfKills += (died ? 1 : 0);
                    }
                    else if (((ShipModel)otherBody).OwningPlayer == ((ShipModel)Parent).OwningPlayer)
                    {
                        this.shotStats.friendlyDamage += theDamage;
                        this.shotStats.numberOfFriendlyFireHits++;
                        this.shotStats.numberOfFriendlyFireKills += (died ? 1 : 0);
                    }
                    else
                    {
                        this.shotStats.enemyDamage += theDamage;
                        this.shotStats.numberOfHits++;
                        this.shotStats.numberOfKills += (died ? 1 : 0);
                    }
                }
            }
            Die();
        }

        /// <summary>
        /// Virtual: the base version adds fragments to SpawnList only for canon shells, and other
        /// types spawn nothing.
        /// </summary>
        public virtual void Explode()
        {
            if (BulletType == BulletTypes.CanonShell)
            {
                var explodedCountModel =
                    ExplosionHelper.GetExplosionObjects(this, ExplosionHelper.ExplosionType.Pop, 1.0, 10.0, 12);
                foreach (var explodedModel in explodedCountModel)
                {
                    this.SpawnList.Add(explodedModel);
                }
            }
        }

        /// <summary>
        /// Stores time of flight before exploding, so the record is complete before ApplyStats
        /// reads it.
        /// </summary>
        public override void Die()
        {
            this.shotStats.timeOfFlight = timeAlive;
            this.Explode();

            if (BulletType == BulletTypes.CanonShell)
            {
                this.Sleep();
            }
            else
            {
                this.Vanish();
            }
        }

        /// <summary>
        /// The loop reads listOfAngles by particle index, so the list must hold at least
        /// particlesWhenFired angles.
        /// </summary>
        public void Fire()
        {
            // The shot's start, from which ApplyStats measures its end distance.
            initialX = X;
            initialY = Y;

            var deltaBulletSpeed = 5.0;
            var bulletSize = 0.3;

            var listOfAngles = GeomHelper.GetUnevenDistributionOfAngles(particlesWhenFired);

            for (var particleCount = 0; particleCount < particlesWhenFired; particleCount++)
            {
                var newPart = this.CreateParticle(ParticleModel.ParticleTypes.Debris);
                newPart.ParticleType = ParticleModel.ParticleTypes.Debris;

                // Puts the particle on the bullet's position before the radial move below sets it
                // out from there.
                newPart.TeleportTo(this);
                newPart.Radius = Randomizer.LinearDouble(bulletSize, bulletSize / 2.0);
                newPart.InertialMassFactor = 15.0;
                newPart.LifetimeLeft = Randomizer.LinearRangeDouble(0, 20);

                // Places each particle just outside the bullet. With the default radius of 0.5 and
                // a particle radius of 0.2, the offset is 0.5 + 0.22 = 0.72, leaving a gap of 0.02
                // beyond touching.
                newPart.TeleportRadially(listOfAngles[particleCount], this.Radius + (newPart.Radius * 1.1));

                var expSpeed = Randomizer.LinearDouble(deltaBulletSpeed, deltaBulletSpeed * 0.8);
                newPart.SetVelocityRadial(listOfAngles[particleCount], expSpeed);
                // Adds 90% of the bullet's velocity, so the debris travels on roughly with the
                // shot.
                newPart.AddVelocity(DeltaX * 0.9, DeltaY * 0.9);

                SpawnList.Add(newPart);
            }
        }

        /// <summary>
        /// A null Parent gives playerId -1 and leaves player unset. Any other Parent must be a
        /// ShipModel, or the cast throws. ShotStats is a struct, so UpdateForShot keeps a copy, and
        /// each call adds one more record.
        /// </summary>
        public void ApplyStats(ref Stats theStats)
        {
            this.shotStats.endDistance = GetDistanceSquaredTo(initialX, initialY);
            if (Parent == null)
                this.shotStats.playerId = -1;
            else
            {
                this.shotStats.playerId = ((ShipModel)Parent).OwningPlayer.Id;
                this.shotStats.player = ((ShipModel) Parent).OwningPlayer;
            }
            theStats.UpdateForShot(shotStats);
        }

        /// <summary>
        /// In this file only CanonShell gets its own handling: it explodes and then sleeps rather
        /// than vanishes.
        /// </summary>
        public enum BulletTypes
        {
            CanonShell,
            MGRound,
            Missile,
            Rocket,
            Plasma,
            GaussNeedle,
            Fireball,
            Blast
        };
    }
}
