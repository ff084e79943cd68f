/*
 * Holds the selected AppKind, which can be set, together with a Changed event for observers.
 */
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.Services.App;
using System;

namespace Mobile.Domain.Services.Apps
{
    public interface ICurrentAppService
    {
        event Action Changed;
        AppKind SelectedApp { get; set; }
    }
}
