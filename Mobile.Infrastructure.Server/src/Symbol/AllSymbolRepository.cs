/*
 * Joins the light symbol list with the full symbol repository. GetAllEnabledSymbolsAsync first
 * makes sure the light list is loaded and ready, then takes the enabled names from it. It asks the
 * symbol repository for those models and keeps those that are enabled. The constructor hooks the
 * enabled list's Changed event, and Dispose unhooks it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Mobile.Domain.Extensions;
using Mobile.Domain.Repositories;
using Mobile.Domain.Symbols;

namespace Mobile.Infrastructure.Server.Symbol
{
    /// <summary>
    /// All enabled symbols of the server as full symbol models: the server's symbol list names
    /// them, the symbol repository loads them. SymbolsUpdated follows changes of that list.
    /// </summary>
    public sealed class AllSymbolRepository : IAllSymbolRepository, IDisposable
    {
        private readonly ILazyLightSymbolRepository _lightSymbolRepository;
        private readonly ISymbolRepository _symbolRepository;

        public AllSymbolRepository(ILazyLightSymbolRepository lightSymbolRepository, ISymbolRepository symbolRepository)
        {
            _lightSymbolRepository = lightSymbolRepository;
            _symbolRepository = symbolRepository;
            _lightSymbolRepository.EnabledSymbols.Changed += OnEnabledSymbolsChanged;
        }

        public event Action SymbolsUpdated;

        public async Task<ISymbol> GetAnyEnabledSymbolAsync(IPublicCancellationToken cancellationToken)
        {
            var symbols = await GetAllEnabledSymbolsAsync(cancellationToken);
            // Null when no enabled symbol comes back; otherwise the first symbol in the order the
            // repository returns.
            return symbols.FirstOrDefault();
        }

        public async Task<IReadOnlyCollection<ISymbol>> GetAllEnabledSymbolsAsync(IPublicCancellationToken cancellationToken)
        {
            // Starts a load before waiting. Without this call, ReadyAsync would wait on a load
            // that nothing may have requested.
            _lightSymbolRepository.LoadSymbolsIfNeeded();
            await _lightSymbolRepository.ReadyAsync(cancellationToken);

            var names = _lightSymbolRepository.EnabledSymbols.Select(s => s.Name).ToArray();
            var result = await _symbolRepository.GetSeveralSymbolModelsByNames(names, cancellationToken);
            // A null result or a null model list gives an empty array. The enabled check is
            // applied again to the full models.
            return result?.SymbolModels?.Where(s => s.IsEnabled).ToArray() ?? new ISymbol[0];
        }

        private void OnEnabledSymbolsChanged()
        {
            SymbolsUpdated?.Invoke();
        }

        public void Dispose()
        {
            _lightSymbolRepository.EnabledSymbols.Changed -= OnEnabledSymbolsChanged;
        }
    }
}
