/*
 * Remembers the style last applied to any drawing in the main-thread repository. On construction
 * it subscribes to the repository's add and remove events and hooks SettingsChanged on every
 * drawing already present. From then on, added drawings are hooked and removed ones unhooked. When
 * a hooked drawing raises SettingsChanged, a text drawing's border, text and background colors,
 * their opacities and its text size go to the text provider. Any other drawing with lines saves
 * its type, color, width, dash and opacity to the line provider, and the rest are ignored. Dispose
 * removes the collection handlers and unhooks the drawings still present.
 */
using System;
using System.Collections.Generic;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.Drawings.Text;
using Mobile.Domain.Repositories.Collections;

namespace Mobile.Domain.Drawings
{
    /// <summary>
    /// Registered as a singleton, so one instance keeps these subscriptions for the container's
    /// lifetime until Dispose detaches them.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(ILastEditedDrawingParametersMonitor))]
    public class LastEditedDrawingParametersMonitor : ILastEditedDrawingParametersMonitor, IDisposable
    {
        private readonly IMainThreadDrawingRepository _drawingRepository;
        private readonly ILastEditedDrawingParametersProvider _lastEditedDrawingParametersProvider;
        private readonly ILastEditedTextDrawingParametersProvider _lastEditedTextDrawingParametersProvider;

        public LastEditedDrawingParametersMonitor(IMainThreadDrawingRepository drawingRepository,
            ILastEditedDrawingParametersProvider lastEditedDrawingParametersProvider,
            ILastEditedTextDrawingParametersProvider lastEditedTextDrawingParametersProvider)
        {
            _drawingRepository = drawingRepository;
            _lastEditedDrawingParametersProvider = lastEditedDrawingParametersProvider;
            _lastEditedTextDrawingParametersProvider = lastEditedTextDrawingParametersProvider;

            // The collection events only report changes made after this point, so the ForEach
            // below is what covers drawings that were already in the repository.
            _drawingRepository.Items.ItemsAdded += OnDrawingsAdded;
            _drawingRepository.Items.ItemsRemoved += OnDrawingsRemoved;

            _drawingRepository.Items.ForEach(SubscribeToDrawingSettingsChanged);
        }

        private void OnDrawingsAdded(IReadOnlyCollection<IMainThreadDrawing> newItems)
        {
            newItems.ForEach(SubscribeToDrawingSettingsChanged);
        }

        private void OnDrawingsRemoved(IReadOnlyCollection<IMainThreadDrawing> removedItems)
        {
            removedItems.ForEach(UnsubscribeFromDrawingSettingsChanged);
        }

        private void SubscribeToDrawingSettingsChanged(IMainThreadDrawing drawing)
        {
            // Plain +=, so a drawing reported as added twice would hold two handlers and save its
            // parameters twice per change.
            drawing.SettingsChanged += OnDrawingSettingsChanged;
        }

        private void UnsubscribeFromDrawingSettingsChanged(IMainThreadDrawing drawing)
        {
            drawing.SettingsChanged -= OnDrawingSettingsChanged;
        }

        private void OnDrawingSettingsChanged(IMainThreadDrawing drawing)
        {
            // The text check runs first and returns, so a text drawing never reaches the
            // line-parameter branch below.
            var mainThreadText = drawing as IMainThreadText;
            if (mainThreadText != null)
            {
                _lastEditedTextDrawingParametersProvider.SaveParameters(
                    mainThreadText.BorderArgb,
                    mainThreadText.BorderOpacityPercent,
                    mainThreadText.TextArgb,
                    mainThreadText.TextColorOpacityPercent,
                    mainThreadText.BackgroundArgb,
                    mainThreadText.BackgroundColorOpacityPercent,
                    mainThreadText.TextSize);

                return;
            }

            var mainThreadDrawingWithLines = drawing as IMainThreadDrawingWithLines;
            // Drawings that are neither text nor line-based leave no remembered parameters.
            if (mainThreadDrawingWithLines == null)
            {
                return;
            }

            // A line drawing without IDrawingWithOpacity stores opacity 0, the same value the
            // provider returns when nothing is saved.
            var opacity = drawing is IDrawingWithOpacity drawingWithOpacity ? drawingWithOpacity.OpacityPercent : 0;

            _lastEditedDrawingParametersProvider.SaveParameters(
                drawing.DrawingType,
                mainThreadDrawingWithLines.Argb,
                mainThreadDrawingWithLines.LineWidth,
                mainThreadDrawingWithLines.LineDash,
                opacity);
        }

        /// <summary>
        /// Drawings removed earlier were already unhooked by OnDrawingsRemoved, so only the current
        /// items need unsubscribing here.
        /// </summary>
        public void Dispose()
        {
            _drawingRepository.Items.ItemsAdded -= OnDrawingsAdded;
            _drawingRepository.Items.ItemsRemoved -= OnDrawingsRemoved;

            _drawingRepository.Items.ForEach(UnsubscribeFromDrawingSettingsChanged);
        }
    }
}
