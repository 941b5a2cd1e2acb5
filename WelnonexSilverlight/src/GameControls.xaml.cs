/*
 * Links an on-screen panel to the firing solution of the current player's current ship in
 * SilverlightGravityGE.Game.CurrentGame. The button, slider and weapon handlers write angle, power
 * or chosen action straight into that firing solution, then call UpdateAllControls.
 * UpdateAllControls reads the values back into the sliders and text fields and asks the game to
 * redraw. Ship switching and ending a turn change the game's state first, then redraw and refresh
 * the panel so it shows whichever ship is now current.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using CylaTro;

namespace WelnonexSilverlight
{
    public partial class GameControls : UserControl
    {
        /// <summary>
        /// Step added to or taken from Power by each power button click; it is public, so the host
        /// can change it.
        /// </summary>
        public double powerIncrementor = 0.1;
        /// <summary>
        /// Step for each angle button click, so an angle of 30.0 becomes 30.5 after one plus click.
        /// </summary>
        public double angleIncrementor = 0.5;

        public GameControls()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Public entry point so code outside the control can resync it after changing the game.
        /// </summary>
        public void UpdateControls()
        {
            UpdateAllControls();
        }

        /// <summary>
        /// Does nothing unless both a game and a current player exist, so handlers can call it
        /// without checking first.
        /// </summary>
        private void UpdateAllControls()
        {
            if (SilverlightGravityGE.Game.CurrentGame != null && SilverlightGravityGE.Game.CurrentGame.CurrentPlayer != null)
            {
                AngleSlider.Value = SilverlightGravityGE.Game.CurrentGame.CurrentPlayer.CurrentShip.CurrentFiringSolution.Angle;
                AngleValue.Text = string.Format("{0:0.0}", SilverlightGravityGE.Game.CurrentGame.CurrentPlayer.CurrentShip.CurrentFiringSolution.Angle);

                PowerSlider.Value = SilverlightGravityGE.Game.CurrentGame.CurrentPlayer.CurrentShip.CurrentFiringSolution.Power;
                // The slider is set from Power, but the text is PowerForDisplay scaled by 100 to
                // one decimal, so a PowerForDisplay of 0.5 reads "50.0".
                PowerValue.Text = string.Format("{0:0.0}", SilverlightGravityGE.Game.CurrentGame.CurrentPlayer.CurrentShip.CurrentFiringSolution.PowerForDisplay * 100.0);

                WeaponLabel.Text = SilverlightGravityGE.Game.CurrentGame.CurrentPlayer.CurrentShip.CurrentFiringSolution.ChosenAction.ToString();

                // For the ElectroMagnet action the numeric angle and power readouts are collapsed;
                // any other action makes them visible again.
                if (SilverlightGravityGE.Game.CurrentGame.CurrentPlayer.CurrentShip.CurrentFiringSolution.ChosenAction
                        == FiringSolution.Action.ElectroMagnet)
                {
                    AngleValue.Visibility = System.Windows.Visibility.Collapsed;
                    AngleValue.Visibility = System.Windows.Visibility.Collapsed;
                    PowerValue.Visibility = System.Windows.Visibility.Collapsed;
                    AngleValue.Visibility = System.Windows.Visibility.Collapsed;
                }
                else
                {
                    AngleValue.Visibility = System.Windows.Visibility.Visible;
                    AngleValue.Visibility = System.Windows.Visibility.Visible;
                    PowerValue.Visibility = System.Windows.Visibility.Visible;
                    AngleValue.Visibility = System.Windows.Visibility.Visible;
                }


                // Redrawing here means every handler that refreshes the panel also redraws the
                // game.
                SilverlightGravityGE.Game.CurrentGame.Display();
            }
        }


        /// <summary>
        /// Adds one angle step to the firing solution with no clamping here; the refresh afterwards
        /// still runs without a game, where it returns early.
        /// </summary>
        private void AnglePlusButton_Click(object sender, RoutedEventArgs e)
        {
            if (SilverlightGravityGE.Game.CurrentGame != null)
            {
                SilverlightGravityGE.Game.CurrentGame.CurrentPlayer.CurrentShip.CurrentFiringSolution.Angle += angleIncrementor;
            }
            UpdateAllControls();
        }


        private void AngleMinusButton_Click(object sender, RoutedEventArgs e)
        {
            if (SilverlightGravityGE.Game.CurrentGame != null)
            {
                SilverlightGravityGE.Game.CurrentGame.CurrentPlayer.CurrentShip.CurrentFiringSolution.Angle -= angleIncrementor;
            }
            UpdateAllControls();
        }


        private void PowerPlusButton_Click(object sender, RoutedEventArgs e)
        {
            if (SilverlightGravityGE.Game.CurrentGame != null)
            {
                SilverlightGravityGE.Game.CurrentGame.CurrentPlayer.CurrentShip.CurrentFiringSolution.Power += powerIncrementor;
            }
            UpdateAllControls();
        }


        private void PowerMinusButton_Click(object sender, RoutedEventArgs e)
        {
            if (SilverlightGravityGE.Game.CurrentGame != null)
            {
                SilverlightGravityGE.Game.CurrentGame.CurrentPlayer.CurrentShip.CurrentFiringSolution.Power -= powerIncrementor;
            }
            UpdateAllControls();
        }


        /// <summary>
        /// Copies the slider's value into the firing solution. The null check covers the event
        /// arriving before the slider field is assigned.
        /// </summary>
        private void PowerSlider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (PowerSlider != null)
            {
                if (SilverlightGravityGE.Game.CurrentGame != null)
                {
                    SilverlightGravityGE.Game.CurrentGame.CurrentPlayer.CurrentShip.CurrentFiringSolution.Power = PowerSlider.Value;
                }
            }
            // The refresh writes the same value back into the slider and updates the text beside
            // it.
            UpdateAllControls();
        }


        private void AngleSlider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (AngleSlider != null)
            {
                if (SilverlightGravityGE.Game.CurrentGame != null)
                {
                    SilverlightGravityGE.Game.CurrentGame.CurrentPlayer.CurrentShip.CurrentFiringSolution.Angle = AngleSlider.Value;
                }
            }
            UpdateAllControls();
        }

        /// <summary>
        /// Moves to the next ship, then redraws and refreshes. The refresh redraws again, so
        /// Display runs twice on this path.
        /// </summary>
        private void NextButton_Click(object sender, RoutedEventArgs e)
        {
            if (SilverlightGravityGE.Game.CurrentGame != null)
            {
                SilverlightGravityGE.Game.CurrentGame.NextShip();
                SilverlightGravityGE.Game.CurrentGame.Display();
                UpdateAllControls();
            }
        }

        private void PrevButton_Click(object sender, RoutedEventArgs e)
        {
            if (SilverlightGravityGE.Game.CurrentGame != null)
            {
                SilverlightGravityGE.Game.CurrentGame.PreviousShip();
                SilverlightGravityGE.Game.CurrentGame.Display();
                UpdateAllControls();
            }
        }
        /// <summary>
        /// Moves to the next action, after which the refresh updates the weapon label and hides or
        /// shows the readouts.
        /// </summary>
        private void WeaponButton_Click(object sender, RoutedEventArgs e)
        {
            if (SilverlightGravityGE.Game.CurrentGame != null)
            {
                SilverlightGravityGE.Game.CurrentGame.CurrentPlayer.CurrentShip.CurrentFiringSolution.CycleChosenAction();
            }
            UpdateAllControls();
        }
        /// <summary>
        /// After the turn ends, the panel is refreshed for whichever player and ship the game now
        /// reports as current.
        /// </summary>
        private void EndTurnButton_Click(object sender, RoutedEventArgs e)
        {
            if (SilverlightGravityGE.Game.CurrentGame != null)
            {
                SilverlightGravityGE.Game.CurrentGame.EndTurn();
                SilverlightGravityGE.Game.CurrentGame.Display();
                UpdateAllControls();
            }
        }




    }
}
