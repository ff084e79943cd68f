using Mobile.Domain.Account;
using Mobile.Domain.Persistence;

namespace Mobile.ViewModels.CreateAccount
{
    /// <summary>
    /// Last values chosen on a create-account form.
    /// </summary>
    public abstract class CreateTradingAccountMementoBase : IRootMemento, IStorableMemento
    {
        public string Currency { get; set; }

        public int Leverage { get; set; }

        public bool IsSwapFree { get; set; }

        public AccountArrangementType AccountArrangementType { get; set; }

        public bool AreAdvancedSettingsExpanded { get; set; }
    }
}
