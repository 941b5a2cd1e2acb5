/*
 * Shows one player's statistics as text fields, each drawn in that player's main colour.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using static CylaTro.Stats;
using System.Collections.Generic;

namespace WelnonexSilverlight
{
    public partial class ScoreBoardRowControl : UserControl
    {
        public ScoreBoardRowControl()
        {
            InitializeComponent();
        }

        public event ScoreBoardNotify ClosePressed;

        public delegate void ScoreBoardNotify(object sender, string message);

        /// <summary>
        /// Raises ClosePressed with the clicked button as the sender.
        /// </summary>
        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            if (ClosePressed != null)
            {
                ClosePressed(sender, "Closing");
            }
        }

        private List<Button> buttonList = new List<Button>();


        internal void SetScore(ScoreRow scoreRow)
        {
            // PlayerId is shown plus one, so id 0 appears as "Player 1".
            PlayerName.Text = "Player "+(scoreRow.PlayerId + 1).ToString();
            // Each field gets its own new brush from GuiHelper, all from the same player colour.
            PlayerName.Foreground = GuiHelper.GetColourBrush(scoreRow.player); 
            Kills.Text = scoreRow.Kills.ToString();
            Kills.Foreground = GuiHelper.GetColourBrush(scoreRow.player);
            // Turns a fraction into a whole percentage by truncating, so 0.756 shows as 75.
            Accuracy.Text = ((int)(100.0 * scoreRow.accuracy)).ToString();
            Accuracy.Foreground = GuiHelper.GetColourBrush(scoreRow.player); 
            // Own goals are shown negated as a penalty, so 2 shows as "-2".
            Penalties.Text = (-scoreRow.OwnGoals).ToString();
            Penalties.Foreground = GuiHelper.GetColourBrush(scoreRow.player);
            // The score is shown with two decimals, so 12.5 appears as "12.50".
            Score.Text = string.Format("{0:0.00}", scoreRow.score);
            Score.Foreground = GuiHelper.GetColourBrush(scoreRow.player);
            Wins.Text = scoreRow.GamesWon.ToString();
            Wins.Foreground = GuiHelper.GetColourBrush(scoreRow.player);
            Survivors.Text = scoreRow.Survivers.ToString();
            Survivors.Foreground = GuiHelper.GetColourBrush(scoreRow.player);
        }
    }
}
