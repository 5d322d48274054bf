using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using MapControl;
using ZalroVan.Auxiliary;
using ZalroVan.Configurations;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Enums;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
using ZalroVan.UI.Controls;
using ZalroVan.UI.Helpers;
using CustomTextBox = ZalroVan.UI.Controls.CustomTextBox;

namespace ZalroVan.UI.Models
{
	/// <summary>
	/// Backs the noon report dialog. It prefills position, speed and heading from today's fix,
	/// builds controls for the fields the server defines, validates every field and sends the
	/// report on a worker task.
	/// </summary>
	internal class SendNoonReportViewModel : INotifyPropertyChanged
	{
		private readonly VesselViewModel _vesselViewModel;
		private readonly Thickness _padding;
		private readonly Thickness _margin;
		private readonly List<ValueModel> _models;
		private readonly List<CheckBox> _checkBoxList;

		private string _panelTitle;
		private DateTime _dateTimePanelValue;
		private DateTime _dateTimePanelMinValue;
		private DateTime _dateTimePanelMaxValue;
		private Location _vesselPosition;
		private string _textPosition;
		private Grid _additionalGrid = new Grid();
		private bool _isLoadingAdditionalFields;
		private bool _isSendingReport;
		private byte _length = 20;
		private int _columnSpan = 4;
		

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Creates new instance of <see cref="SendNoonReportViewModel"/> class.
		/// </summary>
		/// <param name="model">View model of the vessel the report is sent for</param>
		public SendNoonReportViewModel(VesselViewModel model)
		{
			_padding = new Thickness(3);
			_margin = new Thickness(15, 5, 0, 0);
			_models = new List<ValueModel>();
			_checkBoxList = new List<CheckBox>();

			_vesselViewModel = model;
			PanelTitle = $"Noon report for {_vesselViewModel.VesselModel.Vessel.Name}";
			// The report defaults to 12:00 today, and that is also the latest selectable time. The
			// earliest is seven days before the current moment, not before midnight: opened at
			// 15:30, the minimum is 15:30 seven days earlier.
			DateTimePanelValue = DateTime.Today.AddHours(12);
			DateTimePanelMaxValue = DateTimePanelValue;
			DateTimePanelMinValue = DateTime.Now.AddDays(-7);

			var position = _vesselViewModel.VesselModel.Vessel.Position;
			double? speed = null,
				heading = null;

			// Prefill happens only when the last fix is stamped today. A fix from yesterday 23:50
			// leaves position, speed and heading empty, and an empty position is later sent as 0,
			// 0.
			if (position?.TimeStamp != null && position.TimeStamp.Value.Date.Equals(DateTime.Today.Date))
			{
				VesselPosition = new Location(position.Latitude ?? 0, position.Longitude ?? 0);
				speed = position.Speed;
				heading = position.Course;
			}

			// The column definitions must exist before any field is placed, because placement
			// addresses columns by index.
			CreateGridForAdditionalFields();
			// The server lookup runs off the UI thread. The Grid is a UI object, so building the
			// controls is marshalled back through the dispatcher.
			new Task((() =>
			{
				try
				{
					IsLoadingAdditionalFields = true;
					// A vessel without an id is looked up as id 0.
					var additionalInfo = UserConfigurationManager.Instance.GetAdditionalNoonReportInfo(_vesselViewModel.VesselModel.Vessel.Id.GetValueOrDefault());

					Application.Current.Dispatcher.BeginInvoke(new Action(() =>
					{
						if (additionalInfo != null)
						{
							CreateAdditionalFields(additionalInfo.AdditionalFields);
							var dates = additionalInfo.BusyDates;
							// Null entries are dropped. Until this runs, Dates stays null and the
							// duplicate-date prompt is skipped.
							Dates = dates?.Where(d => d.HasValue).Select(d => d.Value).ToArray();
						}

						IsLoadingAdditionalFields = false;
					}));
				}
				catch (Exception)
				{
					IsLoadingAdditionalFields = false;
				}
			})).Start();

			// Create value models for the report fields
			VesselSpeedModel = new NumericValueModel(true, "Vessel Speed", minValue: 0);
			if (speed != null)
			{
				VesselSpeedModel.SetValue(speed.Value);
			}

			HeadingModel = new NumericValueModel(true, "Heading", minValue: 0, maxValue: 360);
			if (heading != null)
			{
				HeadingModel.SetValue(heading.Value);
			}

			WindSpeedModel = new NumericValueModel(false, "Wind Speed", minValue: 0);
			WindDirectionModel = new NumericValueModel(false, "Wind Direction", minValue: 0, maxValue: 360);

			WaveHeightModel = new NumericValueModel(false, "Wave Height", minValue: 0);
			WaveDirectionModel = new NumericValueModel(false, "Wave Direction", minValue: 0, maxValue: 360);

			SwellHeightModel = new NumericValueModel(false, "Swell Height", minValue: 0);
			SwellDirectionModel = new NumericValueModel(false, "Swell Direction", minValue: 0, maxValue: 360);

			MeRpmModel = new NumericValueModel(false, "M/E RPM");
			MeFoConsumptionModel = new NumericValueModel(false, "M/E FO consumption");
			MeLsfoConsumptionModel = new NumericValueModel(false, "M/E LSFO consumption");
			AeFoConsumptionModel = new NumericValueModel(false, "A/E FO consumption");

			// Accepts values from 0 through 25.
			HoursInOpenSeaModel = new NumericValueModel(false, "Hours in open sea pasage", minValue: 0, maxValue: 25);

			// Create commands
			SendNoonReportCommand = new DelegateCommand(SendNoonReport);
			CancelCommand = new DelegateCommand(ClosePanel);
		}

