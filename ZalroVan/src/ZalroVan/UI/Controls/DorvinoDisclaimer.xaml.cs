/*
 * Modal countdown window: a one-second timer decrements a counter shown on the continue button,
 * and when it runs out the window closes as if that button were clicked.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

namespace ZalroVan.UI.Controls
{
	public partial class DorvinoDisclaimer : Window
	{
		private readonly DispatcherTimer _timer = new DispatcherTimer { Interval = new TimeSpan(0, 0, 1) };
		private int _count = 15;

		public DorvinoDisclaimer()
		{
			Owner = Application.Current.MainWindow;
			InitializeComponent();

			_timer.Tick += OnTimerTick;
			Closed += (sender, e) => _timer.Stop();
		}

		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();

			UpdateButtonText();
			_timer.Start();
		}

		private void OnHeaderMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			DragMove();
		}

		private void OnButtonClick(object sender, RoutedEventArgs e)
		{
			_timer.Stop();
			DialogResult = true;
		}

		private void OnTimerTick(object sender, EventArgs eventArgs)
		{
			_count--;

			// Starting from 15, the fifteenth tick drops the count to 0 and accepts the dialog, so
			// it continues on its own after about 15 seconds.
			if(_count < 1)
			{
				OnButtonClick(null, null);
				return;
			}

			UpdateButtonText();
		}

		private void UpdateButtonText()
		{
			CountdownTextBlock.Text = String.Format("({0})", _count);
			ContinueButton.Focus();
		}
	}
}
