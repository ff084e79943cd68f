/*
 * Registers the file service and the task factory with the root container, each under its
 * interface, using the builder's single-instance registration.
 */
using Core.Container.Build;
using Core.Container.Modules;
using Core.Tools.FileManagement;
using Core.Tools.Implementation.Tasks;
using Core.Tools.Tasks;

namespace Core.Tools
{
    public class AssemblyModuleForRootContainer : IAssemblyModule
    {
        public void RegisterServices(IContainerBuilder builder)
        {
            builder.RegisterSingleInstance<FileService, IFileService>();
            builder.RegisterSingleInstance<TaskFactory, ITaskFactory>();
        }
    }
}
