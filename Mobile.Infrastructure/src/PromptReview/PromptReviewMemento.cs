/*
 * Persisted prompt-review state: when the dialog last showed, null if never, and the store
 * redirect dates, starting as an empty list.
 */
using System;
using System.Collections.Generic;
using Mobile.Domain.Persistence;

namespace Mobile.Infrastructure.PromptReview
{
    public class PromptReviewMemento : IRootMemento, IStorableMemento
    {
        public DateTime? LastPromptReviewDialogShown { get; set; }
        public List<DateTime> RedirectToStoreDates { get; set; } = new List<DateTime>();
    }
}
