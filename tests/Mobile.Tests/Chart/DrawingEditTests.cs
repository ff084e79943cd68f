/*
 * Checks how chart drawings react to drags and selection in screen pixels: the rectangle's frame
 * and its nine dot handles, a three-point trend line, pitchfork and Fibonacci fan geometry, and
 * moves limited to one axis. The rectangle is held as two opposite corners, a and c, so every drag
 * is expressed as new values for a and c. The handle being dragged decides which of their
 * coordinates change. Each test builds its model fresh and asserts exact pixel results.
 */
using Core.Tools.System;
using Mobile.Domain.Chart;
using Mobile.Domain.Drawings.Selection;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Drawings;
using Mobile.Domain.Drawings.Pitchfork;
using Mobile.ViewModels.Chart.Drawings.DrawingModels.FibonacciFan;
using Mobile.ViewModels.Chart.Drawings.DrawingModels.Pitchfork;
using Mobile.ViewModels.Chart.Drawings.DrawingModels.Rectangle;
using Mobile.ViewModels.Chart.Drawings.DrawingModels.TrendLines;
using Mobile.ViewModels.Chart.Drawings.Shapes;
using Mobile.ViewModels.Chart.Panels.Drawings.Rectangle;
using Xunit;

namespace Mobile.Tests.Chart
{
    public class DrawingEditTests
    {
        /// <summary>
        /// The frame and all nine dots start at a, then SetPixelCoordinatesForPoints moves every
        /// handle to its place on the rectangle spanned by a and c.
        /// </summary>
        private static RectangleRenderingModel CreateRectangle(PixelCoordinates a, PixelCoordinates c)
        {
            var kind = ShapeMovingInteractionKind.MoveVerticallyAndHorizontally;
            var model = new RectangleRenderingModel("r1",
                new RectangleFrameShape(a, c, kind, new TappedInRectangleBorderService(), LineParameters.Default),
                new DotShape(a, kind), new DotShape(a, kind), new DotShape(a, kind), new DotShape(a, kind), new DotShape(a, kind),
                new DotShape(a, kind), new DotShape(a, kind), new DotShape(a, kind), new DotShape(a, kind));
            new SetPixelCoordinatesForRectangleShapesService().SetPixelCoordinatesForPoints(model, a, c);
            return model;
        }

        [Fact]
        public void Dragging_a_corner_moves_only_the_coordinates_it_shares_with_a_and_c()
        {
            var model = CreateRectangle(new PixelCoordinates(0, 0), new PixelCoordinates(100, 50));

            // B sits at (A.X, C.Y): dragging it moves A's X and C's Y.
            var (a, c) = new GetPixelCoordinatesForRectangleService().CalculatePixelCoordinates(model, model.BDotShape, new PixelCoordinates(10, 70));

            Assert.Equal(10, a.Value.X);
            Assert.Equal(0, a.Value.Y);
            Assert.Equal(100, c.Value.X);
            Assert.Equal(70, c.Value.Y);
        }

        [Fact]
        public void Dragging_an_edge_midpoint_moves_only_that_edge()
        {
            var model = CreateRectangle(new PixelCoordinates(0, 0), new PixelCoordinates(100, 50));

            // C1 is the middle of the edge x = C.X.
            var (a, c) = new GetPixelCoordinatesForRectangleService().CalculatePixelCoordinates(model, model.C1DotShape, new PixelCoordinates(140, 999));

            // Only c.X follows the drag, to 140; the drag's Y of 999 is ignored and a stays at
            // (0,0).
            Assert.Equal(0, a.Value.X);
            Assert.Equal(0, a.Value.Y);
            Assert.Equal(140, c.Value.X);
            Assert.Equal(50, c.Value.Y);
        }

