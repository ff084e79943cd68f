/*
 * Toolbar item that is always visible. Its command, built by the navigation command factory,
 * pushes TTargetViewModel with the parameter given at construction, and Dispose disposes that
 * command.
 */
using Core.Binding.Core;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.Services.Navigation;
using JetBrains.Annotations;

namespace Mobile.ViewModels.Base.TabToolbarItems
{
	public abstract class NavigationToolbarItemBase<TTargetViewModel> : ViewModel, IToolbarItemViewModel
	{
		protected NavigationToolbarItemBase(
			TabToolbarItemKind toolbarItemKind, 
			INavigationService navigationService, 
			INavigationCommandFactory navigationCommandFactory,
			object parameter = null)
		{
			Kind = toolbarItemKind;
			// The lambda captures the parameter once, so every execution pushes the same object,
			// or null by default.
			Command = navigationCommandFactory.Create(() => navigationService.Push(typeof(TTargetViewModel), parameter));
		}

		public virtual TabToolbarItemKind Kind { get; }

		public bool IsVisible => true;

		public IMobileCommand Command { get; }

		public virtual string Title => string.Empty;

		public virtual void Dispose()
		{
			Command?.Dispose();
		}
	}
}
