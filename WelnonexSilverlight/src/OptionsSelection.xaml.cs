/*
 * Lays out a grid of square buttons sized to fit the control. Each button shows one game setting,
 * and the bottom-right button pages through screens of settings. A setting's id comes from the
 * number in a button's name plus an offset for the current page. Clicking a setting button
 * increments and saves that setting, then relabels the buttons. ApplySetttings must supply the
 * settings before the buttons are displayed or clicked. Close and OK raise events for the host.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using CylaTro;

namespace WelnonexSilverlight
{
    public partial class OptionsSelection : UserControl
   	{
		/// <summary>
		/// Together with gapBetween this gives a grid pitch of 120 per cell.
		/// </summary>
		private const double buttonSize = 110.0;  
		private const double gapBetween = 10.0;
		private const double borderGapVertical = 5.0;
        private const double borderGapHorizontal = 5.0;
        private const double topPadding = 60.0; 
		private GameSettings settings;
		List<Button> buttons = new List<Button>();
		/// <summary>
		/// Replaced in SetupButtons by the number of grid cells minus one.
		/// </summary>
		private int settingsPerScreen = 5;
		/// <summary>
		/// Zero-based index of the page of settings currently shown.
		/// </summary>
		private int settingsScreen;
		private int numberOfRows;
		private int numberOfColumns;

		public OptionsSelection()
		{
			InitializeComponent();
			// SetupButtons reads Height and Width, so it has to run after InitializeComponent has
			// applied the XAML.
			SetupButtons();
		}

		public void ApplySetttings(GameSettings settings)
		{
			this.settings = settings;
			UpdateButtonDisplay();
		}

		List<Button> buttonList = new List<Button>();
		
		private void SetupButtons()
		{
			buttonList.Clear();
			// The gap terms cancel, giving (Height - 60) / 120; a height of 400 yields 340 / 120 =
			// 2 rows.
			numberOfRows = ((int)this.Height - (int)topPadding - (int)gapBetween + (int)gapBetween) / (int)(buttonSize + gapBetween); 
			if (numberOfColumns < 2) numberOfColumns = 2;

			// Width / 120 with a floor of 2, so a width of 620 gives 5 columns.
			numberOfColumns = ((int)this.Width-(int)gapBetween+(int)gapBetween) / (int)(buttonSize+gapBetween);
			if (numberOfColumns < 2) numberOfColumns = 2;

			// One cell is kept for the next button, so 2 rows of 5 give 9 settings per screen.
			settingsPerScreen = numberOfColumns * numberOfRows - 1;

			// Numbering starts at 1, so names run menuButton1 upward and setting ids are 1-based.
			int index = 1;
			for (int i = 0; i<numberOfRows;i++)
			{
				for (int j = 0; j< numberOfColumns; j++)
				{
					Button button = new Button();
					button.Width = buttonSize;
					button.Height = buttonSize;
					button.Name = "menuButton"+index;
					// The last cell of the last row becomes the paging button. The index still
					// advances for that cell, but its name no longer carries a number.
					if (j == numberOfColumns - 1 && i == numberOfRows - 1)
					{
						button.Name = "nextButton";
						button.Click+=new RoutedEventHandler(nextButton_Click);
					}
					else
					{
						button.Name = "menuButton"+index;
						button.Click+=new RoutedEventHandler(button_Click);
					}

					Style glowButtonStyle = Resources["glowButton"] as Style;
					button.Style = glowButtonStyle;
						
					this.RootCanvas.Children.Add(button);

				TextBlock theTextBlock = new TextBlock();
				Brush textBrush = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 255, 255, 80));
				theTextBlock.Foreground = textBrush;

				theTextBlock.TextWrapping = TextWrapping.Wrap;
				button.Content = theTextBlock;

					// Cells are placed at left 5 + j*120 and top 65 + i*120.
					Canvas.SetLeft(button, borderGapHorizontal+(j * (buttonSize + gapBetween)));
					Canvas.SetTop(button, borderGapVertical + topPadding + (i * (buttonSize + gapBetween)));
					buttonList.Add(button);
					index++;
				}
			}
		}

		public void UpdateButtonDisplay()
		{
			foreach (Button button in buttonList)
			{
				string tag = button.Name;
				if (tag == "nextButton")
				{
					((TextBlock)button.Content).Text = "...";
					button.Visibility = Visibility.Visible;
				}
				else
				{
				// The id is the page offset plus the button's number; on page 1 with 9 per screen,
				// menuButton3 maps to 12. Ids above NumberOfSettings are collapsed.
				int settingId = settingsScreen * settingsPerScreen + int.Parse(tag.Replace("menuButton", ""));
				if (settingId <= settings.NumberOfSettings)
				{
					((TextBlock)button.Content).Text = settings.GetSettingById(settingId).GetDesc();
					button.Visibility = Visibility.Visible;
				}
				else
				{
					button.Visibility = Visibility.Collapsed;
				}
				}
			}
		}

		/// <summary>
		/// Wraps to page 0 once a page would start at or past the setting count; with 20 settings
		/// and 9 per screen, pages 0 to 2 show, and page 3 (27) wraps.
		/// </summary>
		void nextButton_Click(object sender, RoutedEventArgs e)
		{
			settingsScreen++;
			if (settingsScreen * settingsPerScreen >= settings.NumberOfSettings)
			{
				settingsScreen = 0;
			}

			UpdateButtonDisplay();
		}


		void button_Click(object sender, RoutedEventArgs e)
		{
			string tag = ((Button)sender).Name;
			// Uses the same id formula as UpdateButtonDisplay, so the click acts on the setting
			// that the button shows.
			int settingId = settingsScreen * settingsPerScreen + int.Parse(tag.Replace("menuButton", ""));
			settings.GetSettingById(settingId).IncrementAndSave();
			UpdateButtonDisplay();
		}

        /// <summary>
        /// Raised with the clicked button as the sender; the message is "Closing" for Close and
        /// "OK" for OK.
        /// </summary>
        public event MenuNotify ClosePressed;

        public event MenuNotify OKPressed;

        public delegate void MenuNotify(object sender, string message);

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            if (ClosePressed != null)
            {
                ClosePressed(sender, "Closing");
            }
        }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            if (OKPressed != null)
            {
                OKPressed(sender, "OK");
            }
        }

	}
}
