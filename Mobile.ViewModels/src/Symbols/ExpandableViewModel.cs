/*
 * Exposes an expanded/collapsed flag whose value lives in an injected bool storage rather than a
 * field. Every storage Changed event, whether caused by the setter or by another writer, becomes a
 * property-changed notification for IsExpanded plus the IsExpandedChanged event. Dispose detaches
 * the storage handler.
 */
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.ValueStorage;
using System;
using Core.Tools.Extensions;

namespace Mobile.ViewModels.Symbols
{
	public class ExpandableViewModel : ViewModel, IExpandableViewModel
	{
		readonly IValueStorageBase<bool> _isExpandedStorage;


		public ExpandableViewModel(IValueStorageBase<bool> isExpandedStorage)
		{
			_isExpandedStorage = isExpandedStorage;
			_isExpandedStorage.Changed += OnIsExpandedStorageChanged;
		}

		public event Action IsExpandedChanged;

		public bool IsExpanded
		{
			get => _isExpandedStorage.Value;
			set
			{
				// Equal values are not written back, so a no-op assignment reaches no storage
				// write.
				if (_isExpandedStorage.Value == value)
				{
					return;
				}

				_isExpandedStorage.Value = value;
			}
		}

		void OnIsExpandedStorageChanged()
		{
			RaiseIsExpandedChanged();
		}

		void RaiseIsExpandedChanged()
		{
			RaisePropertyChanged(nameof(IsExpanded));
			IsExpandedChanged.Raise();
		}

		public virtual void Dispose()
		{
			_isExpandedStorage.Changed -= OnIsExpandedStorageChanged;
		}
	}
}
