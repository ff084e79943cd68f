using Core.Container.Attributes;
using Core.Tools.Threading;
using Mobile.Domain.CId.EmailAlerts;
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.Chart.PriceAlerts
{
	/// <summary>
	/// The price an alert line shows: the value being dragged while there is one, otherwise the
	/// alert's own price, which follows the alert's updates.
	/// </summary>
	[Export(InstanceKind.Transient, typeof(IAlertPriceValueSource))]
	public sealed class AlertPriceValueSource : ValueSourcePerDependency<double>, IAlertPriceValueSource
	{
		private readonly IPriceAlert _priceAlert;
		private double? _dirtyValue;

		public AlertPriceValueSource(IPriceAlert priceAlert) : base(ThreadKind.Main)
		{
			_priceAlert = priceAlert;
			_priceAlert.Updated += Invalidate;
		}

		public bool IsDirty => _dirtyValue.HasValue;

		public void SetDirtyValue(double? dirtyValue)
		{
			if (_dirtyValue == dirtyValue)
			{
				return;
			}
			_dirtyValue = dirtyValue;
			Invalidate();
		}

		protected override double CalculateValue()
		{
			return _dirtyValue ?? (double)_priceAlert.Price;
		}

		public override void Dispose()
		{
			_priceAlert.Updated -= Invalidate;
		}
	}
}
