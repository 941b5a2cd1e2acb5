/*
 * Holds the level's planets, bullets, particles and ships and runs their simulation. Generation
 * can rebuild the players, gives each player its ships, lets Scenario.BuildSystem add the planets
 * and then scatters the ships into free space. Each DoItteration applies gravity from planets,
 * moves bodies and runs bullet collisions. Objects that queue children in their SpawnList are
 * added to the matching list by SpawnChildren or SpawnChildParticles. Concrete subclasses choose
 * the object types through the abstract Create methods, and GenerateCopy builds a StarSystemSim
 * from the current state.
 */
using System;
using System.Collections.Generic;

namespace CylaTro
{
    /// <summary>
    /// Represents a star system of the game.
    /// 
    /// 
    ///   
    /// Used to contain all the game object that are die with 
    /// the level.  Should only contain non-player objects.
    /// 
    /// </summary>
    public abstract class StarSystemModel : DisplayableGameObject
    {
        public const double SystemSize = 200;

        protected GameModel game;
        // -------------- private values
        // containers
        protected List<PlanetModel> planets = new List<PlanetModel>();
        protected List<BulletModel> bullets = new List<BulletModel>();
        private List<ParticleModel> particles = new List<ParticleModel>();
        protected List<ShipModel> ships = new List<ShipModel>();

        protected double systemWidth;
        protected double systemHeight;

        // the distance past the system width that projectiles 
        // may cross before removal
        protected double systemBoundaryRadius = 300;
        /// <summary>
        /// Starts as the square of the default boundary of 300.
        /// </summary>
        protected double systemBoundaryRadiusSquared = 300 * 300;

        /// <summary>
        /// Clearance that the placement methods use for anything that is not a ship, both from
        /// ships and from planets.
        /// </summary>
        private double minDistance = 5;
        /// <summary>
        /// Gap required between ships when a ship is placed, before the placement loop starts
        /// relaxing it.
        /// </summary>
        private double minShipShipDistance = 75;

        public StarSystemModel()
        {

        }

        /// <summary>
        /// Keeps the current players and only rebuilds their ships and the planets.
        /// </summary>
        public void GenerateFromGameSettingsWithExistingPlayers(GameSettings settingsToUse, GameModel theGame)
        {
            game = theGame;
            PlaceShipsAndPlanets(settingsToUse, theGame);
        }
        public void GenerateFromGameSettings(GameSettings settingsToUse, GameModel theGame)
        {
            // The game field is set before CreatePlayers, which creates the players through it.
            game = theGame;
            CreatePlayers(settingsToUse, theGame);
            PlaceShipsAndPlanets(settingsToUse, theGame);
        }

        private void CreatePlayers(GameSettings settingsToUse, GameModel theGame)
        {
            theGame.Players.Clear();
            // Players are numbered from 1, and those beyond NumberOfHumans become CPU players;
            // e.g. 4 players with 2 humans make players 3 and 4 computer controlled at
            // CpuSkillLevel.
            for (int i = 0; i < settingsToUse.NumberOfPlayers; i++)
            {

                Player player = game.CreateNewPlayer("Player " + (i + 1),i);
                if (i + 1 > settingsToUse.NumberOfHumans)
                {
                    player.IsHuman = false;
                    player.AiLevel = settingsToUse.CpuSkillLevel;
                }
            }
        }

        private void PlaceShipsAndPlanets(GameSettings settingsToUse, GameModel theGame)
        {
           

            foreach (Player player in theGame.Players)
            {
                // Only the player's own list is emptied here; CreateShipForPlayer adds each new
                // ship to both that list and the system's ships list.
                player.Ships.Clear();
                for (int i = 0; i < settingsToUse.NumberOfShipsPerPlayer; i++)
                {
                    string name = "Ship " + (i + 1);
                    CreateShipForPlayer(player, name, settingsToUse.StationSize);
                    theGame.UpdateGui("SystemSetup");
                }

            }

            // Ships are placed after the scenario builds the planets, so the free-space test can
            // keep them clear of those planets.
            Scenario.BuildSystem(settingsToUse.Scenario, settingsToUse, this);

            foreach (ShipModel ship in Ships)
            {
                // With avoidCurrentPosition false, a ship's starting point is not ruled out.
                MoveToRandomFreeSpace(ship, false);
            }
        }


        


