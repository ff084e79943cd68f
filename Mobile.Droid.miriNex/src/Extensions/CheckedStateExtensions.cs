using Google.Android.Material.CheckBox;

namespace Mobile.Droid.miriNex.Extensions
{
    public static class CheckedStateExtensions
    {
        /// <summary>True is checked, false unchecked, and no value the in-between state of a partly checked group.</summary>
        public static int ToCheckedState(this bool? isChecked) =>
            isChecked == null ? MaterialCheckBox.StateIndeterminate : isChecked.Value ? MaterialCheckBox.StateChecked : MaterialCheckBox.StateUnchecked;
    }
}
