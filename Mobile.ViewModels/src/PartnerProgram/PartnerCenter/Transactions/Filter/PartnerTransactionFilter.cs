/*
 * Keeps only transactions whose change-balance type counts as a partner type according to the
 * IsPartnerChangeBalanceType extension. One instance is shared wherever the filter is requested.
 */
using System;
using Core.Container.Attributes;
using Mobile.Domain.Trade;
using Mobile.Domain.Repositories.Collections.Filtering;
using Mobile.ViewModels.Extensions;

namespace Mobile.ViewModels.PartnerProgram.PartnerCenter.Transactions.Filter
{
    public interface IPartnerTransactionFilter : IRepositoryItemsFilter<ITransaction> { }
    
    [Export(typeof(IPartnerTransactionFilter), InstanceKind = InstanceKind.Single)]
    public class PartnerTransactionFilter : IPartnerTransactionFilter
    {
        public event Action Changed;
        
        public bool MatchesTheFilter(ITransaction transaction)
        {
            return transaction.ChangeBalanceType.IsPartnerChangeBalanceType();
        }
    }
}
