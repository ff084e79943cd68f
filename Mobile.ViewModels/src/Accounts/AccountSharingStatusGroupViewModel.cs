/*
 * Supplies the header text for a group of accounts that share one sharing status. Title maps None
 * to an empty string, Shared to the "shared with me" string and Sharing to the "shared by me"
 * string, and throws for any other enum value.
 */
using System;
using Core.Container.Attributes;
using Mobile.Domain.Account;
using Mobile.ViewModels.Base;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Accounts
{
	[Export(InstanceKind.PerDependency, typeof(IAccountSharingStatusGroupViewModel))]
	public class AccountSharingStatusGroupViewModel : ViewModel, IAccountSharingStatusGroupViewModel
	{
		private readonly AccountSharingStatus _accountSharingStatus;

		public AccountSharingStatusGroupViewModel(AccountSharingStatus accountSharingStatus)
		{
			_accountSharingStatus = accountSharingStatus;
		}

		public string Title
		{
			get
			{
				switch (_accountSharingStatus)
				{
					case AccountSharingStatus.None:
						return string.Empty;
					case AccountSharingStatus.Shared:
						return MobileStrings.AccountsSharedWithMe;
					case AccountSharingStatus.Sharing:
						return MobileStrings.AccountsSharedByMe;
					default:
						throw new ArgumentOutOfRangeException();
				}
			}
		}
	}
}
