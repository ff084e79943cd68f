/*
 * Provides the Share toolbar item of a position screen. Its command shares a deep link built for
 * the position and is enabled only while the position view model has no errors and the link
 * creator is ready. Each of these conditions is watched through an event whose handler re-queries
 * the command's enabled state, and Dispose detaches both handlers.
 */
using Core.Container.Attributes;
using Core.Tools.Extensions;
using MobileStrings = Mobile.LocalizedStrings.MobileStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.TabToolbarItems;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Services.Deeplink;
using Core.Binding.Core;
using Mobile.Domain.Application.Ready;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.Modify
{
	[Export(InstanceKind.Prototype, typeof(ISharePositionToolbarItemViewModel))]
	public class SharePositionToolbarItemViewModel : ViewModel, ISharePositionToolbarItemViewModel
	{
		private readonly IPositionContextViewModel _position;
		private readonly ISignalDeepLinkCreator _signalDeepLinkCreator;
		private readonly IShareLinkService _shareLinkService;

		public SharePositionToolbarItemViewModel(IPositionContextViewModel position,
			IMobileRelayCommandFactory mobileRelayCommandFactory,
			ISignalDeepLinkCreator signalDeepLinkCreator,
			IShareLinkService shareLinkService)
		{
			_position = position;
			_signalDeepLinkCreator = signalDeepLinkCreator;
			_signalDeepLinkCreator.IsReadyChanged += OnIsReadyChanged;
			_shareLinkService = shareLinkService;

			position.HasErrorsChanged += Position_OnHasErrorsChanged;

			// The can-execute lambda reads both conditions again each time either event handler
			// asks the command to re-query its state.
			Command = mobileRelayCommandFactory.Create(ExecuteShare, () => !position.HasErrors && _signalDeepLinkCreator.IsReady, true);
		}

		public TabToolbarItemKind Kind => TabToolbarItemKind.Share;

		public bool IsVisible => true;

		public IMobileCommand Command { get; }

		public string Title => MobileStrings.Share;

		private void Position_OnHasErrorsChanged()
		{
			Command?.RaiseCanExecuteChanged();
		}

		private void OnIsReadyChanged()
		{
			Refresh();
		}

		private void Refresh()
		{
			Command?.RaiseCanExecuteChanged();
		}

		private void ExecuteShare()
		{
			// Readiness is checked again when the command runs, and the method returns without
			// sharing when the view model currently has no position.
			if (!_signalDeepLinkCreator.IsReady)
				return;
			
			var position = _position.GetPosition();
			if (position == null)
				return;

			_shareLinkService.Share(_signalDeepLinkCreator.CreateForPosition(position));
		}

		public void Dispose()
		{
			// Command is always set in the constructor, so it is not null-checked here.
			Command.Dispose();
			_signalDeepLinkCreator.IsReadyChanged -= OnIsReadyChanged;

			_position.HasErrorsChanged -= Position_OnHasErrorsChanged;
		}
	}
}
