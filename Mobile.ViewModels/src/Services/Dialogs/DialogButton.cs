/*
 * First aliases Positive, so both are zero and can't appear as separate switch cases.
 */
namespace Mobile.ViewModels.Services.Dialogs
{
    public enum DialogButton
    {
        Positive,
        Negative,
        Neutral,
        First = Positive
    }
}
