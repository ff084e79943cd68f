/*
 * Shares a file, identified by name, asynchronously.
 */
using System.Threading.Tasks;

namespace Mobile.ViewModels.Services
{
    public interface IShareFileService
    {
        Task Share(string fileName);
    }
}
