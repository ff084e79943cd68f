/*
 * Checks when a tap, with a tolerance in pixels, hits a line segment, a line extended past its
 * points, or a ray.
 */
using Mobile.Domain.Chart;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Drawings.Shapes;
using Xunit;

namespace Mobile.Tests.Chart
{
    public class DrawingHitTests
    {
        /// <summary>
        /// Every line here runs along y = x from (100,100) to (200,200); the flags choose which
        /// ends continue past the points.
        /// </summary>
        private static LineShape Line(bool extendLeft, bool extendRight)
        {
            return new LineShape(new PixelCoordinates(100, 100), new PixelCoordinates(200, 200),
                ShapeMovingInteractionKind.MoveVerticallyAndHorizontally, new IsLineTappedService(), LineParameters.Default,
                extendLeft, extendRight);
        }

        [Fact]
        public void A_tap_near_the_segment_hits_it_and_a_tap_away_misses()
        {
            var line = Line(false, false);

            // The tap at (150,155) lies 5/√2 ≈ 3.5 pixels from the line, within 10, while
            // (150,180) lies 30/√2 ≈ 21 pixels away.
            Assert.True(line.IsTapped(new PixelCoordinates(150, 155), 10));
            Assert.False(line.IsTapped(new PixelCoordinates(150, 180), 10));
        }

        [Fact]
        public void The_segment_ends_at_its_points_unless_extended()
        {
            var beyondRight = new PixelCoordinates(300, 300);
            var beyondLeft = new PixelCoordinates(0, 0);

            // (300,300) lies on the line but past (200,200), so only a right extension reaches it,
            // just as (0,0) needs a left one.
            Assert.False(Line(false, false).IsTapped(beyondRight, 10));
            Assert.True(Line(false, true).IsTapped(beyondRight, 10));
            Assert.False(Line(false, true).IsTapped(beyondLeft, 10));
            Assert.True(Line(true, false).IsTapped(beyondLeft, 10));
        }

        [Fact]
        public void Extension_follows_screen_left_and_right_whichever_point_comes_first()
        {
            var reversed = new LineShape(new PixelCoordinates(200, 200), new PixelCoordinates(100, 100),
                ShapeMovingInteractionKind.MoveVerticallyAndHorizontally, new IsLineTappedService(), LineParameters.Default, false, true);

            // Right means larger screen X even when the points are given in reverse order, so
            // extendRight still reaches (300,300).
            Assert.True(reversed.IsTapped(new PixelCoordinates(300, 300), 10));
            Assert.False(reversed.IsTapped(new PixelCoordinates(0, 0), 10));
        }

        [Fact]
        public void A_ray_is_hit_ahead_of_its_start_only()
        {
            var service = new IsRayTappedService();
            var direction = new DirectionVector(new PixelCoordinates(0, 0), new PixelCoordinates(1, 0));

            // A ray from (0,0) along +X: (1000,5) lies 5 pixels off it, ahead of the start, while
            // (-50,0) lies on the line but behind the start.
            Assert.True(service.IsTapped(new PixelCoordinates(1000, 5), 10, new PixelCoordinates(0, 0), direction));
            Assert.False(service.IsTapped(new PixelCoordinates(-50, 0), 10, new PixelCoordinates(0, 0), direction));
        }
    }
}
