/*
 * Quick trade state: a settable enabled flag and mode, two read-only allowance flags, and one
 * change event for each property.
 */
using System;

namespace Mobile.ViewModels.Services.QuickTrade
{
	public interface IQuickTradeService
	{
		bool IsQuickTradeEnabled { get; set; }
		bool IsQuickTradeModeAllowed { get; }
		bool IsQuickTradeProtectionAllowed { get; }
		QuickTradeMode Mode { get; set; }
		
		event Action IsQuickTradeModeEnabledChanged;
		event Action IsQuickTradeModeAllowedChanged;
		event Action IsQuickTradeProtectionAllowedChanged;
		event Action ModeChanged;
	}
}
