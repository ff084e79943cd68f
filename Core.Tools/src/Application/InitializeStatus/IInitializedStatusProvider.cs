using System.Threading.Tasks;

namespace Core.Tools.Application.InitializeStatus
{
    public interface IInitializedStatusProvider
    {
        /// <summary>
        /// Completes once the provider's part of the application is initialized.
        /// </summary>
        Task Initialized { get; }
    }
}
