/*
 * Holds the currently chosen strategy provider and re-raises that provider's Updated event as its
 * own. The subscription moves to the new provider whenever Value changes.
 */
using System;
using Mobile.Domain.Copy.StrategyProviders;
using Core.Tools.Extensions;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying
{
    public sealed class StrategyContext : IStrategyContext
    {
        private IStrategyProvider? _value;

        public IStrategyProvider? Value
        {
            get => _value;

            set
            {
                // Assigning the same provider again neither resubscribes nor raises Updated, so
                // duplicate handlers do not pile up.
                if (_value == value)
                {
                    return;
                }

                if (_value != null)
                {
                    _value.Updated -= OnUpdated;
                }

                _value = value;

                if (_value != null)
                {
                    _value.Updated += OnUpdated;
                }

                // Raised after the swap, including when Value becomes null.
                Updated.Raise();
            }
        }

        public event Action? Updated;

        private void OnUpdated()
        {
            Updated.Raise();
        }

        public void Dispose()
        {
            if (_value != null)
            {
                _value.Updated -= OnUpdated;
            }
        }
    }
}
