using System;
using System.IO;
using System.Threading.Tasks;
using Mobile.Domain.Chat.Attachments;
using SkiaSharp;

namespace Mobile.Droid.Infrastructure.Chat.Attachments
{
  /// <summary>
  /// Decodes the image, scales it by the ratio or to the fixed size and encodes it as JPEG with the
  /// given quality. Data that is no image gives null.
  /// </summary>
  public class DroidCompressImageService : ICompressImageService
  {
    public Task<byte[]> CompressAsync(byte[] data, CompressImageOptions options)
    {
      return Task.Run(() => Compress(data, options));
    }

    private static byte[] Compress(byte[] data, CompressImageOptions options)
    {
      using var codec = data == null ? null : SKCodec.Create(new MemoryStream(data));
      if (codec == null)
        return null;

      using var bitmap = SKBitmap.Decode(codec);

      var width = options.ScaleType == ImageScaleType.Ratio ? Math.Max(1, (int)(bitmap.Width * options.Ratio)) : options.Width;
      var height = options.ScaleType == ImageScaleType.Ratio ? Math.Max(1, (int)(bitmap.Height * options.Ratio)) : options.Height;

      using var scaled = bitmap.Resize(new SKImageInfo(width, height), new SKSamplingOptions(SKFilterMode.Linear));
      using var encoded = scaled?.Encode(SKEncodedImageFormat.Jpeg, options.Quality);
      return encoded?.ToArray();
    }
  }
}
