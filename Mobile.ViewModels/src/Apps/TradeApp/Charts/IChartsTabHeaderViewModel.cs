/*
 * Header for the charts tab. It lists workspaces, tracks the selected one and offers a command to
 * create another.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Core.Binding.Core;

namespace Mobile.ViewModels.Apps.TradeApp.Charts
{
    public interface IChartsTabHeaderViewModel : INotifyPropertyChanged, IDisposable
    {
        bool WorkspacesAreReady { get; }
        IEnumerable<IChartsWorkspaceViewModel> Workspaces { get; }
        /// <summary>
        /// The selection has a setter, so the view can write the user's choice back.
        /// </summary>
        IChartsWorkspaceViewModel SelectedWorkspace { get; set; }
        
        IMobileCommand CreateWorkspaceCommand { get; }
    }
}
