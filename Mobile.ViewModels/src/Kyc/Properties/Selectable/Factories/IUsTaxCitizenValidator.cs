/*
 * A validator contract with no members of its own; ListPropertiesFactory attaches it to the US tax
 * citizen field.
 */
namespace Mobile.ViewModels.Kyc.Properties.Selectable.Factories
{
    public interface IUsTaxCitizenValidator : Mobile.ViewModels.Validation.IAbstractValidator
    {
    }
}
