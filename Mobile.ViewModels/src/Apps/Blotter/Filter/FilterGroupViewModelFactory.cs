/*
 * Creates filter group view models by wrapping a title and its options in a
 * BlotterFilterGroupViewModel, which is handed the shared option view model and relay command
 * factories.
 */
using Mobile.ViewModels.Apps.Blotter.Filter.Options;
using Mobile.ViewModels.Commands;
using Core.Container.Attributes;

namespace Mobile.ViewModels.Apps.Blotter.Filter
{
	[Export(typeof(IFilterGroupViewModelFactory))]
	public class FilterGroupViewModelFactory : IFilterGroupViewModelFactory
	{
		private readonly IMobileRelayCommandFactory _mobileRelayCommandFactory;
		private readonly IBlotterFilterOptionViewModelFactory _optionViewModelFactory;

		public FilterGroupViewModelFactory(IBlotterFilterOptionViewModelFactory optionViewModelFactory,
			IMobileRelayCommandFactory mobileRelayCommandFactory)
		{
			_optionViewModelFactory = optionViewModelFactory;
			_mobileRelayCommandFactory = mobileRelayCommandFactory;
		}

		/// <summary>
		/// The params array lets callers list options inline. A group built with no options gets an
		/// empty array.
		/// </summary>
		public Controls.CheckBoxTree.ICheckBoxTreeGroupViewModel Create(string title, params IFilterOption[] options)
		{
			return new BlotterFilterGroupViewModel(title, options, _optionViewModelFactory, _mobileRelayCommandFactory);
		}
	}
}
