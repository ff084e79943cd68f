/*
 * Keeps one panel's indicator instances in a UI-thread collection and routes the AllValuesChanged
 * of every series they own into one parameterless event. AddIndicator builds an instance through
 * the factory and subscribes to each of its series. RemoveIndicator and Dispose take instances out
 * of the collection first, then unsubscribe and dispose them through the shared Release step.
 */
using System;
using System.Linq;
using Core.Container.Attributes;
using Core.Tools.Threading;
using Mobile.AlgoModel.Indicators.Settings;
using Mobile.Domain.DataSeries;
using Mobile.Domain.Repositories.Collections;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.Panels.Indicators
{
	/// <summary>
	/// The indicator instances of one panel, on the UI thread. A recalculation of any of their
	/// series is reported once through IndicatorAllValuesChanged.
	/// </summary>
	[Export(InstanceKind.SingleInstancePerOwned, typeof(IUIThreadIndicatorInstanceRepository))]
	public sealed class UIThreadIndicatorInstanceRepository : IUIThreadIndicatorInstanceRepository
	{
		private readonly IUIIndicatorInstanceFactory _indicatorInstanceFactory;
		private readonly RepositoryItemsCollection<IUIThreadIndicatorInstance> _instances = new RepositoryItemsCollection<IUIThreadIndicatorInstance>(ThreadKind.UI);

		public UIThreadIndicatorInstanceRepository(IUIIndicatorInstanceFactory indicatorInstanceFactory)
		{
			_indicatorInstanceFactory = indicatorInstanceFactory;
		}

		public IRepositoryItems<IUIThreadIndicatorInstance> Instances => _instances;

		public event Action IndicatorAllValuesChanged;

		public void AddIndicator(UIThreadIndicatorSettings settings, IPanelContext panelContext)
		{
			var instance = _indicatorInstanceFactory.Create(settings, panelContext);
			foreach (var dataSeries in instance.DataSeries)
			{
				dataSeries.AllValuesChanged += OnAllValuesChanged;
			}
			_instances.Add(instance);
		}

		public void RemoveIndicator(UIThreadIndicatorSettings settings)
		{
			// Matching is by InstanceId, not by reference. An unknown id returns quietly, and if
			// two instances share an id only the first one found is removed.
			var instance = _instances.FirstOrDefault(i => i.Settings.InstanceId == settings.InstanceId);
			if (instance == null)
			{
				return;
			}
			_instances.Remove(instance);
			Release(instance);
		}

		public void Dispose()
		{
			// The copy lets the collection be emptied before any instance is disposed, and Release
			// then walks the copy rather than the live collection.
			var instances = _instances.ToArray();
			_instances.Clear();
			foreach (var instance in instances)
			{
				Release(instance);
			}
		}

		private void Release(IUIThreadIndicatorInstance instance)
		{
			foreach (var dataSeries in instance.DataSeries)
			{
				dataSeries.AllValuesChanged -= OnAllValuesChanged;
			}
			instance.Dispose();
		}

		/// <summary>
		/// The series argument is dropped, so a handler cannot tell which indicator changed and
		/// must re-read all of them.
		/// </summary>
		private void OnAllValuesChanged(WritableDataSeries<double> dataSeries)
		{
			IndicatorAllValuesChanged?.Invoke();
		}
	}
}
