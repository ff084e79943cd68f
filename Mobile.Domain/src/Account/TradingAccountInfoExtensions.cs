/*
 * Builds a display label from the localized environment name, a space and the login; for a demo
 * account with login 12345 that is the localized Demo text followed by 12345.
 */
using Mobile.LocalizedStrings;
using System;

namespace Mobile.Domain.Account
{
    public static class TradingAccountInfoExtensions
    {
        public static string ToLocalizedString(this ITradingAccountInfo tradingAccountInfo)
        {
            return $"{tradingAccountInfo.Type.ToLocalizedString()} {tradingAccountInfo.Login}";
        }
    }
}
