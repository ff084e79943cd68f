/*
 * Lets the user pick an image or document through the Xamarin.Essentials file picker, limited to
 * the listed MIME types on Android and UTIs on iOS. It returns the file as an in-memory File with
 * its name and bytes, or null if the user cancels. Exceptions from the picker or the stream are
 * not caught here and reach the caller.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Mobile.Domain.Services.Files;
using Mobile.ViewModels.Services.Files;
using Xamarin.Essentials;

namespace Mobile.Infrastructure.Services.Photo
{
    [Export(typeof(IPickFileService))]
    public class PickFileService : IPickFileService
    {
        private static readonly string[] _allowedTypesAndroid =
        {
            "image/jpeg",
            "image/gif",
            "image/png",
            "image/x-ms-bmp",
            "image/vnd.wap.wbmp",
            "image/webp",
            "image/tiff",
            "application/pdf",
            "application/msword",
            "application/vnd.openxmlformats-officedocument.wordprocessingml.document"
        };

        private static readonly string[] _allowedTypesIos =
        {
            "public.tiff",
            "com.adobe.pdf",
            "public.jpeg",
            "public.png",
            "com.compuserve.gif",
            "com.microsoft.bmp",
            "com.microsoft.word.doc",
            "org.openxmlformats.wordprocessingml.document"
        };

        /// <summary>
        /// Static initializers run in textual order, so both type arrays above must stay declared
        /// before this field or it would receive null lists.
        /// </summary>
        private static readonly FilePickerFileType _fileTypes = new FilePickerFileType(
            new System.Collections.Generic.Dictionary<DevicePlatform, System.Collections.Generic.IEnumerable<string>>
            {
                { DevicePlatform.Android, _allowedTypesAndroid },
                { DevicePlatform.iOS, _allowedTypesIos }
            });

        public async Task<IFile> PickFileAsync()
        {
            var pickOptions = new PickOptions { FileTypes = _fileTypes };

            var file = await FilePicker.PickAsync(pickOptions);
            if (file == null)
            {
                return null;
            }
            
            using var memoryStream = new MemoryStream();
            var fileStream = await file.OpenReadAsync();
            // The whole file is copied into memory before the File is built.
            await fileStream.CopyToAsync(memoryStream);

            return new Mobile.Domain.Services.Files.File(file.FileName, memoryStream.ToArray());
        }
    }
}
