/*
 * Base for planet-like bodies. A planet dies by queuing explosion debris in its SpawnList and then
 * marking itself Dead, and the star system adds the queued debris on its next spawn pass. A
 * collision destroys the planet only when its type is Asteroid.
 */
using System.Collections.Generic;

namespace CylaTro
{
    public abstract class PlanetModel : CelestialObject
    {
        public enum PlanetTypes
        {
            Star,
            Moon,
            Asteroid,
            Comet,
            EarthLike,
            GasGiant,
            Giant,
            SuperGiant,
            BlackHole,
            WhiteDwarf,
            Nebula,
            Pulsar,
            Wormhole,
            WhiteHole,
            Rift,
            DysonSphere
        }

        private PlanetTypes planetType;

        public PlanetTypes PlanetType
        {
            get { return planetType; }
            set { planetType = value; }
        }


        public PlanetModel(double theRadius)
        {
            // Going through the Radius setter also sets Diameter and RadiusSquared.
            Radius = theRadius;
        }

        public override void Die()
        {
            // Queues the debris, then sets the state to Dead; nothing here removes the planet from
            // the system's lists.
            Explode();
            Vanish();
        }

        public virtual void Explode()
        {

            List<CelestialObject> listOfDebri = ExplosionHelper.GetExplosionObjects(this,ExplosionHelper .ExplosionType .FireBall ,1,10,12);
            foreach (CelestialObject debri in listOfDebri)
            {
                SpawnList.Add(debri);
            }
        }

        public override void CollideWith(CelestialObject otherBody)
        {
            // check to see if otherBody collides with this object
            if (IsCollidingWith(otherBody))
            {
                // Every type other than Asteroid ignores the contact.
                switch (planetType)
                {
                    case PlanetTypes .Asteroid :
                        Die();
                        break;
                }
            }
        }
        
    }
}
