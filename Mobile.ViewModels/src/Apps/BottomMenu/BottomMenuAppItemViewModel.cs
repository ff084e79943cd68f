/*
 * Represents one app kind in the bottom menu. IsSelected is a calculated field compared against
 * the current app service and re-evaluated whenever that service raises Changed. The command
 * navigates to the app kind. Dispose releases the subscription and the command, and subclasses
 * override it to release their own handlers. Only subclasses can set BadgeValue, through a
 * thread-safe mutable field.
 */
using System;
using Core.Binding.Core;
using Core.Container.Attributes;
using Mobile.Domain.Services.App;
using Mobile.Domain.Services.Apps;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.Commands.Async.Factories;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.BottomMenu
{
	/// <summary>
	/// Bottom menu item of one app: selected while that app is the current one; a tap opens it.
	/// </summary>
	[Export(InstanceKind.ComponentScoped, typeof(IBottomMenuAppItemViewModel))]
	public class BottomMenuAppItemViewModel : ViewModel, IBottomMenuAppItemViewModel, IDisposable
	{
		private readonly IMobileThreadSafeField<string> _badgeValue;
		private readonly IBottomMenuContext _bottomMenuContext;
		private readonly IAsyncMobileRelayCommand _command;
		private readonly ICurrentAppService _currentAppService;
		private readonly ICalculatedField<bool> _isSelected;
		private readonly IMultiAppNavigationService _multiAppNavigationService;

		public BottomMenuAppItemViewModel(
			AppKind appKind,
			IBottomMenuContext bottomMenuContext,
			ICurrentAppService currentAppService,
			IAsyncMobileRelayCommandFactory asyncMobileRelayCommandFactory,
			IMultiAppNavigationService multiAppNavigationService)
		{
			AppKind = appKind;
			_bottomMenuContext = bottomMenuContext;
			_currentAppService = currentAppService;
			_multiAppNavigationService = multiAppNavigationService;

			_badgeValue = MobileThreadSafeFields.CreateMutable<string>(this);
			_isSelected = CalculatedFields.CreateCalculatedField(this, nameof(IsSelected),
				() => _currentAppService.SelectedApp == AppKind);
			// Refresh re-runs the comparison above. Without this subscription, IsSelected would
			// keep the value from its first evaluation.
			_currentAppService.Changed += _isSelected.Refresh;

			// On each tap, CancelExistedAndCreateNew is called on the context's singular token
			// provider, and the token it returns is passed with a null navigation parameter.
			_command = asyncMobileRelayCommandFactory.Create(() => _multiAppNavigationService.NavigateTo(AppKind, null,
				_bottomMenuContext.SingularCancellationTokenProvider.CancelExistedAndCreateNew()));
		}

		public AppKind AppKind { get; }

		public virtual string Caption => AppKind.ToAppName();

		public IMobileCommand Command => _command;

		public bool IsSelected => _isSelected.Value;

		public string BadgeValue
		{
			get => _badgeValue.Get();
			protected set => _badgeValue.Set(value);
		}

		/// <summary>
		/// Virtual so that subclasses can detach their own handlers and then call this version.
		/// </summary>
		public virtual void Dispose()
		{
			_currentAppService.Changed -= _isSelected.Refresh;
			_command.Dispose();
		}
	}
}
