/*
 * A single call that takes an error message and ends the tutorial in a failed finished state.
 */
namespace Mobile.Domain.Tutorial
{
    public interface ITutorialUnexpectedStateService
    {
        void MoveToFinishedAndFail(string errorMessage);
    }
}
