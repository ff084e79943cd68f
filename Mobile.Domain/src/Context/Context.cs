using System;
using System.Collections.Generic;
using Core.Tools.Extensions;

namespace Mobile.Domain.Context
{
    /// <summary>
    /// A plain holder; ValueChanged is raised only when the new value differs from the old one.
    /// </summary>
    public sealed class Context<T> : IContext<T>
    {
        private T _value;

        public event Action ValueChanged;

        public Context(T value)
        {
            _value = value;
        }

        public T Value
        {
            get => _value;
            set
            {
                if (EqualityComparer<T>.Default.Equals(_value, value))
                {
                    return;
                }

                _value = value;
                ValueChanged.Raise();
            }
        }
    }
}
