/*
 * Hosts the game UI. It sizes its canvases to the plugin's content area and centres the control
 * panel, options popup, scoreboard and notifications. The main menu either starts a new game or
 * opens the options popup. Starting detaches the page from the previous Game.CurrentGame,
 * finalizes it, builds a new game from the shared settings and reattaches. Game events then toggle
 * the panels: controls show between simulations and hide during a simulation or once the game
 * ends. In tournament mode the scoreboard appears after simulations, and closing it advances to
 * the next sub-game.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using CylaTro;
using SilverlightGravityGE;

namespace WelnonexSilverlight
{
    public partial class Page : UserControl
    {
        /// <summary>
        /// The options popup receives this same instance, and each new game is built from it.
        /// </summary>
        private GameSettings settings = new GameSettings();

        public Page()
        {
            InitializeComponent();
            SizeChanged += new SizeChangedEventHandler(Page_SizeChanged);
            // Layout follows the host content's size rather than this control's SizeChanged, whose
            // handler is empty.
            Application.Current.Host.Content.Resized +=new EventHandler(Content_Resized);
            HideControls();
            HideScoreBoard();
        }

        void Content_Resized(object sender, EventArgs e)
        {
            // Layout is skipped until the page has been measured, so no positions are computed
            // from zero sizes.
            if (ActualWidth > 0 && ActualHeight > 0)
            {
                theMainCanvas.Width = Application.Current.Host.Content.ActualWidth;
                theMainCanvas.Height = Application.Current.Host.Content.ActualHeight;
                theGameCanvas.Width = Application.Current.Host.Content.ActualWidth;
                theGameCanvas.Height = Application.Current.Host.Content.ActualHeight;
                this.Width = Application.Current.Host.Content.ActualWidth;
                this.Height = Application.Current.Host.Content.ActualHeight;

                // Clipping to the content area hides any game drawing that extends past the
                // visible region.
                Rect r = new Rect();
                r.Width = Application.Current.Host.Content.ActualWidth;
                r.Height = Application.Current.Host.Content.ActualHeight;

                RectangleGeometry rg = new RectangleGeometry();
                rg.Rect = r;
                theGameCanvas.Clip = rg;
                // The control panel sits 10 pixels above the bottom, centred horizontally. For
                // example, with an 800x600 area and a 400x80 panel, top is 600-80-10=510 and left
                // is 0.5*(800-400)=200.
                Canvas.SetTop(TheGameControls, theMainCanvas.Height - TheGameControls.Height - 10);
                Canvas.SetLeft(TheGameControls, 0.5 * (theMainCanvas.Width - TheGameControls.Width));
                Canvas.SetTop(OptionsPopup, 0.5 * (theMainCanvas.Height - OptionsPopup.Height));
                Canvas.SetLeft(OptionsPopup, 0.5 * (theMainCanvas.Width - OptionsPopup.Width));
                Canvas.SetTop(ScoreBoard, 0.5 * (theMainCanvas.Height - ScoreBoard.Height));
                Canvas.SetLeft(ScoreBoard, 0.5 * (theMainCanvas.Width - ScoreBoard.Width));
                CenterNotifications();
            }
        }

        private void CenterNotifications()
        {
            // ActualWidth centres each message by its rendered width. Both messages sit a fixed 20
            // pixels from the top.
            Canvas.SetLeft(PlayerMessage, 0.5 * (theMainCanvas.Width - PlayerMessage.ActualWidth));
            Canvas.SetTop(PlayerMessage, 20);
            
            Canvas.SetLeft(WinnerMessage, 0.5 * (theMainCanvas.Width - WinnerMessage.ActualWidth));
            Canvas.SetTop(WinnerMessage, 20);
        }

        void Page_SizeChanged(object sender, SizeChangedEventArgs e)
        {
        }

        private void StartPressed()
        {
            ShowControls();

            // Handlers come off before the old game is finalized, so it no longer reaches this
            // page. Removing newly created delegates works because delegate removal matches on
            // target and method.
            if (Game.CurrentGame != null)
            {
                Game.CurrentGame.FinishedSimulation -= new Game.NotifyGame(CurrentGame_FinishedSimulation);
                Game.CurrentGame.StartedSimulation -= new Game.NotifyGame(CurrentGame_StartedSimulation);
                Game.CurrentGame.FinishedGame -= new Game.NotifyGame(CurrentGame_FinishedGame);
                Game.CurrentGame.ShowTheScoreBoard -= new Game.NotifyGame(ShowScoreBoard);
            }

            Game.FinalizeCurrentGame();
            // Resetting the selection lets Start be chosen again, since SelectionChanged fires
            // only on a change.
            MainMenu.SelectedIndex = 0;
            ClearGameScreen();
            // The ratio is height over width, e.g. 600/800 = 0.75.
            settings.SystemAspectRatio  = ActualHeight / ActualWidth;
            // StartNewGame must run first, because every following call goes through
            // Game.CurrentGame.
            Game.StartNewGame(settings, theGameCanvas);
            Game.CurrentGame.SetNotifiers(WinnerMessage, PlayerMessage);
            Game.CurrentGame.GenerateSystem(settings);
            Game.CurrentGame.StartInputtingMode();
            Game.CurrentGame.Display();
            TheGameControls.UpdateControls();
            // Handlers attach only after the first display.
            Game.CurrentGame.FinishedSimulation += new Game.NotifyGame(CurrentGame_FinishedSimulation);
            Game.CurrentGame.StartedSimulation += new Game.NotifyGame(CurrentGame_StartedSimulation);
            Game.CurrentGame.FinishedGame += new Game.NotifyGame(CurrentGame_FinishedGame);
            Game.CurrentGame.ShowTheScoreBoard += new Game.NotifyGame(ShowScoreBoard);
        }

        void CurrentGame_FinishedGame(object sender, string message)
        {
            HideControls();
        }

        void CurrentGame_StartedSimulation(object sender, string message)
        {
            HideControls();
        }

        void CurrentGame_FinishedSimulation(object sender, string message)
        {
            // Controls return only while the game is unfinished.
            if (Game.CurrentGame.CurrentState != GameModel.GameState.FinishedGame)
            {
                Game.CurrentGame.Display();
                ShowControls();
            }            
            // This check is separate from the one above. In tournament mode the scoreboard
            // therefore appears after every simulation, including one that finishes the game.
            if (Game.CurrentGame.GameSettings.GameMode == GameSettings.GameTypes.Tournament)
            {
                Game.CurrentGame.Display();
                ShowScoreBoard();
            }
        }


        private void testPressed()
        {
            MainMenu.SelectedIndex = 0;
        }        

        private void ClearGameScreen()
        {
            theGameCanvas.Children.Clear();
        }

        private void MainMenu_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Items are recognised by their TextBlock text; selecting anything other than Start or
            // Options does nothing.
            if (((TextBlock)e.AddedItems[0]).Text.ToString() == "Start")
            {
                StartPressed();
                return;
            }
            if (((TextBlock)e.AddedItems[0]).Text.ToString() == "Options")
            {
                OptionsPressed();
            }
        }

        private void CloseMenuPressed(object sender, string message)
        {
            OptionsPopup.Visibility = System.Windows.Visibility.Collapsed;
        }

        private void CloseScoreboard(object sender, string message)
        {
            // Closing the scoreboard moves the current game on to its next sub-game and redraws
            // it.
            HideScoreBoard();
            Game.CurrentGame.NextSubGame();
            Game.CurrentGame.Display();
        }
        private void OKMenuPressed(object sender, string message)
        {
            OptionsPopup.Visibility = System.Windows.Visibility.Collapsed;
            // OK closes the popup and starts a new game using the current settings.
            StartPressed();
        }

        private void OptionsPressed()
        {
            OptionsPopup.ApplySetttings(settings);
            OptionsPopup.Visibility = System.Windows.Visibility.Visible;            
            // As in StartPressed, resetting the selection lets Options be chosen again once the
            // popup is closed.
            MainMenu.SelectedIndex = 0;
        }

        private void ShowScoreBoard(object sender,string message)
        {
            ShowScoreBoard();
        }

        private void ShowScoreBoard()
        {
            ScoreBoard.SetupScore(Game.CurrentGame.GetScore());
            ScoreBoard.Visibility = System.Windows.Visibility.Visible;
        }

        private void HideScoreBoard()
        {
            ScoreBoard.Visibility = System.Windows.Visibility.Collapsed;
        }

        private void HideControls()
        {
            TheGameControls.Visibility = System.Windows.Visibility.Collapsed;
        }

        private void ShowControls()
        {
            TheGameControls.Visibility = System.Windows.Visibility.Visible;
        }
    }
}
