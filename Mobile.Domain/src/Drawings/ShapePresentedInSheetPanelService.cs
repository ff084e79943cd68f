/*
 * Checks whether a drawing's current selection names a part that the sheet panel presents, and if
 * it does not, replaces the selection with a default part for that kind of drawing.
 * SetDefaultShapeIfNeeded is the only public entry. It first pattern-matches on the selected
 * shape's type and value, then on the drawing's interface type to build the default, and hands the
 * result to SetSelectedShapeFromMainThread. The class is exported under the
 * IShapePresentedInSheetPanelService contract.
 */
using System;
using Core.Container.Attributes;
using Mobile.Domain.Drawings.Beam;
using Mobile.Domain.Drawings.Ellipse;
using Mobile.Domain.Drawings.EquidistantChannel;
using Mobile.Domain.Drawings.FibonacciArc;
using Mobile.Domain.Drawings.FibonacciExpansion;
using Mobile.Domain.Drawings.FibonacciFan;
using Mobile.Domain.Drawings.FibonacciRetracement;
using Mobile.Domain.Drawings.FibonacciTimezones;
using Mobile.Domain.Drawings.HorizontalLine;
using Mobile.Domain.Drawings.Pitchfork;
using Mobile.Domain.Drawings.Rectangle;
using Mobile.Domain.Drawings.Selection;
using Mobile.Domain.Drawings.Text;
using Mobile.Domain.Drawings.Triangle;
using Mobile.Domain.Drawings.VerticalLine;

namespace Mobile.Domain.Drawings
{
	[Export(instanceKind: InstanceKind.Auto, contractTypes: new[] {typeof(IShapePresentedInSheetPanelService)})]
	public sealed class ShapePresentedInSheetPanelService : IShapePresentedInSheetPanelService
	{
		// Every default built in SetDefaultShape passes IsShapePresentedInSheetPanel. For example,
		// a beam gets Start, and Start is one of the accepted beam values. So once the default is
		// stored, a second call leaves the selection alone.
		public void SetDefaultShapeIfNeeded(IMainThreadDrawing mainThreadDrawing)
		{
			if (!IsShapePresentedInSheetPanel(mainThreadDrawing))
				SetDefaultShape(mainThreadDrawing);
		}

		// Returns true only for the part values listed for each selection type. Nothing and any
		// unlisted selection type return false, so they get a default. Retracement, arc, timezones
		// and fan reuse BeamSelectedShape values. Text and rectangle share RectangleSelectedShape
		// A and C, while the ellipse accepts A1 to D1.
		private static bool IsShapePresentedInSheetPanel(IMainThreadDrawing mainThreadDrawing)
		{
			switch (mainThreadDrawing.SelectedShape)
			{
				case Nothing _:
					return false;
				case SelectedBeam beam:
					return beam.Value == BeamSelectedShape.Start || beam.Value == BeamSelectedShape.End;
				case SelectedEquidistantPriceChannel channel:
					return channel.Value == EquidistantPriceChannelSelectedShape.Start || channel.Value == EquidistantPriceChannelSelectedShape.AdditionalMiddle || channel.Value == EquidistantPriceChannelSelectedShape.End;
				case SelectedFibonacciRetracement retracement:
					return retracement.Value == BeamSelectedShape.Start || retracement.Value == BeamSelectedShape.End;
				case SelectedFibonacciExpansion expansion:
					return expansion.Value == FibonacciExpansionSelectedShape.A || expansion.Value == FibonacciExpansionSelectedShape.B || expansion.Value == FibonacciExpansionSelectedShape.C;
				// Horizontal and vertical line selections carry no part value, so any such
				// selection counts as presented.
				case SelectedHorizontalLine _:
					return true;
				case SelectedText text:
					return text.Value == RectangleSelectedShape.A || text.Value == RectangleSelectedShape.C;
				case SelectedRectangle rect:
					return rect.Value == RectangleSelectedShape.A || rect.Value == RectangleSelectedShape.C;
				case SelectedEllipse ellipse:
					return ellipse.Value == RectangleSelectedShape.A1 || ellipse.Value == RectangleSelectedShape.B1 || ellipse.Value == RectangleSelectedShape.C1 || ellipse.Value == RectangleSelectedShape.D1;
				case SelectedTriangle triangle:
					return triangle.Value == TriangleSelectedShape.A || triangle.Value == TriangleSelectedShape.B || triangle.Value == TriangleSelectedShape.C;
				case SelectedPitchfork pitchfork:
					return pitchfork.Value == PitchforkSelectedShape.A || pitchfork.Value == PitchforkSelectedShape.B || pitchfork.Value == PitchforkSelectedShape.C;
				case SelectedVerticalLine _:
					return true;
				case SelectedFibonacciArc arc:
					return arc.Value == BeamSelectedShape.Start || arc.Value == BeamSelectedShape.End;
				case SelectedFibonacciTimezones timezones:
					return timezones.Value == BeamSelectedShape.Start || timezones.Value == BeamSelectedShape.End;
				case SelectedFibonacciFan fan:
					return fan.Value == BeamSelectedShape.Start || fan.Value == BeamSelectedShape.End;
				default:
					return false;
			}
		}

