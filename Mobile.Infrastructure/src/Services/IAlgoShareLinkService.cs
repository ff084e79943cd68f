/*
 * Shares a link for the algorithm with the given int ID.
 */
using System.Threading.Tasks;

namespace Mobile.Infrastructure.Services
{
    public interface IAlgoShareLinkService
    {
        Task Share(int algorithmId);
    }
}
