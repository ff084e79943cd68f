/*
 * Applies the same two rules as the sign-in validator to the Elronex login page: the
 * email-or-login field must be non-empty, and the password must be at least five characters.
 */
using Core.Tools.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.CId.Elronex
{
    public class ElronexLoginViewModelValidator : MobileValidatorBase<ElronexLoginViewModel>
    {
        /// <summary>
        /// The private constructor and this static field give one shared instance, so the rules are
        /// registered only once.
        /// </summary>
        public static readonly ElronexLoginViewModelValidator Instance = new ElronexLoginViewModelValidator();

        private ElronexLoginViewModelValidator()
        {
            AddRule(nameof(ElronexLoginViewModel.EmailOrPellaro), ValidateEmailOrPellaRo);
            AddRule(nameof(ElronexLoginViewModel.Password), ValidatePassword);
        }

        private static string ValidatePassword(ElronexLoginViewModel viewModel)
        {
            var p = viewModel.Password;
            
            // The null check runs before Length is read; "abcd" fails and "abcde" passes.
            if (p.IsNullOrEmpty() || p.Length < 5)
            {
                return MobileStrings.PELLARO_PleaseEnterAtLeast5LatinCharactersOrNumbers;
            }
            return null;
        }

        private static string ValidateEmailOrPellaRo(ElronexLoginViewModel viewModel)
        {
            if (viewModel.EmailOrPellaro.IsNullOrEmpty())
            {
                return MobileStrings.PELLARO_EnterYourEmailOrPELLARO;
            }

            return null;
        }
    }
}
