/*
 * Takes an HTML string and returns it with styling added.
 */
namespace Mobile.ViewModels.Chart.Targets.Bbsp
{
   public interface IBbspHtmlCodeStyler
   {
      string AddStyle(string html);
   }
}
