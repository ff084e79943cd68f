/*
 * Declares one parameterless call that shows a dialog when needed.
 */
namespace Mobile.Infrastructure.Application
{
    public interface IPersistenceErrorService
    {
        void ShowDialogIfNeeded();
    }
}
