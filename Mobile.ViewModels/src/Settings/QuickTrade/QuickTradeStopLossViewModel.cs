/*
 * Stop loss settings for quick trade, built on the shared protection view model with bounds passed
 * to its base. It adds trailing-stop and trigger-method choices. Each is held in a thread-safe
 * field seeded from the stop loss settings service and written back to it on change. The trigger
 * method is chosen through a picker command that lists the option view models and assigns the
 * result to SelectedTriggerMethod, which then updates the service. Dispose releases the command,
 * both fields and the option view models before calling the base.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Binding.Core;
using Mobile.Domain.Trading.Protection;
using Mobile.ViewModels.Controls.Base;
using Mobile.ViewModels.Controls.Base.StopLoss;
using Mobile.ViewModels.Controls.ListOption;
using Mobile.ViewModels.Controls.Protections;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.PickerPage;
using Mobile.ViewModels.Services.QuickTrade;
using Mobile.ViewModels.Settings.QuickTrade.Validation;
using Mobile.ViewModels.Validation;
using Core.Container.Attributes;
using Core.Tools.Extensions;

namespace Mobile.ViewModels.Settings.QuickTrade
{
	[Export(typeof(IQuickTradeStopLossViewModel), InstanceKind.Instance)]
	public class QuickTradeStopLossViewModel : QuickTradeProtectionViewModel, IQuickTradeStopLossViewModel, IStopLossViewModel
	{
		public QuickTradeStopLossViewModel(IQuickTradeStopLossViewModelValidator validator,
			IQuickTradeStopLossSettingsService quickTradeStopLossSettingsService,
			IPickerNavigationCommandFactory pickerNavigationCommandFactory,
			IOrderTriggerMethodViewModelsFactory orderTriggerMethodViewModelsFactory,
			IValidationAdapterFactory validationAdapterFactory)
			: base(validator,
			validationAdapterFactory,
			quickTradeStopLossSettingsService,
			-0.1m,
			-500000m)
		{
			_allOrderTriggerMethodViewModels = orderTriggerMethodViewModelsFactory.CreateAll();
			_quickTradeStopLossSettingsService = quickTradeStopLossSettingsService;

			_isTrailingStopLossField = MobileThreadSafeFields.CreateMutable(this,
					_quickTradeStopLossSettingsService.IsTrailingStopLoss,
					OnIsTrailingStopLossChanged);

			// GetValueOrDefault maps an unset trigger method to the enum's default. First throws
			// InvalidOperationException if no option carries that value.
			_selectedTriggerMethodField = MobileThreadSafeFields.CreateMutable(
				this,
				_allOrderTriggerMethodViewModels.First(m => m.Value == _quickTradeStopLossSettingsService.TriggerMethod.GetValueOrDefault()),
				OnSelectedTriggerMethodChanged);

			SelectTriggerMethodCommand = pickerNavigationCommandFactory.Create(result =>
			{
					// Assigns through the property so the change callback saves the choice to the
					// service.
					SelectedTriggerMethod = result;
			},
			() => LocalizedStrings.MobileStrings.TriggerSide,
			() => TriggerMethods,
			() => SelectedTriggerMethod);

			// Read last, after the service field is assigned, because OnIsEnabledChanged writes to
			// that service.
			IsEnabled = _quickTradeStopLossSettingsService.IsEnabled;
		}

		public bool IsTrailingStopLoss
		{
			get
			{
				return _isTrailingStopLossField.Get();
			}
			set
			{
				_isTrailingStopLossField.Set(value);
			}
		}

		public IListOptionViewModelWithValue<OrderTriggerMethod> SelectedTriggerMethod
		{
			get
			{
				return _selectedTriggerMethodField.Get();
			}
			set
			{
				_selectedTriggerMethodField.Set(value);
			}
		}

		public IEnumerable<IListOptionViewModelWithValue<OrderTriggerMethod>> TriggerMethods => _allOrderTriggerMethodViewModels;
		public IMobileCommand SelectTriggerMethodCommand { get; }

		private void OnIsTrailingStopLossChanged(bool latestValue)
		{
			_quickTradeStopLossSettingsService.IsTrailingStopLoss = latestValue;
		}

		private void OnSelectedTriggerMethodChanged(IListOptionViewModelWithValue<OrderTriggerMethod> latestValue)
		{
			_quickTradeStopLossSettingsService.TriggerMethod = latestValue.Value;
		}

		protected override void OnIsEnabledChanged()
		{
			_quickTradeStopLossSettingsService.IsEnabled = IsEnabled;
		}

		public override void Dispose()
		{
			((IDisposable)SelectTriggerMethodCommand).Dispose();
			_isTrailingStopLossField.Dispose();
			_selectedTriggerMethodField.Dispose();
			// The option view models come from CreateAll and belong to this view model, so it
			// disposes all of them.
			_allOrderTriggerMethodViewModels.DisposeAll();

			base.Dispose();
		}

		private readonly IListOptionViewModelWithValue<OrderTriggerMethod>[] _allOrderTriggerMethodViewModels;
		private readonly IMobileThreadSafeField<bool> _isTrailingStopLossField;
		private readonly IQuickTradeStopLossSettingsService _quickTradeStopLossSettingsService;
		private readonly IMobileThreadSafeField<IListOptionViewModelWithValue<OrderTriggerMethod>> _selectedTriggerMethodField;
	}
}
