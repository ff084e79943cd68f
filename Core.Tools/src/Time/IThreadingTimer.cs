/*
 * Declares a disposable timer whose delay can be changed to an int value or set to infinite.
 */
using System;

namespace Core.Tools.Time
{
    public interface IThreadingTimer : IDisposable
    {
        void Change(int delay);
        void ChangeToInfinite();
    }
}
