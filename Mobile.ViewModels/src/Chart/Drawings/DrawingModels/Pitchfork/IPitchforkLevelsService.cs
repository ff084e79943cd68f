/*
 * Declares level operations on a pitchfork rendering model: updating it from a UI-thread pitchfork
 * source, and adjusting the levels it already holds.
 */
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.Pitchfork
{
	public interface IPitchforkLevelsService
	{
		void UpdateRenderingModel(IPitchforkRenderingModel pitchforkRenderingModel, 
			IUIThreadPitchfork sourceDrawing);
		void AdjustLevels(IPitchforkRenderingModel pitchforkRenderingModel);
	}
}
