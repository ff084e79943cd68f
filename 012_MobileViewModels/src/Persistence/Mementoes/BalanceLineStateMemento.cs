using Mobile.Domain.Persistence;
using Mobile.ViewModels.Controls.BalanceLine;

namespace Mobile.ViewModels.Persistence.Mementoes
{
    public class BalanceLineStateMemento : IRootMemento, IStorableMemento
    {
        public BalanceLineState State { get; set; }
    }
}