        /// <summary>
        /// Tries up to NAttemptsToPlace random positions and returns true at the first one
        /// accepted. If none is accepted, the thing stays at the last position tried and false is
        /// returned. Ships are drawn at least one diameter inside the system edges, other objects
        /// up to one diameter outside them.
        /// </summary>
        public virtual bool MoveToRandomFreeSpace(CelestialObject thing, bool avoidCurrentPosition)
        {
            bool found = false;



            // A plain distance. The planet test below uses minThingPlanetDistance, so after 50
            // attempts it relaxes too.
            double minPlanetShipDistance = 1;

            double minThingThingDistance;
            double minThingPlanetDistance;

            // Ships keep 75 units from other ships but only 1 unit from planets; other objects
            // keep 5 units from both.
            if (thing is ShipModel)
            {
                minThingThingDistance = minShipShipDistance;
                minThingPlanetDistance = minPlanetShipDistance;
            }
            else
            {
                minThingThingDistance = minDistance;
                minThingPlanetDistance = minDistance;
            }


            // Snapshot of the starting position, so a candidate can be rejected for being too
            // close to where the thing already is.
            DummyCelestialObject dummy = thing.GetDummyClone();
            bool isShip = thing is ShipModel;
            double Y;
            double X;
            double shipMargin = 5;

            for (int j = 0; j < NAttemptsToPlace; j++)
            {
                if (isShip)
                {
                    Y = Randomizer.LinearRangeDouble(thing.Diameter, SystemHeight - thing.Diameter - shipMargin);
                    X = Randomizer.LinearRangeDouble(thing.Diameter, SystemWidth - thing.Diameter);
                }
                else
                {
                    Y = Randomizer.LinearRangeDouble(-thing.Diameter, SystemHeight + thing.Diameter);
                    X = Randomizer.LinearRangeDouble(-thing.Diameter, SystemWidth + thing.Diameter);
                }
                thing.TeleportTo(X, Y);

                double distance = thing.GetDistanceSquaredTo(SystemWidth / 2, SystemHeight / 2);

                // Accepts points inside the circle whose squared radius is SystemHeight²/2 plus
                // the thing's RadiusSquared. E.g. a height of 200 and a radius of 10 give 20000 +
                // 100 = 20100, about 141.8 units from the centre. Both terms use SystemHeight.
                if (distance < (SystemHeight * SystemHeight / 4) + (SystemHeight * SystemHeight / 4) + thing.RadiusSquared)
                {
                    if (!avoidCurrentPosition || thing.GetDistanceSquaredTo(dummy) > minThingThingDistance * minThingThingDistance)
                    {
                        // IsCollidingWith adds the clearance to both radii. So a ship of radius 5
                        // beside a planet of radius 20, with the 1-unit planet clearance, needs
                        // its centre at least 26 units away.
                        if (!TestForCollisionWithPlanets(thing, minThingPlanetDistance)
                            && !TestForCollisionWithShips(thing, minThingThingDistance))
                        {
                            found = true;
                            break;
                        }
                    }
                }

                // From the 52nd attempt on, each failure shrinks both clearances by 5%; e.g. the
                // ship gap of 75 falls to 71.25 after one such step.
                if (j > 50)
                {
                    minThingThingDistance *= 0.95;
                    minThingPlanetDistance *= 0.95;
                }

                if (j > 100)
                {
                    // After the 101st attempt, a thing that is not a ship shrinks itself on each
                    // failure: radius by 5% and mass by 0.95^1.5, about 7.4%. Ships keep their
                    // size.
                    if (!(thing is ShipModel))
                    {
                        thing.Radius *= 0.95;
                        thing.Mass *= Math.Pow(0.95, 1.5);
                    }
                }

                // After the 151st attempt, the largest planet shrinks the same way on each failure
                // to make room, and the first one in the list wins a tie. This changes the
                // system's planets even if the placement still fails.
                if (j > 150 && Planets.Count > 0)
                {
                    // reduce size of biggest planet
                    PlanetModel biggest = Planets[0];
                    foreach (PlanetModel p in Planets)
                    {
                        if (p.Radius > biggest.Radius)
                        {
                            biggest = p;
                        }
                    }

                    biggest.Radius *= 0.95;
                    biggest.Mass *= Math.Pow(0.95,1.5);
                }
            }

            return found;



        }

