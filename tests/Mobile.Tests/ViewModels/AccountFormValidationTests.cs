/*
 * Each sign-up case builds a fake view model from name/value pairs and compares the names of the
 * properties the validator refuses. The default values are all valid, so a test that changes one
 * field expects only that field's name, and an empty result means the form is accepted.
 */
using System;
using System.Linq;
using Mobile.Tests.Apps;
using Mobile.ViewModels.CId.Solsato;
using Mobile.ViewModels.Validation;
using Mobile.ViewModels.Validation.Dialogs;
using Xunit;

namespace Mobile.Tests.ViewModels
{
    /// <summary>The sign-up form's rules (e-mail, password, phone) and the forgot-password dialog's e-mail check.</summary>
    public class AccountFormValidationTests
    {
        /// <summary>
        /// xUnit creates a new class instance for each test, so a suspension in one test never
        /// carries into another.
        /// </summary>
        private readonly SolsatoCIdCreateAccountViewModelValidator _signUp = new SolsatoCIdCreateAccountViewModelValidator();

        private string[] Refused(string email = "trader@example.com", string password = "secret", string phone = "+44 20-7946") =>
            _signUp.GetErrors(Fake.Of<ISolsatoCIdCreateAccountViewModel>(("EmailOrMiriNexId", email), ("Password", password), ("PhoneNumber", phone)))
                .Select(error => error.PropertyName).ToArray();

        [Fact]
        public void Sign_up_takes_only_a_well_formed_email_in_any_case()
        {
            // Upper-case letters and a multi-part domain after the @ are accepted.
            Assert.Empty(Refused("Trader.One@Example.co.uk"));
            Assert.Equal(new[] { "EmailOrMiriNexId" }, Refused(""));
            // An address with no dot after the @ is refused, and so is one with a one-letter
            // top-level domain on the next line.
            Assert.Equal(new[] { "EmailOrMiriNexId" }, Refused("trader@example"));
            Assert.Equal(new[] { "EmailOrMiriNexId" }, Refused("trader@example.c"));
        }

        [Fact]
        public void Sign_up_password_needs_five_characters()
        {
            // Five characters is the shortest password accepted. Four characters is refused, and
            // so is null, without an exception.
            Assert.Empty(Refused(password: "abcde"));
            Assert.Equal(new[] { "Password" }, Refused(password: "abcd"));
            Assert.Equal(new[] { "Password" }, Refused(password: null));
        }

        [Fact]
        public void Sign_up_phone_holds_digits_and_separators_with_four_digits_at_least()
        {
            Assert.Equal(new[] { "PhoneNumber" }, Refused(phone: ""));
            // Refused because it has only three digits.
            Assert.Equal(new[] { "PhoneNumber" }, Refused(phone: "+12 3"));
            Assert.Equal(new[] { "PhoneNumber" }, Refused(phone: "0800 CALL"));
            // Refused although it has six digits, because the plus sign is not at the start.
            Assert.Equal(new[] { "PhoneNumber" }, Refused(phone: "44+2079"));
        }

        [Fact]
        public void Suspended_validation_reports_nothing_until_resumed()
        {
            _signUp.SuspendValidation();
            // All three fields are blank, yet nothing is reported while validation is suspended.
            // Once resumed, each blank field gives one error.
            Assert.Empty(Refused("", "", ""));

            _signUp.ResumeValidation();
            Assert.Equal(3, Refused("", "", "").Length);
        }

        [Fact]
        public void A_missing_or_foreign_view_model_is_an_error()
        {
            Assert.Throws<ArgumentNullException>(() => _signUp.GetErrors(null));
            // An object that is not the form's view model, here a string, is rejected with
            // ArgumentException rather than validated.
            Assert.Throws<ArgumentException>(() => _signUp.GetErrors("a form"));
        }

        [Fact]
        public void Forgot_password_asks_for_an_address_with_a_top_level_domain()
        {
            // The dialog's check wraps an EmailValidator. A null result means no error: an address
            // on a sub-domain passes, while a one-letter top-level domain or null gets a message.
            var dialog = new ForgotPasswordDialogEmailValidator(new EmailValidator());

            Assert.Null(dialog.GetErrorMessage("trader@mail.example.com"));
            Assert.NotNull(dialog.GetErrorMessage("trader@example.c"));
            Assert.NotNull(dialog.GetErrorMessage(null));
            // The default dialog validator refuses empty text.
            Assert.NotNull(new DefaultDialogTextValidator().GetErrorMessage(""));
        }
    }
}
