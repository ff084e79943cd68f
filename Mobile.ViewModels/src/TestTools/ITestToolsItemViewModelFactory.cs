/*
 * Builds a test tools entry. The icon type parameter defaults to null.
 */
using Core.Binding.Core;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.TestTools
{
    public interface ITestToolsItemViewModelFactory
    {
        ITestToolsItemViewModel Create(string title, IMobileCommand command, MenuIconType? iconType = null);
    }
}
