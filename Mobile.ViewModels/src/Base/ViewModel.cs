/*
 * Base for bindable objects. Setters compare and store a value, then raise PropertyChanged, either
 * directly or by posting it to the UI thread dispatcher from the container while
 * ViewModelSettings.AlwaysRaiseOnPropertyChangedOnUIThread is true.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Runtime;
using System.Runtime.CompilerServices;
using Core.Binding.Core;
using Core.Binding.IoC;
using Mobile.Domain.TestInstrumentation;
using JetBrains.Annotations;

namespace Mobile.ViewModels.Base
{
	public class ViewModel : MemoryTrackingObject, IViewModel
	{
		protected ViewModel()
		{
			// The delegate is created once per instance and reused for every UI-thread post
			// instead of allocating one per notification.
			_raisePropertyChangedPrivateAction = RaisePropertyChangedPrivate;
		}

		/// <summary>
		/// The dispatcher is resolved on first use and cached in a static field shared by all view
		/// models.
		/// </summary>
		private static IMvxUIThreadDispatcher UIThreadDispatcher =>
			_mainThreadDispatcher ?? (_mainThreadDispatcher = Mvx.Resolve<IMvxUIThreadDispatcher>());

		public event PropertyChangedEventHandler PropertyChanged;

		void IViewModel.RaisePropertyChanged(string propertyName)
		{
			RaisePropertyChanged(propertyName);
		}

		protected void RaisePropertyChanged([CallerMemberName] string propertyName = "")
		{
			var changedArgs = new PropertyChangedEventArgs(propertyName);
			RaisePropertyChanged(changedArgs);
		}

		protected virtual void RaisePropertyChanged(PropertyChangedEventArgs changedArgs)
		{
			if (ViewModelSettings.AlwaysRaiseOnPropertyChangedOnUIThread)
			{
				// With no subscribers, nothing is posted to the UI thread.
				if (PropertyChanged == null)
				{
					return;
				}

				UIThreadDispatcher.RequestUIThreadAction(_raisePropertyChangedPrivateAction, changedArgs);
				return;
			}

			PropertyChanged?.Invoke(this, changedArgs);
		}

		protected void RaisePropertyChanged<T>(Expression<System.Func<T>> property)
		{
			var name = this.GetPropertyNameFromExpression(property);
			RaisePropertyChanged(name);
		}

		protected virtual void RaiseAllPropertiesChanged()
		{
			// One static args instance is shared by every view model for this all-properties
			// notification.
			RaisePropertyChanged(_allPropertiesChanged);
		}

		private void RaisePropertyChangedPrivate(PropertyChangedEventArgs changedArgs)
		{
			PropertyChanged?.Invoke(this, changedArgs);
		}

		protected bool SetProperty<T>(ref T storage, T value, [CallerMemberName] string propertyName = "")
		{
			// If EqualityComparer<T>.Default finds the values equal, storage is left untouched,
			// nothing is raised and false is returned.
			if (EqualityComparer<T>.Default.Equals(storage, value))
			{
				return false;
			}

			storage = value;
			RaisePropertyChanged(propertyName);
			return true;
		}

		/// <summary>
		/// Contains workaround to map nullable types.
		/// https://docs.microsoft.com/en-us/dotnet/csharp/language-reference/keywords/nullable-types
		/// </summary>
		protected void SetProperty<T>(ref T? storage, T? value, [CallerMemberName] string propertyName = "") where T : struct
		{
			// Nullable.Equals treats two nulls as equal and a null and a value as different. So
			// setting null over 5 raises the event, while null over null does not; unlike the
			// other overload, no bool is returned.
			if (System.Nullable.Equals(storage, value))
			{
				return;
			}

			storage = value;
			RaisePropertyChanged(propertyName);
		}

		private static readonly PropertyChangedEventArgs _allPropertiesChanged = new PropertyChangedEventArgs(string.Empty);

		private readonly System.Action<PropertyChangedEventArgs> _raisePropertyChangedPrivateAction;
		private static IMvxUIThreadDispatcher _mainThreadDispatcher;
	}

	public static class ViewModelSettings
	{
		/// <summary>
		/// Defaults to true; when set to false, events are raised synchronously on the calling
		/// thread.
		/// </summary>
		public static bool AlwaysRaiseOnPropertyChangedOnUIThread { get; set; } = true;
	}
}
