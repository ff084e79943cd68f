/*
 * Keyboard show and hide events; the show event carries the keyboard height as a float.
 */
using System;

namespace Mobile.Infrastructure.Services
{
    public interface IKeyboardUIThreadEventsSource
    {
        event Action<float> KeyboardWillShowWithHeight;
        event Action KeyboardWillHide;
    }
}
