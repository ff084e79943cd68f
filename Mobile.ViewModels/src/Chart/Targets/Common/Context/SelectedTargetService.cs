using System;
using Core.Tools.Extensions;
using Mobile.Domain.Trading.Signals;

namespace Mobile.ViewModels.Chart.Targets.Common.Context
{
	/// <summary>
	/// Сервис выделения таргета. Содержит управление подпиской на таргет.
	/// При повторном вызове метода <see cref="Select"/> с одинаковым значением ничего не происходит.
	/// <para>
	/// Использование в MVVM - через <see cref="ITargetContext{TTarget}"/>.
	/// </para>
	/// </summary>	
	public class SelectedTargetService<TTarget> : ISelectedTargetService<TTarget> where TTarget : ITarget
	{
		public TTarget Target { get; private set; }
		public event Action TargetChanged;
		public event Action TargetUpdated;

		/// <summary>
		/// The old target is unsubscribed before the new one is assigned and subscribed, so only
		/// the selected target's Updated reaches TargetUpdated. Selecting null clears the selection
		/// and raises TargetChanged.
		/// </summary>
		public void Select(TTarget target)
		{
			if (Equals(Target, target))
				return;

			UnsubscribeFromTarget();

			Target = target;

			SubscribeToTarget();
			
			TargetChanged.Raise();
		}
		
		private void OnTargetUpdated()
		{
			TargetUpdated.Raise();
		}

		private void SubscribeToTarget()
		{
			if (Target != null)
				Target.Updated += OnTargetUpdated;
		}

		private void UnsubscribeFromTarget()
		{
			if (Target != null)
				Target.Updated -= OnTargetUpdated;
		}

		public void Dispose()
		{
			UnsubscribeFromTarget();
		}
	}
}
