/*
 * Holds the create-account form choices as a storable root memento. The class map beside it tells
 * the mapper how to read and write each property by name.
 */
using Core.Mapper.Configuration;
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

        /// <summary>
        /// Whether the advanced settings section was left expanded.
        /// </summary>
        public bool AreAdvancedSettingsExpanded { get; set; }
    }

    /// <summary>Stores the demo and the live memento alike; each is read back as its own type.</summary>
    public class CreateTradingAccountMementoBaseMap : ClassMap<CreateTradingAccountMementoBase>
    {
        public CreateTradingAccountMementoBaseMap()
        {
            // Each entry pairs a key taken from nameof with a getter and a setter. Renaming a
            // property therefore changes the key it is stored under.
            Map(nameof(CreateTradingAccountMementoBase.Currency), m => m.Currency, (m, value) => m.Currency = value);
            Map(nameof(CreateTradingAccountMementoBase.Leverage), m => m.Leverage, (m, value) => m.Leverage = value);
            Map(nameof(CreateTradingAccountMementoBase.IsSwapFree), m => m.IsSwapFree, (m, value) => m.IsSwapFree = value);
            // The enum goes through MapIntEnum, while the plain values use Map.
            MapIntEnum(nameof(CreateTradingAccountMementoBase.AccountArrangementType), m => m.AccountArrangementType, (m, value) => m.AccountArrangementType = value);
            Map(nameof(CreateTradingAccountMementoBase.AreAdvancedSettingsExpanded), m => m.AreAdvancedSettingsExpanded, (m, value) => m.AreAdvancedSettingsExpanded = value);
        }
    }
}