		#region Commands

		/// <summary>
		/// Command that sends noon report
		/// </summary>
		public ICommand SendNoonReportCommand { get; private set; }

		/// <summary>
		/// Command that closes panel without sending report
		/// </summary>
		public ICommand CancelCommand { get; private set; }

		#endregion

		/// <summary>
		/// Gets or sets dates when vessel already sent noon report
		/// </summary>
		public DateTime[] Dates
		{
			get; set;
		}

		/// <summary>
		/// Gets or sets title text of the panel
		/// </summary>
		public string PanelTitle
		{
			get { return _panelTitle; }
			set
			{
				if (_panelTitle != value)
				{
					_panelTitle = value;
					RaisePropertyChanged(nameof(PanelTitle));
				}
			}
		}

		/// <summary>
		/// Gets or sets DateTime when vessel send the noon report to the system
		/// </summary>
		public DateTime DateTimePanelValue
		{
			get { return _dateTimePanelValue; }
			set
			{
				if (_dateTimePanelValue != value)
				{
					_dateTimePanelValue = value;
					RaisePropertyChanged(nameof(DateTimePanelValue));
				}
			}
		}

		/// <summary>
		/// Gets or sets min value of the DateTimePanelValue property
		/// </summary>
		public DateTime DateTimePanelMinValue
		{
			get { return _dateTimePanelMinValue; }
			set
			{
				if (_dateTimePanelMinValue != value)
				{
					_dateTimePanelMinValue = value;
					RaisePropertyChanged(nameof(DateTimePanelMinValue));
				}
			}
		}

		/// <summary>
		/// Gets or sets max value of the DateTimePanelValue property
		/// </summary>
		public DateTime DateTimePanelMaxValue
		{
			get { return _dateTimePanelMaxValue; }
			set
			{
				if (_dateTimePanelMaxValue != value)
				{
					_dateTimePanelMaxValue = value;
					RaisePropertyChanged(nameof(DateTimePanelMaxValue));
				}
			}
		}

		/// <summary>
		/// Gets or sets vessel position
		/// </summary>
		public Location VesselPosition
		{
			get { return _vesselPosition; }
			set
			{
				if (_vesselPosition != value)
				{
					_vesselPosition = value;
					RaisePropertyChanged(nameof(VesselPosition));
				}
			}
		}

		/// <summary>
		/// Gets or sets text position of the vessel
		/// </summary>
		public string TextPosition
		{
			get { return _textPosition; }
			set
			{
				if (_textPosition != value)
				{
					_textPosition = value;
					RaisePropertyChanged(nameof(TextPosition));
				}
			}
		}

