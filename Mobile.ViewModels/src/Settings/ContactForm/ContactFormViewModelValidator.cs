/*
 * Supplies one validation rule per contact form property, and each rule returns null when its
 * value is valid or an error message otherwise. The comment and consent errors are fixed English
 * texts. The email rule returns the same localized prompt for both of its failures.
 */
using System.Text.RegularExpressions;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Settings.ContactForm
{
    [Export(InstanceKind.Transient, typeof(IContactFormViewModelValidator))]
    public class ContactFormViewModelValidator : MobileValidatorBase<IContactFormViewModel>, IContactFormViewModelValidator
    {
        private static readonly Regex _emailRegex = new Regex(@"^[a-z0-9,!#\$%&'\*\+/=\?\^_`\{\|}~-]+(\.[a-z0-9,!#\$%&'\*\+/=\?\^_`\{\|}~-]+)*@[a-z0-9-]+(\.[a-z0-9-]+)*\.([a-z]{2,})$", RegexOptions.IgnoreCase);
        /// <summary>
        /// Matches any other-symbol or surrogate character, so symbols such as © and any character
        /// outside the Basic Multilingual Plane are rejected.
        /// </summary>
        private static readonly Regex _emojiRegex = new Regex(@"[\p{So}\p{Cs}]", RegexOptions.IgnoreCase);
        private static readonly Regex _linkRegex = new Regex(@"https?:\/\/[^\s]+", RegexOptions.IgnoreCase);

        public ContactFormViewModelValidator()
        {
            AddRule(nameof(IContactFormViewModel.Email), ValidateEmail);
            AddRule(nameof(IContactFormViewModel.Comment), ValidateComment);
            AddRule(nameof(IContactFormViewModel.Consent), ValidateConsent);
        }

        private static string ValidateConsent(IContactFormViewModel viewModel) => viewModel.Consent ? null : "Consent error";
        private static string ValidateComment(IContactFormViewModel viewModel)
        {
            var comment = viewModel.Comment;
            // Checks run in order and the first failure wins. A 201-character comment gets the
            // length error even if it also contains a link or an emoji.
            if (comment.IsNullOrEmpty() || comment.Length > 200)
                return "Comment length error";
            if (_emojiRegex.IsMatch(comment))
                return "Comment emoji error";
            if (_linkRegex.IsMatch(comment))
                return "Comment http error";

            return null;
        }

        private static string ValidateEmail(IContactFormViewModel viewModel)
        {
            // A null or empty email returns the prompt before the regex runs, so IsMatch never
            // receives null.
            if (viewModel.Email.IsNullOrEmpty())
                return MobileStrings.PleaseEnterValidEmail;
            if (!_emailRegex.IsMatch(viewModel.Email))
                return MobileStrings.PleaseEnterValidEmail;

            return null;
        }
    }
}
