/*
 * Saves string data as a CSV file under the given name and opens it.
 */
using System.Threading.Tasks;

namespace Mobile.Infrastructure.Services
{
    public interface ISaveStringAsCsvFile
    {
        Task SaveAndOpen(string data, string fileName);
    }
}
