/*
 * Builds the full settings list for a text drawing in display order. It yields text, size, bold,
 * italic, colour, opacity and magnet rows, then a Background section and a Border section, each
 * introduced by a header row and holding colour and opacity rows.
 */
using System.Collections.Generic;
using Core.Container.Attributes;
using Mobile.Domain.Drawings.Text;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Chart.Settings.Parameters;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings
{
	[Export(typeof(ITextDrawingFullParametersListFactory))]
	public class TextDrawingFullParametersListFactory : ITextDrawingFullParametersListFactory
	{
		private readonly IDrawingParameterViewModelFactory _parametersFactory;

		public TextDrawingFullParametersListFactory(IDrawingParameterViewModelFactory drawingParameterViewModelFactory)
		{
			_parametersFactory = drawingParameterViewModelFactory;
		}

		/// <summary>
		/// Lazy iterator; every enumeration asks the parameters factory for new view models, so
		/// enumerating twice yields two separate sets of rows.
		/// </summary>
		public IEnumerable<IParameterViewModel> CreateParameters(IMainThreadText textDrawing)
		{
			yield return _parametersFactory.CreateTextParameter(textDrawing);
			yield return _parametersFactory.CreateTextSizeRowParameter(textDrawing);
			yield return _parametersFactory.CreateIsBoldRowParameter(textDrawing);
			yield return _parametersFactory.CreateIsItalicRowParameter(textDrawing);
			yield return _parametersFactory.CreateTextColorParameter(textDrawing);
			yield return _parametersFactory.CreateTextOpacity(textDrawing);
			yield return _parametersFactory.CreateMagnetTypeSelector(textDrawing);
			// Headers are plain rows placed between the others in the sequence, so the order of
			// the yields is the on-screen grouping.
			yield return _parametersFactory.CreateHeader(MobileStrings.Background);
			yield return _parametersFactory.CreateTextBackgroundColorParameter(textDrawing);
			yield return _parametersFactory.CreateTextBackgroundOpacity(textDrawing);
			yield return _parametersFactory.CreateHeader(MobileStrings.Border);
			yield return _parametersFactory.CreateTextBorderColorParameter(textDrawing);
			yield return _parametersFactory.CreateTextBorderOpacity(textDrawing);
		}
	}
}
