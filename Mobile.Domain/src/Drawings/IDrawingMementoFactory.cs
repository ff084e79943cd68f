/*
 * Declares a factory that turns a DrawingType into a DrawingMemento. Which memento each drawing
 * type gets is left to the implementation.
 */
using Core.Container.Attributes;
using Core.Tools;
using Core.Tools.Application.Instrumentation.Performance;
using Mobile.Domain.Drawings.Beam;
using Mobile.Domain.Drawings.Ellipse;
using Mobile.Domain.Drawings.EquidistantChannel;
using Mobile.Domain.Drawings.FibonacciArc;
using Mobile.Domain.Drawings.FibonacciArc.Levels;
using Mobile.Domain.Drawings.FibonacciExpansion;
using Mobile.Domain.Drawings.FibonacciExpansion.Levels;
using Mobile.Domain.Drawings.FibonacciFan;
using Mobile.Domain.Drawings.FibonacciFan.Levels;
using Mobile.Domain.Drawings.FibonacciRetracement;
using Mobile.Domain.Drawings.FibonacciRetracement.Levels;
using Mobile.Domain.Drawings.FibonacciTimezones;
using Mobile.Domain.Drawings.FibonacciTimezones.Levels;
using Mobile.Domain.Drawings.Levels;
using Mobile.Domain.Drawings.Pitchfork;
using Mobile.Domain.Drawings.Pitchfork.Levels;
using Mobile.Domain.Drawings.Rectangle;
using Mobile.Domain.Drawings.Text;
using Mobile.Domain.Drawings.Triangle;
using Mobile.Domain.Extensions;
using Mobile.Domain.Persistence.Drawings;
using System;
using System.Linq;

namespace Mobile.Domain.Drawings
{
    public interface IDrawingMementoFactory
    {
        /// <summary>
        /// Takes the kind of drawing and returns its DrawingMemento. Nothing in this interface says
        /// whether the result is new or shared between calls.
        /// </summary>
        DrawingMemento Create(DrawingType drawingType);
    }
}
