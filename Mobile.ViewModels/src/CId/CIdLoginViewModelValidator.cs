/*
 * Holds the sign-in page's validation rules: an empty email-or-login field, or a password under
 * five characters, yields a localized message; otherwise the rule returns null. Unlike the sign-up
 * rules, no address format is checked, so a login that is not an email passes.
 */
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.CId
{
    [Export(InstanceKind.Transient, typeof(CIdLoginViewModelValidator))]
    public class CIdLoginViewModelValidator : MobileValidatorBase<CIdLoginViewModel>
    {
        public CIdLoginViewModelValidator()
        {
            AddRule(nameof(CIdLoginViewModel.EmailOrPellaro), ValidateEmailOrPellaRo);
            AddRule(nameof(CIdLoginViewModel.Password), ValidatePassword);
        }

        private static string ValidatePassword(CIdLoginViewModel viewModel)
        {
            var p = viewModel.Password;
            
            // IsNullOrEmpty runs first, so Length is never read on null; "abcd" fails and "abcde"
            // passes.
            if (p.IsNullOrEmpty() || p.Length < 5)
            {
                return MobileStrings.PELLARO_PleaseEnterAtLeast5LatinCharactersOrNumbers;
            }
            return null;
        }

        private static string ValidateEmailOrPellaRo(CIdLoginViewModel viewModel)
        {
            if (viewModel.EmailOrPellaro.IsNullOrEmpty())
            {
                return MobileStrings.PELLARO_EnterYourEmailOrPELLARO;
            }

            return null;
        }
    }
}
