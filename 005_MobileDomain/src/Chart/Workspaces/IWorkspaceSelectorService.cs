using System;

namespace Mobile.Domain.Chart.Workspaces
{
    public interface IWorkspaceSelectorService
    {
    }
}
