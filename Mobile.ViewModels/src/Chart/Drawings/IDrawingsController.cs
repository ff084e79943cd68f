/*
 * Contract that only requires IDisposable and declares no members.
 */
using System;

namespace Mobile.ViewModels.Chart.Drawings
{
    public interface IDrawingsController : IDisposable
    {
    }
}
