/*
 * Drives the whole application through PluginHost the way a user would. Each test gets a freshly
 * started App, then selects menu entries, clicks buttons by name and sets slider values. It checks
 * what is visible, the text shown and the shared Game.CurrentGame behind it. The random source is
 * seeded before the host starts, so the systems that get generated are the same on every run.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using CylaTro;
using SilverlightGravityGE;
using SilverlightStandIn;
using WelnonexSilverlight;
using Xunit;

namespace Tests
{
    /// <summary>WelnonexSilverlight: App and Page as the plug-in host starts them, driven as a user would.</summary>
    public class AppTests
    {
        /// <summary>
        /// xUnit builds a new AppTests for each test, so every test has its own host and App.
        /// </summary>
        private readonly PluginHost host;

        public AppTests()
        {
            // Seeded before the host starts, so any game a test starts is built from the same
            // random sequence each run.
            Randomizer.random = new Random(5);
            host = PluginHost.Start(() => new App());
        }

        private string Text(string name)
        {
            return host.Find<TextBlock>(name).Text;
        }

        private bool Shows(string name)
        {
            return PluginHost.IsVisible(host.Find<FrameworkElement>(name));
        }

        /// <summary>
        /// Reads through the static Game.CurrentGame, so it only works once a game has been
        /// started, and it follows whichever ship is current.
        /// </summary>
        private FiringSolution CurrentSolution
        {
            get { return Game.CurrentGame.CurrentShip.CurrentFiringSolution; }
        }

        [Fact]
        public void AppStartsOnTheMainMenu()
        {
            // Before any menu choice the root visual is the Page, and only the main menu shows.
            Assert.IsType<Page>(host.App.RootVisual);
            Assert.True(Shows("MainMenu"));
            Assert.False(Shows("TheGameControls"));
            Assert.False(Shows("ScoreBoard"));
            Assert.False(Shows("OptionsPopup"));
        }

        [Fact]
        public void StartMakesAGame()
        {
            host.Select("MainMenu", "Start");

            var game = Game.CurrentGame;
            var shapes = host.Find<Canvas>("theGameCanvas").Children;
            // The canvas holds at least one more child than there are ships, so every ship is
            // drawn alongside at least one further shape.
            Assert.True(shapes.Count >= game.CurrentSystem.Ships.Count + 1);
            Assert.Equal("Player 1", Text("PlayerMessage"));
            Assert.True(Shows("TheGameControls"));
            // The angle label shows the solution's angle to one decimal place, and a new solution
            // starts at power 40.
            Assert.Equal(string.Format("{0:0.0}", CurrentSolution.Angle), Text("AngleValue"));
            Assert.Equal("40.0", Text("PowerValue"));
        }

        [Fact]
        public void AimingChangesTheFiringSolution()
        {
            host.Select("MainMenu", "Start");

            // From 359.8 the plus button lands on 0.3, so it adds half a degree and wraps past
            // 360. Minus brings it back to 359.8.
            host.SetValue("AngleSlider", 359.8);
            host.Click("AnglePlusButton");
            Assert.Equal(0.3, CurrentSolution.Angle, 6);
            Assert.Equal("0.3", Text("AngleValue"));
            host.Click("AngleMinusButton");
            Assert.Equal(359.8, CurrentSolution.Angle, 6);

            host.SetValue("PowerSlider", 70);
            Assert.Equal(70, CurrentSolution.Power);
            Assert.Equal("70.0", Text("PowerValue"));
            // While the action is Canon, 150 is held at 100 and 0 at 20, and the plus and minus
            // buttons stay inside that range.
            host.SetValue("PowerSlider", 150);
            host.Click("PowerPlusButton");
            Assert.Equal(100, CurrentSolution.Power);
            host.SetValue("PowerSlider", 0);
            host.Click("PowerMinusButton");
            Assert.Equal(20, CurrentSolution.Power);
        }

        [Fact]
        public void NextAndPrevSwitchShips()
        {
            // Clicking the option labelled 1 Ship/team advances it, and OK starts a game where
            // each player has two ships.
            host.Select("MainMenu", "Options");
            host.Click("1 Ship/team");
            host.Click("OK");
            var ships = Game.CurrentGame.CurrentPlayer.Ships;
            Assert.Equal(2, ships.Count);

            // Next wraps from the last ship to the first, and Prev wraps back the other way.
            host.Click("Next");
            Assert.Same(ships[1], Game.CurrentGame.CurrentShip);
            host.Click("Next");
            Assert.Same(ships[0], Game.CurrentGame.CurrentShip);
            host.Click("Prev");
            Assert.Same(ships[1], Game.CurrentGame.CurrentShip);
        }

        [Fact]
        public void WeaponButtonCyclesTheAction()
        {
            host.Select("MainMenu", "Start");

            host.Click("Weapon");
            Assert.Equal(FiringSolution.Action.Hyperspace, CurrentSolution.ChosenAction);
            Assert.Equal("Hyperspace", Text("WeaponLabel"));
            host.Click("Weapon");
            Assert.Equal("Canon", Text("WeaponLabel"));
        }

        [Fact]
        public void EndTurnPassesOnThenTheShellsFly()
        {
            host.Select("MainMenu", "Start");
            var game = Game.CurrentGame;

            // The first End Turn passes input to player 2. The second ends the round, so player 1
            // is inputting again, and the score holds one entry for each of the two players.
            host.Click("End Turn");
            Assert.Equal("Player 2", Text("PlayerMessage"));
            host.Click("End Turn");

            Assert.Equal(GameModel.GameState.Inputing, game.CurrentState);
            Assert.Same(game.Players[0], game.CurrentPlayer);
            Assert.True(Shows("TheGameControls"));
            Assert.Equal(2, game.GetScore().Length);
        }

        [Fact]
        public void WonGameShowsTheWinnerAndTheScoreBoardThenCloseStartsTheNext()
        {
            host.Select("MainMenu", "Start");
            var game = Game.CurrentGame;
            var players = game.Players.ToArray();
            // With the planets removed and the two ships 30 units apart on one row, nothing bends
            // the shots, and player 1's shot at angle 0 is expected to win.
            game.CurrentSystem.Planets.Clear();
            players[0].Ships[0].TeleportTo(100, 75);
            players[1].Ships[0].TeleportTo(130, 75);
            host.SetValue("AngleSlider", 0);
            host.SetValue("PowerSlider", 100);
            host.Click("End Turn");
            host.SetValue("AngleSlider", 90);
            host.SetValue("PowerSlider", 100);
            host.Click("End Turn");

            Assert.Equal("Player 1 wins!", Text("WinnerMessage"));
            Assert.True(Shows("WinnerMessage"));
            Assert.True(Shows("ScoreBoard"));
            var rows = host.Find<StackPanel>("ScoreHolder").Children;
            Assert.Equal(2, rows.Count);
            Assert.Equal(new[] { "Player 1", "Player 2" },
                rows.Select(row => PluginHost.Descendants(row).OfType<TextBlock>().First(t => t.Name == "PlayerName").Text));

            // Close hides the score board and carries on in the same Game with the same players,
            // each holding a single ship again.
            host.Click("Close");

            Assert.False(Shows("ScoreBoard"));
            Assert.Same(game, Game.CurrentGame);
            Assert.Equal(1, game.GameNumber);
            Assert.Equal(players, game.Players);
            Assert.All(players, p => Assert.Single(p.Ships));
        }

        [Fact]
        public void OptionsPopupChangesSettingsAndStartsAGame()
        {
            host.Select("MainMenu", "Options");
            Assert.True(Shows("OptionsPopup"));
            // menuButton1 carries the player-count setting: each click shows the next count, and
            // OK applies it to a new game.
            Assert.Equal("2 players", PluginHost.TextOf(host.Find<Button>("menuButton1").Content));

            host.Click("2 players");
            Assert.Equal("3 players", PluginHost.TextOf(host.Find<Button>("menuButton1").Content));
            host.Click("OK");
            Assert.False(Shows("OptionsPopup"));
            Assert.Equal(3, Game.CurrentGame.Players.Count);

            host.Select("MainMenu", "Options");
            host.Click("Close");
            Assert.False(Shows("OptionsPopup"));
            host.Select("MainMenu", "Options");
            Assert.True(Shows("OptionsPopup"));
        }

        [Fact]
        public void UnhandledExceptionIsReportedAndTheAppGoesOn()
        {
            var error = new StringWriter();
            var standardError = Console.Error;
            // Console.Error is swapped for a writer to capture the host's report, and it is put
            // back in finally so later output reaches the real stream.
            Console.SetError(error);
            try
            {
                host.Run(() => throw new InvalidOperationException("boom"));
            }
            finally
            {
                Console.SetError(standardError);
            }

            // The report begins as a script throw carrying the exception message, and the app
            // still takes menu input afterwards.
            Assert.StartsWith("throw new Error(\"Unhandled Error in Silverlight 2 Application boom", error.ToString());
            host.Select("MainMenu", "Start");
            Assert.NotNull(Game.CurrentGame);
        }

        [Fact]
        public void PrettyButtonRaisesClosePressed()
        {
            var button = new PrettyButton();
            string message = null;
            button.ClosePressed += (sender, m) => message = m;

            // PrettyButton holds a single inner Button, and clicking it raises ClosePressed with
            // the message Closing.
            host.Click(PluginHost.Descendants(button).OfType<Button>().Single());

            Assert.Equal("Closing", message);
        }

        [Fact]
        public void BindingHelperNotifiesValue()
        {
            var binding = new BindingHelper();
            string changed = null;
            binding.PropertyChanged += (sender, e) => changed = e.PropertyName;

            binding.Value = 5;

            Assert.Equal("Value", changed);
        }
    }
}
