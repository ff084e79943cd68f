/*
 * Tracks where a chart crosshair sits (bar index, price, panel) and whether it is shown, raising
 * Updated on each change.
 */
using System;

namespace Mobile.Domain.Chart.Crosshair
{
    public sealed class CrosshairModel : ICrosshairModel
    {
        public bool IsActive { get; private set; }

        public int XIndex { get; private set; }

        public double Price { get; private set; }

        public string PanelId { get; private set; }

        public event Action Updated;

        /// <summary>
        /// Always raises Updated, even for an unchanged position, and activates the crosshair.
        /// </summary>
        public void Update( int xIndex, double price, string panelId )
        {
            XIndex = xIndex;
            Price = price;
            PanelId = panelId;
            IsActive = true;
            Updated?.Invoke();
        }

        public void Deactivate()
        {
            // Already inactive: return without raising Updated, so repeated calls stay silent.
            if (!IsActive)
                return;

            IsActive = false;
            Updated?.Invoke();
        }
    }
}
