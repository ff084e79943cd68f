/*
 * Declares a monitor of last-edited drawing parameters whose only member is Dispose.
 */
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.Drawings.Text;
using Mobile.Domain.Repositories.Collections;
using System;
using System.Collections.Generic;

namespace Mobile.Domain.Drawings
{
    public interface ILastEditedDrawingParametersMonitor
    {
        void Dispose();
    }
}
