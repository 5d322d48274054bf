using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Media;

namespace ZalroVan.BL
{
    /// <summary>
    /// One editable range of a range scale (speed ranges, forecast periods): it starts at
    /// RangeStart and is drawn in RangeColor up to the next range's start.
    /// </summary>
    internal class RangeInfo : INotifyPropertyChanged
    {
        private double _rangeStart;
        private Color _rangeColor;

        public event PropertyChangedEventHandler PropertyChanged;

        public double RangeStart
        {
            get { return _rangeStart; }
            set
            {
                if (_rangeStart == value) return;
                _rangeStart = value;
                RaisePropertyChanged();
            }
        }

        public Color RangeColor
        {
            get { return _rangeColor; }
            set
            {
                if (_rangeColor == value) return;
                _rangeColor = value;
                RaisePropertyChanged();
            }
        }

        protected virtual void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
