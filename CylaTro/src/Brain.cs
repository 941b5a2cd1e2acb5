using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaTro
{
    /// <summary>
    /// prediction engine that works out firing solutions for the AI players
    /// </summary>
    public class Brain
    {
        /// <summary>
        /// Overwritten with a fresh copy on each Think call.
        /// </summary>
        StarSystemModel currentSystemModel;       			// one copy for all players, to be re-used.
        /// <summary>
        /// Grows with each Think call on this Brain, so the number of trials for Clever, Super and
        /// Mega bots rises over a game.
        /// </summary>
        int thinkCount;										// increases per turn, used to modify the calculations
        
        /// <summary>
        /// calculate firing solution for one AI player
        /// </summary>
        public void Think(Player player, StarSystemModel starSystemModel, GameModel game)
        {
            // Accuracy passed to GenerateCopy; lower values give a cruder but cheaper simulated
            // copy.
            double simulationAccuracy = 0.5; //s 0 (V poor) < sim < 1 (Perfect)

            // re-copy the system
            currentSystemModel = starSystemModel.GenerateCopy(simulationAccuracy);

            // increase the depth of thought (current number of rounds)
            thinkCount++;

            // determine the ship
            foreach (ShipModel ship in player.Ships)
            {
                // Finally block puts the timestep back even if a bot throws, since CleverBot
                // changes the shared Constants.
                try
                {
                    // determine bot's skill
                    switch (player.AiLevel)
                    {
                        case GameSettings.CpuSkillLevels.RandBot:
                            this.RandBot(ship); break;
                        case GameSettings.CpuSkillLevels.AimBot:
                            // AimBot level actually runs CleverBot with 4 trials rather than the
                            // AimBot method.
                            this.CleverBot(ship, 4, game);  break;
                        case GameSettings.CpuSkillLevels.CleverBot:
                            this.CleverBot(ship, (thinkCount * 2) + 4,game); break;
                        case GameSettings.CpuSkillLevels.SuperBot:
                            this.CleverBot(ship, (thinkCount * 5) + 3, game); break;
                        case GameSettings.CpuSkillLevels.MegaBot:
                            // MegaBot gets no trials on the first call only if thinkCount is still
                            // 0, which cannot happen after the increment, so it gets 10 on the
                            // first call.
                            this.CleverBot(ship, (thinkCount * 10), game); break;
                        case GameSettings.CpuSkillLevels.UberBot:
                            this.CleverBot(ship, 50, game); break;
                        default:
                            throw new ArgumentException();  // error, this level is not handled
                    }
                }
                finally
                {
                    // important to reset the timestep so everything works as expected
                    Constants.Instance.TimeStep = .02;
                }
            }
        }

        /// <summary>
        /// use a targetting bot to see what would happen with the current targetting solution
        /// </summary>
        void CleverBot(ShipModel firingShip, int numberOfAttempts, GameModel game)
        {
            // faster timestep makes for more efficient firings
            Constants.Instance.TimeStep = .1;

            // get our copy
            ShipModel currentShip = null; // to store the matching station - the station is a copy

            foreach (ShipSim simShip in currentSystemModel.Ships)
            {
                // Matched by name and owner because the simulated copy holds different ship
                // objects.
                if (simShip.DisplayName == firingShip.DisplayName && simShip.OwningPlayer == firingShip.OwningPlayer)
                {
                    currentShip = simShip; //this is the station that is firing before we start firing!
                    break;
                }
            }

            // target a random station
            List<ShipModel> tempLivingStations = new List<ShipModel>();
            foreach (ShipSim simShip in currentSystemModel.Ships)
            {
                // Every ship of another player is a target candidate, whether alive or not in the
                // shown code.
                if (simShip.OwningPlayer != firingShip.OwningPlayer)
                {
                    tempLivingStations.Add(simShip);
                }
            }
            // Throws if no enemy ship exists, since the range would be 0 to -1.
            ShipModel targetStation = tempLivingStations[Randomizer.LinearRangeOfInt(0, tempLivingStations.Count - 1)];

            FiringSolution bestFiringSolution = this.GetRandomFiringSolution();
            // Large starting value so the first trial that gets near the target is always taken.
            double minimumDistance = 10000000000;

            // we need to re-run the simulation from the start each time we use a new firing solution,
            // adjusting the number of attempts according to this agent's skill level
            for (int attempts = 0; attempts < numberOfAttempts; attempts++)
            {
                // Each trial is an independent random shot; trials do not refine earlier ones.
                FiringSolution currentFiringSolution = this.GetRandomFiringSolution();
                currentShip.CurrentFiringSolution = currentFiringSolution;
                // make the ship shoot the first bullet..
                BulletModel[] bullets = currentSystemModel.FireWeapon(currentShip);

                // figure out what BulletID to look for - might be the wrong one if the ship has more than one bullet/missile etc
                for (int numBulletSteps = 1; numBulletSteps < 40; numBulletSteps++)
                {
                    // advance simulation until the bullet arrives
                    currentSystemModel.DoItteration(false);

                    // update closest approach
                    currentSystemModel.UpdateBulletClosestApproach();
                    // assume bullets are always in _bullets[0] until we are firing multiple bullets for different reasons
                    if (currentSystemModel.Bullets[0].CurrentState != CelestialObject.State.Alive)
                    {
                        // Stops once the trial bullet is no longer travelling; otherwise at most
                        // 39 steps are simulated.
                        break;
                    }
                    // update the gui as this might be a long process
                    game.UpdateGui("Brain");
                }

                // if out bullet managed to somehow close in on the target...
                if (bullets[0].ClosestDistanceSquaredTo.ContainsKey(targetStation))
                {
                    // Squared distance, so it is only compared with other squared values.
                    double currentDistance = bullets[0].ClosestDistanceSquaredTo[targetStation];
                    // recalc the winning formula for cannon fodder - this is selecting the lowest result
                    if (currentDistance < minimumDistance)
                    {
                        minimumDistance = currentDistance;
                        // If no trial ever nears the target, the random solution from before the
                        // loop is kept.
                        bestFiringSolution = currentFiringSolution;
                    }
                }
                // reset the state so the next trial can run from the start
                currentSystemModel.Bullets.Clear();
                // Clears bullets and particles so the next trial starts with none; ship and planet
                // states carry over from the last trial.
                currentSystemModel.Particles.Clear();
            }

            // commit the best solution to the real ship
            firingShip.CurrentFiringSolution = bestFiringSolution;
            // 7% chance of committing to the hyperspace jump
            if (Randomizer.Chance(0.07))
            {
                // Changes the chosen solution object itself, which may be the same one stored on
                // the simulated ship.
                firingShip.CurrentFiringSolution.ChosenAction = FiringSolution.Action.Hyperspace;
            }
        }

        /// <summary>
        /// choose a random angle and power setting to fire
        /// </summary>
        void AimBot(ShipModel ship)
        {
            // Not called by Think; the AimBot level goes to CleverBot instead.
            ship.CurrentFiringSolution = this.GetRandomFiringSolution();
            // 10% chance of committing to the hyperspace jump
            if (Randomizer.Chance(0.1))
            {
                ship.CurrentFiringSolution.ChosenAction = FiringSolution.Action.Hyperspace;
            }
        }

        /// <summary>
        /// choose an angle and power setting to fire
        /// </summary>
        void RandBot(ShipModel ship)
        {
            ship.CurrentFiringSolution = this.GetRandomFiringSolution();
            // 10% chance of committing to the hyperspace jump
            if (Randomizer.Chance(0.1))
            {
                ship.CurrentFiringSolution.ChosenAction = FiringSolution.Action.Hyperspace;
            }
        }

        /// <summary>
        /// Pick a random amount of power and a random angle for a cannon shot.
        /// </summary>
        FiringSolution GetRandomFiringSolution()
        {
            // Power falls in 20 to 100; AngleRad is set while CreateBullets reads Angle in
            // degrees.
            return new FiringSolution()
            {
                ChosenAction = FiringSolution.Action.Canon,
                Power = Randomizer.LinearRangeDouble(20, 100),
                AngleRad = GeomHelper.RandomAngle()
            };
        }
    }
}
