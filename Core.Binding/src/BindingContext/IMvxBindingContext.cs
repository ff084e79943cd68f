using System;
using Core.Binding.Bindings;

namespace Core.Binding.BindingContext
{
    /// <summary>
    /// The data context of a view and the bindings that read from it.
    /// </summary>
    public interface IMvxBindingContext
    {
        event EventHandler DataContextChanged;

        /// <summary>
        /// Setting it points every registered binding at the new source.
        /// </summary>
        object DataContext { get; set; }

        void RegisterBinding(IMvxUpdateableBinding binding);

        void ClearAllBindings();
    }
}
