/*
 * Abstract base for rows in a permissions tree, holding the nesting level, the selection and
 * expansion flags, and a link to the parent row. The level drives a computed left margin.
 * Expanding a row also expands its Parent, so opening a deep row opens the rows above it.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;

namespace ZalroVan.UI.Models
{
    internal abstract class PermissionsViewModelBase : INotifyPropertyChanged
    {
        bool _isSelected;
        bool _isExpanded;

        public event PropertyChangedEventHandler PropertyChanged;

        public PermissionsViewModelBase( int level )
        {
            Level = level;
        }

        public abstract string Name { get; }

        public int Level { get; private set; }
        public Thickness ItemMargin
        {
            // The left margin shrinks by 19 per level from 400 at level 1; for example level 3
            // gives 400 - 38 = 362.
            get { return new Thickness( 400 - 19 * ( Level - 1 ), 0, 0, 0 ); }
        }

        /// <summary>
        /// Set from outside after construction; null for a top-level row, which stops the upward
        /// expansion.
        /// </summary>
        public CustomerPermissionsViewModel Parent { get; set; }

        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                if ( value == _isSelected )
                    return;

                _isSelected = value;
                RaisePropertyChanged();
            }
        }

        public bool IsExpanded
        {
            get { return _isExpanded; }
            set
            {
                // Notifies only on an actual change, but the parent check below runs on every
                // assignment.
                if ( value != _isExpanded )
                {
                    _isExpanded = value;
                    RaisePropertyChanged();
                }
                // Only expansion is passed upward; collapsing a row leaves its parent unchanged.
                if ( _isExpanded && Parent != null )
                    Parent.IsExpanded = true;
            }
        }

        protected virtual void RaisePropertyChanged( [CallerMemberName] string propertyName = null )
        {
            var handler = PropertyChanged;
            if ( handler != null ) handler( this, new PropertyChangedEventArgs( propertyName ) );
        }
    }
}
