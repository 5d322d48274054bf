using System.Globalization;
using ZalroVan.Auxiliary;
using ZalroVan.UI.Models;

namespace ZalroVan.UI.Controls
{
    /// <summary>
    /// Text box of a numeric form field: besides the text, the number read from it in the current
    /// culture goes to the <see cref="NumericValueModel"/>, or no number when the text is not one,
    /// which the model's check reports as a wrong value.
    /// </summary>
    public class NumericTextBox : CustomTextBox
    {
        protected override void WriteText(ValueModel model, string text)
        {
            base.WriteText(model, text);
            var numericModel = model as NumericValueModel;
            if (numericModel == null)
                return;
            double value;
            numericModel.Value = double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out value) ? value : (double?)null;
        }
    }
}
