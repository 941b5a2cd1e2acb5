/*
 * Fills a panel with one row control per score entry, with the highest score first, and replaces
 * any rows already shown. The close button raises ClosePressed for the host.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Collections.Generic;
using static CylaTro.Stats;
using System.Linq;

namespace WelnonexSilverlight
{
    public partial class ScoreBoardControl : UserControl
    {
        public ScoreBoardControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clearing first keeps repeated calls from adding more rows; OrderByDescending is stable,
        /// so tied scores keep their input order.
        /// </summary>
        public void SetupScore(IEnumerable<ScoreRow> theScore)
        {
            ClearScores();
            foreach (ScoreRow row in theScore.OrderByDescending(scoreRow => scoreRow.score))
            {
                var newRow = new ScoreBoardRowControl();
                newRow.SetScore(row);
                ScoreHolder.Children.Add(newRow);
            }
        }

        public void ClearScores()
        {
            ScoreHolder.Children.Clear();
        }

        public event ScoreBoardNotify ClosePressed;

        public delegate void ScoreBoardNotify(object sender, string message);

        private List<ScoreBoardRowControl> scoreRows = new List<ScoreBoardRowControl>();

        private void RootCanvas_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
        }

        /// <summary>
        /// The sender passed is the scoreboard itself rather than the clicked button.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            if (ClosePressed != null)
            {
                ClosePressed(this, "CloseScoreBoardClick");
            }
        }
    }
}
