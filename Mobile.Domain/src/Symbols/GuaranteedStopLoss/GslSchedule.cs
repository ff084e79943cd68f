/*
 * A schedule record keyed by an id that never changes, whose name and tier list can be replaced in
 * place by UpdateFrom. It counts as the default when its id equals DefaultGslScheduleId.
 */
using System.Collections.Generic;

namespace Mobile.Domain.Symbols.GuaranteedStopLoss
{
    public sealed class GslSchedule
    {
        public const long DefaultGslScheduleId = 1;

        public GslSchedule(long id, string name, bool isDeleted, IList<GslScheduleTier> tiers)
        {
            Id = id;
            Name = name;
            Tiers = tiers;
            // IsDefault is computed once here, which is enough because Id is read-only.
            IsDefault = Id == DefaultGslScheduleId;
        }

        public long Id { get; }

        public string Name { get; private set; }

        public IList<GslScheduleTier> Tiers { get; private set; }

        public bool IsDefault { get; }

        public void UpdateFrom(GslSchedule other)
        {
            Name = other.Name;
            Tiers = other.Tiers;
        }
    }
}