        [Fact]
        public void Dragging_the_frame_moves_the_whole_rectangle()
        {
            var model = CreateRectangle(new PixelCoordinates(0, 0), new PixelCoordinates(100, 50));

            var (a, c) = new GetPixelCoordinatesForRectangleService().CalculatePixelCoordinates(model, model.RectangleFrameShape, new PixelCoordinates(60, 35));

            // The frame's centre (50,25) goes to the tap at (60,35), and the resulting shift of
            // (10,10) applies to both corners.
            Assert.Equal(10, a.Value.X);
            Assert.Equal(10, a.Value.Y);
            Assert.Equal(110, c.Value.X);
            Assert.Equal(60, c.Value.Y);
        }

        [Fact]
        public void A_shape_of_another_drawing_changes_nothing()
        {
            var model = CreateRectangle(new PixelCoordinates(0, 0), new PixelCoordinates(100, 50));

            var (a, c) = new GetPixelCoordinatesForRectangleService().CalculatePixelCoordinates(model,
                new DotShape(new PixelCoordinates(0, 0), ShapeMovingInteractionKind.MoveVerticallyAndHorizontally), new PixelCoordinates(5, 5));

            // A dot that belongs to no handle of this model matches nothing, so both corners come
            // back null.
            Assert.Null(a);
            Assert.Null(c);
        }

        [Fact]
        public void Selected_shape_converts_both_ways()
        {
            var model = CreateRectangle(new PixelCoordinates(0, 0), new PixelCoordinates(100, 50));
            var service = new SelectedShapeService();

            var selected = service.GetSelectedShape(model, model.D1DotShape);

            // The dot maps to its enum value, and GetSelectedIShape maps that value back to the
            // same instance; a null shape gives SelectedShape.Nothing.
            Assert.Equal(new SelectedRectangle(RectangleSelectedShape.D1), selected);
            Assert.Same(model.D1DotShape, service.GetSelectedIShape(model, selected));
            Assert.Same(model.RectangleFrameShape, service.GetSelectedIShape(model, new SelectedRectangle(RectangleSelectedShape.Frame)));
            Assert.Equal(SelectedShape.Nothing, service.GetSelectedShape(model, null));
        }

        [Fact]
        public void Selecting_marks_exactly_one_shape()
        {
            var model = CreateRectangle(new PixelCoordinates(0, 0), new PixelCoordinates(100, 50));

            model.Select(new SelectedRectangle(RectangleSelectedShape.C));
            // The second Select replaces the first: O becomes selected and C is no longer
            // selected.
            model.Select(new SelectedRectangle(RectangleSelectedShape.O));

            Assert.Same(model.ODotShape, model.SelectedShape);
            Assert.True(model.ODotShape.IsSelected);
            Assert.False(model.CDotShape.IsSelected);
        }

        [Fact]
        public void Dragging_a_line_end_moves_that_end_and_the_middle_marker_follows()
        {
            var strategy = new ThreePointsLineInteractionStrategy(new IsLineTappedService());
            // A line from (0,0) to (100,100), with start, middle and end markers.
            var line = strategy.CreateRenderingModel(new PixelCoordinates(0, 0), new PixelCoordinates(100, 100));

            // Moving the end to (200,0) leaves the start where it is and puts the middle marker on
            // the new midpoint, (100,0).
            strategy.MoveShape(line, line.EndMarkerShape, new PixelCoordinates(200, 0));

            Assert.Equal(0, line.LineShape.StartPixelCoordinates.X);
            Assert.Equal(200, line.LineShape.EndPixelCoordinates.X);
            Assert.Equal(100, line.MiddleMarkerShape.PixelCoordinates.X);
            Assert.Equal(0, line.MiddleMarkerShape.PixelCoordinates.Y);
        }

        [Fact]
        public void Dragging_the_line_or_its_middle_moves_the_whole_line()
        {
            var strategy = new ThreePointsLineInteractionStrategy(new IsLineTappedService());
            var line = strategy.CreateRenderingModel(new PixelCoordinates(0, 0), new PixelCoordinates(100, 100));

            // The middle sits at (50,50), so moving it to (60,50) shifts the whole line by (10,0),
            // giving (10,0) to (110,100).
            strategy.MoveShape(line, line.MiddleMarkerShape, new PixelCoordinates(60, 50));
            // Dragging the line body also brings its midpoint, now (60,50), onto the point, a
            // shift of (0,10) that gives (10,10) to (110,110).
            strategy.MoveShape(line, line.LineShape, new PixelCoordinates(60, 60));

            Assert.Equal(10, line.StartMarkerShape.PixelCoordinates.X);
            Assert.Equal(10, line.StartMarkerShape.PixelCoordinates.Y);
            Assert.Equal(110, line.LineShape.EndPixelCoordinates.X);
            Assert.Equal(110, line.LineShape.EndPixelCoordinates.Y);
        }

