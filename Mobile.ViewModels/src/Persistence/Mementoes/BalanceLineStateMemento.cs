/*
 * Stores the balance line's state as a root memento with a single enum entry mapped through
 * MapIntEnum.
 */
using Core.Mapper.Configuration;
using Mobile.Domain.Persistence;
using Mobile.ViewModels.Controls.BalanceLine;

namespace Mobile.ViewModels.Persistence.Mementoes
{
    public class BalanceLineStateMemento : IRootMemento, IStorableMemento
    {
        public BalanceLineState State { get; set; }
    }

    public class BalanceLineStateMementoMap : ClassMap<BalanceLineStateMemento>
    {
        public BalanceLineStateMementoMap()
        {
            // The key comes from nameof, so renaming State changes the stored key.
            MapIntEnum(nameof(BalanceLineStateMemento.State), m => m.State, (m, value) => m.State = value);
        }
    }
}
