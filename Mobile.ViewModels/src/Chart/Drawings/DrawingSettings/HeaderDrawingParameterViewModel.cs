using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings
{
	/// <summary>
	/// A fixed title row between groups of drawing parameters.
	/// </summary>
	public class HeaderDrawingParameterViewModel : ViewModel, IHeaderDrawingParameterViewModel
	{
		public HeaderDrawingParameterViewModel(string name)
		{
			Name = name;
		}

		public string Name { get; }

		public void Dispose()
		{
		}
	}
}
