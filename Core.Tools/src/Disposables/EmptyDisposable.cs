/*
 * A single shared IDisposable whose Dispose does nothing; the private constructor keeps Instance
 * as the only instance.
 */
using System;

namespace Core.Tools.Disposables
{
    public sealed class EmptyDisposable : IDisposable
    {
        public static readonly EmptyDisposable Instance = new EmptyDisposable();

        private EmptyDisposable()
        {
        }

        public void Dispose()
        {
        }
    }
}
