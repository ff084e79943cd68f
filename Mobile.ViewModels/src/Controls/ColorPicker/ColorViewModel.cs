/*
 * A bindable palette swatch that keeps its Argb color and a selection flag in mobile thread-safe
 * fields, and raises WasSelected when the flag turns true. SelectCommand only sets the flag. The
 * event comes from the field's change callback, so assigning IsSelected directly notifies
 * listeners the same way the command does.
 */
using System;
using System.ComponentModel;
using Core.Binding.Core;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Core.Tools.System;
using InstanceKind = Core.Container.Attributes.InstanceKind;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Instrumentation.Threading;

namespace Mobile.ViewModels.Controls.ColorPicker
{
    public class ColorViewModel : ViewModel, IColorViewModel, INotifyPropertyChanged, IDisposable
    {
        private readonly IMobileThreadSafeField<Argb> _color;
        private readonly IMobileThreadSafeField<bool> _isSelected;

        public ColorViewModel(in Argb argb, IMobileRelayCommandFactory mobileRelayCommandFactory)
        {
            _color = MobileThreadSafeFields.CreateMutable(this, argb);
            _isSelected = MobileThreadSafeFields.CreateMutable(this, false, OnIsSelectedChanged);
            Argb = argb;
            SelectCommand = mobileRelayCommandFactory.Create(Select);
        }

        public Argb Argb
        {
            get => _color.Get();
            set => _color.Set(value);
        }

        public IMobileCommand SelectCommand { get; }
        public bool IsSelected {
            get => _isSelected.Get();
            set => _isSelected.Set(value);
        }
        public event Action<IColorViewModel> WasSelected;

        /// <summary>
        /// Only a true value raises WasSelected. Clearing the flag raises nothing, so deselecting a
        /// swatch never reports a selection.
        /// </summary>
        private void OnIsSelectedChanged(bool latestValue)
        {
            if (latestValue)
            {
                WasSelected.Raise(this);
            }
        }

        private void Select()
        {
            IsSelected = true;
        }

        /// <summary>
        /// Disposes the command first, then both fields; WasSelected subscribers are not removed.
        /// </summary>
        public void Dispose()
        {
            SelectCommand.Dispose();
            _color.Dispose();
            _isSelected.Dispose();
        }
    }
}
