/*
 * Exposes each notification text as a static property whose name is its resource key. Every read
 * calls Get, and the compiler passes in the property's own name. Get asks a lazily created
 * ResourceManager for that key in Culture. Values are not cached here, so setting Culture changes
 * every later read.
 */
using System.Globalization;
using System.Resources;
using System.Runtime.CompilerServices;

namespace Mobile.LocalizedStrings
{
	/// <summary>
	/// Texts of the notifications built from push messages (MobileNotificationStrings.resx), read in Culture, or in the current UI culture while
	/// Culture is null.
	/// </summary>
	public static class MobileNotificationStrings
	{
		/// <summary>
		/// Null until the first text is read; after that it holds the single manager used by every
		/// property.
		/// </summary>
		private static ResourceManager _resourceManager;

		/// <summary>
		/// ResourceManager(Type) takes the base name from the type's full name and the assembly
		/// from the type, so the resources must be embedded under
		/// Mobile.LocalizedStrings.MobileNotificationStrings.
		/// </summary>
		private static ResourceManager ResourceManager => _resourceManager ??= new ResourceManager(typeof(MobileNotificationStrings));

		/// <summary>
		/// Static and shared by all callers. When it is null, GetString falls back to the current
		/// UI culture of the calling thread.
		/// </summary>
		public static CultureInfo Culture { get; set; }

		/// <summary>
		/// CallerMemberName fills key with the calling property's name, so renaming a property
		/// changes the key it looks up. GetString returns null when no culture in the fallback
		/// chain has the key.
		/// </summary>
		private static string Get([CallerMemberName] string key = null) => ResourceManager.GetString(key, Culture);

		/// <summary>
		/// Each property re-reads the resource on every access.
		/// </summary>
		public static string AccessRejected => Get();
		public static string AccessRevoked => Get();
		public static string AccountOpenedTextDemoCurrencyNumber => Get();
		public static string AccountOpenedTextLiveCurrencyNumber => Get();
		public static string AccountOpenedTitle => Get();
		public static string AccountStatusTextMarginLevelPercentNull => Get();
		public static string AccountStatusTitle => Get();
		public static string AddFunds => Get();
		public static string BrokerExtendedYouACreditNotificationBody => Get();
		public static string BrokerReducedYourCreditNotificationBody => Get();
		public static string CreditExtendedNotificationTitle => Get();
		public static string CreditReducedNotificationTitle => Get();
		public static string DepositAsVerb => Get();
		public static string DepositWithdrawalCloudNotification_DepositBody => Get();
		public static string DepositWithdrawalCloudNotification_Title => Get();
		public static string DepositWithdrawalCloudNotification_WithdrawalBody => Get();
		public static string LaunchApplication => Get();
		public static string LiveAccountAlmostReadyAddFunds => Get();
		public static string ManagePositions => Get();
		public static string MarginCallCloudNotification_Body => Get();
		public static string MarginCallCloudNotification_Title => Get();
		public static string MarginLevelPercentNotNull => Get();
		public static string ModifyPosition => Get();
		public static string NewInvitedTraderPushBody => Get();
		public static string NewInvitedTraderPushTitle => Get();
		public static string OpenDealInfo => Get();
		public static string OpenUrl => Get();
		public static string PendingOrderFilledCloudNotification_Body => Get();
		public static string PendingOrderFilledCloudNotification_Title => Get();
		public static string PlaceNewOrder => Get();
		public static string PriceAlertCloudNotification_Body => Get();
		public static string PriceAlertCloudNotification_NoAlertMessageBody => Get();
		public static string PriceAlertCloudNotification_Title => Get();
		public static string ProtectionCloudNotification_Body => Get();
		public static string ProtectionCloudNotification_Title => Get();
		public static string RegisterInAppText => Get();
		public static string RegisterInAppTitle => Get();
		public static string SeeTransactions => Get();
		public static string SetAlertsButton => Get();
		public static string SetNewPriceAlert => Get();
		public static string SharedAccess_AccessShared => Get();
		/// <summary>
		/// The key is the property name exactly as written, digits and underscores included.
		/// </summary>
		public static string SharedAccess_Broker_RevokedYourAccessToAccount_0 => Get();
		public static string SharedAccess_Owner_0_RevokedYourAccessToAccount_1 => Get();
		public static string SharedAccess_Owner_0_SharedAccessToAccount_1_WithYou => Get();
		public static string SharedAccess_User_0_RejectedAccessToYourAccount_1 => Get();
		public static string StopLoss => Get();
		public static string StopOutCloudNotification_Body => Get();
		public static string StopOutCloudNotification_Title => Get();
		public static string TakeProfit => Get();
		/// <summary>
		/// A new text needs a resx entry and a property with exactly the same name whose body is
		/// Get().
		/// </summary>
		public static string TopUpYourAccount => Get();
	}
}
