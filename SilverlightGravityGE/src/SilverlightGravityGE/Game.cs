/*
 * Runs one game on a Silverlight canvas through a single static instance made by StartNewGame.
 * While the simulation runs, CompositionTarget.Rendering calls SimulationTick once per frame.
 * StartSimulation hooks that frame event, and StopSimulation or Quit unhooks it. Events let the
 * page react to start, stop, game over and the score board. The player and winner banners are
 * TextBlocks handed in through SetNotifiers: DisplayInformation fills their text and colour, and
 * the show and hide methods switch their visibility as the state changes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using CylaTro;

namespace SilverlightGravityGE
{
    public class Game : GameModel
    {
        public delegate void NotifyGame(object sender, String message);
        public event NotifyGame StartedSimulation;
        public event NotifyGame FinishedSimulation;
        public event NotifyGame FinishedGame;
        public event NotifyGame ShowTheScoreBoard;
        /// <summary>
        /// Backing field for CurrentGame; StartNewGame replaces it and FinalizeCurrentGame clears
        /// it.
        /// </summary>
        private static Game game;
        protected DateTime lastTick;

        public static Game CurrentGame
        {
            get { return game; }
            set { game = value; }
        }

        public static void StartNewGame(GameSettings gs, Canvas theCanvas)
        {
            game = new Game(gs, theCanvas);

        }

        /// <summary>
        /// Private, so instances come only from StartNewGame; the canvas wrapper made here sizes
        /// the model from the canvas's current pixel size.
        /// </summary>
        private Game(GameSettings gs, Canvas theCanvas)
            : base(gs)
        {
            base.SetGameCanvas(new GameCanvas(theCanvas));
        }


        public override StarSystemModel CreateSystem()
        {
            return new StarSystem(this.GameSettings.SystemAspectRatio);
        }

        private void CompositionTarget_Rendering(object sender, EventArgs e)
        {
            SimulationTick();
        }

        public override void StartSimulation()
        {
            if (StartedSimulation != null)
            {
                StartedSimulation(this, "Started");
            }
            base.StartSimulation();
            lastTick = DateTime.Now;
            // Each call adds one handler. The unhook in StopSimulation and Quit works with a fresh
            // delegate because delegates with the same target and method compare equal, and each
            // unhook removes one added copy.
            System.Windows.Media.CompositionTarget.Rendering += new EventHandler(CompositionTarget_Rendering);
            HideWinnerMessage();
            HidePlayerMessage();
        }

        private void HidePlayerMessage()
        {
            playerMessage.Visibility = Visibility.Collapsed;
        }

        private void ShowPlayerMessage()
        {
            playerMessage.Visibility = Visibility.Visible;
        }

        public override void SimulationTick()
        {
            lastTick = DateTime.Now;
            base.SimulationTick();
        }
        public override void StartInputtingMode()
        {
            base.StartInputtingMode();
            ShowPlayerMessage();
        }

        public override void StopSimulation()
        {
            System.Windows.Media.CompositionTarget.Rendering -= new EventHandler(CompositionTarget_Rendering);
            base.StopSimulation();
            if (FinishedSimulation != null)
            {
                FinishedSimulation(this, "Stopped");
            }
            GC.Collect();
           
        }

        public override void GameOver()
        {
            HidePlayerMessage();
            if (FinishedGame != null)
            {
                FinishedGame(this, "Finished");
            }
        }

        /// <summary>
        /// These starting blocks are never added to a canvas in this class. SetNotifiers replaces
        /// them with the page's blocks, and until then text and visibility changes only reach these
        /// placeholders.
        /// </summary>
        TextBlock winnerMessage = new TextBlock();
        TextBlock playerMessage = new TextBlock();
        protected override void DisplayInformation(GameCanvasBase gc)
        {
            
            // Reads the static CurrentGame rather than this instance. With no current player the
            // text becomes Null and GetColourBrush(null) gives white, so the line after the if
            // sets the same colour in both branches.
            if (CurrentGame.CurrentPlayer != null)
            {
                playerMessage.Text = CurrentGame.CurrentPlayer.DisplayName;
                playerMessage.Foreground = GuiHelper.GetColourBrush( CurrentGame.CurrentPlayer);
            }
            else
            {
                playerMessage.Text = "Null";
            }
            playerMessage.Foreground = GuiHelper.GetColourBrush( CurrentGame.CurrentPlayer);

            // Shows the banner only while input is awaited; hiding is left to StartSimulation,
            // GameOver and ShowWinnerMessage.
            if (CurrentState == GameState.Inputing)
            {
                playerMessage.Visibility = Visibility.Visible;
            }
            winnerMessage.Foreground = new SolidColorBrush(Color.FromArgb(255, 255, 255, 255));
            winnerMessage.Text = CurrentGame.WinningMessage;

            
        }

        public override void ShowWinnerMessage()
        {
            playerMessage.Visibility = Visibility.Collapsed;
            winnerMessage.Visibility = Visibility.Visible;
        }
        public override void HideWinnerMessage()
        {
            winnerMessage.Visibility = Visibility.Collapsed;
        }

        internal bool IsCurrentShip(Ship testShip)
        {
            if (testShip == CurrentShip)
            {
                return true;
            }
            return false;
        }

        public override void ShowScoreBoard()
        {
            base.ShowScoreBoard();
            if (ShowTheScoreBoard != null)
            {
                ShowTheScoreBoard(this, "ScoreBoard");
            }
        }

        public static void FinalizeCurrentGame()
        {
            if (CurrentGame != null)
            {
                CurrentGame.Quit();
                // Set on the instance before the static reference is dropped, after Quit has
                // already unhooked the frame handler so no further frame-driven tick runs.
                CurrentGame.Itterations = 100000000L;

                CurrentGame = null;
                System.GC.Collect();
            }
        }

        public void Quit()
        {
            System.Windows.Media.CompositionTarget.Rendering -= new EventHandler(CompositionTarget_Rendering);
        }

        /// <summary>
        /// Until this runs, the banner methods act on the placeholder blocks created with the
        /// fields.
        /// </summary>
        public void SetNotifiers(TextBlock winnerMessage, TextBlock playerMessage)
        {
            this.winnerMessage = winnerMessage;
            this.playerMessage = playerMessage;



        }
    }
}
