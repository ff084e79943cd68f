/*
 * Provides an optional default amount; the value may be null.
 */
using JetBrains.Annotations;

namespace Mobile.ViewModels.Apps.FundsManagementApp
{
    public interface IFundsManagementDefaultAmountProvider
    {
        [CanBeNull]
        decimal? DefaultAmount { get; }
    }
}
