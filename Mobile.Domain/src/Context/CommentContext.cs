using System;
using Core.Tools.Extensions;

namespace Mobile.Domain.Context
{
    /// <summary>
    /// The comment of an order being edited; ValueChanged is raised only on a real change.
    /// </summary>
    public sealed class CommentContext : ICommentContext
    {
        private string _value;

        public CommentContext(string value)
        {
            _value = value;
        }

        public event Action ValueChanged;

        public string Value
        {
            get => _value;
            set
            {
                if (_value == value)
                {
                    return;
                }

                _value = value;
                ValueChanged.Raise();
            }
        }
    }
}
