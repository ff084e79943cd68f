/*
 * Shares a single text string asynchronously.
 */
using System.Threading.Tasks;

namespace Mobile.ViewModels.Services
{
    public interface IShareTextService
    {
        Task Share(string text);
    }
}
