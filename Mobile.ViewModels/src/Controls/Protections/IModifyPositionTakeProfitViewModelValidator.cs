/*
 * Marker contract for the take-profit protection validator; it adds no members.
 */
namespace Mobile.ViewModels.Controls.Protections
{
    public interface IModifyPositionTakeProfitViewModelValidator : IModifyPositionProtectionViewModelValidator
    {
    }
}