        /// <summary>
        /// Upper limit on attempts, shared by all three placement methods; the relaxation points at
        /// 50, 100 and 150 all fall inside it.
        /// </summary>
        private int NAttemptsToPlace = 200;

        /// <summary>
        /// Same search as MoveToRandomFreeSpace, except that the new point must always lie farther
        /// than the thing-thing clearance from the starting point, and no planet is ever shrunk.
        /// </summary>
        public virtual bool Hyperspace(CelestialObject thing)
        {
            bool found = false;


            double minPlanetShipDistance = 1;

            double minThingThingDistance;
            double minThingPlanetDistance;

            if (thing is ShipModel)
            {
                minThingThingDistance = minShipShipDistance;
                minThingPlanetDistance = minPlanetShipDistance;
            }
            else
            {
                minThingThingDistance = minDistance;
                minThingPlanetDistance = minDistance;
            }


            DummyCelestialObject dummy = thing.GetDummyClone();
            bool isShip = thing is ShipModel;
            double Y;
            double X;
            double shipMargin = 5;

            for (int j = 0; j < NAttemptsToPlace; j++)
            {
                if (isShip)
                {
                    Y = Randomizer.LinearRangeDouble(thing.Diameter, SystemHeight - thing.Diameter - shipMargin);
                    X = Randomizer.LinearRangeDouble(thing.Diameter, SystemWidth - thing.Diameter);
                }
                else
                {
                    Y = Randomizer.LinearRangeDouble(-thing.Diameter, SystemHeight + thing.Diameter);
                    X = Randomizer.LinearRangeDouble(-thing.Diameter, SystemWidth + thing.Diameter);
                }
                thing.TeleportTo(X, Y);

                double distance = thing.GetDistanceSquaredTo(SystemWidth / 2, SystemHeight / 2);

                if (distance < (SystemHeight * SystemHeight / 4) + (SystemHeight * SystemHeight / 4) + thing.RadiusSquared)
                {
                    // There is no avoidCurrentPosition switch here; a ship must jump more than 75
                    // units, or less once the clearances relax.
                    if (thing.GetDistanceSquaredTo(dummy) > minThingThingDistance * minThingThingDistance)
                    {
                        if (!TestForCollisionWithPlanets(thing, minThingPlanetDistance)
                            && !TestForCollisionWithShips(thing, minThingThingDistance))
                        {
                            found = true;
                            break;
                        }
                    }
                }

                if (j > 50)
                {
                    minThingThingDistance *= 0.95;
                    minThingPlanetDistance *= 0.95;
                }

                if (j > 100)
                {
                    if (!(thing is ShipModel))
                    {
                        thing.Radius *= 0.95;
                        thing.Mass *= Math.Pow(0.95, 1.5);
                    }
                }

            }

            return found;



        }

