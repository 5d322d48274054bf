using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Media;

namespace ZalroVan.BL
{
    /// <summary>
    /// One band of a range scale (speed ranges, forecast periods): the value where it starts and
    /// its colour. The band ends where the next one starts.
    /// </summary>
    public class RangeInfo : INotifyPropertyChanged
    {
        private double _rangeStart;
        private Color _rangeColor;

        public event PropertyChangedEventHandler PropertyChanged;

        public double RangeStart
        {
            get { return _rangeStart; }
            set
            {
                if (_rangeStart.Equals(value))
                    return;
                _rangeStart = value;
                RaisePropertyChanged();
            }
        }

        public Color RangeColor
        {
            get { return _rangeColor; }
            set
            {
                if (_rangeColor == value)
                    return;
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
