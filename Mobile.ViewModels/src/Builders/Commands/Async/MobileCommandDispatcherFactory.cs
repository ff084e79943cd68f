using Mobile.Domain.Application;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Builders.Commands.Async
{
    /// <summary>
    /// The dispatcher factory commands use; the container's one unless a caller (e.g. a test) sets another.
    /// </summary>
    public static class MobileCommandDispatcherFactory
    {
        private static IMobileCommandDispatcherFactory _instance;

        public static IMobileCommandDispatcherFactory Instance
        {
            get => _instance ?? (_instance = RootResolver.Instance.Resolve<IMobileCommandDispatcherFactory>());
            set => _instance = value;
        }

        public static void SetInstance(IMobileCommandDispatcherFactory instance)
        {
            _instance = instance;
        }
    }
}
