using Core.Container.Build;
using Core.Container.Modules;
using Core.Tools.FileManagement;

namespace Core.Tools
{
    public class AssemblyModuleForRootContainer : IAssemblyModule
    {
        public void RegisterServices(IContainerBuilder builder)
        {
            builder.RegisterSingleInstance<FileService, IFileService>();
        }
    }
}
