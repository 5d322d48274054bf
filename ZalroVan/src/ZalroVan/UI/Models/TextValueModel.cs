/*
 * Text form field built on ValueModel. It validates Text for mandatory presence and, when a
 * pattern is set, against that regular expression. Validation sets IsValid and returns true only
 * when a message was shown.
 */
using System;
using System.Text.RegularExpressions;
using ZalroVan.Auxiliary;
using ZalroVan.UI.Controls;

namespace ZalroVan.UI.Models
{
    public class TextValueModel : ValueModel
    {
        public TextValueModel(string name, bool isMandatory, string regex = null, string value = null) : base(name, isMandatory, value)
        {
            Regex = regex;
            Check = CheckValue;
        }

        /// <summary>
        /// Public and settable, so the pattern can be changed after construction; it is compiled on
        /// every check.
        /// </summary>
        public string Regex { get; set; }

        private bool CheckValue(object tag = null)
        {
            if (tag != null && tag is string && ((string)tag).Equals("cancel"))
            {
                return false;
            }
            IsValid = true;
            // Whitespace-only text counts as empty for both the mandatory and optional cases.
            if (IsMandatory && string.IsNullOrWhiteSpace(Text))
            {
                IsValid = false;
                return false;
            }
            if (string.IsNullOrWhiteSpace(Text))
            {
                return false;
            }
            // IsMatch finds the pattern anywhere in Text, so the whole string is required to match
            // only if the pattern itself is anchored.
            if (Regex != null && !new Regex(Regex).IsMatch(Text))
            {
                IsValid = false;
                ShowMessage(Name + " has wrong value");
                return true;
            }
            return false;
        }
    }
}
