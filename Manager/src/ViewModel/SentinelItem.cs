/*
 * Observable view state for one sentinel: identity, group, counters, run state, error flag and
 * priority. The display text and icon are not stored but derived from State, ErrorState and
 * PriorityLevel. Setters raise notifications for these derived properties as well. Two static
 * tables map each state to an icon, one for normal and one for error display, and are built once
 * and shared by every instance. ToState converts the raw integer codes delivered by the service
 * into SentinelState values.
 */
using GalaSoft.MvvmLight;
using WcfLauncher.RemoteManager;
using Manager.Properties;
using System.Collections.Generic;
using System.Windows.Media.Imaging;
using System;

namespace Manager.ViewModel
{
    public class SentinelItem : ObservableObject
    {
        private bool _isSelected;
        private bool _isEnabled;
        private string _name = string.Empty;
        private string _group = string.Empty;
        private int _processed;
        private int _errors;
        private SentinelState _state;
        private bool _errorState;
        /// <summary>
        /// Defaults to 2; SentinelPriorityLevel casts this int to the PriorityLevel enum to choose
        /// its text.
        /// </summary>
        private int _priorityLevel = 2;

        public SentinelItem()
        {
            // Starts at DateTime.MinValue, earlier than any real timestamp, until a caller sets
            // it.
            LastTime = DateTime.MinValue;
        }

        public string Id { get; set; }
        public int PriorityLevel
        {
            get { return _priorityLevel; }
            // Notifies "SentinelPriorityLevel", the derived text property, rather than
            // "PriorityLevel", so bindings showing the priority text refresh when the number
            // changes.
            set { if (_priorityLevel != value) { _priorityLevel = value; RaisePropertyChanged("SentinelPriorityLevel"); } }
        }

        public DateTime LastTime { get; set; }

        public bool IsSelected
        {
            get { return _isSelected; }
            set { if (_isSelected != value) { _isSelected = value; RaisePropertyChanged("IsSelected"); } }
        }
        public bool IsEnabled
        {
            get { return _isEnabled; }
            set { if (_isEnabled != value) { _isEnabled = value; RaisePropertyChanged("IsEnabled"); } }
        }
        public string Name
        {
            get { return _name; }
            set { if (_name != value) { _name = value; RaisePropertyChanged("Name"); } }
        }
        public string Group
        {
            get { return _group; }
            set { if (_group != value) { _group = value; RaisePropertyChanged("Group"); } }
        }
        public int Processed
        {
            get { return _processed; }
            set { if (_processed != value) { _processed = value; RaisePropertyChanged("Processed"); } }
        }
        public int Errors
        {
            get { return _errors; }
            set { if (_errors != value) { _errors = value; RaisePropertyChanged("Errors"); } }
        }
        public SentinelState State
        {
            get { return _state; }
            set
            {
                if (_state != value)
                {
                    // A move from Waiting back to Starting is dropped: the state stays Waiting and
                    // no notification is raised.
                    if (_state == SentinelState.Waiting && value == SentinelState.Starting)
                        return;

                    _state = value;
                    // StateText and Image are computed from State, so they are notified together
                    // with it.
                    RaisePropertyChanged("State");
                    RaisePropertyChanged("StateText");
                    RaisePropertyChanged("Image");
                }
            }
        }
        public bool ErrorState
        {
            get { return _errorState; }
            // Image depends on ErrorState as well as State, so it is notified too.
            set { if (_errorState != value) { _errorState = value; RaisePropertyChanged("ErrorState"); RaisePropertyChanged("Image"); } }
        }

        /// <summary>
        /// Chooses the error table when ErrorState is set; a State that is not one of the six keys
        /// in the tables would make the lookup throw KeyNotFoundException.
        /// </summary>
        public BitmapImage Image { get { return ErrorState ? ErrorStatusImages[State] : StatusImages[State]; } }
        public string StateText
        {
            get
            {
                switch (State)
                {
                    case SentinelState.Activated: return Resources.ActivatedText;
                    case SentinelState.Starting: return Resources.StartingText;
                    case SentinelState.Parsing: return Resources.ParsingText;
                    case SentinelState.Waiting: return Resources.WaitingText;
                    case SentinelState.UnderConstruction: return Resources.UnderConstructionText;
                    // Deactivated and any state not listed above fall through to the deactivated
                    // text.
                    default: return Resources.DeactivatedText;
                }
            }
        }
        /// <summary>
        /// Raises change notifications without changing any value, so bindings re-read the two
        /// resource-based texts.
        /// </summary>
        internal void RefreshSentinelUIText()
        {
            RaisePropertyChanged("StateText");
            RaisePropertyChanged("SentinelPriorityLevel");
        }

