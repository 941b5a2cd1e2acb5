/*
 * User control that turns its button click into a ClosePressed event carrying the message
 * "Closing". Listeners receive the clicked element as the sender.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace WelnonexSilverlight
{
    public partial class PrettyButton : UserControl
    {
        public PrettyButton()
        {
            InitializeComponent();
        }

        public event ScoreBoardNotify ClosePressed;
        public delegate void ScoreBoardNotify(object sender, string message);

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // A click with no subscribers is ignored.
            if (ClosePressed != null)
            {
                ClosePressed(sender, "Closing");
            }
        }

    }
}
