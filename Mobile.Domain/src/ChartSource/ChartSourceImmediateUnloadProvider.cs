/*
 * Holds one shared flag with change notification: setting UnloadImmediate raises Updated only when
 * the value differs, so repeated assignments of the same value stay silent.
 */
using System;
using Core.Tools.Extensions;

namespace Mobile.Domain.ChartSource
{
    public class ChartSourceImmediateUnloadProvider : IChartSourceImmediateUnloadProvider
    {
        private bool _unloadImmediate;

        public bool UnloadImmediate
        {
            get => _unloadImmediate;
            set
            {
                if (_unloadImmediate == value)
                {
                    return;
                }

                _unloadImmediate = value;
                Updated.Raise();
            }
        }

        public event Action Updated;
    }
}