        [Fact]
        public void Pitchfork_median_starts_where_its_type_says()
        {
            var calculator = new PitchforkPixelCoordinatesCalculator();
            var a = new PixelCoordinates(0, 100);
            var b = new PixelCoordinates(50, 0);

            // With a at (0,100) and b at (50,0), Andrews starts the median at a itself.
            Assert.Equal(0, calculator.CalculateXCoordinates(PitchforkType.Andrews, a, b).X);
            Assert.Equal(100, calculator.CalculateXCoordinates(PitchforkType.Andrews, a, b).Y);
            // Schiff keeps a's X and takes the Y halfway between a and b: (100 + 0) / 2 = 50.
            var schiff = calculator.CalculateXCoordinates(PitchforkType.Schiff, a, b);
            Assert.Equal(0, schiff.X);
            Assert.Equal(50, schiff.Y);
            // Modified Schiff starts at the midpoint of a and b, (25,50).
            var modified = calculator.CalculateXCoordinates(PitchforkType.ModifiedSchiff, a, b);
            Assert.Equal(25, modified.X);
            Assert.Equal(50, modified.Y);
            // D lies halfway between b and the third point: (50 + 100) / 2 = 75.
            Assert.Equal(75, calculator.CalculateDCoordinates(b, new PixelCoordinates(100, 100)).X);
        }

        [Fact]
        public void Fan_levels_pass_through_the_level_share_back_from_the_end()
        {
            var pivot = new LineShape(new PixelCoordinates(0, 100), new PixelCoordinates(100, 0),
                ShapeMovingInteractionKind.None, new IsLineTappedService(), LineParameters.Default);
            var calculator = new FibonacciFanLevelCoordinatesCalculator();

            // The pivot runs from (0,100) to (100,0); the 0.25 price level starts at the pivot's
            // start and ends at X 100, a quarter of the 100-pixel height back from the end's Y of
            // 0, so at Y 25.
            var (priceStart, priceEnd) = calculator.CalculateForPriceLevel(pivot, 0.25);
            // The time level steps back along X instead: 100 - 0.25 × 100 = 75, at the end's Y of
            // 0.
            var (_, timeEnd) = calculator.CalculateForTimeLevel(pivot, 0.25);

            Assert.Equal(0, priceStart.X);
            Assert.Equal(100, priceEnd.X);
            Assert.Equal(25, priceEnd.Y);
            Assert.Equal(75, timeEnd.X);
            Assert.Equal(0, timeEnd.Y);
        }

        [Fact]
        public void A_dragged_shape_moves_only_along_the_axes_its_kind_allows()
        {
            var strategy = new ShapeMovingStrategy();
            var desired = new PixelCoordinates(30, 40);

            // A vertical mover keeps X at 10 and takes Y 40; a horizontal mover keeps Y at 10 and
            // takes X 30.
            Assert.True(strategy.TryMove(new DotShape(new PixelCoordinates(10, 10), ShapeMovingInteractionKind.MoveVertically), desired, out var vertical));
            Assert.Equal((10d, 40d), (vertical.X, vertical.Y));
            Assert.True(strategy.TryMove(new DotShape(new PixelCoordinates(10, 10), ShapeMovingInteractionKind.MoveHorizontally), desired, out var horizontal));
            Assert.Equal((30d, 10d), (horizontal.X, horizontal.Y));
            // A kind of None refuses the move and returns false.
            Assert.False(strategy.TryMove(new DotShape(new PixelCoordinates(10, 10), ShapeMovingInteractionKind.None), desired, out _));
        }
    }
}