		// Picks the first part for each drawing interface. Cases are tried in order and the first
		// match wins, so if a drawing implemented two of these interfaces, the earlier case would
		// decide. For example, text is tested before rectangle.
		private static void SetDefaultShape(IMainThreadDrawing mainThreadDrawing)
		{
			SelectedShape defaultSelectedShape;
			switch (mainThreadDrawing)
			{
				case IMainThreadBeam _:
					defaultSelectedShape = new SelectedBeam(BeamSelectedShape.Start);
					break;
				case IMainThreadEquidistantPriceChannel _:
					defaultSelectedShape = new SelectedEquidistantPriceChannel(EquidistantPriceChannelSelectedShape.Start);
					break;
				case IMainThreadText _:
					defaultSelectedShape = new SelectedText(RectangleSelectedShape.A);
					break;
				case IMainThreadEllipse _:
					defaultSelectedShape = new SelectedEllipse(RectangleSelectedShape.A1);
					break;
				case IMainThreadRectangle _:
					defaultSelectedShape = new SelectedRectangle(RectangleSelectedShape.A);
					break;
				case IMainThreadFibonacciRetracement _:
					defaultSelectedShape = new SelectedFibonacciRetracement(BeamSelectedShape.Start);
					break;
				case IMainThreadFibonacciExpansion _:
					defaultSelectedShape = new SelectedFibonacciExpansion(FibonacciExpansionSelectedShape.A);
					break;
				case IHorizontalLine _:
					defaultSelectedShape = new SelectedHorizontalLine();
					break;
				case IVerticalLine _:
					defaultSelectedShape = new SelectedVerticalLine();
					break;
				case IMainThreadTriangle _:
					defaultSelectedShape = new SelectedTriangle(TriangleSelectedShape.A);
					break;
				case IMainThreadPitchfork _:
					defaultSelectedShape = new SelectedPitchfork(PitchforkSelectedShape.A);
					break;
				case IMainThreadFibonacciArc _:
					defaultSelectedShape = new SelectedFibonacciArc(BeamSelectedShape.Start);
					break;
				case IMainThreadFibonacciTimezones _:
					defaultSelectedShape = new SelectedFibonacciTimezones(BeamSelectedShape.Start);
					break;
				case IMainThreadFibonacciFan _:
					defaultSelectedShape = new SelectedFibonacciFan(BeamSelectedShape.Start);
					break;
				// A drawing kind with no case here has no default and throws out of
				// SetDefaultShapeIfNeeded.
				default:
					throw new InvalidOperationException();
			}

			mainThreadDrawing.SetSelectedShapeFromMainThread(defaultSelectedShape);
		}
	}
}
