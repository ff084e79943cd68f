/*
 * Holds a data context and the bindings that read from it. Every new context is pushed into each
 * registered binding before DataContextChanged is raised, and bindings stay registered until
 * ClearAllBindings disposes them.
 */
using System;
using System.Collections.Generic;
using Core.Binding.Bindings;

namespace Core.Binding.BindingContext
{
    public class MvxBindingContext : IMvxBindingContext
    {
        private readonly List<IMvxUpdateableBinding> _bindings = new List<IMvxUpdateableBinding>();
        private object _dataContext;

        public MvxBindingContext(object dataContext = null)
        {
            _dataContext = dataContext;
        }

        public event EventHandler DataContextChanged;

        public object DataContext
        {
            get { return _dataContext; }
            set
            {
                // Assigning the same object again does nothing: no binding is refreshed and no
                // event is raised.
                if (ReferenceEquals(_dataContext, value))
                {
                    return;
                }

                _dataContext = value;
                // A copy is walked, so a binding that registers or clears bindings while taking
                // the new context does not break the loop.
                foreach (var binding in _bindings.ToArray())
                {
                    binding.DataContext = value;
                }

                OnDataContextChanged();
            }
        }

        /// <summary>
        /// The binding starts at once with the current data context.
        /// </summary>
        public void RegisterBinding(IMvxUpdateableBinding binding)
        {
            _bindings.Add(binding);
            binding.DataContext = _dataContext;
        }

        public void ClearAllBindings()
        {
            // The list is emptied before disposal, so a binding being disposed sees no registered
            // bindings; the data context itself is kept.
            var bindings = _bindings.ToArray();
            _bindings.Clear();
            foreach (var binding in bindings)
            {
                binding.Dispose();
            }
        }

        protected virtual void OnDataContextChanged()
        {
            DataContextChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
