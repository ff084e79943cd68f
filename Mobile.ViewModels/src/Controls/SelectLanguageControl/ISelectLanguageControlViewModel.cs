/*
 * View model of the language selector; it adds only disposal.
 */
using System;

namespace Mobile.ViewModels.Controls.SelectLanguageControl
{
    public interface ISelectLanguageControlViewModel : IDisposable
    {
    }
}
