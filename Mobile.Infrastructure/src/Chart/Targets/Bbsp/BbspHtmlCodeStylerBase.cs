/*
 * Puts a style header supplied by a subclass in front of HTML, and returns null for null input
 * rather than a bare header.
 */
using Mobile.ViewModels.Chart.Targets.Bbsp;

namespace Mobile.Infrastructure.Chart.Targets.Bbsp
{
    public abstract class BbspHtmlCodeStylerBase : IBbspHtmlCodeStyler
    {
        public string AddStyle(string html)
        {
            if (html == null)
                return null;
            
            return StyleHeader + html;
        }
        protected abstract string StyleHeader { get; }
    }
}
