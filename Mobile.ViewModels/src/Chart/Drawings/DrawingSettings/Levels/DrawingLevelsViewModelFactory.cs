/*
 * Builds the rows for a drawing's level list. A drawing with levels gives one row per level. A
 * Fibonacci fan gives price and time levels, each group led by a header row. Any other drawing
 * gives no rows. Level rows come from the extended level view model factory and header rows from
 * the group factory, which is given the localized group title.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.Drawings;
using Mobile.Domain.Drawings.FibonacciFan;
using Mobile.Domain.Drawings.Levels;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings.Levels
{
    [Export(InstanceKind.MultipleInstance, typeof(IDrawingLevelsViewModelFactory))]
    public class DrawingLevelsViewModelFactory : IDrawingLevelsViewModelFactory
    {
        private readonly IFactory<string, IDrawingLevelGroupViewModel> _drawingLevelGroupViewModelFactory;
        private readonly IFactory<IDrawingLevel, IExtendedDrawingLevelViewModel> _extendedDrawingLevelViewModelFactory;

        public DrawingLevelsViewModelFactory(
            IFactory<string, IDrawingLevelGroupViewModel> drawingLevelGroupViewModelFactory,
            IFactory<IDrawingLevel, IExtendedDrawingLevelViewModel> extendedDrawingLevelViewModelFactory)
        {
            _drawingLevelGroupViewModelFactory = drawingLevelGroupViewModelFactory;
            _extendedDrawingLevelViewModelFactory = extendedDrawingLevelViewModelFactory;
        }

        /// <summary>
        /// The IDrawingWithLevels check comes first, so a fan that also implements it gets a flat
        /// list with no group headers. A null drawing fails both casts and gets the empty array.
        /// </summary>
        public IEnumerable<IDrawingLevelViewModel> CreateLevels(IMainThreadDrawing drawing)
        {
            var drawingWithLevels = drawing as IDrawingWithLevels;
            if (drawingWithLevels != null)
                return CreateLevelsForDrawingWithLevels(drawingWithLevels);

            var fibonacciFan = drawing as IMainThreadFibonacciFan;
            if (fibonacciFan != null)
                return CreateLevelsForFibonacciFan(fibonacciFan);

            return Array.Empty<IDrawingLevelViewModel>();
        }

        /// <summary>
        /// Select is lazy, so each enumeration of the result calls the factory again and makes new
        /// view models; callers should enumerate it only once.
        /// </summary>
        private IEnumerable<IExtendedDrawingLevelViewModel> CreateLevelsForDrawingWithLevels(IDrawingWithLevels drawingWithLevels)
        {
            return drawingWithLevels.Levels.Select(level => _extendedDrawingLevelViewModelFactory.Create(level));
        }

        /// <summary>
        /// A fan with two price levels and no time levels gives three rows: the PriceLevels header
        /// and then the two levels. If both groups are empty, the list is empty.
        /// </summary>
        private IEnumerable<IDrawingLevelViewModel> CreateLevelsForFibonacciFan(IMainThreadFibonacciFan fibonacciFan)
        {
            var priceLevels = fibonacciFan.PriceLevels;
            var timeLevels = fibonacciFan.TimeLevels;

            var levels = new List<IDrawingLevelViewModel>();

            // A group with no levels gets no header, so an empty group never shows a lone title.
            if (priceLevels.IsNotEmpty())
            {
                levels.Add(_drawingLevelGroupViewModelFactory.Create(MobileStrings.PriceLevels));
                levels.AddRange(priceLevels.Select(level => _extendedDrawingLevelViewModelFactory.Create(level)));
            }

            if (timeLevels.IsNotEmpty())
            {
                levels.Add(_drawingLevelGroupViewModelFactory.Create(MobileStrings.TimeLevels));
                levels.AddRange(timeLevels.Select(level => _extendedDrawingLevelViewModelFactory.Create(level)));
            }

            // AddRange has already run the Select calls, so unlike the plain case this list is
            // fully built and can be enumerated more than once.
            return levels;
        }
    }
}
