using Core.Mapper.Configuration;
using Mobile.Domain.Persistence;

namespace Mobile.Domain.Drawings.Text
{
    /// <summary>
    /// The text drawing style the user set last, used for new text drawings.
    /// </summary>
    public class TextDrawingDefaultsMemento : IRootMemento, IStorableMemento
    {
        public TextDrawingDefaultsMemento()
        {
            BorderColor = new ColorMemento();
            TextColor = new ColorMemento();
            BackgroundColor = new ColorMemento();
            BorderColorOpacityPercent = 100;
            TextColorOpacityPercent = 100;
            BackgroundColorOpacityPercent = 42;
            TextSize = 14;
        }

        public ColorMemento BorderColor { get; set; }
        public int BorderColorOpacityPercent { get; set; }
        public ColorMemento TextColor { get; set; }
        public int TextColorOpacityPercent { get; set; }
        public ColorMemento BackgroundColor { get; set; }
        public int BackgroundColorOpacityPercent { get; set; }
        public int TextSize { get; set; }
    }

    public class TextDrawingDefaultsMementoMap : ClassMap<TextDrawingDefaultsMemento>
    {
        public TextDrawingDefaultsMementoMap()
        {
            MapAsReference("BorderColor", m => m.BorderColor, (m, value) => m.BorderColor = value);
            Map("BorderColorOpacityPercent", m => m.BorderColorOpacityPercent, (m, value) => m.BorderColorOpacityPercent = value);
            MapAsReference("TextColor", m => m.TextColor, (m, value) => m.TextColor = value);
            Map("TextColorOpacityPercent", m => m.TextColorOpacityPercent, (m, value) => m.TextColorOpacityPercent = value);
            MapAsReference("BackgroundColor", m => m.BackgroundColor, (m, value) => m.BackgroundColor = value);
            Map("BackgroundColorOpacityPercent", m => m.BackgroundColorOpacityPercent, (m, value) => m.BackgroundColorOpacityPercent = value);
            Map("TextSize", m => m.TextSize, (m, value) => m.TextSize = value);
        }
    }
}
