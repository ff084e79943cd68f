/*
 * Callback for objects that want to hear each time a second passes.
 */
namespace Mobile.Domain.Time
{
    public interface ISecondPassedEventListener
    {
        void OnSecondPassed();
    }
}
