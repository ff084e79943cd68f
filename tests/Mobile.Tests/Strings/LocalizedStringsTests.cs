/*
 * Checks three things about the string classes. Every public static string property on them must
 * give non-blank text. Every key in FormatKeys, given its listed number of arguments, must format
 * without error and use every argument. Short day names must read back as their days. Keys
 * discovers its theory rows by reflection, while Formats parses the hand-kept
 * "Class.Property=count" rows. Both theories resolve a key through Read, so a listed key whose
 * property is gone fails with a message naming it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Mobile.LocalizedStrings;
using Mobile.LocalizedStrings.Extensions;
using Xunit;

namespace Mobile.Tests.Strings
{
	public class LocalizedStringsTests
	{
		/// <summary>
		/// The only classes the tests reflect over. Read matches a key's class part against this
		/// list by simple type name, so two listed classes with the same Name would make Single
		/// throw.
		/// </summary>
		private static readonly Type[] StringClasses = { typeof(MobileStrings), typeof(MobileNotificationStrings), typeof(UniversalStrings) };

		/// <summary>
		/// The keys that the code passes to string.Format (or the Format extension), with the number of arguments it passes.
		/// </summary>
		private static readonly string[] FormatKeys =
		{
			"MobileNotificationStrings.AccountOpenedTextDemoCurrencyNumber=2",
			"MobileNotificationStrings.AccountOpenedTextLiveCurrencyNumber=2",
			"MobileNotificationStrings.AccountStatusTextMarginLevelPercentNull=4",
			"MobileNotificationStrings.BrokerExtendedYouACreditNotificationBody=3",
			"MobileNotificationStrings.BrokerReducedYourCreditNotificationBody=3",
			"MobileNotificationStrings.DepositWithdrawalCloudNotification_DepositBody=2",
			"MobileNotificationStrings.DepositWithdrawalCloudNotification_Title=3",
			"MobileNotificationStrings.DepositWithdrawalCloudNotification_WithdrawalBody=2",
			"MobileNotificationStrings.LiveAccountAlmostReadyAddFunds=1",
			"MobileNotificationStrings.MarginCallCloudNotification_Body=3",
			"MobileNotificationStrings.MarginCallCloudNotification_Title=2",
			"MobileNotificationStrings.MarginLevelPercentNotNull=6",
			"MobileNotificationStrings.NewInvitedTraderPushBody=1",
			"MobileNotificationStrings.PendingOrderFilledCloudNotification_Body=4",
			"MobileNotificationStrings.PendingOrderFilledCloudNotification_Title=2",
			"MobileNotificationStrings.PriceAlertCloudNotification_Body=5",
			"MobileNotificationStrings.PriceAlertCloudNotification_NoAlertMessageBody=4",
			"MobileNotificationStrings.PriceAlertCloudNotification_Title=2",
			"MobileNotificationStrings.ProtectionCloudNotification_Body=4",
			"MobileNotificationStrings.ProtectionCloudNotification_Title=3",
			"MobileNotificationStrings.RegisterInAppText=1",
			"MobileNotificationStrings.SharedAccess_Broker_RevokedYourAccessToAccount_0=1",
			"MobileNotificationStrings.SharedAccess_Owner_0_RevokedYourAccessToAccount_1=2",
			"MobileNotificationStrings.SharedAccess_Owner_0_SharedAccessToAccount_1_WithYou=2",
			"MobileNotificationStrings.SharedAccess_User_0_RejectedAccessToYourAccount_1=2",
			"MobileNotificationStrings.StopOutCloudNotification_Body=2",
			"MobileNotificationStrings.StopOutCloudNotification_Title=2",
			"MobileStrings.AccessTo_0_HasBeenSharedWithYou=1",
			"MobileStrings.AccountNameShouldContainLessThan_0_Symbols=1",
			"MobileStrings.Ask_0=1",
			"MobileStrings.BbspTarget_Conviction_0=1",
			"MobileStrings.Bid_0=1",
			"MobileStrings.Bid_0_Ask_1=2",
			"MobileStrings.BlotterIsTemporarilyUnavailableErrorCode_0=1",
			"MobileStrings.BlotterThisYearTime=4",
			"MobileStrings.BlotterTimeWithYear=5",
			"MobileStrings.BonusesTabViewModel_LotsRatio_0=1",
			"MobileStrings.BonusesTabViewModel_Ratio_0=1",
			"MobileStrings.BrokerWebsiteNotAvailable=1",
			"MobileStrings.CannotLoginInto_0_ItShouldBecomeAvailable=1",
			"MobileStrings.Change_0_1_High_2_Low_3=4",
			"MobileStrings.ChannelSharedFormat=1",
			"MobileStrings.CloseFilteredPositionsViewModel_ClosePositions_0=1",
			"MobileStrings.CloseLabel_0=1",
			"MobileStrings.ClosesIn_0=1",
			"MobileStrings.Copy_AddFunds_AvailableFundsTemplate=1",
			"MobileStrings.Copy_CannotStopCopying_0_Template=1",
			"MobileStrings.Copy_CantOpenEmailApplication_0_=1",
			"MobileStrings.Copy_CopyingNotStartedNotification_FailedToStartCopying__0__Strategy=1",
			"MobileStrings.Copy_CopyingStopped_0_Template=1",
			"MobileStrings.Copy_YouHaveSuccessfullyStartedCopying_0_Strategy=1",
			"MobileStrings.CurrentCIdDetailsViewModel_Manage_0=1",
			"MobileStrings.DailyEquityText=1",
			"MobileStrings.DoYouWantToDeleteWatchlis_0_=1",
			"MobileStrings.Drawings_DueToMobileVersionPerformanceLimitationsYouCanOnlyUseUpTo__0__DrawingsInOneChart=1",
			"MobileStrings.DuplicatePopularMarketWatchlistDialogViewModel_WatchlistIsReadOnlyAndCannotBeModified=1",
			"MobileStrings.ESLStrings_EquityStopLossFor_0_StrategySuccessfullyRemoved=1",
			"MobileStrings.ESLStrings_FailedToSetTheEquityStopLossFor_0_StrategyInvalidThresholdLevel=1",
			"MobileStrings.ElronexLoginView_Invalid_0_OrPassword=1",
			"MobileStrings.ElronexResetPasswordView_PleaseEnterYour_0_Email=1",
			"MobileStrings.EmailAlertsSetings_MarginCall_0=1",
			"MobileStrings.EmailAlertsView_miriNexIdEmail=2",
			"MobileStrings.EmailAlerts_EmailNotConfirmedTemplate=1",
			"MobileStrings.EquityStopLossFor_0_StrategySetAtTheLevelOf_1_2=3",
			"MobileStrings.EquityStopLoss_0_1_WillAutomaticallyBeAppliedToYourCopyTradingAccount=2",
			"MobileStrings.EquityStopLoss_0_WillAutomaticallyBeAppliedToYourCopyTradingAccount=1",
			"MobileStrings.FailedToSetTheEquityStopLossFor_0_StrategyUnknownError=1",
			"MobileStrings.GrossRealized_0=1",
			"MobileStrings.GrossUnrealized_0=1",
			"MobileStrings.HiddenEmailNotAllowedText=1",
			"MobileStrings.IfYourAccountBalanceIs_0_AndYouSetYourEquitySettingTo_1_AllCopyingWillStopAndCopiedPositionsWillBeClosedWhenYourEquityDropsTo_2_InThisCaseYouWillBeRisking_3=4",
			"MobileStrings.IfmiriNexIdAccountExistsFor_0_PasswordResetLinkWillBeSentToYourEmail=1",
			"MobileStrings.In_0_Mins=1",
			"MobileStrings.LinkTo__0__miriNex=1",
			"MobileStrings.Max_0_DecimalDigitsIsAllowed=1",
			"MobileStrings.MinInvestmentValueNotAvailable_WarningMessage=1",
			"MobileStrings.ModifyPendingOrder_OrderDescriptionString=5",
			"MobileStrings.ModifyPendingOrder_OrderIdHeader=1",
			"MobileStrings.ModifyPositionsViewModel_Add_0_to_Position=1",
			"MobileStrings.ModifyPositionsViewModel_Change_Direction_to_0_1=2",
			"MobileStrings.ModifyPositionsViewModel_CloseLabelClose_0_of_1=2",
			"MobileStrings.MoneyWithCurrency=2",
			"MobileStrings.NetRealized_0=1",
			"MobileStrings.NetUnrealized_0=1",
			"MobileStrings.NotEnoughFundsTheAmountMustBeEqualOrGreaterThan_0_=1",
			"MobileStrings.OpensIn_0=1",
			"MobileStrings.PID0_1_2=3",
			"MobileStrings.PendingOrderShortTradingNotAllowed_OrderNotFilledAt_0=1",
			"MobileStrings.PendingOrderShortTradingNotAllowed_YourOrderTo_0_1_of_2_HasFailed=3",
			"MobileStrings.PleaseSet_0_Between_1_And_2=3",
			"MobileStrings.Positions_CloseAllSymbolNameTradeSideConfirmationText=2",
			"MobileStrings.Protection_Balance_0=1",
			"MobileStrings.RangeValidationMessage_PleaseInputValueGreaterThanOrEqualTo_0=1",
			"MobileStrings.RangeValidationMessage_PleaseInputValueLessThanOrEqualTo_0=1",
			"MobileStrings.RangeValidationMessage_PleaseInputValueLessThan_0=1",
			"MobileStrings.ReconnectedSymbolMessage=2",
			"MobileStrings.ReconnectingSymbolMessage=2",
			"MobileStrings.RemoveProtectionForTheSelectedPositionPID=1",
			"MobileStrings.SeparateByDash=2",
			"MobileStrings.SetYourEmailText=1",
			"MobileStrings.Share_0_StrategyLinkTo=1",
			"MobileStrings.SortedByCopiers_0_=1",
			"MobileStrings.SortedByNominalValue_0_=1",
			"MobileStrings.SortedByROI_0_=1",
			"MobileStrings.SortedByRank_0_=1",
			"MobileStrings.StopLossProtectionView_TheMinimumDistanceForStopLossIs_0=1",
			"MobileStrings.StopLossProtectionView_TheMinimumDistanceForTakeProfitIs_0=1",
			"MobileStrings.StrategiesHaveBeenSortedByAmountOfCopiersIn_0_Order=1",
			"MobileStrings.StrategiesHaveBeenSortedByAmountOfCopyingCapitalIn_0_Order=1",
			"MobileStrings.StrategiesHaveBeenSortedByRankIn_0_Order=1",
			"MobileStrings.StrategiesHaveBeenSortedByTotalValueIn_0_Order=1",
			"MobileStrings.TheAmountMustBeEqualOrGreaterThan_0_=1",
			"MobileStrings.TheAmountMustBeLessOrEqualThan_0_=1",
			"MobileStrings.TheEquityStopLossFor__0__StrategyWasTriggered=1",
			"MobileStrings.TheFileNameLengthExceeds_0_Characters=1",
			"MobileStrings.TheFileSizeExceeds_0_Mb=1",
			"MobileStrings.TheManagerOfAccount_0_HasDeclinedHisAccessToYourAccount=1",
			"MobileStrings.TheMaximumValueIs_0=1",
			"MobileStrings.TheMinimumValueIs_0=1",
			"MobileStrings.TheRequestedAmountHasBeenDepositedToYour_0_Account=1",
			"MobileStrings.TheRequestedAmountHasBeenWithdrawnFromYour_0_Account=1",
			"MobileStrings.TheSizeOfYour_0_PositionOf_1_WasDecreasedTo_2=3",
			"MobileStrings.TheSizeOfYour_0_PositionOf_1_WasIncreasedTo_2=3",
			"MobileStrings.TheStopLossOfYour_0_PositionFor_1_Of_2_WasTriggeredOrderFilledAtVwap_3=4",
			"MobileStrings.TheTakeProfitOfYour_0_PositionFor_1_Of_2_WasTriggeredOrderFilledAtVwap_3=4",
			"MobileStrings.TheValueMustBeWithinTheRangeOfZeroTo_0=1",
			"MobileStrings.TheValueShouldBeAMultipleOf_0=1",
			"MobileStrings.ToModifyPositionFrom_0_1_to_2_3=4",
			"MobileStrings.TodayAt__0=1",
			"MobileStrings.TomorrowAt__0=1",
			"MobileStrings.TradePopupsSupervisorBase_TheStopLossOfPositionWithID_0_WasTriggeredOrderFilledAtVWAP_1=2",
			"MobileStrings.TradePopupsSupervisorBase_TheTakeProfitOfPositionWithID_0_WasTriggeredOrderFilledAtVWAP_1=2",
			"MobileStrings.TradeSideOfYour_0_PositionFor_1_Of_2_WasChangedTo_3=4",
			"MobileStrings.Trading_OrderFilledAt_0=1",
			"MobileStrings.Trading_YourOrderWithID_0_has_expired=1",
			"MobileStrings.Trading_Your_0_OrderWithID_1_For_2_of_3_at_4_WasSuccessfullyFilledAtVWAP_5=6",
			"MobileStrings.TriggeredPriceAlertNotification_0_is_1_2=3",
			"MobileStrings.TriggeredPriceAlertNotification_PriceAlertFor_0=1",
			"MobileStrings.TryAgainOrContactBroker=1",
			"MobileStrings.Tutorial_ForThePurposeOfThisTutorialWeWillNowOpenDemoAccountForYouWithVirtualAmountOf__0__1__=2",
			"MobileStrings.Tutorial_TheFastestWayToSendTradingOrderIsViaTheseButtonsJustOneTapAndYourOrderWillBeSentWithDefaultQuantityOf__0__1__=2",
			"MobileStrings.TwoStringsDividedByDash=2",
			"MobileStrings.UsedMarginColon_0_=1",
			"MobileStrings.Volume_EstBuyMargin_0=1",
			"MobileStrings.Volume_EstSellMargin_0=1",
			"MobileStrings.Volume__0_=1",
			"MobileStrings.WeAreNotAllowedToActivateYourAccountDueToStrictRegulationGuidelinesIfYouBelieveThereWasAMistakePleaseContactUsAt_0=1",
			"MobileStrings.WouldYouLikeToRateProduct=1",
			"MobileStrings.YersterdayAt_0_1=2",
			"MobileStrings.YesterdayAt__0=1",
			"MobileStrings.YouCantSetEquityStopLossIfYourEquityIsBelow_0_=1",
			"MobileStrings.YouHaveBeenGrantedAccessTo_0=1",
			"MobileStrings.YouHaveSuccessfullyClosedYour_0_PositionFor_1_Of_2_AtVwap_3=4",
			"MobileStrings.YourAccessRightsToAccount_0_HaveBeenWithdrawn=1",
			"MobileStrings.YourAccessRightsToAccount_0_HaveBeenWithdrawnPleaseContactAccountOwnerForMoreInformation=1",
			"MobileStrings.YourOrderWithID_0_WasRejectedNotEnoughFunds=1",
			"MobileStrings.Your_0_PositionFor_1_Of_2_HasBeenClosedBySmartStopOutAtVwap_3=4",
			"MobileStrings.Your_0_PositionFor_1_Of_2_WasModifiedBySmartStopOut=3",
			"MobileStrings._0_Days=1",
			"MobileStrings._0_HoursPassed=1",
			"MobileStrings._0_MinsPassed=1",
			"MobileStrings._0_PositionClosed=1",
			"MobileStrings._0_PositionModified=1",
			"MobileStrings._0_Price_1_WasSetInOrderToKeepMin_2_Distance_0_ProvidedBy_3_4=5",
			"MobileStrings._0__At__1=2",
			"MobileStrings._0__Calendar=1",
			"MobileStrings._0__Candles=1",
			"UniversalStrings.DID0=1",
			"UniversalStrings.OID0=1",
			"UniversalStrings.PID0=1",
		};

		/// <summary>
		/// One row per public static string property of each class in StringClasses, named
		/// "Class.Property", so a newly added string property is checked without being listed
		/// anywhere.
		/// </summary>
		public static IEnumerable<object[]> Keys()
		{
			// Without FlattenHierarchy only statics declared on the type itself are returned, so
			// DeclaringType.Name is the same class name that Read later looks up.
			return StringClasses.SelectMany(type => type.GetProperties(BindingFlags.Public | BindingFlags.Static))
				.Where(property => property.PropertyType == typeof(string))
				.Select(property => new object[] { property.DeclaringType.Name + "." + property.Name });
		}

		/// <summary>
		/// Splits each FormatKeys row at '=' into key and argument count; for example
		/// "UniversalStrings.PID0=1" becomes ("UniversalStrings.PID0", 1).
		/// </summary>
		public static IEnumerable<object[]> Formats()
		{
			// No key contains '=', so parts[0] is the whole key. A row whose count is missing or
			// not a number makes int.Parse throw while the theory data is built.
			return FormatKeys.Select(row => row.Split('=')).Select(parts => new object[] { parts[0], int.Parse(parts[1]) });
		}

		/// <summary>
		/// Turns "Class.Property" into the property's current value by reflection.
		/// </summary>
		private static string Read(string key)
		{
			string[] parts = key.Split('.');
			// Single throws if the class part matches none of StringClasses. An unknown property
			// name makes GetProperty return null instead, which the next assertion reports.
			PropertyInfo property = StringClasses.Single(type => type.Name == parts[0]).GetProperty(parts[1], BindingFlags.Public | BindingFlags.Static);
			Assert.True(property != null, key + " is missing");
			// The property is static, so the target passed is null.
			return (string)property.GetValue(null);
		}

		[Theory]
		[MemberData(nameof(Keys))]
		public void EveryKeyGivesText(string key)
		{
			// Null, empty and whitespace-only values all fail, so a property that exists but
			// returns blank text is reported too.
			Assert.False(string.IsNullOrWhiteSpace(Read(key)), key + " gives no text");
		}

		[Theory]
		[MemberData(nameof(Formats))]
		public void FormatTakesTheArgumentsItsCallersPass(string key, int argumentCount)
		{
			// Builds markers such as "<arg0>" to "<arg5>". The closing '>' keeps them distinct, so
			// "<arg1>" is never found inside "<arg10>". The string[] is passed as the params
			// object[] through array covariance.
			string[] arguments = Enumerable.Range(0, argumentCount).Select(i => "<arg" + i + ">").ToArray();
			// Throws FormatException if the text refers to an index at or above argumentCount or
			// has an unescaped brace. For example, PID0_1_2 with count 3 may use only {0}, {1} and
			// {2}.
			string text = string.Format(Read(key), arguments);
			// Every marker must also show up in the result. Together with the exception above,
			// this means the text uses exactly the indices 0 to argumentCount - 1, each at least
			// once.
			foreach (string argument in arguments)
			{
				Assert.Contains(argument, text);
			}
		}

		[Fact]
		public void ShortDayNameReadsBackAsItsDay()
		{
			// Covers all seven DayOfWeek values.
			foreach (DayOfWeek day in Enum.GetValues(typeof(DayOfWeek)))
			{
				// The two extensions must undo each other for every day, so two days sharing one
				// short name would fail here.
				Assert.Equal(day, day.ToShortLocalizedString().ToDayOfWeek());
			}
		}
	}
}
