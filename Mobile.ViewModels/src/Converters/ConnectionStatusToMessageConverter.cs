/*
 * Picks the localized no-connection message for the action bar's connection status; the connecting
 * and waiting-for-network states each get their own text.
 */
using System;
using Core.Binding.Converters;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Controls.ActionBar;

namespace Mobile.ViewModels.Converters
{
	public sealed class ConnectionStatusToMessageConverter
		: ValueConverter<ConnectionStatusType, string>
	{
		public static readonly ConnectionStatusToMessageConverter Instance =
			new ConnectionStatusToMessageConverter();

		private ConnectionStatusToMessageConverter()
		{
		}

		protected override string TypedConvert(ConnectionStatusType value, object parameter)
		{
			switch (value)
			{
				case ConnectionStatusType.Connecting:
					return MobileStrings.NoConnectionView_Connecting;
				case ConnectionStatusType.WaitingForNetwork:
					return MobileStrings.NoConnectionView_WaitingForNetwork;
				default:
					// Every other status yields an empty string rather than throwing, so a status
					// without a message shows nothing.
					return String.Empty;
			}
		}
	}
}
