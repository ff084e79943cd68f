/*
 * Create-account validator sub-contract that inherits all its members and declares none.
 */
namespace Mobile.ViewModels.CId.Solsato
{
    public interface ISolsatoCIdCreateAccountViewModelValidator : ICIdCreateAccountViewModelValidator
    {
    }
}
