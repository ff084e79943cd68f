/*
 * Represents one selectable time frame button on the autochartists card, labelled with the time
 * frame's short name. IsSelected is a calculated field that compares this button's time frame with
 * the card's current one, and it is refreshed whenever the card raises TimeFrameChanged. A click
 * asks the card to switch to this time frame, and the command can run only while the button is not
 * selected. Dispose unsubscribes from the card, so the card's event no longer holds this view
 * model.
 */
using Core.Binding.Core;
using Core.Container.Attributes;
using Mobile.Domain.TrendBars;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Instrumentation.Threading;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Autochartists
{
	/// <inheritdoc cref="IAutochartistTimeFrameViewModel" />
	[Export(InstanceKind.FactoryInstance, typeof(IAutochartistTimeFrameViewModel))]
	public class AutochartistTimeFrameViewModel : ViewModel, IAutochartistTimeFrameViewModel
	{
		private readonly ICalculatedField<bool> _isSelectedField;
		private readonly ISymbolOverviewAutochartistsCardViewModel _symbolOverviewAutochartistsCardViewModel;
		private readonly TimeFrame _timeFrame;

		public AutochartistTimeFrameViewModel(
			TimeFrame timeFrame,
			ISymbolOverviewAutochartistsCardViewModel symbolOverviewAutochartistsCardViewModel,
			IMobileRelayCommandFactory mobileRelayCommandFactory
		)
		{
			_timeFrame = timeFrame;
			_symbolOverviewAutochartistsCardViewModel = symbolOverviewAutochartistsCardViewModel;

			Name = _timeFrame.ToShortName();

			_isSelectedField = CalculatedFields.CreateCalculatedField(this, nameof(IsSelected), () => _symbolOverviewAutochartistsCardViewModel.TimeFrame == _timeFrame);
			_symbolOverviewAutochartistsCardViewModel.TimeFrameChanged += OnTimeFrameChanged;

			ClickCommand = mobileRelayCommandFactory.Create(Click, () => !IsSelected, true);
		}

		/// <inheritdoc />
		public string Name { get; }

		/// <inheritdoc />
		public bool IsSelected => _isSelectedField.Value;

		/// <inheritdoc />
		public IMobileCommand ClickCommand { get; }

		private void OnTimeFrameChanged()
		{
			_isSelectedField.Refresh();
			// Executability is re-evaluated after the refresh because the command's predicate
			// reads IsSelected.
			ClickCommand.RaiseCanExecuteChanged();
		}

		private void Click()
		{
			_symbolOverviewAutochartistsCardViewModel.SwitchTimeFrame(_timeFrame);
		}

		public void Dispose()
		{
			_symbolOverviewAutochartistsCardViewModel.TimeFrameChanged -= OnTimeFrameChanged;
			ClickCommand.Dispose();
		}
	}
}
