/*
 * Flags a string once it reaches 256 characters. A 255-character string passes, and a null or
 * empty one never errors.
 */
using Core.Container.Attributes;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Apps.FundsManagementApp
{
    [Export(InstanceKind.Singleton, "FundsManagement", typeof(IStringLimitValidator))]
    public class StringLimitValidator: IStringLimitValidator
    {
        public bool HasError(string? value)
        {
            return !string.IsNullOrEmpty(value) && value.Length >= 256;
        }

        public string ErrorMessage => MobileStrings.Validation_String_Limit256;
    }
}
