/*
 * Maps between app kinds, the view model types that show them and their localized display names.
 * ToViewModelType and ToAppName are switches over the seven handled kinds and throw for any other
 * value. ToAppKind goes the other way by testing a view model type against a fixed list of classes
 * and interfaces.
 */
using System;
using Mobile.Domain.Services.App;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.Automate;
using Mobile.ViewModels.Apps.Blotter;
using Mobile.ViewModels.Apps.ChatApp;
using Mobile.ViewModels.Apps.CopyApp;
using Mobile.ViewModels.Apps.FundsManagementApp;
using Mobile.ViewModels.Apps.Invite.InviteTabs;
using Mobile.ViewModels.Apps.TradeApp.TradeTabs;

namespace Mobile.ViewModels.Apps
{
	public static class AppKindExtensions
	{
		/// <summary>
		/// Each handled kind returns a concrete view model class. A value outside the cases, such
		/// as an integer cast to AppKind, reaches the throw below.
		/// </summary>
		public static Type ToViewModelType(this AppKind appKind)
		{
			switch (appKind)
			{
				case AppKind.Trade:
				{
					return typeof(TradeAppViewModel);
				}
				case AppKind.CopyTrading:
				{
					return typeof(CopyAppViewModel);
				}
				case AppKind.Blotter:
				{
					return typeof(BlotterAppViewModel);
				}
				case AppKind.Chat:
				{
					return typeof(ChatAppViewModel);
				}
				case AppKind.FundsManagement:
				{
					return typeof(FundsManagementViewModel);
				}
				case AppKind.Algo:
				{
					return typeof(AutomateAppViewModel);
				}
				case AppKind.Invite:
				{
					return typeof(InviteAppViewModel);
				}
			}

			throw new InvalidOperationException("unreachable");
		}

		/// <summary>
		/// Checks run in the order written and the first assignable match wins, so a type that
		/// implements several of these gets the earliest kind. A null type, or one matching none of
		/// them, yields null, since IsAssignableFrom returns false for null.
		/// </summary>
		public static AppKind? ToAppKind(this Type viewModelType)
		{
			if (typeof(IChatAppViewModel).IsAssignableFrom(viewModelType))
			{
				return AppKind.Chat;
			}

			if (typeof(ICopyAppViewModel).IsAssignableFrom(viewModelType))
			{
				return AppKind.CopyTrading;
			}

			if (typeof(BlotterAppViewModel).IsAssignableFrom(viewModelType))
			{
				return AppKind.Blotter;
			}

			if (typeof(FundsManagementViewModel).IsAssignableFrom(viewModelType))
			{
				return AppKind.FundsManagement;
			}

			if (typeof(ITradeAppViewModel).IsAssignableFrom(viewModelType))
			{
				return AppKind.Trade;
			}

			if (typeof(IAutomateAppViewModel).IsAssignableFrom(viewModelType))
			{
				return AppKind.Algo;
			}

			if (typeof(IInviteAppViewModel).IsAssignableFrom(viewModelType))
			{
				return AppKind.Invite;
			}

			return null;
		}

		public static string ToAppName(this AppKind appKind)
		{
			switch (appKind)
			{
				case AppKind.Trade:
				{
					return MobileStrings.TradeAppName;
				}
				case AppKind.CopyTrading:
				{
					return MobileStrings.CopyAppName;
				}
				case AppKind.Blotter:
				{
					return MobileStrings.BlotterAppName;
				}
				case AppKind.Chat:
				{
					return MobileStrings.ChatAppName;
				}
				case AppKind.FundsManagement:
				{
					// FundsManagement takes its display name from the DepositAppName string.
					return MobileStrings.DepositAppName;
				}
				case AppKind.Algo:
				{
					return MobileStrings.AlgoAppName;
				}
				case AppKind.Invite:
				{
					return MobileStrings.InviteAppName;
				}
			}

			throw new InvalidOperationException("unreachable");
		}
	}
}
