/*
 * A disposable tab of partner transactions that reuses the trade app's transaction view model type
 * and pairs it with a loading status view model.
 */
using System;
using System.Collections.Generic;

using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Controls.Progress;
using Mobile.ViewModels.Apps.TradeApp.Transactions;

namespace Mobile.ViewModels.PartnerProgram.PartnerCenter.Transactions
{
    public interface IPartnerTransactionCollectionViewModel : IDisposable,
                                                              ITabViewModel
    {
        ILoadingStatusViewModel LoadingStatusViewModel { get; }

        /// <summary>
        /// Only enumeration is promised here; there is no indexer or mutation through this
        /// contract.
        /// </summary>
        IEnumerable<ITransactionViewModel> Transactions { get; }
    }
}
