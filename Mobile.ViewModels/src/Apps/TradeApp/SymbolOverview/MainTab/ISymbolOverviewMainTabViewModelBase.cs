/*
 * Declares the main symbol overview tab, with active state and tutorial support. It exposes nine
 * card view models: chart, sentiments, news, description, autochartists, details, trade
 * statistics, market hours and leverage. InitializeCards is an asynchronous step that sets them
 * up.
 */
using System.Threading.Tasks;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Details;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Tutorial;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Autochartists;
using Mobile.ViewModels.Symbols.Info;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab
{
    public interface ISymbolOverviewMainTabViewModelBase : ITabViewModelWithActiveState, IViewModelWithTutorial
    {
        ISymbolOverviewChartCardViewModel SymbolOverviewChartCardViewModel { get; }
        ISymbolOverviewSentimentsCardViewModel SymbolOverviewSentimentsCardViewModel { get; }
        ISymbolOverviewNewsCardViewModel SymbolOverviewNewsCardViewModel { get; }
        ISymbolOverviewSymbolDescriptionCardViewModel SymbolOverviewSymbolDescriptionCardViewModel { get; }
        ISymbolOverviewAutochartistsCardViewModel SymbolOverviewAutochartistsCardViewModel { get; }
        ISymbolOverviewDetailsCardViewModel SymbolOverviewDetailsCardViewModel { get; }
        ISymbolOverviewTradeStatisticsCardViewModel SymbolOverviewTradeStatisticsCardViewModel { get; }
        ISymbolOverviewMarketHoursCardViewModel SymbolOverviewMarketHoursCardViewModel { get; }
        /// <summary>
        /// The explicit public modifier here has the same effect as the implicit public access of
        /// the other interface members.
        /// </summary>
        public ISymbolOverviewLeverageCardViewModel SymbolOverviewLeverageCardViewModel { get; }

        /// <summary>
        /// Unlike the modify details tab's InitializeAsync, this takes no cancellation token, so a
        /// caller cannot cancel it through this signature.
        /// </summary>
        Task InitializeCards();
    }
}
