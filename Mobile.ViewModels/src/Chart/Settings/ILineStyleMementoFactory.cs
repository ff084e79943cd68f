/*
 * Produces copies of a line style memento, either unchanged or with one of color, dash or width
 * replaced.
 */
using Core.Tools.System;

namespace Mobile.ViewModels.Chart.Settings
{
    public interface ILineStyleMementoFactory
    {
        LineStyleMemento Copy(LineStyleMemento memento);
        LineStyleMemento CopyWithNewColor(LineStyleMemento memento, Argb argb);
        LineStyleMemento CopyWithNewLineDash(LineStyleMemento memento, int lineDash);
        LineStyleMemento CopyWithNewLineWidth(LineStyleMemento memento, int lineWidth);
    }
}
