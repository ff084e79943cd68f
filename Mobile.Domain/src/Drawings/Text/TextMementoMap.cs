/*
 * Declares the ClassMap for TextMemento, pairing a getter with a setter for each saved field. The
 * single anchor point is split into price and time entries. The three colour references (Color,
 * TextColor, BackgroundColor) go through MapAsReference, and every other field uses plain Map.
 */
using Core.Mapper.Configuration;
using Mobile.Domain.Persistence;
using Mobile.Domain.Persistence.Drawings;


namespace Mobile.Domain.Drawings.Text
{
    public class TextMementoMap : ClassMap<TextMemento>
    {
        public TextMementoMap()
        {
            Map(m => m.InstanceId, (m, value) => m.InstanceId = value);
            Map(m => m.SymbolName, (m, value) => m.SymbolName = value);

            // These setters assign into the existing TopLeftPointMemento. They would throw if that
            // point were null, which the memento's initializer prevents.
            Map(m => m.TopLeftPointMemento.Price, (m, value) => m.TopLeftPointMemento.Price = value);
            Map(m => m.TopLeftPointMemento.DateTime, (m, value) => m.TopLeftPointMemento.DateTime = value);
            Map(m => m.WidthInDp, (m, value) => m.WidthInDp = value);
            Map(m => m.HeightInDp, (m, value) => m.HeightInDp = value);
            Map(m => m.Text, (m, value) => m.Text = value);
            Map(m => m.TextSize, (m, value) => m.TextSize = value);
            MapAsReference(m => m.Color, (m, value) => m.Color = value);
            Map(m => m.IsBold, (m, value) => m.IsBold = value);
            Map(m => m.IsItalic, (m, value) => m.IsItalic = value);
            // Three opacity values are mapped separately: the inherited OpacityPercent plus the
            // text and background percentages, whose constructor defaults are 100, 100 and 42.
            Map(m => m.OpacityPercent, (m, value) => m.OpacityPercent = value);
            Map(m => m.TextColorOpacityPercent, (m, value) => m.TextColorOpacityPercent = value);
            Map(m => m.BackgroundColorOpacityPercent, (m, value) => m.BackgroundColorOpacityPercent = value);
            Map(m => m.LineDash, (m, value) => m.LineDash = value);
            Map(m => m.LineWidth, (m, value) => m.LineWidth = value);
            Map(m => m.IsLocked, (m, value) => m.IsLocked = value);
            // These setters may replace the ColorMemento instances that the TextMemento
            // constructor creates.
            MapAsReference(m => m.TextColor, (m, value) => m.TextColor = value);
            MapAsReference(m => m.BackgroundColor, (m, value) => m.BackgroundColor = value);
        }
    }
}
