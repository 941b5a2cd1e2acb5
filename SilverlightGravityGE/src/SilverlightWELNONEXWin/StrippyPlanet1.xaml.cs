/*
 * Code-behind for a XAML user control; the constructor only loads the markup through
 * InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace SilverlightWELNONEXWin
{
    public partial class StrippyPlanet1 : UserControl
    {
        public StrippyPlanet1()
        {
            // Required to initialize variables
            InitializeComponent();
        }
    }
}
