/*
 * Exposes the viewport's current X index as StartIndex and raises StartIndexChanged only when that
 * value actually changes. It subscribes to the viewport's Changed event on construction and
 * unsubscribes in Dispose.
 */
using System;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Core.Tools.Threading.Asserts;
using Mobile.ViewModels.Chart.Context.ViewPort;

namespace Mobile.ViewModels.Chart.LazyLoading
{
    [Export(kind: InstanceKind.InstancePerCall, contract: "Chart", contractTypes: typeof(IMobileViewPortForExtraDownloaderAdapter))]
    public class MobileViewPortForExtraDownloaderAdapter : IMobileViewPortForExtraDownloaderAdapter
    {
        private readonly IViewPort _viewPort;
        private int? _startIndex;

        public MobileViewPortForExtraDownloaderAdapter(IViewPort viewPort)
        {
            _viewPort = viewPort;
            _viewPort.Changed += OnViewPortChanged;
        }

        public int? StartIndex
        {
            get => _startIndex;
            private set
            {
                // The setter asserts that it runs on the UI thread, so viewport Changed events
                // arriving on any other thread trip this assert.
                ThreadAssert.IsUI();
                // Equal values, including null to null, raise nothing, so viewport changes that
                // leave the index as it was stay silent.
                if (_startIndex == value)
                    return;

                _startIndex = value;
                StartIndexChanged.Raise();
            }
        }

        public event Action StartIndexChanged;

        private void OnViewPortChanged(ViewPortFields viewPortFields)
        {
            StartIndex = _viewPort.XCoordinate.Index;
        }

        public void Dispose()
        {
            _viewPort.Changed -= OnViewPortChanged;
        }
    }
}
