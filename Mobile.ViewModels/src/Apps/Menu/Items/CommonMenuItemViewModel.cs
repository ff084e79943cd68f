/*
 * Builds a menu item from values the caller supplies. The icon, visibility and command are fixed
 * at construction. The title is read through the getTitle delegate and read again each time the
 * base reports a culture change. The item takes over the command and disposes it along with
 * itself.
 */
using System;
using Core.Binding.Core;
using Core.Tools.Threading.Asserts;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services.Navigation;
using Mobile.Domain.Localization;

namespace Mobile.ViewModels.Apps.Menu.Items
{
    public class CommonMenuItemViewModel : 
        MenuItemViewModelBase
    {
        public CommonMenuItemViewModel(Func<string> getTitle,
            MenuIconType? menuIconType,
            bool isVisible,
            IMobileCommand command,
            ICurrentCultureService currentCultureService)
            : base(currentCultureService)
        {
            ThreadAssert.IsMain();
            MenuIconType = menuIconType;
            IsVisible = isVisible;
            Command = command;
            // The delegate is wrapped so that a culture change can run it again. For example, a
            // lambda that returns a localized string yields the text in the new language after
            // Refresh.
            _title = CalculatedFields.CreateCalculatedField(this, nameof(Title), getTitle);
        }

        public override string Title
        {
            get
            {
                return _title.Value;
            }
        }

        public override MenuIconType? MenuIconType
        {
            get;
        }

        public override bool IsVisible
        {
            get;
        }

        protected override void HandleCurrentCultureChanged()
        {
            _title.Refresh();
        }

        public override void Dispose()
        {
            Command?.Dispose();

            base.Dispose();
        }
        
        private readonly ICalculatedField<string> _title;
    }
}