        /// <summary>
        /// Like MoveToRandomFreeSpace without the planet shrinking, except that every object is
        /// drawn from the inner ship range, so nothing can start outside the system edges.
        /// </summary>
        public virtual bool MoveToRandomFreeSpaceCentral(CelestialObject thing, bool avoidCurrentPosition)
        {
            bool found = false;



            double minPlanetShipDistance = 1;

            double minThingThingDistance;
            double minThingPlanetDistance;

            if (thing is ShipModel)
            {
                minThingThingDistance = minShipShipDistance;
                minThingPlanetDistance = minPlanetShipDistance;
            }
            else
            {
                minThingThingDistance = minDistance;
                minThingPlanetDistance = minDistance;
            }


            DummyCelestialObject dummy = thing.GetDummyClone();
            // Fixed to true so every object uses the inner sampling range; the clearance distances
            // still depend on whether the thing is a ship.
            bool isShip = true;
            double Y;
            double X;
            double shipMargin = 5;

            for (int j = 0; j < NAttemptsToPlace; j++)
            {
                if (isShip)
                {
                    Y = Randomizer.LinearRangeDouble(thing.Diameter, SystemHeight - thing.Diameter - shipMargin);
                    X = Randomizer.LinearRangeDouble(thing.Diameter, SystemWidth - thing.Diameter);
                }
                else
                {
                    Y = Randomizer.LinearRangeDouble(-thing.Diameter, SystemHeight + thing.Diameter);
                    X = Randomizer.LinearRangeDouble(-thing.Diameter, SystemWidth + thing.Diameter);
                }
                thing.TeleportTo(X, Y);

                double distance = thing.GetDistanceSquaredTo(SystemWidth / 2, SystemHeight / 2);

                if (distance < (SystemHeight * SystemHeight / 4) + (SystemHeight * SystemHeight / 4) + thing.RadiusSquared)
                {
                    if (!avoidCurrentPosition || thing.GetDistanceSquaredTo(dummy) > minThingThingDistance * minThingThingDistance)
                    {
                        if (!TestForCollisionWithPlanets(thing, minThingPlanetDistance)
                            && !TestForCollisionWithShips(thing, minThingThingDistance))
                        {
                            found = true;
                            break;
                        }
                    }
                }

                if (j > 50)
                {
                    minThingThingDistance *= 0.95;
                    minThingPlanetDistance *= 0.95;
                }

                if (j > 100)
                {
                    if (!(thing is ShipModel))
                    {
                        thing.Radius *= 0.95;
                        thing.Mass *= Math.Pow(0.95, 1.5);
                    }
                }

            }

            return found;



        }

