/*
 * Loads image bytes for one URL through the image repository as soon as the view model is
 * constructed. Initialization exposes that load, and Image raises PropertyChanged when the bytes
 * arrive. Dispose cancels the private token passed to the repository.
 */
using System.Threading.Tasks;
using Core.Container.Attributes;
using Mobile.Domain.Async;
using Mobile.Domain.Extensions;
using Mobile.Domain.Repositories;
using Mobile.ViewModels.Base;
using Core.Tools.Cancellation;

namespace Mobile.ViewModels.Apps.TradeApp.Autochartists
{
    [Export(InstanceKind.MultiInstance, typeof(IImageViewModel))]
    public class ImageViewModel : ViewModel, IImageViewModel
    {
        private readonly IPrivateCancellationToken _cancellationToken;
        private readonly IImageRepository _imageRepository;
        private readonly string _url;
        private byte[] _image;

        public ImageViewModel(string url, IImageRepository imageRepository, IPrivateCancellationTokenFactory privateCancellationTokenFactory)
        {
            _url = url;
            _imageRepository = imageRepository;
            _cancellationToken = privateCancellationTokenFactory.Create();
            
            // The load starts here, and Initialization completes only after Image has been
            // assigned.
            Initialization = GetImage();
        }

        public byte[] Image
        {
            get => _image;
            private set
            {
                _image = value;
                RaisePropertyChanged(nameof(Image));
            }
        }

        public Task Initialization { get; }

        private async Task GetImage()
        {
            Image = await _imageRepository.GetImageAsync(_url, _cancellationToken.PublicToken).HandleCancellation();
        }

        /// <summary>
        /// Disposal only cancels the token. Bytes already loaded stay in Image.
        /// </summary>
        public void Dispose() => _cancellationToken.Cancel();
    }
}
