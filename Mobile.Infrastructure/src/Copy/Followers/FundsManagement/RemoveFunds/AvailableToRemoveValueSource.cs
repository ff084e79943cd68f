/*
 * Computes how much can be removed from a follower's account: the available funds reported by the
 * funds service, minus the calculated minimum investment when the follower is Active. A recompute
 * starts at construction, and again whenever the follower provider reports an item update or
 * replacement or a change in readiness. All recomputes run through one singular async operation. A
 * provider that is not ready, or a missing follower, clears the value to null, while a null funds
 * result keeps the previous value. The factory builds one instance per follower provider from
 * shared services.
 */
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Threading;
using Mobile.Domain.Async;
using Mobile.Domain.Copy.Conversions;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.Followers.FundsManagement.RemoveFunds;
using Mobile.Domain.Repositories;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Services.Copy;
using System;
using System.Threading.Tasks;

namespace Mobile.Infrastructure.Copy.Followers.FundsManagement.RemoveFunds
{
	public sealed class AvailableToRemoveValueSource : ValueSource<decimal?>, IAvailableToRemoveValueSource, IDisposable
	{
		private readonly IAvailableFundsService _availableFundsService;
		private readonly IRepositoryItemProvider<IFollower> _followerProvider;
		private readonly IMinInvestmentService _minInvestmentService;
		private readonly ISingularAsyncOperation _singularAsyncOperation;

		private decimal? _value;

		public AvailableToRemoveValueSource(IRepositoryItemProvider<IFollower> followerProvider, IAvailableFundsService availableFundsService, 
			IMinInvestmentService minInvestmentService, ISingularAsyncOperationFactory singularAsyncOperationFactory) 
			: base(ThreadKind.Main)
		{
			_followerProvider = followerProvider;
			_availableFundsService = availableFundsService;
			_minInvestmentService = minInvestmentService;
			_singularAsyncOperation = singularAsyncOperationFactory.Create("AvailableToRemoveValueSource", RequestData);

			// Both events go to the parameterless RequestData overload, which starts the singular
			// operation.
			_followerProvider.ItemUpdatedOrReplaced += RequestData;
			_followerProvider.IsReadyChanged += RequestData;
			_singularAsyncOperation.Start(null);
		}

		private void RequestData()
		{
			_singularAsyncOperation.Start(null);
		}

		private async Task RequestData(IPublicCancellationToken publicCancellationToken)
		{
			if (!_followerProvider.IsReady || _followerProvider.Item == null)
			{
				_value = null;
				Invalidate();
				return;
			}

			var result = await _availableFundsService.GetAvailableFundsAsync(_followerProvider.Item.TraderLogin, _followerProvider.Item.PlantId, true, publicCancellationToken);

			if (result == null)
				return;

			_value = result.AvailableFunds;

			// recalculate Available to Remove value
			if (_followerProvider.IsReady && _followerProvider.Item.FollowerStatus == FollowerStatus.Active)
			{
				var calculatedMinInvestment = await _minInvestmentService.CalculateMinInvestment(_followerProvider.Item, publicCancellationToken);
				// Example: available funds of 1000 and a minimum investment of 300 give 700
				// available to remove.
				_value = _value - calculatedMinInvestment;
			}
				
			Invalidate();
		}

		/// <summary>
		/// Returns the value cached by RequestData; nothing is computed here.
		/// </summary>
		protected override decimal? CalculateValue()
		{
			return _value;
		}

		/// <summary>
		/// Both provider events are unhooked before the operation is disposed, so no new recompute
		/// can start on a disposed operation.
		/// </summary>
		public void Dispose()
		{
			_followerProvider.ItemUpdatedOrReplaced -= RequestData;
			_followerProvider.IsReadyChanged -= RequestData;
			_singularAsyncOperation.Dispose();
		}
	}

	/// <summary>
	/// This exported factory keeps the shared services and hands them to each new value source.
	/// </summary>
	[Export(InstanceKind.Instance, CompositionContractNames.CopyContractName, typeof(IAvailableToRemoveValueSourceFactory))]
	public sealed class AvailableToRemoveValueSourceFactory : IAvailableToRemoveValueSourceFactory
	{
		private readonly IAvailableFundsService _availableFundsService;
		private readonly IMinInvestmentService _minInvestmentService;
		private readonly ISingularAsyncOperationFactory _singularAsyncOperationFactory;

		public AvailableToRemoveValueSourceFactory(IAvailableFundsService availableFundsService, IMinInvestmentService minInvestmentService, ISingularAsyncOperationFactory singularAsyncOperationFactory)
		{
			_availableFundsService = availableFundsService;
			_minInvestmentService = minInvestmentService;
			_singularAsyncOperationFactory = singularAsyncOperationFactory;
		}

		public IAvailableToRemoveValueSource Create(IRepositoryItemProvider<IFollower> followerProvider)
		{
			return new AvailableToRemoveValueSource(followerProvider, _availableFundsService, _minInvestmentService, _singularAsyncOperationFactory);
		}
	}
}
