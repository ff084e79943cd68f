/*
 * Exposes the full-screen progress service's loader and shade visibility to the view, and owns a
 * troubleshooting click command created from an injected factory. Neither flag is stored here; the
 * getters read the service each time. The service's change events are forwarded as
 * property-changed notifications for the matching property. The subscriptions made in the
 * constructor keep this instance referenced by the service until Dispose removes them.
 */
using System;
using System.ComponentModel;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Services.Progress;
using Mobile.ViewModels.TestTools.TroubleshootingClickCommand;
using Core.Container;
using InstanceKind = Core.Container.Attributes.InstanceKind;

namespace Mobile.ViewModels.Controls.Progress
{
    [Export(InstanceKind.Factory, typeof(IFullScreenProgressViewModel))]
    public class FullScreenProgressViewModel 
        : ViewModel, IFullScreenProgressViewModel, INotifyPropertyChanged, IDisposable
    {
        private readonly IFullScreenProgressService _fullScreenProgressService;

        public FullScreenProgressViewModel(IFullScreenProgressService fullScreenProgressService,
            IFactory<ITroubleshootingClickCommand> troubleshootingClickCommandFactory)
        {
            this._fullScreenProgressService = fullScreenProgressService;
            this.TroubleshootingClickCommand = troubleshootingClickCommandFactory.Create();

            // Each handler added here has a matching removal in Dispose, so any new event
            // subscription needs a removal there too.
            this._fullScreenProgressService.IsLoaderVisibleChanged += OnIsLoaderVisibleChanged;
            this._fullScreenProgressService.IsShadeVisibleChanged  += OnIsShadeVisibleChanged;
        }

        public bool IsLoaderVisible => this._fullScreenProgressService.IsLoaderVisible;
        public bool IsShadeVisible  => this._fullScreenProgressService.IsShadeVisible;
        
        public ITroubleshootingClickCommand TroubleshootingClickCommand { get; }

        private void OnIsShadeVisibleChanged()
        {
            RaisePropertyChanged(nameof(IsShadeVisible));
        }

        private void OnIsLoaderVisibleChanged()
        {
            RaisePropertyChanged(nameof(IsLoaderVisible));
        }

        public void Dispose()
        {
            this._fullScreenProgressService.IsLoaderVisibleChanged -= OnIsLoaderVisibleChanged;
            this._fullScreenProgressService.IsShadeVisibleChanged  -= OnIsShadeVisibleChanged;
            // The command came from the factory in the constructor and is disposed here along with
            // the view model.
            this.TroubleshootingClickCommand.Dispose();
        }
    }
}
