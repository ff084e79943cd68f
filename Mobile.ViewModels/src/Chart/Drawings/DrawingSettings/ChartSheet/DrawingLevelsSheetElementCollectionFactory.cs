/*
 * Builds one level parameter view model for each level of a drawing that has levels. Create runs a
 * lazy iterator and turns its output into an array, so the view models are built right away and in
 * the same order as the drawing's Levels. Drawings without levels get an empty array.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Mobile.Domain.Drawings;
using Mobile.Domain.Drawings.Levels;
using Mobile.ViewModels.Chart.Settings.Parameters;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet
{
    [Export(InstanceKind.MultipleInstance, "Chart", typeof(IDrawingLevelsSheetElementCollectionFactory))]
    public class DrawingLevelsSheetElementCollectionFactory : IDrawingLevelsSheetElementCollectionFactory
    {
        private readonly IDrawingParameterViewModelFactory _parameterFactory;

        public DrawingLevelsSheetElementCollectionFactory(IDrawingParameterViewModelFactory parameterFactory)
        {
            _parameterFactory = parameterFactory;
        }

        /// <summary>
        /// ToArray runs the iterator to the end, so each call makes new view models; a drawing with
        /// three levels gives an array of three.
        /// </summary>
        public IParameterViewModel[] Create(IMainThreadDrawing drawing)
        {
            return CreateEnumerable(drawing).ToArray();
        }

        private IEnumerable<IParameterViewModel> CreateEnumerable(IMainThreadDrawing drawing)
        {
            // The is-check fails for a null drawing and for any drawing that does not implement
            // IDrawingWithLevels, and yield break then gives an empty sequence instead of an
            // error.
            if (!(drawing is IDrawingWithLevels drawingWithLevels))
                yield break;

            foreach (var level in drawingWithLevels.Levels)
                yield return _parameterFactory.CreateDrawingLevelParameter(level);
        }
    }
}
