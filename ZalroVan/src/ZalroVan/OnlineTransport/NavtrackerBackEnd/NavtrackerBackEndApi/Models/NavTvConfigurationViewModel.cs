/*
 * Holds three NAV TV display settings as a JSON-serializable model that notifies bound views when
 * they change. The property setters raise PropertyChanged only when the new value differs, while
 * the optional-argument constructor writes the backing fields directly and raises nothing.
 * Equality and hashing treat null and empty text as the same, so two configurations that differ
 * only in that way compare equal.
 */
using Newtonsoft.Json;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    public class NavTvConfigurationViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        private bool? _isShowActivePassagePlan;
        private string _additionalTextFieldTitle;
        private string _additionalTextFieldContent;

        #region Constructor

        /// <summary>
        /// Copies each setting from another configuration through the property setters, and falls
        /// back to Initialize when the source is null. No handler can be attached yet, so the
        /// events raised here reach no one.
        /// </summary>
        public NavTvConfigurationViewModel(NavTvConfigurationViewModel configuration)
        {
            if (configuration == null)
            {
                // Initialize sets the flag to false, whereas the parameterless constructor leaves
                // it null, so these two results are not Equal.
                Initialize();
                return;
            }

            IsShowActivePassagePlan = configuration.IsShowActivePassagePlan;
            AdditionalTextFieldContent = configuration.AdditionalTextFieldContent;
            AdditionalTextFieldTitle = configuration.AdditionalTextFieldTitle;
        }
        #endregion

        #region Equality
        public override bool Equals(object obj)
        {
            var other = obj as NavTvConfigurationViewModel;
            if (other == null)
                return false;
            // Each text matches when both sides are null or empty, or when both are non-empty and
            // equal ordinally. For example, a null title and "" match, but "A" and "a" do not. The
            // nullable flag uses lifted comparison, so null equals only null.
            return (IsShowActivePassagePlan == other.IsShowActivePassagePlan) &&
                   ((String.IsNullOrEmpty(AdditionalTextFieldTitle) && String.IsNullOrEmpty(other.AdditionalTextFieldTitle)) ||
                    (!String.IsNullOrEmpty(AdditionalTextFieldTitle) && !String.IsNullOrEmpty(other.AdditionalTextFieldTitle) &&
                     String.CompareOrdinal(AdditionalTextFieldTitle, other.AdditionalTextFieldTitle) == 0)) &&
                   ((String.IsNullOrEmpty(AdditionalTextFieldContent) && String.IsNullOrEmpty(other.AdditionalTextFieldContent)) ||
                    (!String.IsNullOrEmpty(AdditionalTextFieldContent) && !String.IsNullOrEmpty(other.AdditionalTextFieldContent) &&
                     String.CompareOrdinal(AdditionalTextFieldContent, other.AdditionalTextFieldContent) == 0));
        }

        public override int GetHashCode()
        {
            // Null or empty strings hash as 0, which matches the null/empty rule in Equals. String
            // hashes are ordinal, consistent with CompareOrdinal, and a null flag hashes as 0.
            return IsShowActivePassagePlan.GetHashCode()
                   ^ (String.IsNullOrEmpty(AdditionalTextFieldTitle) ? 0 : AdditionalTextFieldTitle.GetHashCode())
                   ^ (String.IsNullOrEmpty(AdditionalTextFieldContent) ? 0 : AdditionalTextFieldContent.GetHashCode());
        }

        protected virtual void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion

        /// <summary>
        /// Assigns through the properties, so each change raises a notification.
        /// </summary>
        private void Initialize()
        {
            IsShowActivePassagePlan = false;
            AdditionalTextFieldContent = null;
            AdditionalTextFieldTitle = null;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NavTvConfigurationViewModel" /> class.
        /// </summary>
        public NavTvConfigurationViewModel()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NavTvConfigurationViewModel" /> class.
        /// </summary>
        /// <param name="isShowActivePassagePlan">.</param>
        /// <param name="additionalTextFieldTitle">.</param>
        /// <param name="additionalTextFieldContent">.</param>
        public NavTvConfigurationViewModel(bool? isShowActivePassagePlan = default(bool?), string additionalTextFieldTitle = default(string), string additionalTextFieldContent = default(string))
        {
            // Writes the backing fields rather than the properties, so this construction raises no
            // PropertyChanged.
            _isShowActivePassagePlan = isShowActivePassagePlan;
            _additionalTextFieldTitle = additionalTextFieldTitle;
            _additionalTextFieldContent = additionalTextFieldContent;
        }

        /// <summary>
        /// Gets or Sets IsShowActivePassagePlan
        /// </summary>
        [JsonProperty(PropertyName = "isShowActivePassagePlan")]
        public bool? IsShowActivePassagePlan { get { return _isShowActivePassagePlan; } set { if (_isShowActivePassagePlan != value) { _isShowActivePassagePlan = value; RaisePropertyChanged(); } } }

        /// <summary>
        /// Gets or Sets AdditionalTextFieldTitle
        /// </summary>
        [JsonProperty(PropertyName = "additionalTextFieldTitle")]
        public string AdditionalTextFieldTitle
        {
            get { return _additionalTextFieldTitle; }
            set
            {
                // CompareOrdinal treats null and "" as different, so replacing null with "" raises
                // a notification even though Equals sees no change.
                if (String.CompareOrdinal(_additionalTextFieldTitle, value) != 0)
                {
                    _additionalTextFieldTitle = value;
                    RaisePropertyChanged();
                }
            }
        }

        /// <summary>
        /// Gets or Sets AdditionalTextFieldContent
        /// </summary>
        [JsonProperty(PropertyName = "additionalTextFieldContent")]
        public string AdditionalTextFieldContent
        {
            get { return _additionalTextFieldContent; }
            set
            {
                // Uses the same ordinal check as the title setter, so null and "" also count as
                // different here.
                if (String.CompareOrdinal(_additionalTextFieldContent, value) != 0)
                {
                    _additionalTextFieldContent = value;
                    RaisePropertyChanged();
                }
            }
        }
    }
}
