/*
 * Options for compressing an image, either to a fixed width and height or scaled by a ratio; each
 * constructor sets the scale type and neutral values for the fields the other mode uses.
 */
namespace Mobile.Domain.Chat.Attachments;

public readonly struct CompressImageOptions
{
	/// <summary>
	/// Quality 75 at 48 by 48; the arguments are quality, then width, then height.
	/// </summary>
	public static readonly CompressImageOptions PreviewImageOptions = new CompressImageOptions(75, 48, 48);

	public int Quality { get; }

	public ImageScaleType ScaleType { get; }

	public int Height { get; }

	public int Width { get; }

	public float Ratio { get; }

	public CompressImageOptions(int quality, int width, int height)
	{
		Quality = quality;
		ScaleType = ImageScaleType.FixedSize;
		Width = width;
		Height = height;
		Ratio = 1f;
	}

	/// <summary>
	/// Ratio mode zeroes width and height, while fixed-size mode sets the ratio to 1.
	/// </summary>
	public CompressImageOptions(int quality, float ratio)
	{
		Quality = quality;
		ScaleType = ImageScaleType.Ratio;
		Height = 0;
		Width = 0;
		Ratio = ratio;
	}
}
