/*
 * Shows a single-choice dialog listing every drawing type from DrawingFactory. It preselects the
 * first type, labels each with its display name and returns the dialog's result task.
 */
using System.Linq;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Mobile.Domain.Drawings;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Chart.Drawings;
using Mobile.ViewModels.Services.Dialogs;

namespace Mobile.ViewModels.Dialogs.SelectDrawingTypeDialog
{
    [Export(typeof(ISelectDrawingTypeDialogService), InstanceKind.SingleInstance)]
    public class SelectDrawingTypeDialogService : ISelectDrawingTypeDialogService
    {
        private readonly IDialogService _dialogService;

        public SelectDrawingTypeDialogService(IDialogService dialogService)
        {
            _dialogService = dialogService;
        }

        public Task<DialogResult<DrawingType>> Show()
        {
            var items = DrawingFactory.DrawingTypes;
            // First throws InvalidOperationException if DrawingTypes is empty.
            return _dialogService.ShowSingleChoiceItemsDialogAsync(MobileStrings.AddDrawing, items, items.First(),
                drawingType => drawingType.ToDisplayName());
        }
    }
}
