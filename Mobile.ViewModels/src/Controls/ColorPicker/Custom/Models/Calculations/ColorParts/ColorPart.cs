/*
 * The three color channels a calculation can pick out; alpha is not among them.
 */
namespace Mobile.ViewModels.Controls.ColorPicker.Custom.Models.Calculations.ColorParts
{
    public enum ColorPart
    {
        Red,
        Green,
        Blue
    }
}
