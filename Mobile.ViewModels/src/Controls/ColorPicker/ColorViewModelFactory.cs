/*
 * Creates ColorViewModel instances, giving each one its color and the IMobileRelayCommandFactory
 * that this factory received in its constructor. It is exported as the IColorViewModelFactory
 * singleton, and each Create call returns a new view model.
 */
using Core.Container.Attributes;
using Core.Tools.System;
using Mobile.ViewModels.Commands;
using InstanceKind = Core.Container.Attributes.InstanceKind;

namespace Mobile.ViewModels.Controls.ColorPicker
{
    [Export(InstanceKind.Singleton, typeof(IColorViewModelFactory))]
    public class ColorViewModelFactory : IColorViewModelFactory
    {
        private readonly IMobileRelayCommandFactory _mobileRelayCommandFactory;

        public ColorViewModelFactory(IMobileRelayCommandFactory mobileRelayCommandFactory)
        {
            _mobileRelayCommandFactory = mobileRelayCommandFactory;
        }
        
        public IColorViewModel Create(in Argb argb)
        {
            return new ColorViewModel(in argb, _mobileRelayCommandFactory);
        }
    }
}