        /// <summary>
        /// Bit 16 is tested before the exact matches, so it wins over them: 18 (16 plus 2) gives
        /// UnderConstruction rather than Activated. Other codes must match exactly, so 2 gives
        /// Activated while 4 gives Deactivated.
        /// </summary>
        internal static SentinelState ToState(int state)
        {
            if ((state & 16) == 16)
                return SentinelState.UnderConstruction;

            switch (state)
            {
                case 2: return SentinelState.Activated;
                case 3: return SentinelState.Starting;
                case 6: return SentinelState.Parsing;
                case 10: return SentinelState.Waiting;
                default: return SentinelState.Deactivated;
            }
        }

        public string SentinelPriorityLevel
        {
            get
            {
                // The stored int is cast to the PriorityLevel enum; a value matching none of the
                // four cases yields an empty string.
                switch ((PriorityLevel)PriorityLevel)
                {
                    case Manager.ViewModel.PriorityLevel.RealTime: return Resources.RealTimePriorityText;
                    case Manager.ViewModel.PriorityLevel.High: return Resources.HighPriorityText;
                    case Manager.ViewModel.PriorityLevel.Medium: return Resources.MediumPriorityText;
                    case Manager.ViewModel.PriorityLevel.Low: return Resources.LowPriorityText;
                    default: return string.Empty;
                }
            }
        }
        /// <summary>
        /// Static, so the icons load once and are shared by every SentinelItem; the pack URIs point
        /// at icons compiled into the Manager assembly.
        /// </summary>
        static Dictionary<SentinelState, BitmapImage> StatusImages = new Dictionary<SentinelState, BitmapImage>()
        {
            { SentinelState.Activated, new BitmapImage(new Uri("pack://application:,,,/Manager;component/Images/activate.ico", UriKind.RelativeOrAbsolute)) },
            { SentinelState.Starting, new BitmapImage(new Uri("pack://application:,,,/Manager;component/Images/activate.ico", UriKind.RelativeOrAbsolute)) },
            { SentinelState.Deactivated, new BitmapImage(new Uri("pack://application:,,,/Manager;component/Images/deactivate.ico", UriKind.RelativeOrAbsolute)) },
            { SentinelState.Parsing, new BitmapImage(new Uri("pack://application:,,,/Manager;component/Images/running.ico", UriKind.RelativeOrAbsolute)) },
            { SentinelState.Waiting, new BitmapImage(new Uri("pack://application:,,,/Manager;component/Images/waiting.ico", UriKind.RelativeOrAbsolute)) },
            { SentinelState.UnderConstruction, new BitmapImage(new Uri("pack://application:,,,/Manager;component/Images/under_construction.ico", UriKind.RelativeOrAbsolute)) }};
        /// <summary>
        /// Static initializers run in textual order, so StatusImages is already filled when this
        /// table reuses its UnderConstruction icon, and the error flag does not change that state's
        /// image.
        /// </summary>
        static Dictionary<SentinelState, BitmapImage> ErrorStatusImages = new Dictionary<SentinelState, BitmapImage>()
        { 
            { SentinelState.Activated, new BitmapImage(new Uri("pack://application:,,,/Manager;component/Images/activate_error.ico", UriKind.RelativeOrAbsolute)) },
            { SentinelState.Starting, new BitmapImage(new Uri("pack://application:,,,/Manager;component/Images/activate_error.ico", UriKind.RelativeOrAbsolute)) },
            { SentinelState.Deactivated, new BitmapImage(new Uri("pack://application:,,,/Manager;component/Images/deactivate_error.ico", UriKind.RelativeOrAbsolute)) },
            { SentinelState.Parsing, new BitmapImage(new Uri("pack://application:,,,/Manager;component/Images/running_error.ico", UriKind.RelativeOrAbsolute)) },
            { SentinelState.Waiting, new BitmapImage(new Uri("pack://application:,,,/Manager;component/Images/waiting_error.ico", UriKind.RelativeOrAbsolute)) },
            { SentinelState.UnderConstruction, StatusImages[SentinelState.UnderConstruction] }};
    }
}
