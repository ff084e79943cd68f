/*
 * Holds one named color in a thread-safe field and passes each change to the setValue callback
 * given at construction. Writing Argb is therefore how a new color reaches the model. Dispose is
 * virtual so that subclasses can release more.
 */
using System;
using Core.Tools.System;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Threading;

namespace Mobile.ViewModels.Chart.Settings.Parameters
{
    public class ColorParameterViewModel : ViewModel, INamedParameterViewModel
    {
        private readonly IMobileThreadSafeField<Argb> _color;
        private readonly Action<Argb> _setValue;

        public ColorParameterViewModel(string name, Argb argb, Action<Argb> setValue)
        {
            Name = name;
            _setValue = setValue;
            // OnValueChanged is the field's change callback, so it links writes to Argb with
            // setValue.
            _color = MobileThreadSafeFields.CreateMutable(this, argb, OnValueChanged);
        }

        public Argb Argb
        {
            get => _color.Get();
            set => _color.Set(value);
        }
        
        public string Name { get; }

        private void OnValueChanged(Argb argb)
        {
            _setValue(argb);
        }

        public virtual void Dispose()
        {
            _color.Dispose();
        }
    }
}
