/*
 * Validates the Solsato sign-up form with three rules keyed by property name: email, password and
 * phone number. Each rule returns a localized message when the value is invalid and null when it
 * is valid.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.CId.Solsato;

[Export(InstanceKind.Contextual, typeof(ISolsatoCIdCreateAccountViewModelValidator))]
public class SolsatoCIdCreateAccountViewModelValidator : MobileValidatorBase<ISolsatoCIdCreateAccountViewModel>, ISolsatoCIdCreateAccountViewModelValidator
{
    /// <summary>
    /// Case-insensitive email pattern: local segments joined by dots, an @, domain labels and a
    /// final label of two or more letters.
    /// </summary>
    private static readonly Regex _emailRegex = new Regex(@"^[a-z0-9,!#\$%&'\*\+/=\?\^_`\{\|}~-]+(\.[a-z0-9,!#\$%&'\*\+/=\?\^_`\{\|}~-]+)*@[a-z0-9-]+(\.[a-z0-9-]+)*\.([a-z]{2,})$", RegexOptions.IgnoreCase);
    /// <summary>
    /// An optional leading + followed by digits, hyphens and spaces, e.g. "+1 555-0100". The whole
    /// group is optional, so it also matches an empty string; empty input is rejected before this
    /// check.
    /// </summary>
    private static readonly Regex _phoneNumberRegex = new Regex(@"^([\+]?[\d\- ]+)?$");

    public SolsatoCIdCreateAccountViewModelValidator()
    {
        AddRule(nameof(ISolsatoCIdCreateAccountViewModel.EmailOrMiriNexId), ValidateEmail);
        AddRule(nameof(ISolsatoCIdCreateAccountViewModel.Password), ValidatePassword);
        AddRule(nameof(ISolsatoCIdCreateAccountViewModel.PhoneNumber), ValidatePhoneNumber);
    }

    private string ValidatePhoneNumber(ISolsatoCIdCreateAccountViewModel viewModel)
    {
        var phoneNumber = viewModel.PhoneNumber;

        if (phoneNumber.IsNullOrEmpty())
        {
            return MobileStrings.PleaseEnterValidPhoneNumber;
        }

        if (_phoneNumberRegex.IsMatch(phoneNumber) is false)
        {
            return MobileStrings.PleaseEnterValidPhoneNumber;
        }

        // The pattern allows inputs with no digits at all, such as "- -". Counting digits closes
        // that gap: "+1 2" has two digits and fails, while "12-34" has four and passes.
        if (phoneNumber.Count(char.IsDigit) < 4)
        {
            // Validate that number does not have less than 4 digits
            return MobileStrings.PleaseEnterValidPhoneNumber;
        }

        return null;
    }

    /// <summary>
    /// Only the length is checked: at least five characters of any kind.
    /// </summary>
    private static string ValidatePassword(ISolsatoCIdCreateAccountViewModel viewModel)
    {
        var password = viewModel.Password;

        if (password.IsNullOrEmpty() || password.Length < 5)
        {
            return MobileStrings.PELLARO_PleaseEnterAtLeast5LatinCharactersOrNumbers;
        }

        return null;
    }

    /// <summary>
    /// On this screen the combined email-or-id field must hold an email address; a bare id is
    /// rejected by the pattern.
    /// </summary>
    private static string ValidateEmail(ISolsatoCIdCreateAccountViewModel viewModel)
    {
        if (viewModel.EmailOrMiriNexId.IsNullOrEmpty())
        {
            return MobileStrings.PleaseEnterValidEmail;
        }

        if (_emailRegex.IsMatch(viewModel.EmailOrMiriNexId) is false)
        {
            return MobileStrings.PleaseEnterValidEmail;
        }

        return null;
    }
}