		/// <summary>
		/// Gets NumericValueModel that contains info about vessel's speed and UI controls information, 
		/// <see cref="NumericValueModel">NumericValueModel</see> class for details
		/// </summary>
		public NumericValueModel VesselSpeedModel { get; private set; }

		/// <summary>
		/// Gets NumericValueModel that contains info about vessel's heading and UI controls information, 
		/// <see cref="NumericValueModel">NumericValueModel</see> class for details
		/// </summary>
		public NumericValueModel HeadingModel { get; private set; }

		/// <summary>
		/// Gets NumericValueModel that contains info about wind speed and UI controls information, 
		/// <see cref="NumericValueModel">NumericValueModel</see> class for details
		/// </summary>
		public NumericValueModel WindSpeedModel { get; private set; }

		/// <summary>
		/// Gets NumericValueModel that contains info about wind direction and UI controls information, 
		/// <see cref="NumericValueModel">NumericValueModel</see> class for details
		/// </summary>
		public NumericValueModel WindDirectionModel { get; private set; }

		/// <summary>
		/// Gets NumericValueModel that contains info about wave height and UI controls information, 
		/// <see cref="NumericValueModel">NumericValueModel</see> class for details
		/// </summary>
		public NumericValueModel WaveHeightModel { get; private set; }

		/// <summary>
		/// Gets NumericValueModel that contains info about wave direction and UI controls information, 
		/// <see cref="NumericValueModel">NumericValueModel</see> class for details
		/// </summary>
		public NumericValueModel WaveDirectionModel { get; private set; }

		/// <summary>
		/// Gets NumericValueModel that contains info about swell height and UI controls information, 
		/// <see cref="NumericValueModel">NumericValueModel</see> class for details
		/// </summary>
		public NumericValueModel SwellHeightModel { get; private set; }

		/// <summary>
		/// Gets NumericValueModel that contains info about swell direction and UI controls information, 
		/// <see cref="NumericValueModel">NumericValueModel</see> class for details
		/// </summary>
		public NumericValueModel SwellDirectionModel { get; private set; }

		/// <summary>
		/// Gets NumericValueModel that contains info about M/E RPM and UI controls information, 
		/// <see cref="NumericValueModel">NumericValueModel</see> class for details
		/// </summary>
		public NumericValueModel MeRpmModel { get; private set; }

		/// <summary>
		/// Gets NumericValueModel that contains info about M/E FO consumption and UI controls information, 
		/// <see cref="NumericValueModel">NumericValueModel</see> class for details
		/// </summary>
		public NumericValueModel MeFoConsumptionModel { get; private set; }

		/// <summary>
		/// Gets NumericValueModel that contains info about M/E LSFO consumption and UI controls information, 
		/// <see cref="NumericValueModel">NumericValueModel</see> class for details
		/// </summary>
		public NumericValueModel MeLsfoConsumptionModel { get; private set; }

		/// <summary>
		/// Gets NumericValueModel that contains info about A/E FO consumption and UI controls information, 
		/// <see cref="NumericValueModel">NumericValueModel</see> class for details
		/// </summary>
		public NumericValueModel AeFoConsumptionModel { get; private set; }

		/// <summary>
		/// Gets NumericValueModel that contains info about hours in open sea pasage and UI controls information, 
		/// <see cref="NumericValueModel">NumericValueModel</see> class for details
		/// </summary>
		public NumericValueModel HoursInOpenSeaModel { get; private set; }

		/// <summary>
		/// Gets or sets owner window
		/// </summary>
		public Window OwnerWindow { get; set; }

		/// <summary>
		/// Gets or sets true if the panel is loading additional information about vessel's report items
		/// </summary>
		public bool IsLoadingAdditionalFields
		{
			get { return _isLoadingAdditionalFields; }
			set
			{
				if (_isLoadingAdditionalFields != value)
				{
					_isLoadingAdditionalFields = value;
					RaisePropertyChanged(nameof(IsLoadingAdditionalFields));
				}
			}
		}

