/*
 * Base for view models that expose pixel widths of columns. The widths are computed on first read
 * of ColumnsWidth by the subclass's UpdateColumnsWidth, which is expected to fill _columnWidth or
 * ColumnsWidth. GetStringWidth measures text with WPF FormattedText in Segoe UI at size 12 and
 * caches each width in a static dictionary shared by all instances and subclasses. The cache is
 * keyed by the text together with its italic flag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Media;

namespace ZalroVan.UI.Models
{
	public abstract class ViewModelWithColumns : INotifyPropertyChanged
	{
		private class ColumnNameInfoEqualityComparer : IEqualityComparer<ColumnNameInfo>
		{
			#region Implementation of IEqualityComparer<in ColumnNameInfo>

			public bool Equals(ColumnNameInfo first, ColumnNameInfo second)
			{
				// Nulls are never equal, not even two nulls.
				return first == null || second == null
					? false
					: first.Equals(second);
			}

			public int GetHashCode(ColumnNameInfo obj)
			{
				// Only the name is hashed, so the italic and normal variants of the same text
				// share a bucket and Equals tells them apart.
				return obj.Name.GetHashCode();
			}

			#endregion
		}

		private class ColumnNameInfo
		{
			#region Constructors

			public ColumnNameInfo(string name, bool isItalic)
			{
				Name = name;
				IsItalic = isItalic;
			}

			#endregion /Constructors

			#region Properties

			public string Name { get; private set; }

			public bool IsItalic { get; private set; }

			#endregion /Properties

			#region / Implementation of System.Object

			public override bool Equals(object obj)
			{
				var columnNameInfo = obj as ColumnNameInfo;
				if (null == columnNameInfo)
					return false;

				// Both the italic flag and the ordinal text must match for two keys to be equal.
				return IsItalic == columnNameInfo.IsItalic &&
				       0 == string.CompareOrdinal(columnNameInfo.Name, Name);
			}

			#endregion /Implementation of System.Object
		}

		#region Fields

		protected int[] _columnWidth;

		private static readonly Dictionary<ColumnNameInfo, int> _columnNamesWidth =
			new Dictionary<ColumnNameInfo, int>(new ColumnNameInfoEqualityComparer());

		private static readonly string _fontName = "Segoe UI";
		private static readonly Typeface _normalTypeface =
			new Typeface(_fontName);
		private static readonly Typeface _italicTypeface =
			new Typeface(new FontFamily(_fontName), FontStyles.Italic, FontWeights.Normal, FontStretches.Normal);

		#endregion /Fields

		#region Implementation of INotifyPropertyChanged

		public event PropertyChangedEventHandler PropertyChanged;

		#endregion /Implementation of INotifyPropertyChanged

		#region Properties

		public int[] ColumnsWidth
		{
			get
			{
				// If UpdateColumnsWidth leaves the field null, it runs again on every read.
				if (_columnWidth == null)
					UpdateColumnsWidth();

				return _columnWidth;
			}
			set
			{
				// Reference comparison, so changing an existing array in place and assigning it
				// back raises no notification.
				if (_columnWidth == value)
					return;

				_columnWidth = value;
				RaisePropertyChanged("ColumnsWidth");
			}
		}

		#endregion /Properties

		#region Abstract members

		protected abstract void UpdateColumnsWidth();

		#endregion /Abstract members

		#region Helper function

		protected int GetStringWidth(string columnName, bool addSpaceBefore = true, bool isItalic = false)
		{
			// The leading space is part of both the measured text and the cache key, so "Name" and
			// " Name" are cached separately.
			if (addSpaceBefore)
				columnName = " " + columnName;

			int width;
			var key = new ColumnNameInfo(columnName, isItalic);
			if (_columnNamesWidth.TryGetValue(key, out width))
				return width;

			var typeface = isItalic ? _italicTypeface : _normalTypeface;
			var formattedText = new FormattedText(
				columnName,
				CultureInfo.GetCultureInfo("en-us"),
				FlowDirection.LeftToRight,
				typeface,
				12d,
				Brushes.White);

			// Rounded up to whole units, so a measured 41.2 becomes 42.
			width = (int) Math.Ceiling(formattedText.Width);
			// Add is reached only after TryGetValue missed, so the key is not yet present on this
			// path.
			_columnNamesWidth.Add(key, width);
			return width;
		}

		#endregion /Helper function

		protected virtual void RaisePropertyChanged([CallerMemberName] string propertyName = null)
		{
			var handler = PropertyChanged;
			if (null != handler) handler(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
