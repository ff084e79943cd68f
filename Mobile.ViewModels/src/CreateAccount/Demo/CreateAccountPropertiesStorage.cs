/*
 * Exposes the create-account form choices (currency, leverage, swap-free flag, arrangement type
 * and whether advanced settings are expanded) as properties. Each property reads and writes
 * straight through to the memento passed to the constructor. Nothing is cached here, so any other
 * holder of the same memento sees each change at once.
 */
using Mobile.Domain.Account;

namespace Mobile.ViewModels.CreateAccount.Demo
{
   public class CreateAccountPropertiesStorage : ICreateAccountPropertiesStorage
   {
      /// <summary>
      /// Shared with the caller. Every getter and setter below works on this object directly.
      /// </summary>
      private readonly CreateTradingAccountMementoBase _memento;

      public CreateAccountPropertiesStorage(CreateTradingAccountMementoBase memento)
      {
         _memento = memento;
      }

      public string Currency
      {
         get => _memento.Currency;
         set => _memento.Currency = value;
      }

      public int Leverage
      {
         get => _memento.Leverage;
         set => _memento.Leverage = value;
      }

      public bool IsSwapFree
      {
         get => _memento.IsSwapFree;
         set => _memento.IsSwapFree = value;
      }

      public AccountArrangementType AccountArrangementType
      {
         get => _memento.AccountArrangementType;
         set => _memento.AccountArrangementType = value;
      }

      public bool AreAdvancedSettingsExpanded
      {
         get => _memento.AreAdvancedSettingsExpanded;
         set => _memento.AreAdvancedSettingsExpanded = value;
      }
   }
}
