/*
 * Adapts a plain Action to ISecondPassedEventListener, so a lambda can serve as the listener.
 */
using System;
using Mobile.Domain.Time;

namespace Mobile.Domain.Assets
{
    /// <summary>
    /// Forwards each passed second to an action.
    /// </summary>
    public class SecondPassedEventListener : ISecondPassedEventListener
    {
        private readonly Action _onSecondPassed;

        public SecondPassedEventListener(Action onSecondPassed)
        {
            _onSecondPassed = onSecondPassed;
        }

        public void OnSecondPassed()
        {
            // A null action passed to the constructor fails here with NullReferenceException, not
            // at construction.
            _onSecondPassed();
        }
    }
}
