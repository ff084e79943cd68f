using System;

namespace Mobile.Domain.Context
{
    /// <summary>
    /// A value shared by the parts of one screen; ValueChanged tells them when it is replaced.
    /// </summary>
    public interface IContext<T>
    {
        T Value { get; set; }

        event Action ValueChanged;
    }
}
