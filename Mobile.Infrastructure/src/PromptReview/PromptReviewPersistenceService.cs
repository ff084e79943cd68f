/*
 * Exposes the lazily created PromptReviewMemento to the prompt-review code and asks
 * IPersistenceService to save after each change made through its setter or AddRedirectDate.
 */
using System;
using System.Collections.Generic;
using Core.Container.Attributes;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Persistence;
using Mobile.Domain.PromptReview;

namespace Mobile.Infrastructure.PromptReview
{
    [Export(InstanceKind.SingleInstance, typeof(IPromptReviewPersistenceService))]
    public class PromptReviewPersistenceService : IPromptReviewPersistenceService
    {
        private readonly IPersistenceService _persistenceService;
        private readonly Lazy<PromptReviewMemento> _promptReviewMemento;

        public PromptReviewPersistenceService(Lazy<PromptReviewMemento> promptReviewMemento, IPersistenceService persistenceService)
        {
            ThreadAssert.IsMain();
            _promptReviewMemento = promptReviewMemento;
            _persistenceService = persistenceService;
        }

        public DateTime? LastPromptReviewDialogShown
        {
            // The memento is created on first access of any member here, not in the constructor.
            get { return _promptReviewMemento.Value.LastPromptReviewDialogShown; }
            set
            {
                _promptReviewMemento.Value.LastPromptReviewDialogShown = value;
                // A save is requested on every set, including a set to null.
                _persistenceService.SaveAsync();
            }
        }

        /// <summary>
        /// Returns the memento's live list; items added to it directly are not followed by a save,
        /// unlike AddRedirectDate.
        /// </summary>
        public IList<DateTime> RedirectToStoreDates => _promptReviewMemento.Value.RedirectToStoreDates;

        public void AddRedirectDate(DateTime date)
        {
            _promptReviewMemento.Value.RedirectToStoreDates.Add(date);
            _persistenceService.SaveAsync();
        }
    }
}