		/// <summary>
		/// Gets or sets true if the noon report is being sent to system
		/// </summary>
		public bool IsSendingReport
		{
			get { return _isSendingReport; }
			set
			{
				if (_isSendingReport != value)
				{
					_isSendingReport = value;
					RaisePropertyChanged(nameof(IsSendingReport));
				}
			}
		}

		/// <summary>
		/// Gets or sets grid which contains ui controls of additional fields
		/// </summary>
		public Grid AdditionalGrid
		{
			get { return _additionalGrid; }
			set
			{
				if (_additionalGrid != value)
				{
					_additionalGrid = value;
					RaisePropertyChanged(nameof(AdditionalGrid));
				}
			}
		}

		/// <summary>
		/// There are five columns: label, 50-wide input, a star spacer, label, 50-wide input. This
		/// gives two label/input pairs per row, at columns 0/1 and 3/4.
		/// </summary>
		private void CreateGridForAdditionalFields()
		{
			AdditionalGrid.ColumnDefinitions.Add(new ColumnDefinition
			{
				Width = GridLength.Auto
			});
			AdditionalGrid.ColumnDefinitions.Add(new ColumnDefinition
			{
				Width = new GridLength(50)
			});
			AdditionalGrid.ColumnDefinitions.Add(new ColumnDefinition
			{
				Width = new GridLength(1, GridUnitType.Star)
			});
			AdditionalGrid.ColumnDefinitions.Add(new ColumnDefinition
			{
				Width = GridLength.Auto
			});
			AdditionalGrid.ColumnDefinitions.Add(new ColumnDefinition
			{
				Width = new GridLength(50)
			});
		}

		private void CreateAdditionalFields(IList<AdditionalFieldViewModel> fields)
		{
			try
			{
				if (fields == null)
				{
					return;
				}

				// Column walk for compact fields: the first pair uses columns 0/1, leaving column
				// at 1, and +2 makes it 3. The second pair uses 3/4, leaving column at 4, and +2
				// makes it 6. Since 6 > 4, a new row starts.
				var row = 0;
				var column = 0;

				foreach (var field in fields)
				{
					// The first field without a type name ends the loop, so later fields are not
					// shown.
					if (string.IsNullOrEmpty(field.TypeName))
					{
						return;
					}

					var typeName = field.TypeName;

					if (typeName.Equals("string") || typeName.Equals("double"))
					{
						CreateCustomTextBox(field, ref column, ref row);
					}
					else if (typeName.Equals("bool"))
					{
						CreateCustomCheckBox(field, ref column, ref row);
					}

					// A type other than string, double or bool creates no control but still
					// advances the column by two.
					column += 2;

					if (column > _columnSpan)
					{
						column = 0;
						row++;
					}
				}
			}
			catch (Exception)
			{
			}
		}

		private void CreateCustomTextBox(AdditionalFieldViewModel field, ref int column, ref int row)
		{
			var textBox = field.TypeName.Equals("string") ? new CustomTextBox() : new NumericTextBox();

			ValueModel valueModel;
			if (field.TypeName.Equals("string"))
			{
				// An empty pattern is passed as null.
				var regex = string.IsNullOrEmpty(field.Regex) ? null : field.Regex;
				valueModel = new TextValueModel(field.Name, field.IsMandatory.GetValueOrDefault(), regex);
			}
			else
			{
				valueModel = new NumericValueModel(field.IsMandatory.GetValueOrDefault(), field.Name, field.MinValue, field.MaxValue);
			}
			valueModel.Id = field.Id;

			textBox.Padding = _padding;
			textBox.Margin = _margin;
			var tooltip = GetTooltip(field);
			if (!string.IsNullOrEmpty(tooltip))
			{
				textBox.ToolTip = tooltip;
			}

			// A null MaxLength fails the comparison, so such string fields get the wide layout.
			// Double fields always take the compact one.
			if ((field.MaxLength < _length) || field.TypeName.Equals("double"))
			{
				CreateFieldName(field.Name, field.Unit, row, column);
				// A MaxLength of 0 means no limit for a WPF TextBox, so a null length imposes
				// none.
				textBox.MaxLength = field.MaxLength.GetValueOrDefault();

				Grid.SetRow(textBox, row);
				Grid.SetColumn(textBox, ++column);
			}
			else
			{
				// A wide field always starts at column 0 of its own row. Its box spans columns
				// 1–4, and setting column to 4 forces the next field onto a new row.
				if (column != 0)
				{
					column = 0;
					row++;
				}

				CreateFieldName(field.Name, field.Unit, row, column);
				textBox.MaxLength = field.MaxLength.GetValueOrDefault();
				Grid.SetColumnSpan(textBox, _columnSpan);
				Grid.SetRow(textBox, row);
				Grid.SetColumn(textBox, ++column);
				column = _columnSpan;

				// Pins the width once first laid out, so long text cannot widen the star column
				// and the grid.
				textBox.Loaded += (s, e) => ((CustomTextBox)s).MaxWidth = ((CustomTextBox)s).ActualWidth;
			}

			textBox.DataContext = valueModel;
			_models.Add(valueModel);

			AdditionalGrid.Children.Add(textBox);
		}

