/*
 * Dialog text rule: returns null (no error) when the value has characters, and otherwise the
 * localized not-empty message.
 */
using Core.Tools.Extensions;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Validation.Dialogs
{
    public class DefaultDialogTextValidator : IDialogTextValidator
    {
        public string GetErrorMessage(string value)
        {
            return value.HasChars()
                ? null
                : MobileStrings.ValueCannotBeNullOrEmpty;
        }
    }
}
