/*
 * Gives an expandable group an expanded/collapsed flag that changes only through the toggle
 * command or a subclass using the protected setter. The constructor binds the command to
 * ToggleIsExpanded, which flips IsExpanded. Each real change raises PropertyChanged and then
 * IsExpandedChanged with this group, and Dispose disposes the command.
 */
using System;
using System.Collections.Generic;
using Core.Binding.Core;
using Core.Tools.Extensions;
using JetBrains.Annotations;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.ViewModels.Base
{
	/// <summary>
	/// Please don't put business logic into ExpandableViewModelBase.ToggleIsExpanded method.
	/// It should be called from command only.
	/// </summary>
	public abstract class ExpandableViewModelBase<T> : ViewModel, IExpandableGroup<T>
	{
		protected ExpandableViewModelBase(IMobileRelayCommandFactory mobileRelayCommandFactory)
		{
			ToggleIsExpandedCommand = mobileRelayCommandFactory.Create(ToggleIsExpanded);
		}

		public IMobileCommand ToggleIsExpandedCommand { get; }

		public abstract IEnumerable<T> Items { get; }

		public bool IsExpanded
		{
			get => _isExpanded;
			protected set
			{
				// Assigning the current value does nothing, so neither notification fires twice
				// for the same state.
				if (_isExpanded == value)
				{
					return;
				}

				_isExpanded = value;
				RaisePropertyChanged(nameof(IsExpanded));
				IsExpandedChanged.Raise(this);
			}
		}

		public event Action<IExpandableGroup<T>> IsExpandedChanged;


		private void ToggleIsExpanded()
		{
			IsExpanded = !IsExpanded;
		}

		private bool _isExpanded;

		public virtual void Dispose()
		{
			ToggleIsExpandedCommand.Dispose();
		}
	}
}
