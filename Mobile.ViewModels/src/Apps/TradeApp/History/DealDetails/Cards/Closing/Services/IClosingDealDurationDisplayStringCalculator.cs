/*
 * Converts a deal's TimeSpan into a duration display string.
 */
using System;
using JetBrains.Annotations;

namespace Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Closing.Services
{
    public interface IClosingDealDurationDisplayStringCalculator
    {
        string Calculate(TimeSpan dealTimeSpan);
    }
}
