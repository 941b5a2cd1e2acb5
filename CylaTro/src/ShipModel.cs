/*
 * An abstract ship body that owns a firing solution and a player, and turns that solution into
 * bullets. CreateBullets asks the subclass's CreateBullet for a shell, places it just outside the
 * hull along the aim direction and gives it a speed of power times
 * Constants.PowerConversionFactor; a Hyperspace action yields an empty array. Dying queues
 * fireball shrapnel from ExplosionHelper on SpawnList and then vanishes. Each construction takes
 * the next value of the shared static IdCounter.
 */
using System;
using System.Collections.Generic;

namespace CylaTro
{
    /// <summary>
    /// a ship that fires bullets, explodes when it dies,
    /// and can display its current firing solution.
    /// </summary>
    public abstract class ShipModel : CelestialObject
    {
        /// <summary>
        /// Shared by all ships, so every construction, including the AI's ShipSim copies, advances
        /// it.
        /// </summary>
        public static int IdCounter = 1;
        public int Id;   //a unique integer per ship needed for Spawning code
        private string displayName;                        	// player's name
        private FiringSolution currentFiringSolution;      	// the angle and magnitude for the shot
        private Player owningPlayer;
        private bool isShowingFiringSolution;      	// shows the engine's best idea for the shot

        #region Public Members
        public FiringSolution CurrentFiringSolution
        {
            get { return this.currentFiringSolution; }
            set { this.currentFiringSolution = value; }
        }

        public Player OwningPlayer
        {
            get { return owningPlayer; }
            set { owningPlayer = value; }
        }

        public string DisplayName
        {
            get { return this.displayName; }
            set { this.displayName = value; }
        }

        public bool IsShowingFiringSolution
        {
            get { return this.isShowingFiringSolution; }
            set { this.isShowingFiringSolution = value; }
        }
        #endregion Public Members

        #region Abstract Methods

        public abstract void DisplayFiringSolution(GameCanvasBase targetDisplay);

        #endregion Abstract Methods

        #region Public Methods

        public ShipModel(double theRadius,Player theOwningPlayer)
        {
            this.owningPlayer = theOwningPlayer;
            this.Radius = theRadius;
            DamageFactor = 1;
            // Gives each ship its own FiringSolution, so CurrentFiringSolution is set before any
            // aim is chosen.
            currentFiringSolution = new FiringSolution();

            // Post-increment: the first ship gets Id 1 and the counter moves on to 2.
            this.Id = IdCounter++;
        }

        /// <summary>
        /// creates and fires a new bullet object
        /// </summary>
        public BulletModel[] CreateBullets()
        {
            if (this.CurrentFiringSolution.ChosenAction == FiringSolution.Action.Hyperspace)
            {
                return new BulletModel[0];//not really targetting!
            }
            else
            {
                BulletModel bullet = this.CreateBullet(BulletModel.BulletTypes.CanonShell);
                bullet.BulletType = BulletModel.BulletTypes.CanonShell;
                bullet.Parent = this;
                // The shell starts 1.1 times the sum of both radii from the centre, so it clears
                // the hull; with ship radius 6 and bullet radius 1 that is 7.7. Angle divided by
                // GeomHelper.FullCircleDeg and multiplied by 2 × 3.14159 gives radians, with cos
                // feeding x and sin feeding y.
                double xDisplacement = (this.Radius + bullet.Radius) * 1.1 * Math.Cos(this.CurrentFiringSolution.Angle / GeomHelper.FullCircleDeg * 2 * 3.14159);
                double yDisplacement = (this.Radius + bullet.Radius) * 1.1 * Math.Sin(this.CurrentFiringSolution.Angle / GeomHelper.FullCircleDeg * 2 * 3.14159);
                bullet.TeleportTo(this.X + xDisplacement, this.Y + yDisplacement);
                // Speed is PowerConversionFactor × Power, in the same direction as the offset;
                // with the default factor of 0.1 and power 50, the speed is 5.
                double xVelocity = Constants.Instance.PowerConversionFactor * this.CurrentFiringSolution.Power * Math.Cos(this.CurrentFiringSolution.Angle / GeomHelper.FullCircleDeg * 2 * 3.14159);
                double yVelocity = Constants.Instance.PowerConversionFactor * this.CurrentFiringSolution.Power * Math.Sin(this.CurrentFiringSolution.Angle / GeomHelper.FullCircleDeg * 2 * 3.14159);
                bullet.SetVelocity(xVelocity, yVelocity);
                bullet.Fire();
                return new BulletModel[] { bullet };
            }
        }

        /// <summary>
        /// Die()
        /// </summary>
        public override void Die()
        {
            // Explode runs first, so the shrapnel is queued before the ship vanishes.
            this.Explode();
            this.Vanish();
        }

        /// <summary>
        /// Explode()
        /// </summary>
        public virtual void Explode()
        {
            List<CelestialObject> shrapnel = ExplosionHelper.GetExplosionObjects(this, ExplosionHelper.ExplosionType.FireBall, 1, 20, 12);
            // Shrapnel is added to SpawnList rather than returned.
            foreach (CelestialObject shrap in shrapnel) { this.SpawnList.Add(shrap); }
        }

        /// <summary>
        /// CollideWith
        /// </summary>
        public override void CollideWith(CelestialObject otherBody)
        {
            if (this.IsCollidingWith(otherBody))
            {
            }
        }
        #endregion Public Methods
    }
}