		private void CreateCustomCheckBox(AdditionalFieldViewModel field, ref int column, ref int row)
		{
			CreateFieldName(field.Name, field.Unit, row, column);

			var checkBox = new CheckBox
			{
				Padding = _padding,
				Margin = _margin
			};

			Grid.SetRow(checkBox, row);
			Grid.SetColumn(checkBox, ++column);
			var tooltip = GetTooltip(field);
			if (!string.IsNullOrEmpty(tooltip))
			{
				checkBox.ToolTip = tooltip;
			}
			// The Tag holds the field id and is read back as an int when values are collected. A
			// missing id becomes 0.
			checkBox.Tag = field.Id.GetValueOrDefault();

			_checkBoxList.Add(checkBox);
			AdditionalGrid.Children.Add(checkBox);
		}

		/// <summary>
		/// Example result: "Draft. This is mandatory field. Min. value = 0." Without a description,
		/// the text begins with a space.
		/// </summary>
		private string GetTooltip(AdditionalFieldViewModel field)
		{
			var tooltip = string.Empty;
			if (!string.IsNullOrEmpty(field.Description))
			{
				tooltip = field.Description + ".";
			}

			if (field.IsMandatory.GetValueOrDefault())
			{
				tooltip += " This is mandatory field.";
			}

			if (field.MinValue != null)
			{
				tooltip += $" Min. value = {field.MinValue}.";
			}

			if (field.MaxValue != null)
			{
				tooltip += $" Max. value = {field.MaxValue}.";
			}

			return tooltip;
		}

		/// <summary>
		/// Adds one row definition per label, so two labels that share a row still add two
		/// definitions.
		/// </summary>
		private void CreateFieldName(string name, string fieldUnit, int row, int column)
		{
			AdditionalGrid.RowDefinitions.Add(new RowDefinition());
			var textBlock = new TextBlock();
			var unitText = string.IsNullOrEmpty(fieldUnit) ? ":" : " (" + fieldUnit + "):";
			textBlock.Text = name + unitText;
			textBlock.Padding = _padding;
			textBlock.Margin = _margin;
			textBlock.VerticalAlignment = VerticalAlignment.Center;

			Grid.SetRow(textBlock, row);
			Grid.SetColumn(textBlock, column);
			AdditionalGrid.Children.Add(textBlock);
		}

