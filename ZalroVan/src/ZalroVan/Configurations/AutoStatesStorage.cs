using System;
using System.ComponentModel;
using ZalroVan.UI.Models.Notifications;

namespace ZalroVan.Configurations
{
    /// <summary>
    /// The vessel and order that the program is asked to open by itself (at start or from a
    /// notification), and whether each has been opened yet.
    /// </summary>
    class AutoStatesStorage : INotifyPropertyChanged
    {
        private bool _isShowingAction;

        private AutoStatesStorage()
        {
        }

        public static AutoStatesStorage Instance { get; } = new AutoStatesStorage();

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raised when an action asks for its vessel and order to be opened.
        /// </summary>
        public event EventHandler ActionUpdated;

        public int? VesselId { get; set; }

        public int? OrderId { get; set; }

        public bool IsVesselParameterUsed { get; set; }

        public bool IsOrderParameterUsed { get; set; }

        /// <summary>
        /// True while the requested vessel is being opened.
        /// </summary>
        public bool IsShowingAction
        {
            get { return _isShowingAction; }
            set
            {
                if (_isShowingAction == value)
                    return;

                _isShowingAction = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsShowingAction)));
            }
        }

        /// <summary>
        /// Forgets the requested vessel and order, so that new ones can be set and opened.
        /// </summary>
        public void ClearStates()
        {
            VesselId = null;
            OrderId = null;
            IsVesselParameterUsed = false;
            IsOrderParameterUsed = false;
        }

        /// <summary>
        /// The action has put its vessel and order into VesselId and OrderId; listeners open them.
        /// </summary>
        public void SetAction(ITransition action)
        {
            ActionUpdated?.Invoke(this, EventArgs.Empty);
        }
    }
}
