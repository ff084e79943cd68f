namespace Mobile.Droid.Infrastructure.Services.FileProvider
{
  /// <summary>
  /// Gives other apps a content URI for one of this app's files, through the file provider declared
  /// under the authority "&lt;package name&gt;.fileprovider".
  /// </summary>
  public class FileProviderWrapper : IFileProviderWrapper
  {
    public string GetUriForFile(string filePath)
    {
      var context = Android.App.Application.Context;
      var authority = context.PackageName + ".fileprovider";

      return AndroidX.Core.Content.FileProvider.GetUriForFile(context, authority, new Java.IO.File(filePath)).ToString();
    }
  }
}
