/*
 * Persistence contract for review prompting: a settable time when the review dialog last appeared,
 * and a list of store-redirect dates.
 */
using Core.Container.Attributes;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Persistence;
using Mobile.Domain.PromptReview;
using System;
using System.Collections.Generic;

namespace Mobile.Domain.PromptReview
{
    public interface IPromptReviewPersistenceService
    {
        /// <summary>Null until the review dialog was shown once.</summary>
        DateTime? LastPromptReviewDialogShown { get; set; }

        IList<DateTime> RedirectToStoreDates { get; }

        /// <summary>
        /// Appends one date to the list exposed by RedirectToStoreDates.
        /// </summary>
        void AddRedirectDate(DateTime date);

    }
}
