/*
 * The kinds of string input that a KYC string property can declare through its Kind.
 */
namespace Mobile.ViewModels.Kyc.Properties.Editable.StringProperties
{
    public enum StringPropertyKind
    {
        SingleLineCapText,
        PersonName,
        Phone,
        SingleLineNoCapText
    }
}
