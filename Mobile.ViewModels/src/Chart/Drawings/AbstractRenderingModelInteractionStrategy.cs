/*
 * Adapts the non-generic IRenderingModelInteractionStrategy contract to strongly typed
 * rendering-model and drawing types. Each explicit interface method converts its IRenderingModel
 * and IUIThreadDrawing arguments to TRenderingModel and TDrawing, then forwards them to the
 * matching abstract method. Callers can therefore hold strategies for different drawing kinds
 * behind one interface, while a subclass only implements the typed methods. Shapes, pixel
 * coordinates, bounds, transformation providers and symbols are passed through unchanged.
 */
using Core.Tools.Extensions;
using Mobile.Domain.Drawings;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Drawings.Shapes;
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings;
using Mobile.ViewModels.Chart.Geometry;
using Mobile.ViewModels.Chart.Symbol;

namespace Mobile.ViewModels.Chart.Drawings
{
	/// <summary>
	/// Both type parameters are constrained to reference types, so a null argument casts to null
	/// and the typed override receives null rather than failing in the cast.
	/// </summary>
	public abstract class AbstractRenderingModelInteractionStrategy<TRenderingModel, TDrawing> : IRenderingModelInteractionStrategy
		where TRenderingModel : class, IRenderingModel
		where TDrawing : class, IUIThreadDrawing
	{
		/// <summary>
		/// The drawing type is fixed at construction and exposed unchanged through DrawingType.
		/// </summary>
		protected AbstractRenderingModelInteractionStrategy(UIThreadDrawingType drawingType)
		{
			DrawingType = drawingType;
		}

		public UIThreadDrawingType DrawingType { get; }

		public abstract TRenderingModel CreateRenderingModel(TDrawing drawing,
															 Bounds screenBounds,
															 IUIThreadTransformationsProvider transformationsProvider,
															 IThreadSafeChartSymbol threadSafeSymbol);

		/// <summary>
		/// Receives both the new copy and the drawing it was copied from, so an implementation can
		/// build the new model from the original drawing's state.
		/// </summary>
		public abstract TRenderingModel CreateRenderingModelForDuplicatedDrawing(TDrawing newUIThreadDrawing,
																				 TDrawing originalUIThreadDrawing,
																				 Bounds screenBounds,
																				 IUIThreadTransformationsProvider transformationsProvider,
																				 IThreadSafeChartSymbol threadSafeSymbol);

		public abstract void UpdateRenderingModel(TRenderingModel renderingModel,
												  TDrawing uiThreadDrawing,
												  IUIThreadTransformationsProvider uiThreadTransformationsProvider,
												  Bounds screenBounds);

		public abstract void UpdateDrawingPoints(TRenderingModel renderingModel,
												 TDrawing uiThreadDrawing,
												 IUIThreadTransformationsProvider uiThreadTransformationsProvider);

		/// <summary>
		/// Gets the shape already picked from the model (for example by GetTappedShape) together
		/// with the new centre in screen pixels.
		/// </summary>
		public abstract void MoveShape(TRenderingModel renderingModel,
									   IShape shape,
									   PixelCoordinates newCenterCoordinates,
									   IUIThreadTransformationsProvider transformationsProvider,
									   Bounds screenBounds);

		public abstract void HandleTransformationChanges(TRenderingModel renderingModel,
														 TDrawing uiThreadDrawing,
														 IUIThreadTransformationsProvider transformationsProvider,
														 Bounds screenBounds);

		/// <summary>
		/// Looks up which shape of the model lies at the given pixel position.
		/// </summary>
		public abstract IShape GetTappedShape(TRenderingModel renderingModel, PixelCoordinates pixelCoordinates);

		IRenderingModel IRenderingModelInteractionStrategy.CreateRenderingModel(IUIThreadDrawing drawing,
																				Bounds screenBounds,
																				IUIThreadTransformationsProvider transformationsProvider,
																				IThreadSafeChartSymbol threadSafeSymbol)
		{
			// Conversion goes through the CastTo extension rather than a language cast.
			return CreateRenderingModel(drawing.CastTo<TDrawing>(), screenBounds, transformationsProvider, threadSafeSymbol);
		}

		IRenderingModel IRenderingModelInteractionStrategy.CreateRenderingModelForDuplicatedDrawing(IUIThreadDrawing newUiThreadDrawing,
																									IUIThreadDrawing originalUiThreadDrawing,
																									Bounds screenBounds,
																									IUIThreadTransformationsProvider uiThreadTransformationsProvider,
																									IThreadSafeChartSymbol threadSafeSymbol)
		{
			// These are plain C# casts, so a drawing that is not a TDrawing throws
			// InvalidCastException here, before the typed override runs.
			return CreateRenderingModelForDuplicatedDrawing((TDrawing)newUiThreadDrawing,
															(TDrawing)originalUiThreadDrawing,
															screenBounds,
															uiThreadTransformationsProvider,
															threadSafeSymbol);
		}

		void IRenderingModelInteractionStrategy.UpdateRenderingModel(IRenderingModel renderingModel,
																	 IUIThreadDrawing uiThreadDrawing,
																	 IUIThreadTransformationsProvider uiThreadTransformationsProvider,
																	 Bounds screenBounds)
		{
			UpdateRenderingModel(renderingModel.CastTo<TRenderingModel>(),
								 uiThreadDrawing.CastTo<TDrawing>(),
								 uiThreadTransformationsProvider,
								 screenBounds);
		}

		void IRenderingModelInteractionStrategy.UpdateDrawingPoints(IRenderingModel renderingModel,
																	IUIThreadDrawing uiThreadDrawing,
																	IUIThreadTransformationsProvider uiThreadTransformationsProvider)
		{
			UpdateDrawingPoints(renderingModel.CastTo<TRenderingModel>(),
								uiThreadDrawing.CastTo<TDrawing>(),
								uiThreadTransformationsProvider);
		}

		void IRenderingModelInteractionStrategy.MoveShape(IRenderingModel renderingModel,
														  IShape shape,
														  PixelCoordinates newCenterCoordinates,
														  IUIThreadTransformationsProvider transformationsProvider,
														  Bounds screenBounds)
		{
			MoveShape(renderingModel.CastTo<TRenderingModel>(), shape, newCenterCoordinates, transformationsProvider, screenBounds);
		}

		void IRenderingModelInteractionStrategy.HandleTransformationChanges(IRenderingModel renderingModel,
																			IUIThreadDrawing uiThreadDrawing,
																			IUIThreadTransformationsProvider transformationsProvider,
																			Bounds screenBounds)
		{
			// The model goes through CastTo but the drawing uses a plain cast, so a drawing of the
			// wrong type throws InvalidCastException.
			HandleTransformationChanges(renderingModel.CastTo<TRenderingModel>(), (TDrawing)uiThreadDrawing, transformationsProvider, screenBounds);
		}

		/// <summary>
		/// Only the model is converted; the pixel coordinates are passed through as given.
		/// </summary>
		IShape IRenderingModelInteractionStrategy.GetTappedShape(IRenderingModel renderingModel, PixelCoordinates pixelCoordinates)
		{
			return GetTappedShape(renderingModel.CastTo<TRenderingModel>(), pixelCoordinates);
		}
	}
}
