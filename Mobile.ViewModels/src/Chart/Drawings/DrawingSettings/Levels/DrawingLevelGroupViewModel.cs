/*
 * Holds a fixed header string for a group of drawing levels; it subscribes to nothing, so its
 * Dispose has no work to do.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings.Levels
{
	[Export(typeof(IDrawingLevelGroupViewModel), InstanceKind.External)]
	public class DrawingLevelGroupViewModel : ViewModel, IDrawingLevelGroupViewModel
	{
		public DrawingLevelGroupViewModel(string header)
		{
			Header = header;
		}

		public string Header { get; }

		public void Dispose()
		{
		}
	}
}
