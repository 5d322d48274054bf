using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Media;

namespace ZalroVan.BL
{
    /// <summary>
    /// A band of <see cref="SpeedRangeInfosModel"/>: reads and writes the start and colour of the
    /// wrapped <see cref="RangeInfo"/>, and carries the band's end and the bounds its start may be
    /// moved within, which the model works out from the neighbours.
    /// </summary>
    public class RangeInfoEx : INotifyPropertyChanged
    {
        private readonly RangeInfo _rangeInfo;
        private double _rangeEnd;
        private double _rangeStartMin;
        private double _rangeStartMax;

        public event PropertyChangedEventHandler PropertyChanged;

        public RangeInfoEx(RangeInfo rangeInfo)
        {
            _rangeInfo = rangeInfo;
            // Changes made on the wrapped band (by the range control) are passed on under the
            // same names.
            _rangeInfo.PropertyChanged += (sender, args) => RaisePropertyChanged(args.PropertyName);
        }

        public double RangeStart
        {
            get { return _rangeInfo.RangeStart; }
            set { _rangeInfo.RangeStart = value; }
        }

        public Color RangeColor
        {
            get { return _rangeInfo.RangeColor; }
            set { _rangeInfo.RangeColor = value; }
        }

        public double RangeEnd
        {
            get { return _rangeEnd; }
            set
            {
                if (_rangeEnd.Equals(value))
                    return;
                _rangeEnd = value;
                RaisePropertyChanged();
            }
        }

        public double RangeStartMin
        {
            get { return _rangeStartMin; }
            set
            {
                if (_rangeStartMin.Equals(value))
                    return;
                _rangeStartMin = value;
                RaisePropertyChanged();
            }
        }

        public double RangeStartMax
        {
            get { return _rangeStartMax; }
            set
            {
                if (_rangeStartMax.Equals(value))
                    return;
                _rangeStartMax = value;
                RaisePropertyChanged();
            }
        }

        protected virtual void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