        /// <summary>
        /// Returns true when the thing overlaps any ship once minDistance is added to both radii.
        /// The thing itself is skipped, so a ship already in the list does not block its own
        /// placement.
        /// </summary>
        private bool TestForCollisionWithShips(CelestialObject thing, double minDistance)
        {
            foreach (CelestialObject o in this.Ships)
            {
                if (thing.IsCollidingWith(o, minDistance))
                {
                    if (thing != o)
                        return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Same test against planets; a planet that is being placed is skipped in the same way.
        /// </summary>
        private bool TestForCollisionWithPlanets(CelestialObject thing, double minDistance)
        {
            foreach (CelestialObject o in this.Planets)
            {
                if (thing.IsCollidingWith(o, minDistance))
                {
                    if (thing != o)
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The subclass's CreateShip decides the concrete ship type; the ship is added to the
        /// system and then to the owning player.
        /// </summary>
        private ShipModel CreateShipForPlayer(Player thisPlayer, string shipName, double radius)
        {
            // ship is acutal ship that can fire and be hit
            ShipModel ship = CreateShip(radius, thisPlayer);

            ship.DisplayName = shipName;
            ships.Add(ship);
            thisPlayer.AddShip(ship);
            return ship;
        }
        public abstract BulletModel CreateBullet();
        public abstract ParticleModel CreateParticle();

        public abstract ShipModel CreateShip(double radius, Player owningPlayer);
        public abstract PlanetModel CreatePlanet(
            double radius, PlanetModel.PlanetTypes typeToMake);

        public List<ParticleModel> Particles
        {
            get { return particles; }
            set { particles = value; }
        }

        public List<BulletModel> Bullets
        {
            get { return bullets; }
            set { bullets = value; }
        }
        public List<ShipModel> Ships
        {
            get { return ships; }
        }
        public List<PlanetModel> Planets
        {
            get { return planets; }
        }
        
        public double SystemWidth
        {
            get { return systemWidth; }
        }
        public double SystemBoundaryRadius
        {
            get { return systemBoundaryRadius; }
            // Keeps SystemBoundaryRadiusSquared in step with the radius.
            set { systemBoundaryRadius = value;
            systemBoundaryRadiusSquared = value * value;
            }
        }
        public double SystemBoundaryRadiusSquared
        {
            get { return systemBoundaryRadiusSquared; }
        }
        public double SystemHeight
        {
            get { return systemHeight; }
        }

        public void AddBullet(BulletModel bullet)
        {

            bullets.Add(bullet);

        }
        public void AddParticle(ParticleModel particle)
        {
            particles.Add(particle);
        }
        /// <summary>
        /// Scratch list reused by both spawn passes; each pass clears it first.
        /// </summary>
        List<CelestialObject> masterSpawnList = new List<CelestialObject>();
        /// <summary>
        /// Adds the objects queued in the spawn lists of the
        /// planets, ships and bullets to the system
        /// </summary>
        public void SpawnChildren()
        {
            // Children are gathered before any is spawned, because Spawn adds to the same planets,
            // ships and bullets lists being looped over, and changing a List inside foreach throws
            // InvalidOperationException. Each source's SpawnList is emptied so nothing is added
            // twice.
            masterSpawnList.Clear();
            foreach (PlanetModel p in planets)
            {
                foreach (CelestialObject co in p.SpawnList)
                {
                    masterSpawnList.Add(co);
                }
                p.SpawnList.Clear();
            }

            foreach (ShipModel p in ships)
            {
                foreach (CelestialObject co in p.SpawnList)
                {
                    masterSpawnList.Add(co);
                }
                p.SpawnList.Clear();
            }

            foreach (BulletModel p in bullets)
            {
                foreach (CelestialObject co in p.SpawnList)
                {
                    masterSpawnList.Add(co);
                }
                p.SpawnList.Clear();
            }

            foreach (CelestialObject co in masterSpawnList)
            {
                Spawn(co);
            }
        }

        /// <summary>
        /// Particles' children are drained in a separate pass; SpawnChildren does not touch
        /// particle spawn lists.
        /// </summary>
        internal void SpawnChildParticles()
        {
            masterSpawnList.Clear();

            foreach (ParticleModel p in particles)
            {
                foreach (CelestialObject co in p.SpawnList)
                {
                    masterSpawnList.Add(co);
                }
                p.SpawnList.Clear();
            }
            foreach (CelestialObject co in masterSpawnList)
            {
                Spawn(co);
            }
        }

        /// <summary>
        /// Sends an object to the list for its type. Any other type throws, and objects spawned
        /// earlier in the same pass stay in place.
        /// </summary>
        private void Spawn(CelestialObject obj)
        {
            if (obj is BulletModel)
            {
                bullets.Add((BulletModel)obj);
            }
            else if (obj is ParticleModel)
            {
                particles.Add((ParticleModel)obj);
            }
            else if (obj is PlanetModel)
            {
                planets.Add((PlanetModel)obj);
            }
            else if (obj is ShipModel)
            {
                ships.Add((ShipModel)obj);
            }
            else
            {
                throw new ArgumentException("Unreconised celestial object type:" + obj.ToString());
            }
        }


        /// <summary>
        /// Draws planets, then ships, then bullets, then particles.
        /// </summary>
        public override void Display(GameCanvasBase gameCanvas)
        {
            foreach (PlanetModel planet in planets)
            {
                planet.Display(gameCanvas);
            }

            foreach (ShipModel ship in ships)
            {
                ship.Display(gameCanvas);
            }

            foreach (BulletModel bullet in bullets)
            {
                bullet.Display(gameCanvas);
            }
            foreach (ParticleModel particle in particles)
            {
                particle.Display(gameCanvas);
            }
        }

        internal void DisplayBullets(GameCanvasBase gameCanvas)
        {
            
            foreach (BulletModel bullet in bullets)
            {
                bullet.Display(gameCanvas);
            }
        }

        internal void DisplayShips(GameCanvasBase gameCanvas)
        {
            foreach (ShipModel ship in ships)
            {
                ship.Display(gameCanvas);
            }
        }

        internal void DisplayPlanets(GameCanvasBase gameCanvas)
        {
            foreach (PlanetModel planet in planets)
            {
                planet.Display(gameCanvas);
            }
        }

        internal void DisplayParticles(GameCanvasBase gameCanvas)
        {
            foreach (ParticleModel particle in particles)
            {
                particle.Display(gameCanvas);
            }
        }

        /// <summary>
        /// Returns a StarSystemSim built from this system's size, boundary, planets and ships.
        /// </summary>
        public StarSystemModel GenerateCopy(double accuracy)
        {
            return new StarSystemSim(this);
        }

        public void DoItteration(bool doPlanetsMove)
        {
            

            // set the accelration
            foreach (CelestialObject bullet in Bullets)
            {
                // Only Alive bullets are updated; sleeping and dead ones keep their old
                // acceleration and position.
                if ( bullet.CurrentState == CelestialObject .State .Alive )
                {
                    // Clearing first makes the acceleration hold only this step's pull, because
                    // AddAccelerationDueTo adds onto whatever is stored.
                    bullet.ClearAcceleration();
                    foreach (CelestialObject planet in Planets)
                    {
                        // Bullets are pulled only by planets, and they use the planet positions
                        // from before the planets move below.
                        bullet.AddAccelerationDueTo(planet);
                    }
                }
            }

            if (doPlanetsMove )
            {
                // Every planet's acceleration is computed before any planet moves, so each planet
                // sees the others at the same positions.
                foreach (CelestialObject planet1 in Planets)
                {
                    planet1.ClearAcceleration();
                    foreach (CelestialObject planet2 in Planets)
                    {
                        if (planet1 != planet2)
                        {
                            planet1.AddAccelerationDueTo(planet2);
                        }
                    }
                }

                // move planets
                foreach (CelestialObject planet in Planets)
                {
                    planet.Move();
                }
            }

            // move the bullets
            foreach (CelestialObject bullet in Bullets)
            {
                if (bullet.CurrentState == CelestialObject.State.Alive)
                {
                    bullet.Move();
                }
            }

            // collide with planets
            foreach (CelestialObject bullet in Bullets)
            {
                // Collisions run after moving, so they use the new positions.
                if (bullet.CurrentState == CelestialObject.State.Alive)
                {
                    foreach (CelestialObject planet in Planets)
                    {

                        bullet.CollideWith(planet);

                    }
                }
            }

            // collide with ship
            foreach (CelestialObject bullet in Bullets)
            {
                // The state is checked again here, so a bullet that is no longer Alive after the
                // planet pass is not tested against ships.
                if (bullet.CurrentState == CelestialObject.State.Alive)
                {
                    foreach (CelestialObject ship in Ships)
                    {
                        bullet.CollideWith(ship);

                    }
                }
            }
        }

        public void FireWeapons()
        {
            // Fires every ship in list order, adding each ship's bullets to this system.
            foreach (var ship in Ships)
            {
                FireWeapon(ship);
            }
        }

        public BulletModel[] FireWeapon(ShipModel ship)
        {
            // get bullets
            var bullets = ship.CreateBullets();

            // add to system
            foreach (var bullet in bullets)
            {
                // The local array hides the bullets field; AddBullet appends each bullet to the
                // field's list.
                AddBullet(bullet);
            }

            // The same bullets are also returned to the caller.
            return bullets;
        }

        public void UpdateBulletClosestApproach()
        {
            foreach (CelestialObject bullet in Bullets)
            {
                if (bullet.CurrentState == CelestialObject.State.Alive)
                {
                    foreach (CelestialObject obj in Ships)
                    {
                        // Keeps, for each ship, the smallest squared distance the bullet has
                        // reached; the first call for a ship stores the current distance.
                        bullet.UpdateClosestApproachSquared(obj);

                    }
                }
            }
        }
    }
}
