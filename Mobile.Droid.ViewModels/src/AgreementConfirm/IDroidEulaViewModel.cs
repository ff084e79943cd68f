/*
 * Android contract for the EULA screen; it adds nothing to the shared one.
 */
using Mobile.ViewModels.AgreementConfirm;

namespace Mobile.Droid.ViewModels.AgreementConfirm
{
    public interface IDroidEulaViewModel : IEulaViewModel
    {
    }
}
