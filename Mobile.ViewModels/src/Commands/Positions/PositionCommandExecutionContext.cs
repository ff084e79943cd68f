/*
 * Shared flag that tells position commands whether a new trade command may start. It starts true
 * and raises IsExecutionAllowedChanged on each change.
 */
using Core.Tools.Extensions;
using System;

namespace Mobile.ViewModels.Commands.Positions
{
    public class PositionCommandExecutionContext : IPositionCommandExecutionContext
    {
        private bool _isExecutionAllowed;

        public PositionCommandExecutionContext()
        {
            _isExecutionAllowed = true;
        }

        public bool IsExecutionAllowed
        {
            get => _isExecutionAllowed;
            set
            {
                // Assigning the current value throws, so a second lock or a second unlock fails
                // loudly; callers must check the flag before setting it.
                if (_isExecutionAllowed == value)
                {
                    throw new InvalidOperationException();
                }

                _isExecutionAllowed = value;

                IsExecutionAllowedChanged.Raise();
            }
        }

        public event Action IsExecutionAllowedChanged;
    }
}
