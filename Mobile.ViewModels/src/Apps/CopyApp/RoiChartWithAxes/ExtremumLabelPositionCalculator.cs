using System.Drawing;


namespace Mobile.ViewModels.Apps.CopyApp.RoiChartWithAxes
{
    public static class ExtremumLabelPositionCalculator
    {
        /// <summary>
        /// Note the parameter order: this method takes labelWidth before labelHeight, while the
        /// maximum variant takes labelHeight first.
        /// </summary>
        public static PointF CalculateLabelPositionForMinimumExtremum(double x, double y, double labelWidth, double labelHeight, double canvasHeight, double canvasWidth, double xMargin, double yMargin)
        {
            var pointX = x + xMargin;
            // The label starts below and to the right of the minimum, offset by both margins.
            var pointY = y + yMargin;

            //если метка выходит за нижнюю границу нарисуем ее над минимальным значением
            if (pointY + labelHeight > canvasHeight)
                pointY -= labelHeight + 2 * yMargin;

            //если метка заходит за верхнюю границу канваса, переместим вниз
            if (pointY < 0)
                pointY += labelHeight + 2 * yMargin;

            //если метка выходит за правую границу канваса - сдвинем ее влево от минимума
            var pointWithMargin = labelWidth + 2 * xMargin;
            // The test uses x, not pointX. After the shift, the label's right edge sits xMargin to
            // the left of the point.
            if (x + pointWithMargin >= canvasWidth)
                pointX -= pointWithMargin;

            return new PointF((float)pointX, (float)pointY);
        }


        public static PointF CalculateLabelPositionForMaximumExtremum(double x, double y, double labelHeight, double labelWidth, double canvasHeight, double canvasWidth, double xMargin, double yMargin)
        {
            var pointX = x + xMargin;
            // The label starts above and to the right of the maximum, with the top edge checked
            // before the bottom edge.
            var pointY = y - yMargin - labelHeight;

            //если метка заходит за верхнюю границу канваса, переместим вниз
            if (pointY < 0)
                pointY += labelHeight + 2*yMargin;

            //если метка выходит за нижнюю границу нарисуем ее выше
            if (pointY + labelHeight > canvasHeight)
                pointY -= labelHeight + 2 * yMargin;

            //если метка выходит за правую границу канваса - сдвинем ее влево от максимума
            var pointWithMargin = labelWidth + 2 * xMargin;
            if (x + pointWithMargin >= canvasWidth)
                pointX -= pointWithMargin;

            return new PointF((float) pointX, (float) pointY);
        }
    }
}
