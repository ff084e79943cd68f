/*
 * Carries equidistant price channels between the main-thread IMainThreadEquidistantPriceChannel
 * and the UI-thread IUIThreadEquidistantPriceChannel through the typed messages of
 * DrawingTypeMessageHandlerBase. Besides the start and end points, each points message also
 * carries the channel width. The width is named Distance on the main thread and DistanceInPrice on
 * the UI side, so one points update moves position and width together. Settings go only from the
 * main thread to the UI. UI edits to points and width go back through
 * CreateUpdateMainThreadDrawingPointsMessage and UpdateMainThreadDrawingPoints.
 */
namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.MessageStrategies
{
    using Core.Container.Attributes;
    using Mobile.Domain.Drawings.Selection;
    using Domain.Drawings.EquidistantChannel;
    using Extensions;
    using Messages.EquidistantPriceChannel;

    [Export(typeof(IEquidistantPriceChannelMessageStrategy))]
    public sealed class EquidistantPriceChannelMessageStrategy :
        DrawingTypeMessageHandlerBase<
            IUIThreadEquidistantPriceChannel,
            IMainThreadEquidistantPriceChannel,
            CreateEquidistantPriceChannelMessage,
            UpdateUIThreadEquidistantPriceChannelSettingsMessage,
            UpdateMainThreadEquidistantPriceChannelMessage,
            UpdateUIThreadEquidistantPriceChannelPointsMessage>,
        IEquidistantPriceChannelMessageStrategy
    {
        protected override void UpdateUIThreadDrawingPoints(IUIThreadEquidistantPriceChannel uiThreadDrawing, UpdateUIThreadEquidistantPriceChannelPointsMessage message)
        {
            uiThreadDrawing.EndPoint = message.EndPoint;
            uiThreadDrawing.StartPoint = message.StartPoint;
            // The width comes in the points message, so apart from creation this is the only
            // UI-side path here that changes DistanceInPrice; the settings update never touches
            // it.
            uiThreadDrawing.DistanceInPrice = message.DistanceInPrice;
        }

        protected override UpdateUIThreadEquidistantPriceChannelPointsMessage CreateUpdateUIThreadDrawingPointsMessage(IMainThreadEquidistantPriceChannel mainThreadDrawing)
        {
            // The points pass through Clone(), while Distance is passed as the value itself; the
            // main-thread field becomes DistanceInPrice on the UI side.
            return new(mainThreadDrawing.InstanceId, mainThreadDrawing.StartPoint.Clone(), mainThreadDrawing.EndPoint.Clone(), mainThreadDrawing.Distance);
        }

        protected override CreateEquidistantPriceChannelMessage CreateMessageToCreateUIThreadDrawing(IMainThreadEquidistantPriceChannel mainThreadEquidistantPriceChannel)
        {
            // IsPrototype is set only when the main-thread channel also implements
            // IMainThreadDrawingPrototype.
            return new(
                mainThreadEquidistantPriceChannel.InstanceId,
                mainThreadEquidistantPriceChannel.OriginalDrawingId,
                mainThreadEquidistantPriceChannel.StartPoint.Clone(),
                mainThreadEquidistantPriceChannel.EndPoint.Clone(),
                mainThreadEquidistantPriceChannel.Distance,
                mainThreadEquidistantPriceChannel is IMainThreadDrawingPrototype);
        }

        protected override IUIThreadEquidistantPriceChannel CreateUIThreadDrawing(CreateEquidistantPriceChannelMessage message)
        {
            // TUIThreadDrawing is an interface here, so the concrete
            // UIThreadEquidistantPriceChannel has to be named; a target-typed new cannot create an
            // interface.
            return new UIThreadEquidistantPriceChannel(
                message.DrawingId,
                message.OriginalDrawingId,
                message.StartPoint,
                message.EndPoint,
                message.DistanceInPrice,
                message.IsPrototype);
        }

        protected override UpdateUIThreadEquidistantPriceChannelSettingsMessage CreateUpdateUIThreadDrawingSettingsMessage(IMainThreadEquidistantPriceChannel mainThreadEquidistantPriceChannel)
        {
            return new(
                mainThreadEquidistantPriceChannel.InstanceId,
                mainThreadEquidistantPriceChannel.Argb,
                mainThreadEquidistantPriceChannel.LineDash,
                mainThreadEquidistantPriceChannel.LineWidth,
                mainThreadEquidistantPriceChannel.ShowAngle,
                mainThreadEquidistantPriceChannel.ExtendToInfinity,
                mainThreadEquidistantPriceChannel.IsLocked,
                mainThreadEquidistantPriceChannel.MagnetType);
        }

        protected override void UpdateUIThreadDrawingSettings(IUIThreadEquidistantPriceChannel uiThreadEquidistantPriceChannel, UpdateUIThreadEquidistantPriceChannelSettingsMessage message)
        {
            // Like the beam and unlike the ellipse, the channel's settings carry ShowAngle and
            // ExtendToInfinity and no OpacityPercent; the width stays out of the settings.
            uiThreadEquidistantPriceChannel.Argb = message.Argb;
            uiThreadEquidistantPriceChannel.LineDash = message.LineDash;
            uiThreadEquidistantPriceChannel.LineWidth = message.LineWidth;
            uiThreadEquidistantPriceChannel.ShowAngle = message.ShowAngle;
            uiThreadEquidistantPriceChannel.ExtendToInfinity = message.ExtendToInfinity;
            uiThreadEquidistantPriceChannel.IsLocked = message.IsLocked;
            uiThreadEquidistantPriceChannel.MagnetType = message.MagnetType;
        }

        protected override UpdateMainThreadEquidistantPriceChannelMessage CreateUpdateMainThreadDrawingPointsMessage(IUIThreadEquidistantPriceChannel uiThreadEquidistantPriceChannel)
        {
            // The UI DrawingId keys the message. DistanceInPrice goes back alongside the cloned
            // points, so a width change made on the UI side reaches the main thread in the same
            // message as the points.
            return new(
                uiThreadEquidistantPriceChannel.DrawingId,
                uiThreadEquidistantPriceChannel.StartPoint.Clone(),
                uiThreadEquidistantPriceChannel.EndPoint.Clone(),
                uiThreadEquidistantPriceChannel.DistanceInPrice);
        }

        protected override void UpdateMainThreadDrawingPoints(IMainThreadEquidistantPriceChannel mainThreadEquidistantPriceChannel, UpdateMainThreadEquidistantPriceChannelMessage message)
        {
            mainThreadEquidistantPriceChannel.StartPoint.Price = message.StartPoint.Price;
            mainThreadEquidistantPriceChannel.StartPoint.DateTime = message.StartPoint.DateTime;
            mainThreadEquidistantPriceChannel.EndPoint.Price = message.EndPoint.Price;
            mainThreadEquidistantPriceChannel.EndPoint.DateTime = message.EndPoint.DateTime;
            // Point fields are written into the existing main-thread points, while Distance is
            // replaced outright with DistanceInPrice.
            mainThreadEquidistantPriceChannel.Distance = message.DistanceInPrice;
        }
    }
}
