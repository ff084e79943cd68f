/*
 * Wraps one indicator group as an indicator-list entry, exposing the group's id, an editable name
 * and a command that asks the main-thread indicator service to remove the group by that id. The
 * entry's own SortOrder is fixed at int.MinValue, and ParentSortOrder is read live from the group.
 */
namespace Mobile.ViewModels.Chart.IndicatorList
{
	using System.Diagnostics.CodeAnalysis;

	using Core.Binding.Core;
	using Core.Container.Attributes;
	using Core.Tools.Extensions;

	using Mobile.AlgoModel.Indicators.Settings;
	using Mobile.ViewModels.Base;
	using Mobile.ViewModels.Commands;
	using Mobile.ViewModels.Instrumentation.Threading;

	[Export(InstanceKind.NonShared, typeof(IIndicatorGroupViewModel))]
	public class IndicatorGroupViewModel : ViewModel, IIndicatorGroupViewModel
	{
		private readonly IMainThreadIndicatorGroup _group;
		private readonly IMainThreadIndicatorService _mainThreadIndicatorService;
		private readonly IMobileThreadSafeField<string> _name;

		public IndicatorGroupViewModel(
			IMainThreadIndicatorService mainThreadIndicatorService,
			IMainThreadIndicatorGroup group,
			IMobileRelayCommandFactory mobileRelayCommandFactory)
		{
			_group = group;
			_mainThreadIndicatorService = mainThreadIndicatorService;

			// The name starts empty and is not taken from the group here, so it stays empty until
			// something assigns Name.
			_name = MobileThreadSafeFields.CreateMutable(this, string.Empty);

			Id = group.Id;

			RemoveCommand = mobileRelayCommandFactory.Create(Remove);
		}

		public string Name
		{
			get => _name.Get();
			set => _name.Set(value, nameof(Name));
		}

		public string Id { get; }

		/// <summary>
		/// The lowest possible int, so this entry's own order is below any other integer order
		/// value it is compared with.
		/// </summary>
		public int SortOrder => int.MinValue;

		public IMobileCommand RemoveCommand { get; }

		public int ParentSortOrder => _group.SortOrder;

		private void Remove() =>
			_mainThreadIndicatorService.RemoveGroup(_group.Id);

		[SuppressMessage("ReSharper", "ArrangeAccessorOwnerBody", Justification = "MC-13997")]
		public void Dispose()
		{
			_name.Dispose();
		}
	}
}
