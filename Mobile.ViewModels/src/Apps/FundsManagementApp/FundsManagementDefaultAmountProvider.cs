/*
 * Exports a FundsManagement singleton whose DefaultAmount is always null, so it never supplies a
 * default amount.
 */
using Core.Container.Attributes;

namespace Mobile.ViewModels.Apps.FundsManagementApp
{
    [Export(InstanceKind.Singleton, "FundsManagement", typeof(IFundsManagementDefaultAmountProvider))]
    public class FundsManagementDefaultAmountProvider : IFundsManagementDefaultAmountProvider
    {
        public decimal? DefaultAmount => null;
    }
}
