/*
 * Makes main-thread value sources for the price range a chart must include to fit a position. The
 * singleton factory only pairs the shared position repository with a position id and a fit flag.
 * Each source hooks the repository's position collection change event in its constructor and
 * invalidates its value on every change. It unhooks the event in Dispose, so every created source
 * must be disposed or the repository keeps referencing it.
 */
using System.Linq;
using Core.Container.Attributes;
using Core.Tools.Threading;
using Mobile.Domain.Trading.Positions;
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.Chart.Services
{
	[Export(InstanceKind.Singleton, typeof(IMainThreadPositionMinMaxValueSourceFactory))]
	public sealed class MainThreadPositionMinMaxValueSourceFactory : IMainThreadPositionMinMaxValueSourceFactory
	{
		private readonly IPositionRepository _positionRepository;

		public MainThreadPositionMinMaxValueSourceFactory(IPositionRepository positionRepository)
		{
			_positionRepository = positionRepository;
		}

		public IMainThreadPositionMinMaxValueSource Create(long? positionId, bool scaleToFitPosition)
		{
			return new MainThreadPositionMinMaxValueSource(_positionRepository, positionId, scaleToFitPosition);
		}
	}

	/// <summary>
	/// The price range a chart opened for a position must show: its entry price, stop loss and take
	/// profit. Null when the chart is not to fit a position or the position is gone.
	/// </summary>
	public sealed class MainThreadPositionMinMaxValueSource : ValueSourcePerDependency<MinMax?>, IMainThreadPositionMinMaxValueSource
	{
		private readonly IPositionRepository _positionRepository;
		private readonly long? _positionId;
		private readonly bool _scaleToFitPosition;

		public MainThreadPositionMinMaxValueSource(IPositionRepository positionRepository, long? positionId, bool scaleToFitPosition)
			: base(ThreadKind.Main)
		{
			_positionRepository = positionRepository;
			_positionId = positionId;
			_scaleToFitPosition = scaleToFitPosition;
			// Any change to the positions, including ones unrelated to this id, invalidates the
			// value so entry, stop loss and take profit edits show up.
			_positionRepository.Positions.Changed += Invalidate;
		}

		protected override MinMax? CalculateValue()
		{
			if (!_scaleToFitPosition || !_positionId.HasValue)
			{
				return null;
			}
			// Matches on the position id; a closed or unknown position gives null, as does a
			// disabled fit flag.
			var position = _positionRepository.Positions.FirstOrDefault(p => p.Id == _positionId.Value);
			if (position == null)
			{
				return null;
			}
			// A missing stop loss or take profit falls back to the entry price, so it never widens
			// the range; e.g. entry 1.10, stop loss 1.08, no take profit gives 1.08 to 1.10.
			var prices = new[] { position.EntryPrice, position.StopLoss ?? position.EntryPrice, position.TakeProfit ?? position.EntryPrice };
			return new MinMax((double)prices.Min(), (double)prices.Max());
		}

		public override void Dispose()
		{
			_positionRepository.Positions.Changed -= Invalidate;
			base.Dispose();
		}
	}
}
