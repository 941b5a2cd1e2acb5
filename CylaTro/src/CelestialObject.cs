using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaTro
{
    /// <summary>
    /// Represents any object in the star system:
    /// Examples include stars, planets, asteroids, bullets, 
    /// comments, black holes, wormholes, particles, clouds
    /// </summary>
    public abstract class CelestialObject : DisplayableGameObject
    {
        #region Fields

        #region State
        private State state;
        #endregion

        #region Physics & Movement
        protected double distanceTravelledSquared;
        protected double timeAlive;
        private double x, y;
        private double deltaX, deltaY;
        private double radius;

        private double diameter;
        private double radiusSquared;

        public enum BulletCollisionResponseType
        {
            Kill,
            Absorb,
            KillSkim,
            Teleport
        }

        private BulletCollisionResponseType bulletCollisionResponse;

        protected double accelerationX, accelerationY;
        private double mass;

        
        #endregion

        private CelestialObject teleportTarget;
        /// <summary>
        /// The target that is teleported into when this object 
        /// collides with it and its response type is equal to 
        /// Teleport
        /// </summary>
        public CelestialObject TeleportTarget
        {
            get { return teleportTarget; }
            set { teleportTarget = value; }
        }

        private CelestialObject parent;
        /// <summary>
        /// The parent object is generally used as a refrence 
        /// to the object that has spawned this object or 
        /// some object that at this time would like to 
        /// remember what object spawned it.
        /// 
        /// 
        /// </summary>
        public CelestialObject Parent
        {
            get { return parent; }
            set { parent = value; }
        }
        /// <summary>
        /// These are the objects that were a result of this 
        /// object collidin with another object.
        /// 
        /// Add objects to this list and they will be spawned 
        /// (added to the StarSystem after the physics is 
        /// carried out.
        /// 
        /// At any time top spawn objects outside of the 
        /// CollideWith method, put the source object in 
        /// here, and it will be spawned on the next 
        /// physics update.
        /// </summary>
        public List<CelestialObject> SpawnList = new List<CelestialObject>();

        private double damageFactor;
        /// <summary>
        /// The amount by which incoming damage will
        /// be multiplied 
        /// </summary>
        public double DamageFactor
        {
            get { return damageFactor; }
            set { damageFactor = value; }
        }
        #endregion

        #region Health
        double health = 10;
        protected double Health
        {
            get { return health; }
            set { health = value; }
        }
        #region Physics

        /// <summary>
        /// A factor that is multiplied to the celestialObjects
        /// mass when calculating a the acceleration due
        /// to a force.
        /// 
        /// If the body is stationary this should be set to 
        ///HugeNumber
        /// </summary>
        private double inertialMassFactor = 1;
        #endregion

        /// <summary>
        /// The record of the closest distance to objects 
        /// that the bullet has been. 
        /// 
        /// 
        /// </summary>
        private Dictionary<CelestialObject, double> closestDistanceSquaredTo = new Dictionary<CelestialObject, double>();



        /// <summary>
        /// Shared scratch fields make every calculation that uses them unsafe to run on one object
        /// from more than one thread at a time.
        /// </summary>
        private double tempDist;
        private double tempDoubleX;
        private double tempDoubleY;
        private double tempDouble;
        private double tempDistanceSquared;
        private double tempDeltaX;
        private double tempDeltaY;
        #endregion

        #region Abstract methods

        public abstract void CollideWith(CelestialObject otherBody);

        public abstract void Die();

        public abstract BulletModel CreateBullet(BulletModel.BulletTypes type);
        public abstract ParticleModel CreateParticle(ParticleModel.ParticleTypes type);
        #endregion

        public enum State
        {
            Alive,
            Sleeping,
            Dead,

        }
        /// <summary>
        /// Create a celestialObject with a parent object. The 
        /// parent object is generally used as a refrence 
        /// to the object that has spawned this object or 
        /// some object that at this time would like to 
        /// remember what object spawned it.
        /// </summary>
        /// <param name="theParentObject"></param>
        public CelestialObject(CelestialObject theParentObject)
        {
            Parent = theParentObject;
        }
        public CelestialObject()
        {

        }

        #region Properties
        public State CurrentState
        {
            get { return state; }
            set { state = value; }
        }
        protected double X
        {
            get { return x; }
        }
        protected double Y
        {
            get { return y; }
        }
        public double DeltaX
        {
            get { return deltaX; }
            set { deltaX = value; }
        }
        public double DeltaY
        {
            get { return deltaY; }
            set { deltaY = value; }
        }
        public double Radius
        {
            get { return radius; }
            set
            {
                radius = value;
                // Diameter and the squared radius are cached, so Radius must always be written
                // through this setter.
                diameter = 2 * value;
                radiusSquared = value * value;
            }
        }
        public double Diameter
        {
            get { return diameter; }
        }

        public double RadiusSquared
        {
            get { return radiusSquared; }
        }
        public double Mass
        {
            get { return mass; }
            set { mass = value; }
        }

        public double InertialMassFactor
        {
            get { return inertialMassFactor; }
            set { inertialMassFactor = value; }
        }

        public BulletCollisionResponseType BulletCollisionResponse
        {
            get { return bulletCollisionResponse; }
            set { bulletCollisionResponse = value; }
        }
        #endregion

        #region Methods
        #region Position Methods
        public void TeleportTo(double newX, double newY)
        {
            x = newX;
            y = newY;
        }
        public void TeleportTo(CelestialObject cObj)
        {
            x = cObj.X;
            y = cObj.Y;
        }

        public void TeleportToTeleportTarget(CelestialObject cObj)
        {
            tempDeltaX = x - cObj.X;
            tempDeltaY = y - cObj.Y;

            tempDouble = Math.Atan2(tempDeltaY, tempDeltaX);
            // Adding pi turns the angle from cObj toward this object into the direction from this
            // object toward cObj, the way it was travelling.
            tempDouble += Math.PI; // give direction to target, ie delta from thing to collidee

            x = cObj.TeleportTarget.X;
            y = cObj.TeleportTarget.Y;
            // push bullet away from teleport, inside the planet
            tempDist = (cObj.TeleportTarget.Radius + this.Radius) + 1;
            TeleportRadially(tempDouble,tempDist);
        }

        #endregion

        #region Force Methods


        /// <summary>
        /// Clear the force accumulator for this object
        /// </summary>
        public void ClearAcceleration()
        {
            accelerationX = accelerationY = 0;
        }
        
        /// <summary>
        /// Add a force to this object. Each component is in past converted 
        /// to an acceleration by dividing by the mass of this obejct,
        /// and storing each component in the accumulators for 
        /// acceleration
        /// </summary>
        /// <param name="forceX">x-component of a force</param>
        /// <param name="forceY">y-component of a force</param>
        public void AddForce(double forceX, double forceY)
        {

            // Divides by mass times the factor, so a huge factor makes the body effectively
            // immovable. A mass of zero gives infinite acceleration.
            accelerationX += forceX / (mass*inertialMassFactor);
            accelerationY += forceY / (mass * inertialMassFactor);

        }
        /// <summary>
        /// Add the acceleration Due to the specifed celestial body
        /// </summary>
        /// <param name="otherBody">The celestial body we are experiencing is gravitational 
        /// affect with</param>
        public void AddAccelerationDueTo(CelestialObject otherBody)
        {

            // get deltaX and deltaY between this object and body
            tempDeltaX = otherBody.X - x;
            tempDeltaY = otherBody.Y - y;
            tempDistanceSquared = tempDeltaX * tempDeltaX + tempDeltaY * tempDeltaY;
            tempDouble = Math.Atan2(tempDeltaY, tempDeltaX);

            double accel = 0;
            // gravity is weaker inside planet
            if (tempDistanceSquared > otherBody.RadiusSquared)
            {
                // Divided by inertialMassFactor, as in AddForce, so a huge factor keeps the body
                // still.
                accel = Constants.Instance.G * otherBody.Mass / tempDistanceSquared / inertialMassFactor;
            }
            else
            {
                // Inside the body, acceleration falls with the square of the distance, so it is
                // zero at the centre and matches the outer value at the surface. At half the
                // radius it is a quarter of the surface value.
                accel = (tempDistanceSquared/otherBody.RadiusSquared) * 
                    Constants.Instance.G * otherBody.Mass / otherBody.RadiusSquared / inertialMassFactor;
            }

            accelerationX += accel * Math.Cos(tempDouble);
            accelerationY += accel * Math.Sin(tempDouble);

        }

        #endregion


        /// <summary>
        /// Returns a positive distance^2 from the current the CelestialObject 
        /// to x,y
        /// 
        /// actual distance is sqrt(dist^2)
        /// </summary>
        /// <param name="xPos"></param>
        /// <param name="yPos"></param>
        /// <returns></returns>
        public double GetDistanceSquaredTo(double xPos, double yPos)
        {
            tempDeltaX = xPos - x;
            tempDeltaY = yPos - y;
            tempDistanceSquared = tempDeltaX * tempDeltaX + tempDeltaY * tempDeltaY;
            return tempDistanceSquared;
        }

        /// <summary>
        /// Returns a possitive distance^2 from the current CelestialObject
        /// to the specified celestial ojbectdo not need to be sqrt'ed
        /// </summary>
        /// <param name="otherBody"></param>
        /// <returns></returns>
        public double GetDistanceSquaredTo(CelestialObject otherBody)
        {
            tempDeltaX = otherBody.X - x;
            tempDeltaY = otherBody.Y - y;
            tempDistanceSquared = tempDeltaX*tempDeltaX + tempDeltaY*tempDeltaY;
            return tempDistanceSquared;
        }

        /// <summary>
        /// Is this body colliding with (within) the specified body
        /// </summary>
        /// <param name="otherBody"></param>
        /// <returns></returns>
        public bool IsCollidingWith(CelestialObject otherBody)
        {
            return GetDistanceSquaredTo(otherBody) < 
                (otherBody.Radius + Radius)*(otherBody.Radius + Radius);
        }
        public bool IsFullContactWith(CelestialObject otherBody)
        {
            return GetDistanceSquaredTo(otherBody) <
                (otherBody.Radius ) * (otherBody.Radius );
        }

        public bool IsCollidingWith(CelestialObject otherBody, double minDistance)
        {
            return GetDistanceSquaredTo(otherBody) <
                (otherBody.Radius + Radius + minDistance) * (otherBody.Radius + Radius + minDistance);
        }
        /// <summary>
        /// Add velocity components to this object's delta
        /// </summary>
        /// <param name="xVel"></param>
        /// <param name="yVel"></param>
        public void AddVelocity(double xVel, double yVel)
        {
            deltaX += xVel;
            deltaY += yVel;
        }

        public void SetVelocity(double xVel, double yVel)
        {
            deltaX = xVel;
            deltaY = yVel;
        }
        /// <summary>
        /// Set the velocity on this body radially.
        /// 
        /// Also used to set the velocity of a bullet
        /// </summary>
        /// <param name="velocity">Velocity in units per second</param>
        public void SetVelocityRadial(double angle, double velocity)
        {
            tempDoubleX = velocity * Math.Cos(angle);
            tempDoubleY = velocity * Math.Sin(angle);

            SetVelocity(tempDoubleX,tempDoubleY);
        }

        public virtual double  Damage(double amount, CelestialObject causingObject, out  bool isKill)
        {
            // Death happens only once health drops below zero; reaching exactly zero still counts
            // as alive.
            Health -= amount * DamageFactor;
            isKill = false;
            if (Health < 0 )
            {
                Die();
                isKill = true;
            }
            return amount * DamageFactor ;
        }

        /// <summary>
        /// Make this Celestial object move to another point
        /// an a radial line (specified by angle) from its 
        /// current location.  Eg if you want to make it 
        /// teleport 10 units up this needs to occur 
        /// radially from its current location
        /// </summary>
        /// <param name="angle"></param>
        /// <param name="distance"></param>
        public void TeleportRadially(double angle, double distance)
        {
            tempDoubleX = X + distance * Math.Cos(angle);
            tempDoubleY = Y + distance * Math.Sin(angle);
            TeleportTo(tempDoubleX, tempDoubleY);

        }

        public void TeleportBy(double x, double y)
        {
            tempDoubleX = X + x;
            tempDoubleY = Y + y;
            TeleportTo(tempDoubleX, tempDoubleY);
        }

        public virtual void Vanish()
        {
            CurrentState = State.Dead;
        }
        public virtual void Sleep()
        {
            CurrentState = State.Sleeping;
        }
        /// <summary>
        /// Moves the object to a new position using the 
        /// deltaX, deltaY and the accelerationX and accelerationY 
        /// </summary>
        public virtual void Move()
        {
            // Semi-implicit Euler: velocity is updated first, and the new velocity is then used to
            // move the position.
            deltaX += accelerationX * Constants.Instance.TimeStep;
            deltaY += accelerationY * Constants.Instance.TimeStep;
            tempDoubleX = deltaX * Constants.Instance.TimeStep;
            tempDoubleY = deltaY*Constants.Instance.TimeStep;
            x += tempDoubleX;
            y += tempDoubleY;
            timeAlive += Constants.Instance.TimeStep;
         }
#endregion

        public Dictionary<CelestialObject, double> ClosestDistanceSquaredTo
        {
            get { return closestDistanceSquaredTo; }
        }

        public void UpdateClosestApproachSquared(CelestialObject otherBody)
        {
            // The first time an object is seen, its distance is stored as the starting minimum.
            if (!closestDistanceSquaredTo.ContainsKey(otherBody))
            {
                closestDistanceSquaredTo[otherBody] =
                    GetDistanceSquaredTo(otherBody);
            }
            else
            {
                tempDouble = GetDistanceSquaredTo(otherBody);

                if (tempDouble < closestDistanceSquaredTo[otherBody])
                {
                    closestDistanceSquaredTo[otherBody] = tempDouble;
                }
            }
        }

        public DummyCelestialObject GetDummyClone()
        {
            DummyCelestialObject o = new DummyCelestialObject(Radius );
            o.TeleportTo(this );
            return o;
        }
    }
}
