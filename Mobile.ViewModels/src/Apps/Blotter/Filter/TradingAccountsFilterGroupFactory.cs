/*
 * Builds the account-number checkbox group for a mutable filter, with one option per entry in that
 * filter's FilterAccounts. Every option is bound to the same filter.
 */
using System.Linq;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.Blotter.Filter.Options;
using Mobile.ViewModels.Controls.CheckBoxTree;

namespace Mobile.ViewModels.Apps.Blotter.Filter
{
	public class TradingAccountsFilterGroupFactory : ITradingAccountsFilterGroupFactory
	{
		private readonly IFilterOptionFactory _filterOptionFactory;
		private readonly IFilterGroupViewModelFactory _groupFactory;

		public TradingAccountsFilterGroupFactory(IFilterGroupViewModelFactory groupFactory, IFilterOptionFactory filterOptionFactory)
		{
			_groupFactory = groupFactory;
			_filterOptionFactory = filterOptionFactory;
		}

		/// <summary>
		/// Reads the account list into an array at call time; if the list is empty, the group is
		/// created with no options.
		/// </summary>
		public ICheckBoxTreeGroupViewModel Create(IMutableFilter filter)
		{
			return _groupFactory.Create(MobileStrings.AccountNumber,
				filter.FilterAccounts.Select(account => _filterOptionFactory.CreateAccountOption(filter, account)).ToArray());
		}
	}
}
