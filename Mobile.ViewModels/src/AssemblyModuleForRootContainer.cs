/*
 * Registers process-wide services in the root container: startup source, view-model key
 * generation, stack-trace cleaning, task schedulers, two navigation back stacks and culture-change
 * notification. Every line uses RegisterSingleInstance.
 */
using Core.Container.Build;
using Core.Container.Modules;
using Core.Tools.Implementation.Tasks;
using Core.Tools.Tasks;
using Mobile.ViewModels.Instrumentation.Exceptions;
using Mobile.ViewModels.Localization;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Services.Navigation.BackStack;
using Mobile.ViewModels.Services.Navigation.Registry;

namespace Mobile.ViewModels
{
    public class AssemblyModuleForRootContainer : IAssemblyModule
    {
        public void RegisterServices(IContainerBuilder builder)
        {
            builder.RegisterSingleInstance<StartupSourceProvider, IStartupSourceProvider>();
            builder.RegisterSingleInstance<ViewModelUniqueKeyGenerator, IViewModelUniqueKeyGenerator>();
            builder.RegisterSingleInstance<StackTraceCleaner, IStackTraceCleaner>();
            builder.RegisterSingleInstance<TaskSchedulersProvider, ITaskSchedulersProvider>();
            // The main-thread and UI-thread back stacks are separate services with separate
            // interfaces, so each can be requested on its own.
            builder.RegisterSingleInstance<MainThreadBackStack, IMainThreadBackStack>();
            builder.RegisterSingleInstance<UIThreadBackStack, IUIThreadBackStack>();
            builder.RegisterSingleInstance<CurrentCultureUIThreadNotificationService, ICurrentCultureUIThreadNotificationService>();
        }
    }
}
