/*
 * Checks the engine below the UI directly: firing-solution limits, how the settings cycle and cap
 * one another, tournament length, gravity and collision responses of simulated bodies, score-board
 * arithmetic and a player's ship list. Several tests touch static state shared across the program,
 * such as Game.CurrentGame and Constants.Instance. That is why the assembly turns off parallel
 * test runs, and why tests that start a game finalize it or restart a default one before leaving.
 * Settings are reached by numeric id through GetSettingById and advanced with IncrementAndSave.
 */
using System.Linq;
using System.Windows.Controls;
using CylaTro;
using SilverlightGravityGE;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public class EngineTests
    {
        [Fact]
        public void FiringSolutionWrapsAngleAndHoldsCanonPower()
        {
            // The angle wraps into 0 to 360: 725 becomes 725 - 720 = 5, and -30 becomes 330.
            var solution = new FiringSolution();
            solution.Angle = 725;
            Assert.Equal(5, solution.Angle);
            solution.Angle = -30;
            Assert.Equal(330, solution.Angle);

            // With Canon chosen, power is held between 20 and 100. After cycling to Hyperspace the
            // same 150 is kept, and a second cycle comes back to Canon.
            solution.Power = 150;
            Assert.Equal(100, solution.Power);
            solution.Power = 5;
            Assert.Equal(20, solution.Power);

            solution.CycleChosenAction();
            Assert.Equal(FiringSolution.Action.Hyperspace, solution.ChosenAction);
            solution.Power = 150;
            Assert.Equal(150, solution.Power);
            solution.CycleChosenAction();
            Assert.Equal(FiringSolution.Action.Canon, solution.ChosenAction);
        }

        [Fact]
        public void SettingIncrementStoresNextValueAndWraps()
        {
            // Player count, id 1, starts at 2 and runs up to 8: from 3, six more steps pass
            // through 4 to 8 and wrap to 2.
            var settings = new GameSettings();
            Assert.Equal(2, settings.NumberOfPlayers);
            settings.GetSettingById(1).IncrementAndSave();
            Assert.Equal(3, settings.NumberOfPlayers);
            Assert.Equal("3 players", settings.GetSettingById(1).GetDesc());
            for (int i = 0; i < 6; i++)
            {
                settings.GetSettingById(1).IncrementAndSave();
            }
            Assert.Equal(2, settings.NumberOfPlayers);
        }

        [Fact]
        public void ShipsAndHumansAreCappedByThePlayers()
        {
            // Ships per player, id 3, reaches 6 after five steps, so it starts at 1. Raising the
            // players to 8 cuts it to 2.
            var settings = new GameSettings();
            for (int i = 0; i < 5; i++)
            {
                settings.GetSettingById(3).IncrementAndSave();
            }
            Assert.Equal(6, settings.NumberOfShipsPerPlayer);
            for (int i = 0; i < 6; i++)
            {
                settings.GetSettingById(1).IncrementAndSave();
            }
            Assert.Equal(8, settings.NumberOfPlayers);
            Assert.Equal(2, settings.NumberOfShipsPerPlayer);

            // Humans, id 2, can reach 8 with 8 players, and when the players wrap back to 2 the
            // human count is pulled down to 2 with them.
            for (int i = 0; i < 6; i++)
            {
                settings.GetSettingById(2).IncrementAndSave();
            }
            Assert.Equal(8, settings.NumberOfHumans);
            settings.GetSettingById(1).IncrementAndSave();
            Assert.Equal(2, settings.NumberOfHumans);
        }

        [Fact]
        public void WildcardTurnLengthAndGameLabelsReadRightAndCycleBack()
        {
            var settings = new GameSettings();
            // Each array lists labels in cycle order and ends with its first entry again, so each
            // loop checks a full cycle plus one wrap. The enum asserts then check where the extra
            // step leaves each value: Lots, Short and 5 games.
            var wildcards = new[] { "some wildcard planets ", "lots of wildcard planets", "few wildcard planets", "wildcard planets off", "some wildcard planets " };
            var turns = new[] { "normal turns", "short turns", "tiny turns", "longer turns", "normal turns" };
            var games = new[] { "3 games", "5 games", "7 games", "10 games", "20 games", "50 games", "3 games" };
            var modes = new[] { "Game type: Tournament", "Game type: Quick", "Game type: Tournament" };
            foreach (var label in wildcards)
            {
                Assert.Equal(label, settings.GetSettingById(9).GetDesc());
                settings.GetSettingById(9).IncrementAndSave();
            }
            Assert.Equal(GameSettings.WildCardPlanetsMode.Lots, settings.WildcardPlanets);
            foreach (var label in turns)
            {
                Assert.Equal(label, settings.GetSettingById(10).GetDesc());
                settings.GetSettingById(10).IncrementAndSave();
            }
            Assert.Equal(GameSettings.TurnLengthMode.Short, settings.TurnLength);
            foreach (var label in games)
            {
                Assert.Equal(label, settings.GetSettingById(12).GetDesc());
                settings.GetSettingById(12).IncrementAndSave();
            }
            Assert.Equal(5, settings.NumberOfGames);
            foreach (var label in modes)
            {
                var mode = settings.GetSettingById(11);
                Assert.Equal(label, mode.GetDesc());
                // Game type, id 11, alternates Tournament and Quick, with image 66 for Tournament
                // and 65 for Quick.
                Assert.Equal(label.EndsWith("Quick") ? 65 : 66, mode.GetImageNumber());
                mode.IncrementAndSave();
            }
        }

        [Fact]
        public void TournamentOfThreeGamesStartsNoFourth()
        {
            // Default settings give three games. After the first game and two NextSubGame calls
            // the third is running, and a further call leaves both the game number and the system
            // unchanged.
            var settings = new GameSettings { SystemAspectRatio = 0.75 };
            Game.StartNewGame(settings, new Canvas { Width = 800, Height = 600 });
            var game = Game.CurrentGame;
            game.GenerateSystem(settings);

            game.NextSubGame();
            game.NextSubGame();
            var thirdGame = game.CurrentSystem;
            game.NextSubGame();

            Assert.Equal(3, game.GameNumber);
            Assert.Same(thirdGame, game.CurrentSystem);
            Game.FinalizeCurrentGame();
        }

        [Fact]
        public void ReverseGravityPushesAShellAway()
        {
            var settings = new GameSettings();
            for (int i = 0; i < 5; i++)
            {
                settings.GetSettingById(13).IncrementAndSave();
            }
            try
            {
                Game.StartNewGame(settings, new Canvas { Width = 800, Height = 600 });
                var planet = new PlanetSim(5) { Mass = 100 };
                var shell = new BulletSim();
                shell.TeleportTo(20, 0);

                // Under normal gravity this same setup pulls the shell toward negative x, as
                // ShellIsPulledTowardAPlanet checks; with G of -5, DeltaX comes out positive.
                shell.AddAccelerationDueTo(planet);
                shell.Move();

                Assert.Equal(-5, Constants.Instance.G);
                Assert.True(shell.DeltaX > 0);
            }
            finally
            {
                // Restarting with default settings keeps later tests from running with gravity
                // reversed.
                Game.StartNewGame(new GameSettings(), new Canvas { Width = 800, Height = 600 });
            }
        }

        [Fact]
        public void SimulatedCopyKeepsTheSystemBoundary()
        {
            var system = new StarSystem(0.75) { SystemBoundaryRadius = 400 };

            // A boundary radius of 400 gives 400 * 400 = 160000 as the squared radius in the copy
            // made at 0.5.
            Assert.Equal(400 * 400, system.GenerateCopy(0.5).SystemBoundaryRadiusSquared);
        }

        [Fact]
        public void ScoreBoardHasARowForEachPlayerWhoFired()
        {
            var first = new Player { Id = 0 };
            var second = new Player { Id = 1 };
            var stats = new Stats();
            // Player 0 fires twice and hits once, giving an accuracy of 1 / 2 = 0.5. With one
            // kill, one game won and two survivors, its score comes out at 4.5.
            stats.UpdateForShot(new Stats.ShotStats { player = first, playerId = 0, numberOfHits = 1, numberOfKills = 1 });
            stats.UpdateForShot(new Stats.ShotStats { player = first, playerId = 0 });
            // Player 1's self kill and friendly-fire kill both count as own goals, 1 + 1 = 2, and
            // its score is -2.
            stats.UpdateForShot(new Stats.ShotStats { player = second, playerId = 1, numberOfSelfKills = 1, numberOfFriendlyFireKills = 1 });
            stats.UpdateForGame(new Stats.GameStats { WinnerId = 0, Surviors = new System.Collections.Generic.Dictionary<int, int> { { 0, 2 } } });

            var rows = stats.GetScoreBoard();

            Assert.Equal(2, rows.Length);
            var winner = rows.Single(r => r.PlayerId == 0);
            Assert.Equal(1, winner.Kills);
            Assert.Equal(1, winner.GamesWon);
            Assert.Equal(2, winner.Survivers);
            Assert.Equal(0.5, winner.accuracy);
            Assert.Equal(4.5, winner.score);
            var loser = rows.Single(r => r.PlayerId == 1);
            Assert.Equal(2, loser.OwnGoals);
            Assert.Equal(-2, loser.score);
        }

        [Fact]
        public void PlayerShipsWrapAndDeadShipsAreDropped()
        {
            var player = new Player();
            var ships = Enumerable.Range(0, 3).Select(i => new ShipSim(5, player)).ToArray();
            foreach (var ship in ships)
            {
                player.AddShip(ship);
            }
            // Prev from the first ship wraps to the last, and Next from the last wraps back to the
            // first.
            player.MoveToPrevShip();
            Assert.Same(ships[2], player.CurrentShip);
            player.MoveToNextShip();
            Assert.Same(ships[0], player.CurrentShip);

            player.MoveToNextShip();
            // ships[1] is current when ships[0] dies, and removing the dead ship leaves the
            // selection on ships[1].
            ships[0].Vanish();
            player.RemoveDeadShips();
            Assert.Equal(new ShipModel[] { ships[1], ships[2] }, player.Ships);
            Assert.Same(ships[1], player.CurrentShip);
        }

        [Fact]
        public void ShellIsPulledTowardAPlanet()
        {
            var planet = new PlanetSim(5) { Mass = 100 };
            var shell = new BulletSim();
            shell.TeleportTo(20, 0);

            shell.AddAccelerationDueTo(planet);
            shell.Move();

            Assert.True(shell.DeltaX < 0);
            // A DeltaY of zero shows the planet lies on the shell's row, so the pull is along x
            // only.
            Assert.Equal(0, shell.DeltaY, 9);

            // A body with four times the inertial mass factor is pulled a quarter as much, and an
            // explosion's blast stays where it is.
            var heavy = new ParticleSim { InertialMassFactor = 4 };
            heavy.TeleportTo(20, 0);
            heavy.AddAccelerationDueTo(planet);
            heavy.Move();
            Assert.Equal(shell.DeltaX / 4, heavy.DeltaX, 9);
            var blast = (ParticleModel)ExplosionHelper.GetExplosionObjects(shell, ExplosionHelper.ExplosionType.Pop, 1, 10, 12)[0];
            blast.AddAccelerationDueTo(planet);
            blast.Move();
            Assert.Equal(0, blast.GetDistanceSquaredTo(shell));
        }

        [Fact]
        public void ShellHitDamagesByTheTargetsFactorThenSleepsAfterExploding()
        {
            var owner = new Player { Id = 0 };
            var enemy = new Player { Id = 1 };
            var firer = new ShipSim(5, owner);
            // With DamageFactor 0.1 the armoured ship survives a hit that kills an ordinary enemy
            // ship.
            var armoured = new ShipSim(5, enemy) { DamageFactor = 0.1 };
            var target = new ShipSim(5, enemy);

            var shell = new BulletSim { Parent = firer };
            shell.CollideWith(armoured);
            Assert.Equal(CelestialObject.State.Alive, armoured.CurrentState);

            shell = new BulletSim { Parent = firer };
            shell.CollideWith(target);
            Assert.Equal(CelestialObject.State.Dead, target.CurrentState);
            // After exploding, the shell is Sleeping rather than Dead and holds 41 spawned
            // objects.
            Assert.Equal(CelestialObject.State.Sleeping, shell.CurrentState);
            Assert.Equal(41, shell.SpawnList.Count);

            var stats = new Stats();
            // The kill is credited through the shell's Parent ship and shows up in the only
            // score-board row.
            shell.ApplyStats(ref stats);
            Assert.Equal(1, stats.GetScoreBoard().Single().Kills);
        }

        [Fact]
        public void ShellEntersAWormholeAndLeavesBeyondItsTarget()
        {
            var exit = new PlanetSim(4);
            exit.TeleportTo(100, 100);
            // A body whose response is Teleport sends the shell on toward TeleportTarget, and the
            // shell stays alive.
            var wormhole = new PlanetSim(4) { BulletCollisionResponse = CelestialObject.BulletCollisionResponseType.Teleport, TeleportTarget = exit };
            var shell = new BulletSim();
            shell.TeleportTo(-3, 0);

            shell.CollideWith(wormhole);

            Assert.Equal(CelestialObject.State.Alive, shell.CurrentState);
            // Together the two distances fix the shell at (105.5, 100): 5.5 from the exit at (100,
            // 100) and 105.5 from (0, 100).
            Assert.Equal(5.5 * 5.5, shell.GetDistanceSquaredTo(exit), 6);
            Assert.Equal(105.5 * 105.5, shell.GetDistanceSquaredTo(0, 100), 6);
        }

        [Fact]
        public void ParticleDiesWhenItsLifetimeRunsOut()
        {
            var particle = new ParticleSim { LifetimeLeft = 0.1 };
            // Lifetime 0.1: after 0.05 the particle still lives, and after another 0.1, 0.15 in
            // all, it is dead.
            particle.Age(0.05);
            Assert.Equal(CelestialObject.State.Alive, particle.CurrentState);
            particle.Age(0.1);
            Assert.Equal(CelestialObject.State.Dead, particle.CurrentState);
        }
    }
}
