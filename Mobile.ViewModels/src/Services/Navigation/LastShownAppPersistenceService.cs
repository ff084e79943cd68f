/*
 * Reads and writes the last shown app kind through the memento. The Lazy wrapper defers creating
 * the memento until AppKind is first used.
 */
using System;
using Mobile.Domain.Services.App;
using Core.Container.Attributes;

namespace Mobile.ViewModels.Services.Navigation
{
	[Export(typeof(ILastShownAppPersistenceService), InstanceKind.Prototype)]
	public class LastShownAppPersistenceService : ILastShownAppPersistenceService
	{
		private readonly Lazy<LastShownAppMemento> _lastShownAppMemento;

		public LastShownAppPersistenceService(Lazy<LastShownAppMemento> lastShownAppMemento)
		{
			_lastShownAppMemento = lastShownAppMemento;
		}

		public AppKind AppKind
		{
			get => _lastShownAppMemento.Value.AppKind;
			set => _lastShownAppMemento.Value.AppKind = value;
		}
	}
}
