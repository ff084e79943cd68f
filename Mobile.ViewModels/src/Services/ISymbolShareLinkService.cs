/*
 * Shares a symbol, identified by name, asynchronously.
 */
using System.Threading.Tasks;

namespace Mobile.ViewModels.Services
{
    public interface ISymbolShareLinkService
    {
        Task Share(string symbolName);
    }
}
