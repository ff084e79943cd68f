/*
 * Holds one set of text-drawing defaults, shared by all text drawings rather than kept per type,
 * in a TextDrawingDefaultsMemento. The getters convert stored color mementos back to Argb and
 * return opacity percentages and text size as stored. The monitor calls SaveParameters whenever a
 * text drawing's settings change, replacing all seven values together. Unlike the line provider
 * there are no fallback values, so first use returns whatever the memento already holds.
 */
using Core.Container.Attributes;
using Core.Tools.System;
using Mobile.Domain.Drawings.Text;
using Mobile.Domain.Extensions;

namespace Mobile.Domain.Drawings
{
    [Export(InstanceKind.Transient, typeof(ILastEditedTextDrawingParametersProvider))]
    public class LastEditedTextDrawingParametersProvider : ILastEditedTextDrawingParametersProvider
    {
        private readonly TextDrawingDefaultsMemento _memento;

        public LastEditedTextDrawingParametersProvider(TextDrawingDefaultsMemento memento)
        {
            _memento = memento;
        }

        public Argb GetBorderArgb()
        {
            return _memento.BorderColor.ToArgb();
        }

        public int GetBorderOpacity()
        {
            return _memento.BorderColorOpacityPercent;
        }

        public Argb GetTextArgb()
        {
            return _memento.TextColor.ToArgb();
        }

        public Argb GetBackgroundArgb()
        {
            return _memento.BackgroundColor.ToArgb();
        }

        public int GetTextOpacity()
        {
            return _memento.TextColorOpacityPercent;
        }

        public int GetBackgroundOpacity()
        {
            return _memento.BackgroundColorOpacityPercent;
        }

        public int GetTextSize()
        {
            return _memento.TextSize;
        }

        /// <summary>
        /// Several arguments share a type (three Argb, four int), so callers must keep this order:
        /// border color and opacity, text color and opacity, background color and opacity, then
        /// text size.
        /// </summary>
        public void SaveParameters(Argb borderArgb, int borderColorOpacity, Argb textDrawingTextArgb, int textDrawingTextColorOpacity, Argb textDrawingBackgroundArgb, int textDrawingBackgroundColorOpacity, int textDrawingTextSize)
        {
            _memento.BorderColor = borderArgb.ToColorMemento();
            _memento.BorderColorOpacityPercent = borderColorOpacity;
            _memento.TextSize = textDrawingTextSize;
            _memento.TextColor = textDrawingTextArgb.ToColorMemento();
            _memento.TextColorOpacityPercent = textDrawingTextColorOpacity;
            _memento.BackgroundColor = textDrawingBackgroundArgb.ToColorMemento();
            _memento.BackgroundColorOpacityPercent = textDrawingBackgroundColorOpacity;
        }
    }
}
