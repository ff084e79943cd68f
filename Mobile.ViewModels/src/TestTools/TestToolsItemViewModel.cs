/*
 * Rows of the test tools list and their factory. The factory passes its arguments straight into a
 * new row, and the row keeps the title, icon and command unchanged for its lifetime. Because
 * disposing a row also disposes its command, a command handed to one row should not be used
 * elsewhere once that row is gone.
 */
using Core.Binding.Core;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.TestTools
{
    /// <summary>
    /// One row of the test tools list. The row owns its command and disposes it.
    /// </summary>
    public class TestToolsItemViewModel : ViewModel, ITestToolsItemViewModel
    {
        public TestToolsItemViewModel(string title, IMobileCommand command, MenuIconType? iconType)
        {
            Title = title;
            Command = command;
            IconType = iconType;
        }

        public string Title { get; }

        public MenuIconType? IconType { get; }

        public IMobileCommand Command { get; }

        public void Dispose()
        {
            // Command is not null-checked, so disposing a row built with a null command throws
            // here.
            Command.Dispose();
        }
    }

    public class TestToolsItemViewModelFactory : ITestToolsItemViewModelFactory
    {
        /// <summary>
        /// Rows created without an icon argument get a null IconType.
        /// </summary>
        public ITestToolsItemViewModel Create(string title, IMobileCommand command, MenuIconType? iconType = null)
        {
            return new TestToolsItemViewModel(title, command, iconType);
        }
    }
}
