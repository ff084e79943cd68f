/*
 * Crosshair state as a bar index, a price and a panel id, with IsActive, Update, Deactivate and an
 * Updated event.
 */
using System;

namespace Mobile.Domain.Chart.Crosshair
{
    public interface ICrosshairModel
    {
        bool IsActive { get; }

        int XIndex { get; }

        double Price { get; }

        string PanelId { get; }

        void Update( int xIndex, double price, string panelId );

        event Action Updated;

        void Deactivate();
    }
}
