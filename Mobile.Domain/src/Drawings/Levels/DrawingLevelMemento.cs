/*
 * The stored form of one drawing level, with a mapper that names its five fields. A new memento
 * starts with LineWidth 1, LineDash 0, Percentage 0, not displayed, and a new ColorMemento.
 */
using Mobile.Domain.Persistence;
using Core.Mapper.Configuration;
using Mobile.Domain.Extensions;

namespace Mobile.Domain.Drawings.Levels
{
    /// <summary>
    /// Saved settings of one drawing level.
    /// </summary>
    public class DrawingLevelMemento
    {
        public DrawingLevelMemento()
        {
            Color = new ColorMemento();
            LineWidth = 1;
        }

        public double Percentage { get; set; }
        public bool IsDisplayed { get; set; }
        public int LineDash { get; set; }
        public int LineWidth { get; set; }
        public ColorMemento Color { get; set; }

        /// <summary>
        /// Takes a snapshot of the level's current values, so later edits to the level do not reach
        /// the returned memento.
        /// </summary>
        public static DrawingLevelMemento From(IDrawingLevel level)
        {
            return new DrawingLevelMemento
            {
                Percentage = level.Percentage,
                IsDisplayed = level.IsDisplayed,
                LineDash = level.LineDash,
                LineWidth = level.LineWidth,
                Color = level.Argb.ToColorMemento()
            };
        }
    }

    public class DrawingLevelMementoMap : ClassMap<DrawingLevelMemento>
    {
        public DrawingLevelMementoMap()
        {
            Map("Percentage", m => m.Percentage, (m, value) => m.Percentage = value);
            Map("IsDisplayed", m => m.IsDisplayed, (m, value) => m.IsDisplayed = value);
            Map("LineDash", m => m.LineDash, (m, value) => m.LineDash = value);
            Map("LineWidth", m => m.LineWidth, (m, value) => m.LineWidth = value);
            // Color is mapped as a reference to a nested ColorMemento, while the other four fields
            // are mapped as plain values.
            MapAsReference("Color", m => m.Color, (m, value) => m.Color = value);
        }
    }
}
