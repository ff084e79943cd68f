/*
 * Hide is the first member, so it is the default value.
 */
namespace Mobile.ViewModels.Services.Dialogs
{
    public enum Confirmation
    {
        Hide,
        MoreInfo,
        NoAction
    }
}
