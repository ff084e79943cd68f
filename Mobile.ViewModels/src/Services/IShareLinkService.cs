/*
 * Shares text, or a link with a title, asynchronously through two overloads.
 */
using System.Threading.Tasks;

namespace Mobile.ViewModels.Services
{
    public interface IShareLinkService
    {
        Task Share(string text);

        Task Share(string link,
                   string title);
    }
}
