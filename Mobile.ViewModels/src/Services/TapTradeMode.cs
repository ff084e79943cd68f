/*
 * Instantly is the first member and so the default value.
 */
namespace Mobile.ViewModels.Services
{
    public enum TapTradeMode
    {
        Instantly,
        WithConfirmation
    }
}
