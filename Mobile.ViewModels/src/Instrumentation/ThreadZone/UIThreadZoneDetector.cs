/*
 * Reports whether a type is in the UI thread zone by checking it for the UI thread zone attribute.
 */
using Core.Container.Attributes;
using Core.Tools.Attributes;
using Core.Tools.Extensions;
using System;

namespace Mobile.ViewModels.Instrumentation.ThreadZone
{
    [Export(InstanceKind.Instance, typeof(IUIThreadZoneDetector))]
    public class UIThreadZoneDetector : IUIThreadZoneDetector
    {
        public bool IsInUIThreadZone(Type type) => type.HasAttribute<UIThreadZoneAttribute>();
    }
}
