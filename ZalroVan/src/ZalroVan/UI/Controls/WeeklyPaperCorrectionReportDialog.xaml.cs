/*
 * Lets the user pick a year, from 2013 to the current year, and a week number, preselected to
 * today, and exposes the choice through year and week once OK is pressed.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Input;

namespace ZalroVan.UI.Controls
{
	public partial class WeeklyPaperCorrectionReportDialog : Window
	{
		public int year { get; private set; }
		public int week { get; private set; }

		public WeeklyPaperCorrectionReportDialog()
		{
			InitializeComponent();

			Owner = Application.Current.MainWindow;

			for(int i = 2013; i <= DateTime.Now.Year; i++)
				yearList.Items.Add(i);

			yearList.SelectedItem = DateTime.Now.Year;

			for(int i = 53; i >= 1; i--)
				weekList.Items.Add(i);

			// With first-four-day weeks starting Monday, early January days can fall in week 52 or
			// 53, while the year list still selects the current year.
			weekList.SelectedItem = CultureInfo.InvariantCulture.Calendar.GetWeekOfYear(DateTime.Now, CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday);
		}


		private void OnHeaderMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			DragMove();
		}

		private void OKButton_OnClick(object sender, RoutedEventArgs e)
		{
			// The values are set only here, so after Cancel year and week keep their default 0.
			year = (int)yearList.SelectedValue;
			week = (int)weekList.SelectedValue;
			DialogResult = true;
		}

		private void CancelButton_OnClick(object sender, RoutedEventArgs e)
		{
			DialogResult = false;
		}
	}
}
