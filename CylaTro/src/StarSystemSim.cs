/*
 * Builds a copy of a star system that draws nothing. The constructor recreates each planet and
 * ship through the Sim factories and copies mass, position, radius, inertial mass factor and
 * damage factor, plus the type for planets and the name and owner for ships. Bullets and particles
 * of the source are not carried over, so the copy starts with those lists empty.
 */
namespace CylaTro
{
   public  class StarSystemSim : StarSystemModel 
    {

        public StarSystemSim(StarSystemModel model)
        {
           // Sets the size fields directly; the boundary goes through the SystemBoundaryRadius
           // setter, so systemBoundaryRadiusSquared follows it.
           systemHeight =  model.SystemHeight;
           systemWidth = model.SystemWidth;
            SystemBoundaryRadius = model.SystemBoundaryRadius;

            foreach (PlanetModel planet in model.Planets)
            {
                // PlanetType is assigned below from the source planet.
                PlanetModel newPlanet = CreatePlanet(planet.Radius, planet.PlanetType);
                newPlanet.Mass = planet.Mass;
                newPlanet.TeleportTo(planet);
                // Radius is set again through its setter, which also refreshes Diameter and
                // RadiusSquared.
                newPlanet.Radius = planet.Radius;
                newPlanet.PlanetType = planet.PlanetType;
                newPlanet.InertialMassFactor = planet.InertialMassFactor ;
                newPlanet.DamageFactor = planet.DamageFactor ;
                Planets.Add(newPlanet);
            }

            foreach (ShipModel ship in model.Ships)
            {
                // Ships get the same fields as planets apart from the type, plus DisplayName.
                ShipModel newShip = CreateShip(ship.Radius,ship.OwningPlayer );
                newShip.Mass = ship.Mass;
                newShip.TeleportTo(ship);
                newShip.Radius = ship.Radius;
                newShip.InertialMassFactor = ship.InertialMassFactor;
                
                newShip.DamageFactor = ship.DamageFactor ;
                newShip.DisplayName = ship.DisplayName;
                Ships.Add(newShip);
            }

        }


        public override BulletModel CreateBullet()
        {
            return  new BulletSim();
        }
        public override ParticleModel CreateParticle()
        {
            return new ParticleSim();
        }

        public override PlanetModel  CreatePlanet(double radius, PlanetModel.PlanetTypes typeToMake)
        {
            return new PlanetSim(radius);
        }
        public override ShipModel CreateShip(double radius, Player owningPlayer)
        {
            return new ShipSim(radius, owningPlayer);
        }






       /// <summary>
       /// Both drawing methods are empty, so copies can be stepped without drawing anything.
       /// </summary>
       public override void Clear(GameCanvasBase gc)
       {
       }

       public override void Display(GameCanvasBase gameCanvas)
       {
       }
    }
}
