using System.Collections.Generic;
using System.Linq;

namespace Mobile.ViewModels.Validation
{
    /// <summary>
    /// A view model whose errors include those of registered child view models. Every message from
    /// every child becomes a general error of this one, next to its own property errors, and
    /// HasErrors is true when its own result has property errors or any child has errors.
    /// Refreshing cascades to each child first, and any child's ErrorsChanged triggers a
    /// recomputation here.
    /// </summary>
    public abstract class ViewModelWithPropagatedValidation : ViewModelWithValidation
    {
        /// <summary>
        /// A set, so adding the same child twice subscribes to its ErrorsChanged only once.
        /// </summary>
        private readonly HashSet<IViewModelWithValidation> _children = new HashSet<IViewModelWithValidation>();

        /// <summary>
        /// With the empty validator this parent has no rules of its own and only relays child
        /// errors.
        /// </summary>
        protected ViewModelWithPropagatedValidation(
            IValidationAdapterFactory validationAdapterFactory)
            : base(EmptyValidator.Instance, validationAdapterFactory, ValidationMode.OnPropertyChanged)
        { }

        protected ViewModelWithPropagatedValidation(
            IAbstractValidator validator, 
            IValidationAdapterFactory validationAdapterFactory, 
            ValidationMode validationMode = ValidationMode.OnPropertyChanged)
            : base(validator, validationAdapterFactory, validationMode)
        { }

        protected override IErrors GetErrors()
        {
            // Children whose Errors is still null are skipped.
            var children = _children
                .Where(c => c.Errors != null)
                .SelectMany(c => c.Errors.GetAllErrors())
                .ToArray();

            var currentMessages = base.GetErrors().PropertyErrors.ToDictionary(kvp=>kvp.Key,kvp=>kvp.Value);

            return new Errors(children, currentMessages);
        }

        protected override void OnRefreshErrorsStart()
        {
            base.OnRefreshErrorsStart();
            // Children refresh before the parent's own errors are recomputed in RefreshErrors, so
            // the parent reads their new results.
            foreach (var child in _children)
            {
                child.RefreshErrors();
            }
        }

        protected override bool CalculateHasErrors()
        {
            if (base.CalculateHasErrors())
            {
                return true;
            }
            // Child errors are checked through HasErrors, because they sit among general errors,
            // which Errors.HasAny ignores.
            return _children.Any(x=>x.HasErrors);
        }

        private void RaiseHasErrorsChanged()
        {
            UpdateErrors();
        }

        protected void AddChildrenForValidation(IViewModelWithValidation childViewModel)
        {
            AddChildForValidation(childViewModel);
            RaiseHasErrorsChanged();
        }

        protected void AddChildrenForValidation(params IViewModelWithValidation[] childViewModels)
        {
            // The cast selects the IEnumerable overload; without it the array would bind to this
            // params overload again and recurse.
            AddChildrenForValidation((IEnumerable<IViewModelWithValidation>)childViewModels);
        }

        protected void AddChildrenForValidation(IEnumerable<IViewModelWithValidation> childViewModels)
        {
            foreach (var viewModelWithValidation in childViewModels)
            {
                AddChildForValidation(viewModelWithValidation);
            }
            RaiseHasErrorsChanged();
        }

        private void AddChildForValidation(IViewModelWithValidation child)
        {
            if (_children.Add(child))
            {
                child.ErrorsChanged += OnChildErrorChanged;
            }
        }

        private void OnChildErrorChanged()
        {
            RaiseHasErrorsChanged();
        }

        protected void RemoveChildrenFromValidation(IViewModelWithValidation childToRemove)
        {
            RemoveChildFromValidation(childToRemove);
            RaiseHasErrorsChanged();
        }

        protected void RemoveChildrenFromValidation(IEnumerable<IViewModelWithValidation> childrenToRemove)
        {
            foreach (var viewModelWithValidation in childrenToRemove)
            {
                RemoveChildFromValidation(viewModelWithValidation);
            }
            RaiseHasErrorsChanged();
        }

        private void RemoveChildFromValidation(IViewModelWithValidation child)
        {
            // For a child never added, removing the absent handler and set entry does nothing.
            child.ErrorsChanged -= OnChildErrorChanged;
            _children.Remove(child);
        }

        public override void Dispose()
        {
            // A copy is passed because removal changes the set being walked.
            RemoveChildrenFromValidation(_children.ToArray());
            base.Dispose();
        }
    }
}
