/*
 * Tracks the selected app. Assigning a different value stores it, writes it to the last-shown-app
 * persistence service and raises Changed. Assigning the current value does nothing and raises no
 * event.
 */
using System;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.Services.App;
using Mobile.Domain.Services.Apps;

namespace Mobile.ViewModels.Services.Navigation
{
    [Export(InstanceKind.MemberPerInstance, typeof(ICurrentAppService))]
    public class CurrentAppService : ICurrentAppService
    {
        private readonly ILastShownAppPersistenceService _lastShownAppPersistenceService;
        /// <summary>
        /// Starts at the default AppKind and isn't loaded from persistence here, so the first
        /// assignment of a non-default value counts as a change.
        /// </summary>
        private AppKind _selectedApp;

        public CurrentAppService(ILastShownAppPersistenceService lastShownAppPersistenceService)
        {
            _lastShownAppPersistenceService = lastShownAppPersistenceService;
        }

        public AppKind SelectedApp
        {
            get => _selectedApp;
            set
            {
                if (_selectedApp == value)
                {
                    return;
                }

                _selectedApp = value;
                _lastShownAppPersistenceService.AppKind = value;
                Changed.Raise();
            }
        }

        public event Action Changed;
    }
}
