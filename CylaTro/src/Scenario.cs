/*
 * Builds the contents of a star system for a chosen or randomly picked scenario. BuildSystem
 * replaces Random with a rolled type from GetRandomScenario, dispatches to one MakeSystem_ routine
 * that fills system.Planets, and then calls ApplyWildCards, which may scatter extra bodies. Most
 * MakeSystem_ routines repeat one pattern per body. A Make factory creates a PlanetModel whose
 * mass comes from its unscaled radius. The body is then moved into free space, either central or
 * anywhere, given a velocity drawn with LinearRangeDouble(-0.3, 0.3) on each axis, and appended to
 * system.Planets. The body count comes from settingsToUse.MaxNumberOfCelestialBodies, and the
 * target system is expected to start empty.
 */
using System;

namespace CylaTro
{
    /// <summary>
    /// Static factory class responsible for instantiating building a new random starsystem
    /// </summary>
    public static class Scenario
    {
        /// <summary>
        /// The numeric values matter because GetRandomScenario casts a rolled integer straight to
        /// this enum, so rolls from LinearRangeOfInt(1, 18) map directly onto these members;
        /// renumbering or reordering them changes what random generation can produce. Random (0)
        /// only tells BuildSystem to roll. Members that BuildSystem's switch does not list, such as
        /// UnevenBinary, Comets or Nebula, fall through to the Planetary layout.
        /// </summary>
        public enum ScenarioType
        {
            Random = 0,
            AsteroidBelt = 1,
            Planetary = 2,
            Jovian = 3,
            Solar = 4,
            StarCluster = 5,
            Binary = 6,
            Tripple = 7,
            BlackHole = 8,
            WormHole = 9,
            Supergiant = 10,
            RedGiant = 11,
            SuperBinary = 12,
            WhiteDwarf = 13,
            BlackHoles = 14,
            WhiteDwarfs = 15,
            WormHoles = 16,
            WhiteHole = 17,
            WhiteHoles = 18,
            UnevenBinary = 19,
            GiantWormHoles = 20,
            Comets = 21,
            Rift = 22,
            Rifts = 23,
            Nebula = 24,
            DysonSphere = 25,
            HyperSpace = 26,
            BubbleUniverse = 27,
            LatticeUniverse = 28,
        }
        /// <summary>
        /// Builds a starsystem of the kind defined
        /// </summary>
        /// <param name="typeToBuild">Which kind of system to build</param>
        /// <param name="settingsToUse">Which settings to inform the new system with</param>
        /// <param name="system">The StarSystem object to manipulate (should be new / empty)</param>
        public static void BuildSystem(ScenarioType typeToBuild, GameSettings settingsToUse, StarSystemModel system)
        {
            // Random is swapped for a rolled type before dispatch, so the switch below works with
            // concrete layouts.
            ScenarioType type = (typeToBuild == ScenarioType.Random) ? GetRandomScenario() : typeToBuild;

            // Each case fills system.Planets with one layout. A type not listed here, including
            // UnevenBinary, GiantWormHoles, Rift and the other higher members, reaches default and
            // gets a Planetary layout.
            switch (type)
            {
                case ScenarioType.AsteroidBelt:
                    MakeSystem_Asteroids(settingsToUse, system);
                    break;
                case ScenarioType.Planetary:
                    MakeSystem_Planetary(settingsToUse, system);
                    break;
                case ScenarioType.Solar:
                    MakeSystem_Solar(settingsToUse, system);
                    break;
                case ScenarioType.StarCluster:
                    MakeSystem_StarCluster(settingsToUse, system);
                    break;
                case ScenarioType.Binary:
                    MakeSystem_Binary(settingsToUse, system);
                    break;
                case ScenarioType.Tripple:
                    MakeSystem_Tripple(settingsToUse, system);
                    break;
                case ScenarioType.RedGiant:
                    MakeSystem_RedGiant(settingsToUse, system);
                    break;
                case ScenarioType.Jovian:
                    MakeSystem_Jovian(settingsToUse, system);
                    break;
                case ScenarioType.Supergiant:
                    MakeSystem_SuperGiant(settingsToUse, system);
                    break;
                case ScenarioType.SuperBinary:
                    MakeSystem_SuperBinary(settingsToUse, system);
                    break;
                case ScenarioType.BlackHole:
                    MakeSystem_BlackHole(settingsToUse, system);
                    break;
                case ScenarioType.BlackHoles:
                    MakeSystem_BlackHoles(settingsToUse, system);
                    break;
                case ScenarioType.WormHole:
                    MakeSystem_WormHole(settingsToUse, system);
                    break;
                case ScenarioType.WormHoles:
                    MakeSystem_WormHoles(settingsToUse, system);
                    break;
                case ScenarioType.WhiteHole:
                    MakeSystem_WhiteHole(settingsToUse, system);
                    break;
                case ScenarioType.WhiteHoles:
                    MakeSystem_WhiteHoles(settingsToUse, system);
                    break;
                case ScenarioType.WhiteDwarf:
                    MakeSystem_WhiteDwarf(settingsToUse, system);
                    break;
                case ScenarioType.WhiteDwarfs:
                    MakeSystem_WhiteDwarfs(settingsToUse, system);
                    break;
                default:
                    MakeSystem_Planetary(settingsToUse, system);
                    break;
            }

            // Wildcards run after whichever layout was built, default included, so they are placed
            // among the bodies already added and can push the body count past
            // MaxNumberOfCelestialBodies.
            ApplyWildCards(settingsToUse, system);
        }
        /// <summary>
        /// Applies, to the system, various 'wildcard' celestial bodies using the relative era frequencies defined by the player
        /// </summary>
        /// <param name="settingsToUse"></param>
        /// <param name="system"></param>
        private static void ApplyWildCards(GameSettings settingsToUse, StarSystemModel system)
        {
            // Off skips everything. Any mode other than Few and Lots keeps the defaults set below:
            // 2 attempts at 6% each. Few gives one 2% attempt, and Lots gives three independent
            // 25% attempts. With Lots this yields 0 to 3 wildcard events, and each event can add
            // two bodies when it produces a wormhole pair.
            if (settingsToUse.WildcardPlanets != GameSettings.WildCardPlanetsMode.Off)
            {
                double wildcardChance = 0.06;
                int max = 2;
                if (settingsToUse.WildcardPlanets == GameSettings.WildCardPlanetsMode.Few)
                {
                    max = 1;
                    wildcardChance = 0.02;
                }
                else if (settingsToUse.WildcardPlanets == GameSettings.WildCardPlanetsMode.Lots)
                {
                    max = 3;
                    wildcardChance = 0.25;
                }
                // Each pass is an independent trial. A pass that succeeds picks one category from
                // a 0..100 draw using the cumulative thresholds 20, 55, 75 and 90, so the gaps
                // between thresholds are the percentages in the branch comments.
                for (int i = 0; i < max; i++)
                {
                    if (Randomizer.Chance(wildcardChance)) //if one should be added...
                    {
                        // Example: a chooser of 62.4 fails the < 20 and < 55 tests but passes <
                        // 75, so a white dwarf is added.
                        double chooser = Randomizer.LinearRangeDouble(0, 100);
                        if (chooser < 20) //20% chance to add black holes
                        {
                            PlanetModel wildCard = MakeBlackHole(settingsToUse, system);
                            system.MoveToRandomFreeSpaceCentral(wildCard, false);
                            wildCard.AddVelocity(Randomizer.LinearRangeDouble(-0.3, 0.3), Randomizer.LinearRangeDouble(-0.3, 0.3));
                            system.Planets.Add(wildCard);
                            // The radius is shrunk only after the black hole has been placed and
                            // added, so the placement call ran with the larger radius from
                            // MakeBlackHole. The mass keeps the value computed from that larger
                            // radius.
                            wildCard.Radius = 0.5;
                        }
                        else if (chooser < 55) //35% chance to add worm holes
                        {
                            PlanetModel wildCard = MakeWormHole(settingsToUse, system);
                            system.MoveToRandomFreeSpaceCentral(wildCard, false);
                            wildCard.AddVelocity(Randomizer.LinearRangeDouble(-0.3, 0.3), Randomizer.LinearRangeDouble(-0.3, 0.3));
                            system.Planets.Add(wildCard);

                            // A wormhole from MakeWormHole starts out targeting itself. The second
                            // one is created and placed independently, and the two assignments
                            // below cross-link them so each teleports to the other.
                            PlanetModel wildCard2 = MakeWormHole(settingsToUse, system);
                            system.MoveToRandomFreeSpaceCentral(wildCard2, false);
                            wildCard2.AddVelocity(Randomizer.LinearRangeDouble(-0.3, 0.3), Randomizer.LinearRangeDouble(-0.3, 0.3));
                            system.Planets.Add(wildCard2);

                            wildCard2.TeleportTarget = wildCard;
                            wildCard.TeleportTarget = wildCard2;
                        }
                        else if (chooser < 75) //20% chance to add a white dwarf
                        {
                            PlanetModel wildCard = MakeWhiteDwarf(settingsToUse, system);
                            system.MoveToRandomFreeSpaceCentral(wildCard, false);
                            wildCard.AddVelocity(Randomizer.LinearRangeDouble(-0.3, 0.3), Randomizer.LinearRangeDouble(-0.3, 0.3));
                            system.Planets.Add(wildCard);
                        }
                        else if (chooser < 90) //15% chance to add asteroids
                        {
                            PlanetModel wildCard = MakeAsteroid(settingsToUse, system);
                            system.MoveToRandomFreeSpaceCentral(wildCard, false);
                            wildCard.AddVelocity(Randomizer.LinearRangeDouble(-0.3, 0.3), Randomizer.LinearRangeDouble(-0.3, 0.3));
                            system.Planets.Add(wildCard);
                        }
                        else //10% chance to add white holes
                        {
                            PlanetModel wildCard = MakeWhiteHole(settingsToUse, system);
                            system.MoveToRandomFreeSpaceCentral(wildCard, false);
                            wildCard.AddVelocity(Randomizer.LinearRangeDouble(-0.3, 0.3), Randomizer.LinearRangeDouble(-0.3, 0.3));
                            system.Planets.Add(wildCard);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns a random ScenarioType (no 'Random' specified) with a range bias.
        /// 
        /// </summary>
        /// <returns></returns>
        private static ScenarioType GetRandomScenario()
        {
            // Example: a roll of 7 (Tripple) is kept. A roll of 15 (WhiteDwarfs) is replaced 70%
            // of the time by a fresh roll over 1..12, so members above 12 come up far less often
            // than the regular ones.
            int roll = Randomizer.LinearRangeOfInt(1, 18);
            if (roll > 12 && Randomizer.Chance(0.7)) //when a custom scenario was selected (>12): re-roll with a 70% chance to pick a regular scenario
                roll = Randomizer.LinearRangeOfInt(1, 12);

            return (ScenarioType)roll;
        }

        /// <summary>
        /// Implementation of BuildSystem: See summary on BuildSystem
        /// </summary>
        /// <param name="settingsToUse"></param>
        /// <param name="system"></param>
        private static void MakeSystem_BlackHole(GameSettings settingsToUse, StarSystemModel system)
        {
            // The black hole counts as the first body, which is why the loop below starts at 1.
            // With MaxNumberOfCelestialBodies of 8, this builds 1 black hole and 7 earthlikes, and
            // with 0 or 1 it builds only the black hole. The black hole is placed with the central
            // variant, while the earthlikes use plain free space.
            PlanetModel base_object = MakeBlackHole(settingsToUse, system);
            system.MoveToRandomFreeSpaceCentral(base_object, false);
            base_object.AddVelocity(Randomizer.LinearRangeDouble(-0.3, 0.3), Randomizer.LinearRangeDouble(-0.3, 0.3));
            system.Planets.Add(base_object);

            for (int i = 1; i < settingsToUse.MaxNumberOfCelestialBodies; i++)
            {
                PlanetModel body = MakeEarthlike(settingsToUse, system);

                system.MoveToRandomFreeSpace(body, false); //Move to *known* free space
                body.AddVelocity(Randomizer.LinearRangeDouble(-0.3, 0.3), Randomizer.LinearRangeDouble(-0.3, 0.3));
                system.Planets.Add(body);
            }
            // The radius drops to 0.1 only after all earthlikes are placed, so every placement
            // call ran while the black hole still had its large MakeBlackHole radius. The mass
            // stays the value derived from that large radius.
            base_object.Radius = 0.1;
        }

        /// <summary>
        /// One central star counts as the first of MaxNumberOfCelestialBodies. Each remaining body
        /// is a gas giant with probability 0.4 and otherwise earthlike. Example: a maximum of 10
        /// gives 1 star and 9 planets, about 3.6 of them gas giants on average.
        /// </summary>
        private static void MakeSystem_Solar(GameSettings settingsToUse, StarSystemModel system)
        {
            PlanetModel base_object = MakeStar(settingsToUse, system);
            system.MoveToRandomFreeSpaceCentral(base_object, false);
            base_object.AddVelocity(Randomizer.LinearRangeDouble(-0.3, 0.3), Randomizer.LinearRangeDouble(-0.3, 0.3));
            system.Planets.Add(base_object);

            for (int i = 1; i < settingsToUse.MaxNumberOfCelestialBodies; i++)
            {
                PlanetModel body;

                if (Randomizer.Chance(0.4))
                    body = MakeGasGiant(settingsToUse, system);
                else
                    body = MakeEarthlike(settingsToUse, system);

                system.MoveToRandomFreeSpace(body, false); //Move to *known* free space
                body.AddVelocity(Randomizer.LinearRangeDouble(-0.3, 0.3), Randomizer.LinearRangeDouble(-0.3, 0.3));
                system.Planets.Add(body); 
            }
        }

        /// <summary>
        /// Every body is an asteroid, and none uses the central placement variant, so the whole
        /// count is spread over free space with no anchor body.
        /// </summary>
        private static void MakeSystem_Asteroids(GameSettings settingsToUse, StarSystemModel system)
        {
            for (int i = 0; i < settingsToUse.MaxNumberOfCelestialBodies; i++)
            {
                PlanetModel body = MakeAsteroid(settingsToUse, system);
                //Move to *known* free space
                system.MoveToRandomFreeSpace(body, false);
                body.AddVelocity(Randomizer.LinearRangeDouble(-0.3, 0.3), Randomizer.LinearRangeDouble(-0.3, 0.3));
                system.Planets.Add(body);
            }
        }

        /// <summary>
        /// Also used as the default layout for unlisted scenario types. Each of the
        /// MaxNumberOfCelestialBodies bodies is a gas giant with probability 0.3 and otherwise
        /// earthlike, and none is placed centrally.
        /// </summary>
        private static void MakeSystem_Planetary(GameSettings settingsToUse, StarSystemModel system)
        {
            for (int i = 0; i < settingsToUse.MaxNumberOfCelestialBodies; i++)
            {
                PlanetModel body;
                if (Randomizer.Chance(0.3))
                    body = MakeGasGiant(settingsToUse, system);
                else
                    body = MakeEarthlike(settingsToUse, system);

                system.MoveToRandomFreeSpace(body, false); //Move to *known* free space
                body.AddVelocity(Randomizer.LinearRangeDouble(-0.3, 0.3), Randomizer.LinearRangeDouble(-0.3, 0.3));
                system.Planets.Add(body);
            }
        }

        /// <summary>
        /// The first body is not made by MakeGasGiant. It is built inline with massFactor 0.6 and
        /// its own radius draw, pinned near the middle with TeleportTo, and given no initial
        /// velocity. Later bodies are earthlikes placed in free space. With a maximum of 0 the loop
        /// never runs and nothing is built.
        /// </summary>
        private static void MakeSystem_Jovian(GameSettings settingsToUse, StarSystemModel system)
        {
            for (int i = 0; i < settingsToUse.MaxNumberOfCelestialBodies; i++)
            {
                PlanetModel body;
                if (i < 1) //one gas giant
                {
                    const double massFactor = 0.6;
                    double radius = Randomizer.DoubleDist(20, 45, .010, 0.5, 50);
                    PlanetModel.PlanetTypes type = PlanetModel.PlanetTypes.GasGiant;
                    body = system.CreatePlanet(radius, type);
                    // The mass uses the radius before PlanetSize scaling, so the scaling on the
                    // following lines changes the size but not the mass. Example: radius 30 with
                    // MassRadiusRelationship 2 gives 0.6 * 900 = 540.
                    body.Mass = massFactor * Math.Pow(radius, settingsToUse.MassRadiusRelationship);
                    body.InertialMassFactor = settingsToUse.PlanetMovementFactor;
                    body.PlanetType = type;
                    body.Radius *= settingsToUse.PlanetSize;
                    // Sets x to half of SystemWidth and y to 8 less than half of SystemHeight.
                    // Because this bypasses the free-space helpers, the spot is fixed. It is also
                    // chosen before any other body exists, since this is index 0.
                    body.TeleportTo(system.SystemWidth / 2, (system.SystemHeight / 2) - 8);
                }
                else
                {
                    body = MakeEarthlike(settingsToUse, system);

                    system.MoveToRandomFreeSpace(body, false); //Move to *known* free space
                    body.AddVelocity(Randomizer.LinearRangeDouble(-0.3, 0.3), Randomizer.LinearRangeDouble(-0.3, 0.3));
                }
                system.Planets.Add(body);
            }
        }

        /// <summary>
        /// Every body is a star from MakeStar, placed with plain MoveToRandomFreeSpace rather than
        /// the central variant.
        /// </summary>
        private static void MakeSystem_StarCluster(GameSettings settingsToUse, StarSystemModel system)
        {
            for (int i = 0; i < settingsToUse.MaxNumberOfCelestialBodies; i++)
            {
                PlanetModel body = MakeStar(settingsToUse, system);

                system.MoveToRandomFreeSpace(body, false); //Move to *known* free space
                body.AddVelocity(Randomizer.LinearRangeDouble(-0.3, 0.3), Randomizer.LinearRangeDouble(-0.3, 0.3));
                system.Planets.Add(body); 
            }
        }
        
        /// <summary>
        /// Indices 0 and 1 are stars placed with the central variant, and the rest are earthlikes
        /// in free space. Example: a maximum of 6 gives 2 stars and 4 earthlikes, while a maximum
        /// of 1 gives a single star.
        /// </summary>
        private static void MakeSystem_Binary(GameSettings settingsToUse, StarSystemModel system)
        {
            for (int i = 0; i < settingsToUse.MaxNumberOfCelestialBodies; i++)
            {
                PlanetModel body;
                if (i < 2)
                    body = MakeStar(settingsToUse, system);
                else
                    body = MakeEarthlike(settingsToUse, system);

                if (i < 2)
                    system.MoveToRandomFreeSpaceCentral(body, false);
                else
                    system.MoveToRandomFreeSpace(body, false); //Move to *known* free space

                body.AddVelocity(Randomizer.LinearRangeDouble(-0.3, 0.3), Randomizer.LinearRangeDouble(-0.3, 0.3));
                system.Planets.Add(body);
            }
        }

        /// <summary>
        /// Same as Binary, but with three central stars. A maximum of 2 gives two stars and no
        /// planets.
        /// </summary>
        private static void MakeSystem_Tripple(GameSettings settingsToUse, StarSystemModel system)
        {
            for (int i = 0; i < settingsToUse.MaxNumberOfCelestialBodies; i++)
            {
                PlanetModel body;
                if (i < 3)
                    body = MakeStar(settingsToUse, system);
                else
                    body = MakeEarthlike(settingsToUse, system);

                if (i < 3)
                    system.MoveToRandomFreeSpaceCentral(body, false);
                else
                    system.MoveToRandomFreeSpace(body, false); //Move to *known* free space

                body.AddVelocity(Randomizer.LinearRangeDouble(-0.3, 0.3), Randomizer.LinearRangeDouble(-0.3, 0.3));
                system.Planets.Add(body);
            }
        }

        /// <summary>
        /// The first body comes from MakeSuperGiant, which does not apply PlanetSize. Unlike
        /// Binary, it is placed with plain MoveToRandomFreeSpace, not the central variant.
        /// </summary>
        private static void MakeSystem_SuperGiant(GameSettings settingsToUse, StarSystemModel system)
        {
            for (int i = 0; i < settingsToUse.MaxNumberOfCelestialBodies; i++)
            {
                PlanetModel body;
                if (i < 1)
                    body = MakeSuperGiant(settingsToUse, system);
                else
                    body = MakeEarthlike(settingsToUse, system);

                system.MoveToRandomFreeSpace(body, false); //Move to *known* free space
                body.AddVelocity(Randomizer.LinearRangeDouble(-0.3, 0.3), Randomizer.LinearRangeDouble(-0.3, 0.3));
                system.Planets.Add(body);
            }
        }

        /// <summary>
        /// Indices 0 and 1 are supergiants, and the rest are earthlikes. Every body, supergiants
        /// included, goes through plain MoveToRandomFreeSpace.
        /// </summary>
        private static void MakeSystem_SuperBinary(GameSettings settingsToUse, StarSystemModel system)
        {
            for (int i = 0; i < settingsToUse.MaxNumberOfCelestialBodies; i++)
            {
                PlanetModel body;
                if (i < 2)
                    body = MakeSuperGiant(settingsToUse, system);
                else
                    body = MakeEarthlike(settingsToUse, system);

                system.MoveToRandomFreeSpace(body, false); //Move to *known* free space

                body.AddVelocity(Randomizer.LinearRangeDouble(-0.3, 0.3), Randomizer.LinearRangeDouble(-0.3, 0.3));
                system.Planets.Add(body);
            }
        }

        /// <summary>
        /// Follows the Jovian pattern, but the pinned first body has type SuperGiant and is built
        /// inline with its own radius draw and massFactor 0.6 rather than through MakeSuperGiant.
        /// It gets no initial velocity.
        /// </summary>
        private static void MakeSystem_RedGiant(GameSettings settingsToUse, StarSystemModel system)
        {
            for (int i = 0; i < settingsToUse.MaxNumberOfCelestialBodies; i++)
            {
                PlanetModel body;
                if (i < 1) //one red giant
                {
                    const double massFactor = 0.6;
                    double radius = Randomizer.DoubleDist(30, 50, .040, 0.5, 55); // (between supergiant and gasgiant)
                    PlanetModel.PlanetTypes type = PlanetModel.PlanetTypes.SuperGiant;
                    body = system.CreatePlanet(radius, type);
                    // The mass comes from the pre-scaling radius. Example: radius 40 with exponent
                    // 2 gives 0.6 * 1600 = 960.
                    body.Mass = massFactor * Math.Pow(radius, settingsToUse.MassRadiusRelationship);
                    body.InertialMassFactor = settingsToUse.PlanetMovementFactor;
                    body.PlanetType = type;
                    body.Radius *= settingsToUse.PlanetSize;
                    body.TeleportTo(system.SystemWidth / 2, (system.SystemHeight / 2) - 8);
                }
                else
                {
                    body = MakeEarthlike(settingsToUse, system);

                    system.MoveToRandomFreeSpace(body, false); //Move to *known* free space
                    body.AddVelocity(Randomizer.LinearRangeDouble(-0.3, 0.3), Randomizer.LinearRangeDouble(-0.3, 0.3));
                }
                system.Planets.Add(body);
            }
        }

        /// <summary>
        /// The white hole counts as the first body, so the earthlike loop starts at 1.
        /// </summary>
        private static void MakeSystem_WhiteHole(GameSettings settingsToUse, StarSystemModel system)
        {
            //Big white hole
            PlanetModel base_object = MakeWhiteHole(settingsToUse, system);
            // This overrides the radius from MakeWhiteHole before placement, so placement works
            // with radius 40, and the earthlikes placed afterwards see it at that size. The
            // negative mass keeps the value computed from the original smaller radius. The radius
            // is cut to 4 only at the end of the method.
            base_object.Radius = 40;
            system.MoveToRandomFreeSpace(base_object, false);
            base_object.AddVelocity(Randomizer.LinearRangeDouble(-0.3, 0.3), Randomizer.LinearRangeDouble(-0.3, 0.3));
            system.Planets.Add(base_object);

            for (int i = 1; i < settingsToUse.MaxNumberOfCelestialBodies; i++)
            {
                PlanetModel body = MakeEarthlike(settingsToUse, system);

                //Move to *known* free space
                system.MoveToRandomFreeSpace(body, false);
                body.AddVelocity(Randomizer.LinearRangeDouble(-0.3, 0.3), Randomizer.LinearRangeDouble(-0.3, 0.3));
                system.Planets.Add(body);
            }
            base_object.Radius = 4;
        }

        /// <summary>
        /// All MaxNumberOfCelestialBodies bodies are white holes, each with the negative mass from
        /// MakeWhiteHole.
        /// </summary>
        private static void MakeSystem_WhiteHoles(GameSettings settingsToUse, StarSystemModel system)
        {
            for (int i = 0; i < settingsToUse.MaxNumberOfCelestialBodies; i++)
            {
                PlanetModel body = MakeWhiteHole(settingsToUse, system);

                //Move to *known* free space
                system.MoveToRandomFreeSpace(body, false);
                body.AddVelocity(Randomizer.LinearRangeDouble(-0.3, 0.3), Randomizer.LinearRangeDouble(-0.3, 0.3));
                system.Planets.Add(body);
            }
        }

        /// <summary>
        /// Only index 0 becomes a white dwarf placed with the central variant. Every later index is
        /// an earthlike in plain free space.
        /// </summary>
        private static void MakeSystem_WhiteDwarf(GameSettings settingsToUse, StarSystemModel system)
        {
            for (int i = 0; i < settingsToUse.MaxNumberOfCelestialBodies; i++)
            {
                PlanetModel body;

                if (i < 1)
                {
                    body = MakeWhiteDwarf(settingsToUse, system);
                    system.MoveToRandomFreeSpaceCentral(body, false);
                    body.AddVelocity(Randomizer.LinearRangeDouble(-0.3, 0.3), Randomizer.LinearRangeDouble(-0.3, 0.3));
                }
                else
                {
                    body = MakeEarthlike(settingsToUse, system);
                    //Move to *known* free space
                    system.MoveToRandomFreeSpace(body, false);
                    body.AddVelocity(Randomizer.LinearRangeDouble(-0.3, 0.3), Randomizer.LinearRangeDouble(-0.3, 0.3));
                }
                system.Planets.Add(body);
            }
        }

        /// <summary>
        /// Every body is a white dwarf in plain free space, with no central anchor.
        /// </summary>
        private static void MakeSystem_WhiteDwarfs(GameSettings settingsToUse, StarSystemModel system)
        {
            for (int i = 0; i < settingsToUse.MaxNumberOfCelestialBodies; i++)
            {
                PlanetModel body = MakeWhiteDwarf(settingsToUse, system);

                //Move to *known* free space
                system.MoveToRandomFreeSpace(body, false);
                body.AddVelocity(Randomizer.LinearRangeDouble(-0.3, 0.3), Randomizer.LinearRangeDouble(-0.3, 0.3));
                system.Planets.Add(body);
            }
        }

        /// <summary>
        /// Here the radius is set to 0.5 before placement, unlike MakeSystem_BlackHole, which
        /// shrinks it only afterwards. Each black hole's mass still comes from the large radius
        /// drawn in MakeBlackHole.
        /// </summary>
        private static void MakeSystem_BlackHoles(GameSettings settingsToUse, StarSystemModel system)
        {
            for (int i = 0; i < settingsToUse.MaxNumberOfCelestialBodies; i++)
            {
                PlanetModel body = MakeBlackHole(settingsToUse, system);
                body.Radius = 0.5;

                //Move to *known* free space
                system.MoveToRandomFreeSpace(body, false);
                body.AddVelocity(Randomizer.LinearRangeDouble(-0.3, 0.3), Randomizer.LinearRangeDouble(-0.3, 0.3));
                system.Planets.Add(body);
            }
        }

        /// <summary>
        /// Two centrally placed wormholes are always built, and earthlikes fill indices 2 and up.
        /// The total therefore equals MaxNumberOfCelestialBodies when it is at least 2, but it is
        /// still two bodies when the maximum is 0 or 1.
        /// </summary>
        private static void MakeSystem_WormHole(GameSettings settingsToUse, StarSystemModel system)
        {
            //create the wormholes and link them together:
            PlanetModel body = MakeWormHole(settingsToUse, system);
            system.MoveToRandomFreeSpaceCentral(body, false);
            body.AddVelocity(Randomizer.LinearRangeDouble(-0.3, 0.3), Randomizer.LinearRangeDouble(-0.3, 0.3));
            system.Planets.Add(body);

            PlanetModel body2 = MakeWormHole(settingsToUse, system);
            system.MoveToRandomFreeSpaceCentral(body2, false);
            body2.AddVelocity(Randomizer.LinearRangeDouble(-0.3, 0.3), Randomizer.LinearRangeDouble(-0.3, 0.3));
            system.Planets.Add(body2);


            // Cross-links the pair, replacing the self-target each got from MakeWormHole, so a
            // teleport through either one exits at the other.
            body2.TeleportTarget = body;
            body.TeleportTarget = body2;

            //few earthlikes that can hide behind the wormholes:
            for (int ix = 2; ix < settingsToUse.MaxNumberOfCelestialBodies; ix++)
            {
                PlanetModel body3 = MakeEarthlike(settingsToUse, system);

                system.MoveToRandomFreeSpace(body3, false); //Move to *known* free space
                body3.AddVelocity(Randomizer.LinearRangeDouble(-0.3, 0.3), Randomizer.LinearRangeDouble(-0.3, 0.3));
                system.Planets.Add(body3);
            }
        }

        /// <summary>
        /// Builds MaxNumberOfCelestialBodies wormholes, all with the central placement variant.
        /// Each starts self-targeted until the loop below reassigns it.
        /// </summary>
        private static void MakeSystem_WormHoles(GameSettings settingsToUse, StarSystemModel system)
        {
            for (int i = 0; i < settingsToUse.MaxNumberOfCelestialBodies; i++)
            {
                PlanetModel body = MakeWormHole(settingsToUse, system);

                system.MoveToRandomFreeSpaceCentral(body, false);
                body.AddVelocity(Randomizer.LinearRangeDouble(-0.3, 0.3), Randomizer.LinearRangeDouble(-0.3, 0.3));
                system.Planets.Add(body);
            }
            //link existing worm holes together:
            for (int i = 0; i < system.Planets.Count; i++)
            {
                // Walks every entry of system.Planets, which for an empty starting system is just
                // these wormholes, and gives each a randomly drawn target from the whole list.
                // Nothing excludes index i, so a wormhole can stay pointed at itself, and links
                // are one-way. Example with three wormholes: the targets could come out 0→2, 1→2,
                // 2→0.
                system.Planets[i].TeleportTarget = system.Planets[Randomizer.LinearRangeOfInt(0, system.Planets.Count - 1)];
            }
        }

        /// <summary>
        /// Makes an asteroid with predefined size, mass, etc.
        /// </summary>
        /// <param name="settingsToUse"></param>
        /// <param name="system"></param>
        /// <returns></returns>
        private static PlanetModel MakeAsteroid(GameSettings settingsToUse, StarSystemModel system)
        {
            // Uses massFactor 2, twice the earthlike factor, and the mass is set before the radius
            // is scaled. Example: radius 3 with exponent 2 gives mass 18. PlanetSize 1.5 then
            // makes the radius 4.5 while the mass stays 18. DamageFactor is set here and in no
            // other factory shown.
            const double massFactor = 2;
            double radius = Randomizer.DoubleDist(.5, 6, .05, .1, 40); // Planet sizes
            PlanetModel.PlanetTypes type = PlanetModel.PlanetTypes.Asteroid;
            PlanetModel res = system.CreatePlanet(radius, type);
            res.Mass = massFactor * Math.Pow(radius, settingsToUse.MassRadiusRelationship);
            res.InertialMassFactor = settingsToUse.PlanetMovementFactor;
            res.PlanetType = type;
            res.Radius *= settingsToUse.PlanetSize;
            res.DamageFactor = 0.5;
            return res;
        }

        /// <summary>
        /// Makes an earth-like planet (terran/continental) with predefined size, mass, etc.
        /// </summary>
        /// <param name="settingsToUse"></param>
        /// <param name="system"></param>
        /// <returns></returns>
        private static PlanetModel MakeEarthlike(GameSettings settingsToUse, StarSystemModel system)
        {
            // massFactor 1 makes the mass simply radius raised to MassRadiusRelationship. Example:
            // radius 5 with exponent 2 gives 25, before PlanetSize scales the radius.
            const double massFactor = 1;
            double radius = Randomizer.DoubleDist(2, 10, .05, .5, 40); // Planet sizes
            PlanetModel.PlanetTypes type = PlanetModel.PlanetTypes.EarthLike;
            PlanetModel res = system.CreatePlanet(radius, type);
            res.Mass = massFactor * Math.Pow(radius, settingsToUse.MassRadiusRelationship);
            res.InertialMassFactor = settingsToUse.PlanetMovementFactor;
            res.PlanetType = type;
            res.Radius *= settingsToUse.PlanetSize;
            return res;
        }

        /// <summary>
        /// Makes a moon with predefined size, mass, etc.
        /// </summary>
        /// <param name="settingsToUse"></param>
        /// <param name="system"></param>
        /// <returns></returns>
        private static PlanetModel MakeMoon(GameSettings settingsToUse, StarSystemModel system)
        {
            const double massFactor = 1.5;
            // The radius is a base of SystemWidth / 45 plus up to SystemWidth / 9, scaled by the
            // square of a draw u. Squaring biases results toward the small end. Example: width 900
            // and u = 0.5 give 100 * 0.25 + 20 = 45.
            double radius = ((system.SystemWidth / 9) * (Math.Pow(Randomizer.LinearRangeDouble(0, 1), 2))) + (system.SystemWidth / 45);
            PlanetModel.PlanetTypes type = PlanetModel.PlanetTypes.Moon;
            PlanetModel res = system.CreatePlanet(radius, type);
            res.Mass = massFactor * Math.Pow(radius, settingsToUse.MassRadiusRelationship);
            res.InertialMassFactor = settingsToUse.PlanetMovementFactor;
            res.PlanetType = type;
            res.Radius *= settingsToUse.PlanetSize;
            return res;
        }

        /// <summary>
        /// Makes a star with predefined size, mass, etc.
        /// </summary>
        /// <param name="settingsToUse"></param>
        /// <param name="system"></param>
        /// <returns></returns>
        private static PlanetModel MakeStar(GameSettings settingsToUse, StarSystemModel system)
        {
            const double massFactor = 1f;
            // The base is SystemWidth / 8 plus SystemWidth / 5 times u squared. Example: width 800
            // and u = 0.5 give 160 * 0.25 + 100 = 140, before PlanetSize scaling.
            double radius = ((system.SystemWidth / 5) * (Math.Pow(Randomizer.LinearRangeDouble(0, 1), 2))) + (system.SystemWidth / 8);
            PlanetModel.PlanetTypes type = PlanetModel.PlanetTypes.Star;
            PlanetModel res = system.CreatePlanet(radius, type);
            res.Mass = massFactor * Math.Pow(radius, settingsToUse.MassRadiusRelationship);
            res.InertialMassFactor = settingsToUse.PlanetMovementFactor;
            res.PlanetType = type;
            res.Radius *= settingsToUse.PlanetSize;
            return res;
        }
        /// <summary>
        /// Makes a red giant with predefined size, mass, etc.
        /// </summary>
        /// <param name="settingsToUse"></param>
        /// <param name="system"></param>
        /// <returns></returns>
        private static PlanetModel MakeRedGiant(GameSettings settingsToUse, StarSystemModel system)
        {
            const double massFactor = 1;
            // Same radius formula as MakeStar, but the body's type is Giant.
            double radius = ((system.SystemWidth / 5) * (Math.Pow(Randomizer.LinearRangeDouble(0, 1), 2))) + (system.SystemWidth / 8);
            PlanetModel.PlanetTypes type = PlanetModel.PlanetTypes.Giant;
            PlanetModel res = system.CreatePlanet(radius, type);
            res.Mass = massFactor * Math.Pow(radius, settingsToUse.MassRadiusRelationship);
            res.InertialMassFactor = settingsToUse.PlanetMovementFactor;
            res.PlanetType = type;
            res.Radius *= settingsToUse.PlanetSize;
            return res;
        }
        /// <summary>
        /// Makes a giant with predefined size, mass, etc.
        /// </summary>
        /// <param name="settingsToUse"></param>
        /// <param name="system"></param>
        /// <returns></returns>
        private static PlanetModel MakeGiant(GameSettings settingsToUse, StarSystemModel system)
        {
            const double massFactor = 1;
            // Same radius formula as MakeMoon, with type Giant and massFactor 1.
            double radius = ((system.SystemWidth / 9) * (Math.Pow(Randomizer.LinearRangeDouble(0, 1), 2))) + (system.SystemWidth / 45);
            PlanetModel.PlanetTypes type = PlanetModel.PlanetTypes.Giant;
            PlanetModel res = system.CreatePlanet(radius, type);
            res.Mass = massFactor * Math.Pow(radius, settingsToUse.MassRadiusRelationship);
            res.InertialMassFactor = settingsToUse.PlanetMovementFactor;
            res.PlanetType = type;
            res.Radius *= settingsToUse.PlanetSize;
            return res;
        }
        /// <summary>
        /// Makes a super giant with predefined size, mass, etc.
        /// </summary>
        /// <param name="settingsToUse"></param>
        /// <param name="system"></param>
        /// <returns></returns>
        private static PlanetModel MakeSuperGiant(GameSettings settingsToUse, StarSystemModel system)
        {
            const double massFactor = 2.5;
            // Unlike most factories, there is no PlanetSize scaling, so the supergiant's size
            // ignores that setting. massFactor 2.5 is applied to the DoubleDist radius.
            double radius = Randomizer.DoubleDist(100, 100, .05, 50, 200);
            PlanetModel.PlanetTypes type = PlanetModel.PlanetTypes.SuperGiant;
            PlanetModel res = system.CreatePlanet(radius, type);
            res.Mass = massFactor * Math.Pow(radius, settingsToUse.MassRadiusRelationship);
            res.InertialMassFactor = settingsToUse.PlanetMovementFactor;
            res.PlanetType = type;
            return res;
        }

        /// <summary>
        /// Makes a gas giant with predefined size, mass, etc.
        /// </summary>
        /// <param name="settingsToUse"></param>
        /// <param name="system"></param>
        /// <returns></returns>
        private static PlanetModel MakeGasGiant(GameSettings settingsToUse, StarSystemModel system)
        {
            const double massFactor = 0.8;
            // massFactor 0.8 makes a gas giant lighter than an earthlike of the same radius.
            // Example: radius 10 with exponent 2 gives 80 against the earthlike's 100.
            double radius = Randomizer.DoubleDist(5, 20, .050, .5, 60);
            PlanetModel.PlanetTypes type = PlanetModel.PlanetTypes.GasGiant;
            PlanetModel res = system.CreatePlanet(radius, type);
            res.Mass = massFactor * Math.Pow(radius, settingsToUse.MassRadiusRelationship);
            res.InertialMassFactor = settingsToUse.PlanetMovementFactor;
            res.PlanetType = type;
            res.Radius *= settingsToUse.PlanetSize;
            return res;
        }

        /// <summary>
        /// Makes a black hole with predefined size, mass, etc.
        /// </summary>
        /// <param name="settingsToUse"></param>
        /// <param name="system"></param>
        /// <returns></returns>
        private static PlanetModel MakeBlackHole(GameSettings settingsToUse, StarSystemModel system)
        {
            const double massFactor = 1;
            // Uses the star's radius formula, so a width of 800 and u = 0.5 give radius 140. No
            // PlanetSize scaling is applied, and every caller in this class overwrites the radius
            // with a small value, before or after placement. The mass still comes from this drawn
            // radius.
            double radius = ((system.SystemWidth / 5) * (Math.Pow(Randomizer.LinearRangeDouble(0, 1), 2))) + (system.SystemWidth / 8);
            PlanetModel.PlanetTypes type = PlanetModel.PlanetTypes.BlackHole;
            PlanetModel res = system.CreatePlanet(radius, type);
            res.Mass = massFactor * Math.Pow(radius, settingsToUse.MassRadiusRelationship);
            // Half the configured PlanetMovementFactor. The white hole, wormhole and white dwarf
            // factories use the same halving.
            res.InertialMassFactor = settingsToUse.PlanetMovementFactor / 2;
            res.PlanetType = type;
            return res;
        }

        /// <summary>
        /// Makes a white hole with predefined size, mass, etc.
        /// </summary>
        /// <param name="settingsToUse"></param>
        /// <param name="system"></param>
        /// <returns></returns>
        private static PlanetModel MakeWhiteHole(GameSettings settingsToUse, StarSystemModel system)
        {
            const double massFactor = 30;
            // The radius is SystemWidth / 160 plus SystemWidth / 80 times u squared. Example:
            // width 800 and u = 0.5 give 10 * 0.25 + 5 = 7.5.
            double radius = ((system.SystemWidth / 80) * (Math.Pow(Randomizer.LinearRangeDouble(0, 1), 2))) + (system.SystemWidth / 160);
            PlanetModel.PlanetTypes type = PlanetModel.PlanetTypes.WhiteHole;
            PlanetModel res = system.CreatePlanet(radius, type);
            // The negated factor makes the mass negative. Example: radius 10 with exponent 2 gives
            // -30 * 100 = -3000. This sign is what sets white holes apart from the other
            // factories.
            res.Mass = -massFactor * Math.Pow(radius, settingsToUse.MassRadiusRelationship);
            res.InertialMassFactor = settingsToUse.PlanetMovementFactor / 2;
            res.PlanetType = type;
            res.Radius *= settingsToUse.PlanetSize;
            return res;
        }

        /// <summary>
        /// Makes a worm hole with predefined size, mass, etc.
        /// </summary>
        /// <param name="settingsToUse"></param>
        /// <param name="system"></param>
        /// <returns></returns>
        private static PlanetModel MakeWormHole(GameSettings settingsToUse, StarSystemModel system)
        {
            const double massFactor = 1;
            // The radius is SystemWidth / 17 plus SystemWidth / 14 times u squared. Example: width
            // 1190 and u = 0.5 give 85 * 0.25 + 70 = 91.25, before PlanetSize scaling.
            double radius = ((system.SystemWidth / 14) * (Math.Pow(Randomizer.LinearRangeDouble(0, 1), 2))) + (system.SystemWidth / 17);
            PlanetModel.PlanetTypes type = PlanetModel.PlanetTypes.Wormhole;
            PlanetModel res = system.CreatePlanet(radius, type);
            res.Mass = massFactor * Math.Pow(radius, settingsToUse.MassRadiusRelationship);
            res.InertialMassFactor = settingsToUse.PlanetMovementFactor / 2;
            res.PlanetType = type;
            res.Radius *= settingsToUse.PlanetSize;
            // Bullet collisions with a wormhole use the Teleport response, which sends bullets on
            // to TeleportTarget.
            res.BulletCollisionResponse = CelestialObject.BulletCollisionResponseType.Teleport;
            // Self-targeting leaves TeleportTarget set even before a caller links wormholes
            // together. A wormhole that is never relinked, like a lone Random-rolled one, points
            // back at itself.
            res.TeleportTarget = res;
            return res;
        }

        /// <summary>
        /// Makes a white dwarf with predefined size, mass, etc.
        /// </summary>
        /// <param name="settingsToUse"></param>
        /// <param name="system"></param>
        /// <returns></returns>
        private static PlanetModel MakeWhiteDwarf(GameSettings settingsToUse, StarSystemModel system)
        {
            const double massFactor = 40;
            // massFactor 40, the largest here, combined with a small radius makes white dwarfs
            // very heavy for their size. Example: width 600 and u = 0.5 give 12 * 0.25 + 10 = 13,
            // and with exponent 2 the mass is 40 * 169 = 6760.
            double radius = ((system.SystemWidth / 50) * (Math.Pow(Randomizer.LinearRangeDouble(0, 1), 2))) + (system.SystemWidth / 60);
            PlanetModel.PlanetTypes type = PlanetModel.PlanetTypes.WhiteDwarf;
            PlanetModel res = system.CreatePlanet(radius, type);
            res.Mass = massFactor * Math.Pow(radius, settingsToUse.MassRadiusRelationship);
            res.InertialMassFactor = settingsToUse.PlanetMovementFactor / 2;
            res.PlanetType = type;
            res.Radius *= settingsToUse.PlanetSize;
            return res;
        }
    }
}