		/// <summary>
		/// Every model is checked, with no early exit, so each invalid field gets its own marking
		/// rather than only the first.
		/// </summary>
		private void CheckMandatoryFields(out bool res)
		{
			VesselSpeedModel.Check.Invoke(null);
			res = VesselSpeedModel.IsValid;
			HeadingModel.Check.Invoke(null);
			res &= HeadingModel.IsValid;
			WindSpeedModel.Check.Invoke(null);
			res &= WindSpeedModel.IsValid;
			WindDirectionModel.Check.Invoke(null);
			res &= WindDirectionModel.IsValid;
			WaveHeightModel.Check.Invoke(null);
			res &= WaveHeightModel.IsValid;
			WaveDirectionModel.Check.Invoke(null);
			res &= WaveDirectionModel.IsValid;
			SwellHeightModel.Check.Invoke(null);
			res &= SwellHeightModel.IsValid;
			SwellDirectionModel.Check.Invoke(null);
			res &= SwellDirectionModel.IsValid;
			MeRpmModel.Check.Invoke(null);
			res &= MeRpmModel.IsValid;
			MeFoConsumptionModel.Check.Invoke(null);
			res &= MeFoConsumptionModel.IsValid;
			MeLsfoConsumptionModel.Check.Invoke(null);
			res &= MeLsfoConsumptionModel.IsValid;
			AeFoConsumptionModel.Check.Invoke(null);
			res &= AeFoConsumptionModel.IsValid;
			HoursInOpenSeaModel.Check.Invoke(null);
			res &= HoursInOpenSeaModel.IsValid;

			foreach (var valueModel in _models)
			{
				valueModel.Check.Invoke(null);
				res &= valueModel.IsValid;
			}
		}

		private void GetAdditionalValues(NoonReportItemViewModel noonReportItem)
		{
			// Value fields and check boxes share one id key space. Dictionary.Add throws on a
			// repeated key, including two value fields that both lack an id and fall back to -1.
			noonReportItem.AdditionalInfo = new Dictionary<int, object>();

			foreach (var valueModel in _models)
			{
				var numericValueModel = valueModel as NumericValueModel;

				if (numericValueModel != null)
				{
					noonReportItem.AdditionalInfo.Add(numericValueModel.Id ?? -1, numericValueModel.Value);
				}
				else
				{
					noonReportItem.AdditionalInfo.Add(valueModel.Id ?? -1, valueModel.Text);
				}
			}

			foreach (var checkBox in _checkBoxList)
			{
				noonReportItem.AdditionalInfo.Add((int)checkBox.Tag, checkBox.IsChecked.GetValueOrDefault());
			}
		}

