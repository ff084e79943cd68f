/*
 * Constant holding the property name Value, fixed at compile time.
 */
namespace Mobile.ViewModels.Controls.SizeControl
{
    public static class SizeCountViewModelPropertyNames
    {
        public const string Value = nameof(Value);
    }
}
