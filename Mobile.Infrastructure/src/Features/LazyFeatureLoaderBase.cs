/*
 * Starts a feature bootstrapper at most once, as soon as a boolean value source reports true. That
 * can happen during construction or on any later invalidation.
 */
using System;
using Mobile.Domain.ValueSources;

namespace Mobile.Infrastructure.Features
{
	public abstract class LazyFeatureLoaderBase : IInvalidatedEventListener, IDisposable
	{
		private readonly IValueSource<bool> _appOnceActivatedValueSource;
		private readonly IFeatureBootstrapper _featureBootstrapper;
		private          bool                _loaded;

		protected LazyFeatureLoaderBase(IValueSource<bool> appOnceActivatedValueSource, IFeatureBootstrapper featureBootstrapper)
		{
			_featureBootstrapper            = featureBootstrapper;
			_appOnceActivatedValueSource    = appOnceActivatedValueSource;
			// The listener is registered before the first check, so a change that arrives after
			// construction still triggers a load.
			_appOnceActivatedValueSource.InvalidatedEvent.AddListener(this, true);
			LoadIfNeeded();
		}

		public void OnInvalidated()
		{
			LoadIfNeeded();
		}

		private void LoadIfNeeded()
		{
			if (_loaded is true || _appOnceActivatedValueSource.Value is false)
				return;

			// The flag is set before Start, so an invalidation raised while starting sees it and
			// does not start the bootstrapper a second time.
			_loaded = true;
			_featureBootstrapper.Start();
		}

		public void Dispose()
		{
			// Only unsubscribes; a bootstrapper that has already started is left running.
			_appOnceActivatedValueSource.InvalidatedEvent.RemoveListener(this);
		}
	}
}
