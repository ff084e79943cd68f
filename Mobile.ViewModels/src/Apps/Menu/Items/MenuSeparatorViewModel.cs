/*
 * Describes a separator row in the menu as a view model whose properties are all constants. It is
 * always visible and is never accepted as the topmost item. It has an empty title and no icon,
 * additional icon, command, accent or dangerous-action flag.
 */
using Core.Binding.Core;
using System;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.Menu.Items
{
    public class MenuSeparatorViewModel :
        ViewModel,
        IMenuSeparatorViewModel
    {
        public bool IsVisible
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Returning false keeps a separator from being treated as a valid first item of the menu.
        /// </summary>
        public bool IsValidTopMostItem
        {
            get
            {
                return false;
            }
        }

        public string Title
        {
            get
            {
                return string.Empty;
            }
        }

        public MenuIconType? MenuIconType
        {
            get
            {
                return null;
            }
        }

        public MenuAdditionalIconType? MenuAdditionalIconType
        {
            get
            {
                return null;
            }
        }

        public Core.Binding.Core.IMobileCommand Command
        {
            get
            {
                return null;
            }
        }

        public bool HasAccent
        {
            get
            {
                return false;
            }
        }

        public bool IsDangerousAction
        {
            get
            {
                return false;
            }
        }
        
        public event Action IsVisibleChanged;

        public void Dispose()
        {
            Command?.Dispose();
        }
    }
}
