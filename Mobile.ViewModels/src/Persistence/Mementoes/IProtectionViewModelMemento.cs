/*
 * A storable root memento that keeps a protection distance in pips as a read-write decimal.
 */
using Mobile.Domain.Persistence;

namespace Mobile.ViewModels.Persistence.Mementoes
{
    public interface IProtectionViewModelMemento : IRootMemento,
                                                   IStorableMemento
    {
        decimal Pips { get; set; }
    }
}
