/*
 * Tells the mapper how to read and write both PromptReviewMemento properties, each under a string
 * key equal to its property name, through a getter and setter pair.
 */
using Core.Mapper.Configuration;

namespace Mobile.Infrastructure.PromptReview
{
    public class PromptReviewMementoMap : ClassMap<PromptReviewMemento>
    {
        public PromptReviewMementoMap()
        {
            Map(
                "LastPromptReviewDialogShown",
                m => m.LastPromptReviewDialogShown,
                (m, v) => m.LastPromptReviewDialogShown = v);
            
            Map(
                "RedirectToStoreDates",
                m => m.RedirectToStoreDates,
                (m, v) => m.RedirectToStoreDates = v);
        }
    }
}