		private void SendNoonReport(object obj)
		{
			bool res;
			CheckMandatoryFields(out res);

			if (!res)
			{
				MessageBoxEx.ShowDialog("Please fill mandatory fields", "Error", MessageBoxEx.MessageBoxExButton.Ok, MessageBoxEx.IconType.Error);
				return;
			}

			// Latitude and longitude are always sent, as 0 when there is no position. The other
			// parameters are left out when empty rather than sent as zero.
			var reportIfno = new Dictionary<string, double>
			{
				{nameof(NoonReportParameterNamesEnum.Latitude), VesselPosition?.Latitude ?? 0},
				{nameof(NoonReportParameterNamesEnum.Longitude), VesselPosition?.Longitude ?? 0}
			};

			if (VesselSpeedModel.Value != null)
			{
				reportIfno.Add(nameof(NoonReportParameterNamesEnum.ReportedSpeed), VesselSpeedModel.Value.Value);
			}

			if (HeadingModel.Value != null)
			{
				reportIfno.Add(nameof(NoonReportParameterNamesEnum.Heading), HeadingModel.Value.Value);
			}

			if (WindSpeedModel.Value != null)
			{
				reportIfno.Add(nameof(NoonReportParameterNamesEnum.WindSpeed), WindSpeedModel.Value.Value);
			}

			if (WindDirectionModel.Value != null)
			{
				reportIfno.Add(nameof(NoonReportParameterNamesEnum.WindDirection), WindDirectionModel.Value.Value);
			}

			if (WaveHeightModel.Value != null)
			{
				reportIfno.Add(nameof(NoonReportParameterNamesEnum.WavesHeight), WaveHeightModel.Value.Value);
			}

			if (WaveDirectionModel.Value != null)
			{
				reportIfno.Add(nameof(NoonReportParameterNamesEnum.WavesDirection), WaveDirectionModel.Value.Value);
			}

			if (SwellHeightModel.Value != null)
			{
				reportIfno.Add(nameof(NoonReportParameterNamesEnum.SwellWavesHeight), SwellHeightModel.Value.Value);
			}

			if (SwellDirectionModel.Value != null)
			{
				reportIfno.Add(nameof(NoonReportParameterNamesEnum.SwellWavesDirection), SwellDirectionModel.Value.Value);
			}

			if (MeRpmModel.Value != null)
			{
				reportIfno.Add(nameof(NoonReportParameterNamesEnum.MeRpm), MeRpmModel.Value.Value);
			}

			if (MeFoConsumptionModel.Value != null)
			{
				reportIfno.Add(nameof(NoonReportParameterNamesEnum.MeFoConsumption), MeFoConsumptionModel.Value.Value);
			}

			if (MeLsfoConsumptionModel.Value != null)
			{
				reportIfno.Add(nameof(NoonReportParameterNamesEnum.MeLsfoConsumption), MeLsfoConsumptionModel.Value.Value);
			}

			if (AeFoConsumptionModel.Value != null)
			{
				reportIfno.Add(nameof(NoonReportParameterNamesEnum.AeFoConsumption), AeFoConsumptionModel.Value.Value);
			}

			if (HoursInOpenSeaModel.Value != null)
			{
				reportIfno.Add(nameof(NoonReportParameterNamesEnum.HoursInOpenSeaPassage), HoursInOpenSeaModel.Value.Value);
			}

			var noonReportItem = new NoonReportItemViewModel
			{
				Date = DateTimePanelValue,
				ReportInfo = reportIfno
			};
			GetAdditionalValues(noonReportItem);

			bool isNeedBreak = false;
			// Only the calendar day is compared, so any earlier report on that day triggers the
			// prompt. Sending continues for any answer other than No.
			if (Dates != null && Dates.Any(x => x.Date.Equals(DateTimePanelValue.Date)))
			{
				MessageBoxEx.ShowDialog("Noon report with this date already exists." +
					"\nDo you want to rewrite it?", "Please confirm", MessageBoxEx.MessageBoxExButton.YesNo, MessageBoxEx.IconType.Confirm,
					button =>
					{
						if (MessageBoxEx.Buttons.No == button)
						{
							isNeedBreak = true;
						}
					});
			}

			if (isNeedBreak)
			{
				return;
			}

			// Set before the worker starts and cleared in its finally block, whatever the outcome.
			IsSendingReport = true;

			// Sending runs off the UI thread. On failure the dialog stays open with the entries
			// intact.
			new Task(() =>
			{
				try
				{
					if (UserConfigurationManager.Instance.SendNoonReport(_vesselViewModel.VesselModel.Vessel.Id.GetValueOrDefault(), noonReportItem))
					{
						MessageBoxEx.ShowDialog("Noon report has been send", "Success", MessageBoxEx.MessageBoxExButton.Ok, MessageBoxEx.IconType.Info);

						// The worker thread cannot touch the window, so DialogResult is set
						// through the dispatcher. That closes the dialog only after a successful
						// send.
						if (!Application.Current.CheckAccess())
						{
							Application.Current.Dispatcher.BeginInvoke(new Action(() =>
							{
								OwnerWindow.DialogResult = true;
							}));
						}
					}
					else
					{
						MessageBoxEx.ShowDialog("Failed to send noon report", "Error", MessageBoxEx.MessageBoxExButton.Ok, MessageBoxEx.IconType.Info);
					}
				}
				catch (Exception exception)
				{
					MessageBoxEx.ShowDialog("Failed to send noon report: " + exception.Message, "Error", MessageBoxEx.MessageBoxExButton.Ok, MessageBoxEx.IconType.Error);
					Logger.Log(Logger.LoggingType.Error, "[VesselReportsSubViewModel.NoonReport.Task]", string.Empty, exception);
				}
				finally
				{
					IsSendingReport = false;
				}
			}).Start();
		}

		private void ClosePanel(object obj)
		{
			// Setting DialogResult on a modal window closes it and reports cancellation to the
			// caller.
			OwnerWindow.DialogResult = false;
		}

		protected virtual void RaisePropertyChanged([CallerMemberName] string propertyName = null)
		{
			// The handler is copied first, so a subscriber removed between the null check and the
			// call cannot cause a null dereference.
			PropertyChangedEventHandler handler = PropertyChanged;
			if (handler != null)
			{
				handler(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
