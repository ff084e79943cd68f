/*
 * Decides which trader accounts can be offered when copying starts. An account is rejected while
 * the plant repository is not ready, when its type is unknown or legacy, when it is limited-risk,
 * or when its plant is missing or disabled. An account is also rejected when its plant is limited
 * and differs from the plant of the strategy in the current context. The constructor subscribes to
 * four repository and strategy-context events and forwards each one as Changed, so listeners can
 * run MatchesTheFilter again. Dispose detaches the same four handlers.
 */
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.Account;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Mobile.Domain.CId.Account;
using Mobile.Domain.Copy.PlantStatuses;
using System;
using System.Linq;
using Mobile.Domain.Application.Ready;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying
{
    [Export(InstanceKind.Factory, "Copy", typeof(IStartCopyingAccountFilter))]
    public sealed class StartCopyingAccountFilter : IStartCopyingAccountFilter
    {
        private readonly IParentAccountsPlantsRepository _parentAccountsPlantsRepository;
        private readonly IStrategyContext _strategyContext;

        /// <summary>
        /// Raised with no arguments for any of the four source events, so subscribers cannot tell
        /// what changed and must re-check every account they show.
        /// </summary>
        public event Action Changed;

        public StartCopyingAccountFilter(IParentAccountsPlantsRepository parentAccountsPlantsRepository, IStrategyContext strategyContext)
        {
            _parentAccountsPlantsRepository = parentAccountsPlantsRepository;
            _strategyContext = strategyContext;

            _parentAccountsPlantsRepository.Items.Changed += RaiseChanged;
            _parentAccountsPlantsRepository.IsReadyChanged += RaiseChanged;
            _parentAccountsPlantsRepository.AnyAccountUpdated += RaiseChanged;
            _strategyContext.Updated += RaiseChanged;
        }

        /// <summary>
        /// The checks return false at the first failing rule. Until the repository is ready, every
        /// account is rejected, so a list built before loading shows nothing until Changed fires.
        /// </summary>
        public bool MatchesTheFilter(ICIdTraderAccount account)
        {
            if (!_parentAccountsPlantsRepository.IsReady)
            {
                return false;
            }

            if (account.AccountType == AccountType.UnknownOrNone ||
                account.AccountType == AccountType.UnknownLegacyAccount)
            {
                return false;
            }

            if (account.IsLimitedRisk)
            {
                return false;
            }

            // SingleOrDefault throws InvalidOperationException if more than one plant in Items has
            // this PlantId, so plant ids are expected to be unique there.
            Plant accountPlant = _parentAccountsPlantsRepository.Items.SingleOrDefault(i => i.PlantId == account.PlantId);

            if (accountPlant == null)
            {
                return false;
            }

            if (accountPlant.PlantStatus == PlantStatus.Disabled)
            {
                return false;
            }

            // Example: the strategy details say plant 5 and the account sits on limited plant 7,
            // so the account is rejected. The same account on limited plant 5 passes. When there
            // is no strategy value or no details, limited plants are accepted.
            if (_strategyContext.Value?.Details != null &&
                _strategyContext.Value.Details.PlantId != accountPlant.PlantId &&
                accountPlant.PlantStatus == PlantStatus.Limited)
            {
                return false;
            }

            return true;
        }

        private void RaiseChanged()
        {
            Changed.Raise();
        }

        /// <summary>
        /// Removes the handlers added in the constructor. Without this, the repository and context
        /// keep delegates to this filter and go on raising Changed on it.
        /// </summary>
        public void Dispose()
        {
            _parentAccountsPlantsRepository.Items.Changed -= RaiseChanged;
            _parentAccountsPlantsRepository.IsReadyChanged -= RaiseChanged;
            _parentAccountsPlantsRepository.AnyAccountUpdated -= RaiseChanged;
            _strategyContext.Updated -= RaiseChanged;
        }
    }
}
