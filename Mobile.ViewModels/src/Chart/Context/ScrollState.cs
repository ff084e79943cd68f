/*
 * Records which panel context is currently scrolling. Null means none, and reassigning the same
 * reference returns early.
 */
namespace Mobile.ViewModels.Chart.Context
{
    public class ScrollState
    {
        private IPanelContext _scrollingPanelContext;

        public IPanelContext ScrollingPanelContext
        {
            get { return _scrollingPanelContext; }
            set
            {
                if (ReferenceEquals(_scrollingPanelContext, value))
                {
                    return;
                }
                
                _scrollingPanelContext = value;
            }
        }
    }
}
