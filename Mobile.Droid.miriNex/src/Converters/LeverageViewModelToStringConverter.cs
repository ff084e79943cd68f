/*
 * A binding converter from a leverage view model to its display text, shared through one stateless
 * Instance.
 */
using Core.Binding.Converters;
using Mobile.ViewModels.CreateAccount;

namespace Mobile.Droid.miriNex.Converters
{
    /// <summary>A leverage choice as the list shows it ("1:100").</summary>
    public class LeverageViewModelToStringConverter : ValueConverter<LeverageViewModel, string>
    {
        public static readonly LeverageViewModelToStringConverter Instance = new LeverageViewModelToStringConverter();

        /// <summary>
        /// A null choice gives null instead of throwing; otherwise the text is whatever
        /// LeverageViewModel.ToString returns.
        /// </summary>
        protected override string TypedConvert(LeverageViewModel value, object parameter) => value?.ToString();
    }
}
