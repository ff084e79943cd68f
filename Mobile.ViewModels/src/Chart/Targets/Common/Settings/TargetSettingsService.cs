/*
 * Exposes the display-all-levels flag stored in the injected memento and raises Updated only when
 * the value actually changes. Assigning the current value again does nothing.
 */
using System;
using Core.Container.Attributes;
using Core.Tools.Extensions;

namespace Mobile.ViewModels.Chart.Targets.Common.Settings
{
	[Export(InstanceKind.SingleForProcess, "Chart", typeof(ITargetSettingsService))]
	public class TargetSettingsService : ITargetSettingsService
	{
		private readonly TargetSettingsMemento _memento;

		public TargetSettingsService(TargetSettingsMemento memento)
		{
			_memento = memento;
		}

		public event Action Updated;

		public bool DisplayAllSupportResistances
		{
			get => _memento.DisplayAllSupportResistances;
			set
			{
				if (_memento.DisplayAllSupportResistances == value)
					return;

				_memento.DisplayAllSupportResistances = value;
				Updated.Raise();
			}
		}
	}
}
