/*
 * Represents a strategy provider as a mutable entity keyed by an Id that never changes. Update
 * copies the name, status and details from another instance and raises Updated. SetDeletedStatus
 * and the IsFavorite setter each change a single value and raise their own event.
 */
using System;
using Core.Tools.Extensions;

namespace Mobile.Domain.Copy.StrategyProviders
{
    public class StrategyProvider : IStrategyProvider
    {
        private bool _isFavorite;

        public StrategyProvider(long id, string name, StrategyProviderStatus status, IStrategyProviderDetails details = null)
        {
            Id = id;
            Name = name;
            Status = status;
            Details = details;
        }

        public long Id { get; }

        public string Name { get; private set; }

        public StrategyProviderStatus Status { get; private set; }

        public IStrategyProviderDetails Details { get; private set; }

        public InviteLinkParameters InviteLinkParameters { get; set; }

        public event Action Updated;

        public event Action IsFavoriteChanged;

        public bool IsFavorite
        {
            get => _isFavorite;
            set
            {
                // Skips equal assignments, so IsFavoriteChanged fires only on a real change: false
                // to true raises it, true to true does not.
                if (_isFavorite == value)
                {
                    return;
                }

                _isFavorite = value;
                IsFavoriteChanged.Raise();
            }
        }

        /// <summary>
        /// Raises Updated even when the copied values equal the current ones; Id and
        /// InviteLinkParameters are left unchanged.
        /// </summary>
        public void Update(IStrategyProvider strategyProvider)
        {
            Name = strategyProvider.Name;
            Status = strategyProvider.Status;
            Details = strategyProvider.Details;
            Updated.Raise();
        }

        public void SetDeletedStatus()
        {
            Status = StrategyProviderStatus.Deleted;
            Updated.Raise();
        }

        public override string ToString()
        {
            return $"{Id} {Name} {Status}";
        }
    }
}
