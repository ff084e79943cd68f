/*
 * Writes bytes to a temporary shared file and returns a string for it. Overriding an existing file
 * is off by default.
 */
using System.Threading.Tasks;

namespace Mobile.Droid.Infrastructure.Services.File
{
  public interface ITemporarySharedFilesService
  {
    Task<string> CreateTemporaryFile(string fileName, byte[] data, bool overrideFile = false);
  }
}
