/*
 * Keeps a two-way map between tab view models and string keys made from their types, so a key can
 * be found from a view model and a view model from a key. Both dictionaries change together under
 * one lock, so each read sees matching entries. Register adds a pair and, when test tools are
 * shown, fails once more than three instances of one type are registered. Unregister removes the
 * pair and throws for an unknown view model.
 */
using Core.Tools.Application.Configuration;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Exceptions;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Services.Navigation.Registry;
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Tools.Extensions;

namespace Mobile.Droid.ViewModels.Navigation
{
    public class DroidActiveTabViewModelRegistry : IActiveTabViewModelRegistry
    {
        /// <summary>
        /// Limit per view model type; going past it, i.e. a fourth registration, throws only when
        /// test tools are shown.
        /// </summary>
        private const int MaxRegisteredViewModelsCount = 3;
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("DroidActiveTabViewModelRegistry");

        private readonly Dictionary<string, ITabViewModel> _keyToViewModel = new Dictionary<string, ITabViewModel>();
        private readonly object _syncObject = new object();
        private readonly IShowDevelopmentFeatures _showDevelopmentFeatures;
        private readonly IViewModelUniqueKeyGenerator _viewModelUniqueKeyGenerator;
        private readonly Dictionary<ITabViewModel, string> _viewModelToKey = new Dictionary<ITabViewModel, string>();

        public DroidActiveTabViewModelRegistry(IShowDevelopmentFeatures showDevelopmentFeatures,
            IViewModelUniqueKeyGenerator viewModelUniqueKeyGenerator)
        {
            _showDevelopmentFeatures = showDevelopmentFeatures;
            _viewModelUniqueKeyGenerator = viewModelUniqueKeyGenerator;
        }

        public void Register(ITabViewModel viewModel)
        {
            lock (_syncObject)
            {
                // The key depends only on the type here; whether two instances of one type get
                // different keys rests on the generator. Dictionary.Add throws if the key or the
                // view model is already present.
                var key = _viewModelUniqueKeyGenerator.Generate(viewModel.GetType());
                _logger.Info($"Register {viewModel.GetHashCode()} with key {key}");
                _keyToViewModel.Add(key, viewModel);
                _viewModelToKey.Add(viewModel, key);
                // The count runs after adding, so with three of a type already registered the new
                // one makes four, the check fails and the new pair stays in both maps.
                if (_showDevelopmentFeatures.ShowTestTools
                    && _viewModelToKey.Keys.Count(vm => vm.GetType() == viewModel.GetType()) > MaxRegisteredViewModelsCount)
                {
                    throw new FailOnlyIfTestToolsEnabledException(
                        $"ViewModel {viewModel.GetType().Name} registered in DroidActiveTabViewModelRegistry fourth time without unregistering");
                }
            }
        }

        public bool TryGetKey(ITabViewModel viewModel, out string key)
        {
            lock (_syncObject)
            {
                return _viewModelToKey.TryGetValue(viewModel, out key);
            }
        }

        public bool TryGetViewModel(string key, out ITabViewModel viewModel)
        {
            lock (_syncObject)
            {
                return _keyToViewModel.TryGetValue(key, out viewModel);
            }
        }

        public void Unregister(ITabViewModel viewModel)
        {
            lock (_syncObject)
            {
                string key;
                if (!_viewModelToKey.TryGetValue(viewModel, out key))
                {
                    // Logs each registered view model as type name and hash code before throwing,
                    // to show what the registry held.
                    var contents = _viewModelToKey.Select(pair => $"({pair.Key.GetType().Name}:{pair.Key.GetHashCode()})");
                    _logger.Info("Registry contents: " + string.Join(", ", contents));
                    throw new InvalidOperationException(
                        $"View model not found in registry: {viewModel.GetType().Name}, hashCode: {viewModel.GetHashCode()}");
                }

                _logger.Info($"Unregister {viewModel.GetHashCode()} with key {key}");
                _keyToViewModel.Remove(key);
                _viewModelToKey.Remove(viewModel);
            }
        }
    }
}
