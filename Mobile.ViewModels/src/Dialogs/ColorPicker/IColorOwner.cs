/*
 * Receives a color in Argb form from the color selection services.
 */
using Core.Tools.System;

namespace Mobile.ViewModels.Dialogs.ColorPicker
{
	public interface IColorOwner
    {
	    void SetColorThreadSafe(Argb argb);
    }
}
