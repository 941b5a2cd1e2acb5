/*
 * Runs the game logic on an 800 x 600 canvas without the page around it. Each test starts a fresh
 * game through NewGame, then checks the canvas shapes, the ships left in the system and the game
 * state after turns. Turn order matters: in a two-player game the first EndTurn hands over to the
 * second player and the second ends the round. Only at the end of the round has a hyperspace jump
 * moved its ship.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using CylaTro;
using SilverlightGravityGE;
using SilverlightStandIn;
using Xunit;

namespace Tests
{
    /// <summary>SilverlightGravityGE: Game on a stand-in canvas, started as Page starts it.</summary>
    public class GameTests
    {
        private readonly Canvas canvas = new Canvas { Width = 800, Height = 600 };
        private readonly PluginHost host = new PluginHost();

        /// <summary>
        /// Finalizes any earlier game and seeds the random source. It sets the aspect ratio to 600
        /// / 800 = 0.75 to match the canvas, then starts, generates, enters input mode and draws,
        /// in that order.
        /// </summary>
        private Game NewGame(GameSettings settings, int seed = 7)
        {
            Game.FinalizeCurrentGame();
            Randomizer.random = new Random(seed);
            settings.SystemAspectRatio = 0.75;
            Game.StartNewGame(settings, canvas);
            Game.CurrentGame.GenerateSystem(settings);
            Game.CurrentGame.StartInputtingMode();
            Game.CurrentGame.Display();
            return Game.CurrentGame;
        }

        private static void Increment(GameSettings settings, int id, int times)
        {
            for (int i = 0; i < times; i++)
            {
                settings.GetSettingById(id).IncrementAndSave();
            }
        }

        private static void Aim(ShipModel ship, double x, double y, double angle, double power)
        {
            ship.TeleportTo(x, y);
            ship.CurrentFiringSolution.Angle = angle;
            ship.CurrentFiringSolution.Power = power;
        }

        [Fact]
        public void GeneratedGameDrawsEveryBodyAndTheCurrentAim()
        {
            var game = NewGame(new GameSettings());

            // Black holes are left out of the count. Every other planet and every ship is one
            // ellipse or rectangle, exactly one ellipse has a stroke, and one visible line shows
            // the aim.
            int drawnPlanets = game.CurrentSystem.Planets.Count(p => p.PlanetType != PlanetModel.PlanetTypes.BlackHole);
            Assert.Equal(drawnPlanets + game.CurrentSystem.Ships.Count, canvas.Children.Count(c => c is Ellipse || c is Rectangle));
            Assert.Single(canvas.Children.OfType<Ellipse>(), e => e.Stroke != null);
            var aim = Assert.Single(canvas.Children.OfType<Line>());
            Assert.Equal(Visibility.Visible, aim.Visibility);
        }

        [Fact]
        public void ShellsFlyUntilTheTurnEndsAndAHitShipIsRemoved()
        {
            var settings = new GameSettings();
            // Id 3 once gives two ships per player, four in all. ships[2] sits 30 units along x
            // from ships[0], which fires at angle 0 and full power.
            Increment(settings, 3, 1);
            Increment(settings, 4, 6);
            settings.SetWildcardPlanets(1);
            var game = NewGame(settings);
            var ships = game.CurrentSystem.Ships.ToArray();
            Aim(ships[0], 40, 40, 0, 100);
            Aim(ships[1], 40, 120, 180, 20);
            Aim(ships[2], 70, 40, 0, 20);
            Aim(ships[3], 160, 120, 0, 20);

            // After both EndTurn calls player 1 is inputting again, and player 2 keeps only
            // ships[3]. The ellipses left are three plus one for each remaining bullet.
            host.Run(game.EndTurn);
            host.Run(game.EndTurn);

            Assert.Equal(GameModel.GameState.Inputing, game.CurrentState);
            Assert.Same(game.Players[0], game.CurrentPlayer);
            Assert.DoesNotContain(ships[2], game.CurrentSystem.Ships);
            Assert.Equal(new[] { ships[3] }, game.Players[1].Ships);
            Assert.Equal(3 + game.CurrentSystem.Bullets.Count, canvas.Children.OfType<Ellipse>().Count());
        }

        [Fact]
        public void ComputerPlayerAimsByItself()
        {
            var settings = new GameSettings();
            // Seven steps of the humans setting, id 2, leave player 2 as a computer player.
            Increment(settings, 2, 7);
            var game = NewGame(settings);
            var cpuShip = game.Players[1].Ships[0];
            var before = cpuShip.CurrentFiringSolution;

            // Ending player 1's turn makes the computer replace its ship's firing solution, and
            // its shells are in the system straight after EndTurn.
            game.EndTurn();

            Assert.False(game.Players[1].IsHuman);
            Assert.NotSame(before, cpuShip.CurrentFiringSolution);
            Assert.Contains(game.CurrentSystem.Bullets, b => b.Parent == cpuShip);
            host.Run(() => { });
        }

        [Fact]
        public void EveryOfferedScenarioBuildsBodiesOfItsKind()
        {
            var expected = new[]
            {
                PlanetModel.PlanetTypes.Asteroid, PlanetModel.PlanetTypes.EarthLike, PlanetModel.PlanetTypes.GasGiant,
                PlanetModel.PlanetTypes.Star, PlanetModel.PlanetTypes.Star, PlanetModel.PlanetTypes.Star, PlanetModel.PlanetTypes.Star,
                PlanetModel.PlanetTypes.SuperGiant, PlanetModel.PlanetTypes.SuperGiant, PlanetModel.PlanetTypes.SuperGiant,
                PlanetModel.PlanetTypes.WhiteDwarf, PlanetModel.PlanetTypes.WhiteDwarf, PlanetModel.PlanetTypes.BlackHole,
                PlanetModel.PlanetTypes.BlackHole, PlanetModel.PlanetTypes.Wormhole, PlanetModel.PlanetTypes.Wormhole,
                PlanetModel.PlanetTypes.WhiteHole, PlanetModel.PlanetTypes.WhiteHole
            };
            var settings = new GameSettings();
            Randomizer.random = new Random(3);
            foreach (var kind in expected)
            {
                // Each pass advances the scenario setting, id 7, by one step; the list gives the
                // kind each successive scenario must contain.
                settings.GetSettingById(7).IncrementAndSave();
                var system = new StarSystem(0.75);

                Scenario.BuildSystem(settings.Scenario, settings, system);

                Assert.Contains(system.Planets, p => p.PlanetType == kind);
                Assert.All(system.Planets, p => Assert.IsType<Planet>(p));
            }
        }

        [Fact]
        public void GameOfTwoLiveShipsEndsInADrawAfterItsTurns()
        {
            var settings = new GameSettings { GameMode = GameSettings.GameTypes.Normal };
            var game = NewGame(settings);
            foreach (var ship in game.CurrentSystem.Ships)
            {
                // With Hyperspace on every ship no shell is fired, and the game runs to its turn
                // limit.
                ship.CurrentFiringSolution.ChosenAction = FiringSolution.Action.Hyperspace;
            }

            // Each of the first NumberOfTurns - 1 rounds, two EndTurn calls apiece, returns to
            // input, and the last round ends in a draw.
            for (int turn = 1; turn < settings.NumberOfTurns; turn++)
            {
                host.Run(game.EndTurn);
                host.Run(game.EndTurn);
                Assert.Equal(GameModel.GameState.Inputing, game.CurrentState);
            }
            host.Run(game.EndTurn);
            host.Run(game.EndTurn);

            Assert.Equal(GameModel.GameState.FinishedGame, game.CurrentState);
            Assert.Equal("Nobody wins!", game.WinningMessage);
        }

        [Fact]
        public void HyperspaceMovesTheShipAfterTheTurn()
        {
            var game = NewGame(new GameSettings());
            var ship = game.CurrentShip;
            // GetDummyClone keeps the position from before the turn to measure the jump against.
            var before = ship.GetDummyClone();
            ship.CurrentFiringSolution.ChosenAction = FiringSolution.Action.Hyperspace;

            // Ending player 1's turn alone leaves the ship where it was.
            host.Run(game.EndTurn);
            Assert.Equal(0, ship.GetDistanceSquaredTo(before));
            host.Run(game.EndTurn);

            Assert.True(ship.GetDistanceSquaredTo(before) > 0);
            Assert.DoesNotContain(game.CurrentSystem.Bullets, b => b.Parent == ship);
        }
    }
}
