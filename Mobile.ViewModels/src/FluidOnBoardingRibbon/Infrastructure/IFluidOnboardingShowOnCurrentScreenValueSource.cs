
/*
 * Provides a boolean value source that consumers read to decide whether the onboarding ribbon
 * appears on the current screen.
 */
namespace Mobile.ViewModels.FluidOnBoardingRibbon.Infrastructure
{
    using Core.Container.Attributes;
    using Mobile.Domain.ValueSources;
    using Mobile.ViewModels.Apps.TradeApp.Bonuses;
    using Mobile.ViewModels.Apps.TradeApp.History;
    using Mobile.ViewModels.Apps.TradeApp.Orders;
    using Mobile.ViewModels.Apps.TradeApp.Positions;
    using Mobile.ViewModels.Apps.TradeApp.PriceAlerts;
    using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab;
    using Mobile.ViewModels.Apps.TradeApp.Transactions;
    using Mobile.ViewModels.Apps.TradeApp.Watchlist;
    using Mobile.ViewModels.Services.Navigation;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// The interface declares nothing beyond IValueSource&lt;bool&gt;, so its meaning comes
    /// entirely from the implementation that the container supplies.
    /// </summary>
    public interface IFluidOnboardingShowOnCurrentScreenValueSource : Mobile.Domain.ValueSources.IValueSource<bool>
    {
    }
}
