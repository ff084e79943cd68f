using System.Text;

namespace Mobile.ViewModels.Browser.HtmlViewer
{
	/// <summary>
	/// Parameters to init HtmlViewerViewModel.
	/// </summary>
	public record HtmlViewerViewModelParameters()
	{
		/// <summary>
		/// Browser Title.
		/// </summary>
		public string Title { get; init; }

		/// <summary>
		/// HTML content to display.
		/// </summary>
		public string Html { get; init; }

		/// <summary>
		/// Temporary solution for custom display.
		/// </summary>
		public override string ToString()
		{
			// Builds the standard record layout, for example "HtmlViewerViewModelParameters {
			// Title = ..., Html = ... }".
			var builder = new StringBuilder();
			builder.Append(nameof(HtmlViewerViewModelParameters));
			builder.Append(" { ");
			// PrintMembers returns true only if it wrote a member, and only then is a space needed
			// before the brace.
			if (PrintMembers(builder))
			{
				builder.Append(' ');
			}

			builder.Append('}');
			return builder.ToString();
		}
	}
}
