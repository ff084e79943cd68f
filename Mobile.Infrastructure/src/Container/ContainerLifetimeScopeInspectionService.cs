/*
 * When test tools are enabled, hooks the container's WillCreateInstance event so that it throws
 * whenever a container-owned instance is about to be created in the root lifetime scope, unless
 * the type name contains "Factory". Otherwise nothing is attached, and instances are created
 * without this check.
 */
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Application.Configuration;
using Core.Tools.Exceptions;
using Core.Tools.Extensions;

namespace Mobile.Infrastructure.Container
{
    public static class ContainerLifetimeScopeInspectionService
    {
        public static void AttachIfNeeded(IContainer container)
        {
            if (!NeedToAttach(container))
            {
                return;
            }

            container.WillCreateInstance += OnWillCreateInstance;
        }

        private static bool NeedToAttach(IContainer container)
        {
            // The container must already be able to resolve IShowDevelopmentFeatures when
            // AttachIfNeeded is called.
            return container.Resolve<IShowDevelopmentFeatures>().ShowTestTools;
        }

        private static void OnWillCreateInstance(Core.Container.EventArgs.WillCreateInstanceEventArgs args)
        {
            var type = args.Type;

            if (args.LifetimeScopeKind != LifetimeScopeKind.Root || args.InstanceKind != InstanceKind.OwnedByContainer || type.Name.Contains("Factory"))
            {
                return;
            }

            throw new FailOnlyIfTestToolsEnabledException($"Type {type.Name} is created in Root lifetime scope, but must be created only in Inner lifetime scopes");
        }
    }
}
