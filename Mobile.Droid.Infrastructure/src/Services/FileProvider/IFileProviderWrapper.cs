/*
 * Maps a file path to a URI string through a file provider.
 */
namespace Mobile.Droid.Infrastructure.Services.FileProvider
{
  public interface IFileProviderWrapper
  {
    string GetUriForFile(string filePath);
  }
}
