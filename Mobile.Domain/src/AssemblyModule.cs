/*
 * Registers domain services with the container builder, each as a single instance: troubleshooting
 * state providers, open generic settings and subscription factories, and five position modify
 * actions that share one interface.
 */
using Core.Container;
using Core.Container.Build;
using Core.Container.Modules;
using Mobile.Domain.Application;
using Mobile.Domain.Connection.Troubleshooting;
using Mobile.Domain.GuiSettings;
using Mobile.Domain.Symbols.Quotes;
using Mobile.Domain.Time;
using Mobile.Domain.Trading.Positions.Modification;

namespace Mobile.Domain
{
    public class AssemblyModule : IAssemblyModule
    {
        public void RegisterServices(IContainerBuilder builder)
        {
            // AsSelf makes this provider resolvable by its concrete type as well as through the
            // troubleshooting interface, and the other two providers below follow the same
            // pattern.
            builder.RegisterSingleInstance<TimeInfoTroubleshootingProvider, ITroubleshootingServiceStateProvider>()
                .AsSelf();
            builder.RegisterSingleInstanceGeneric(typeof(GuiSettings<>))
                   .As(typeof(IGuiSettings<>));
            // Five actions are registered under the same IModifyAction service type, and how one
            // of them is picked on resolution is left to the container.
            builder.RegisterSingleInstance<NoneModifyAction, IModifyAction>();
            builder.RegisterSingleInstance<CloseModifyAction, IModifyAction>();
            builder.RegisterSingleInstance<PartialCloseModifyAction, IModifyAction>();
            builder.RegisterSingleInstance<IncreaseSizeModifyAction, IModifyAction>();
            builder.RegisterSingleInstance<ReverseDirectionModifyAction, IModifyAction>();
            builder.RegisterSingleInstance<CIdConnectionStateProvider, ITroubleshootingServiceStateProvider>()
                .AsSelf();
            builder.RegisterSingleInstance<ServerConnectionStateProvider, ITroubleshootingServiceStateProvider>()
                .AsSelf();
            builder.RegisterSingleInstanceGeneric(typeof(SubscriptionFactory<>))
                   .As(typeof(ISubscriptionFactory<>));
            builder.RegisterSingleInstanceGeneric(typeof(CreateAccountGuiSettings<>))
                .As(typeof(ICreateAccountGuiSettings<>));

        }
    }
}
