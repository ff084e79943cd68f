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
        IList<DateTime> RedirectToStoreDates { get; }

        void AddRedirectDate(DateTime date);

    }
}
