/*
 * Renders a bilirubin-against-age chart for one CalculationResult into a new bitmap. DrawGraph
 * picks the axis ranges and grid steps from the units and the size code, then scales padding and
 * strokes by the screen ratio. It draws the background, axes, grid and labels, then the threshold
 * curves from ebGraphDataNICE or ebGraphDataOther, and finally a marker at the result. The fields
 * shared by these steps must be set before ConvertCoordX and ConvertCoordY are used: the axis
 * minimums and maximums, the grid steps and the pixels per step. DrawGraph therefore computes them
 * before its grid loops and curve arrays.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using JALVERA.Common.Phototherapy;
using JALVERA.Common.Phototherapy.BL;
using Math = System.Math;

namespace JALVERA.Droid.Controls
{
    /// <summary>
    /// A graph control to draw a CalculationResult
    /// </summary>
    public class ebGraph
    {
        /// <summary>
        /// Pixel sizes for margins, strokes, text offsets and the result marker; these starting
        /// values are the ratio-1 sizes that DrawGraph multiplies by piScreenRatio on each call.
        /// </summary>
        private float miIndent = 3;
        private float miXaxisTextPadding = 12;
        private float miYaxisTextPadding = 13;
        private float miResultSize = 6;
        /// <summary>
        /// Upper ends of the data axes: hours on X, passed in by the caller, and bilirubin on Y,
        /// reset to 500 or 30 by DrawGraph.
        /// </summary>
        private int miGraphMaxX;
        private int miGraphMaxY = 500;
        /// <summary>
        /// Grid steps in data units, in hours for X and bilirubin units for Y, paired below with
        /// their on-screen size in pixels.
        /// </summary>
        private int miIntervalX;
        /// <summary>
        /// Pixels per grid step, computed in DrawGraph from the drawable area and read by
        /// ConvertCoordX to map hours to pixels.
        /// </summary>
        private int miIntervalSpaceX;
        private int miIntervalY;
        private int miIntervalSpaceY;
        /// <summary>
        /// Visible data window on each axis; ConvertCoordX and ConvertCoordY measure every point
        /// from the minimums.
        /// </summary>
        private int miMinValueX;
        private int miMaxValueX;
        private int miMinValueY;
        private int miMaxValueY;
        private int miLabelTextSize;
        private int miUnitsTextSize;

        /// <summary>
        /// A struct to hold X,Y as single floats
        /// </summary>
        public struct PointF
        {
            /// <summary>
            /// Plain pair of pixel coordinates returned by ConvertCoordsToPointF; ToString prints
            /// it as "(x, y)".
            /// </summary>
            public PointF(float x, float y)
            {
                X = x;
                Y = y;
            }

            public float X;
            public float Y;
            public override string ToString()
            {
                return string.Format("({0}, {1})", X, Y);
            }
        }

        /// <summary>
        /// Defaults only; DrawGraph overwrites each of these with the base size times piScreenRatio
        /// before drawing.
        /// </summary>
        private float miPaddingLeft = 40;
        private float miPaddingBottom = 40;
        private float miPaddingRight = 20;
        private float miPaddingTop = 20;
        private float miStrokeThin = 1f;
        private float miStrokeMedium = 2f;
        private float miStrokeThick = 3f;
        private float miStrokeVeryThick = 6f;
        /// <summary>
        /// Canvas kept between calls; each DrawGraph disposes the previous one and wraps a new one
        /// around the bitmap it returns.
        /// </summary>
        Android.Graphics.Canvas context;

        /// <summary>
        /// Creates an bitmap to show the graph of CalculationResult
        /// </summary>
        /// <param name="psWidth">width of stage available</param>
        /// <param name="psHeight">height of stage available</param>
        /// <param name="piGraphMaxX">maximum value of graph axis</param>
        /// <param name="piSize">size of graph area to be drawn</param>
        /// <returns></returns>
        public Bitmap DrawGraph(float psWidth, float psHeight, int piGraphMaxX, int piSize, CalculationResult pobjCalculationResult, int piScreenRatio, bool pbShowBorder)
        {
            // Forces a full garbage collection before a new bitmap is allocated.
            System.GC.Collect();

            // Y maximum depends on units: "USA" gives 30, any other value gives 500.
            miGraphMaxX = piGraphMaxX;
            miGraphMaxY = 500;
            if (pobjCalculationResult.BilirubinUnits == "USA")
            {
                miGraphMaxY = 30;
            }
            // Size codes 1 to 4 choose X steps of 48 or 24 hours and Y steps of 100 or 50; any
            // other code falls to the finest pair, 24 and 50.
            switch (piSize)
            {
                //size is percentage viewed.
                case 1:
                    miIntervalX = 48;
                    miIntervalY = 100;
                    break;
                case 2:
                    miIntervalX =48;
                    miIntervalY =50;
                    break;
                case 3:
                    miIntervalX = 24;
                    miIntervalY = 100;
                    break;
                case 4:
                default:
                    miIntervalX = 24;
                    miIntervalY = 50;
                    break;
            }
            // For "USA" units the Y step is always 5, whatever the size code chose.
            if (pobjCalculationResult.BilirubinUnits == "USA")
            {
                miIntervalY = 5;
            }
            miLabelTextSize = 14;
            miUnitsTextSize = 12;
            miPaddingLeft = 40 * piScreenRatio;
            miPaddingBottom = 40 * piScreenRatio;
            miPaddingRight = 20 * piScreenRatio;
            miPaddingTop = 20 * piScreenRatio;
            miStrokeThin = 1f * piScreenRatio;
            miStrokeMedium = 2f * piScreenRatio;
            miStrokeThick = 3f * piScreenRatio;
            miStrokeVeryThick = 6f * piScreenRatio;
            miIndent = 3 * piScreenRatio;
            miXaxisTextPadding = 12 * piScreenRatio;
            miYaxisTextPadding = 13 * piScreenRatio;
            miResultSize = 6 * piScreenRatio;
            // Text grows half as fast as the other sizes: at ratio 2 the label size becomes 14 *
            // 1.5 = 21 and the units size 12 * 1.5 = 18.
            miLabelTextSize = Convert.ToInt32(miLabelTextSize * (1 + (piScreenRatio - 1) * 0.5));
            miUnitsTextSize = Convert.ToInt32(miUnitsTextSize * (1 + (piScreenRatio - 1) * 0.5));
            // The window sizes equal the axis maximums, so the clamping below always ends with the
            // window at 0 to miGraphMaxX and 0 to miGraphMaxY.
            int graphWidth =miGraphMaxX;
            int graphHeight = miGraphMaxY;

            // Centres the window on the result's age and rounds down to a whole step, e.g. age
            // 100, width 240, step 24: (100 - 120) / 24 truncates to 0, giving 0; age 200 gives
            // 72, and the maximum check then moves it back to 0.
            miMinValueX = ((pobjCalculationResult.AgeHours - (graphWidth / 2)) / miIntervalX) * miIntervalX;
            if (miMinValueX < 0)
            {
                miMinValueX = 0; //Ensure the minimum value is not a negative.
            }
            miMaxValueX = miMinValueX + graphWidth;
            if (miMaxValueX > miGraphMaxX) //Ensure the maximum X value is not greater than the maximum.
            {
                miMaxValueX = miGraphMaxX;
                miMinValueX = miGraphMaxX - graphWidth;
            }

            //Create the upper and lower values of the Y axis.
            miMinValueY = ((int)(pobjCalculationResult.Bilirubin - (graphHeight / 2)) / miIntervalY) * miIntervalY;
            if (miMinValueY < 0)
            {
                //Ensure the minimum value is not a negative.
                miMinValueY = 0;
            }
            // The same centring, flooring and clamping as on X, using the result's bilirubin
            // truncated to an int and the Y step.
            miMaxValueY = miMinValueY + graphHeight;
            if (miMaxValueY > miGraphMaxY)
            {
                //Ensure the maximum Y value is not greater than the maximum.
                miMaxValueY = miGraphMaxY;
                miMinValueY = miGraphMaxY - graphHeight;
            }
            
            Console.WriteLine("============ DrawGraph ========================");
            Console.WriteLine("DrawGraph Height : " + psHeight.ToString());
            Console.WriteLine("DrawGraph Width : " + psWidth.ToString());
            // The old canvas is released here; the bitmap it drew on belongs to the caller and is
            // left alone.
            if (context != null) {
                context.Dispose();
                context = null;
            }
            // The bitmap is the full stage size in ARGB_4444, so each colour channel keeps 4 bits.
            Bitmap bmDrawing = Bitmap.CreateBitmap(Convert.ToInt32(psWidth), Convert.ToInt32(psHeight), Bitmap.Config.Argb4444);
            //Android does not seem to empty the canvas object as new objects are drawn on it.
            context = new Canvas(bmDrawing);
            //Draw vertical and horizontal axes.
            Paint backgroundPaint = new Paint();
            backgroundPaint.AntiAlias = true;
            backgroundPaint.SetStyle(Paint.Style.Fill);
            backgroundPaint.Color = Color.Rgb(240, 240, 240);
            Paint BorderPaint = new Paint();
            BorderPaint.Color = Color.Rgb(192, 192, 192);
            BorderPaint.StrokeWidth = miStrokeMedium;
            BorderPaint.AntiAlias = true;
            BorderPaint.SetStyle(Paint.Style.Stroke);

            Paint LightTextPaint = new Paint();
            LightTextPaint.Color = Color.Rgb(192, 192, 192);
            LightTextPaint.TextSize = miLabelTextSize;
            LightTextPaint.AntiAlias = true;

            Paint AxisTextPaint = new Paint();
            AxisTextPaint.Color = Color.Rgb(128, 128, 128);
            AxisTextPaint.TextSize = miLabelTextSize;
            AxisTextPaint.AntiAlias = true;

            Paint cTherapyLabelPaint = new Paint();
            cTherapyLabelPaint.Color = Color.Rgb(0, 0, 128);
            cTherapyLabelPaint.TextSize = miLabelTextSize;
            cTherapyLabelPaint.AntiAlias = true;

            Paint cExchangeLabelPaint = new Paint();
            cExchangeLabelPaint.Color = Color.Rgb(128, 0, 0);
            cExchangeLabelPaint.TextSize = miLabelTextSize;
            cExchangeLabelPaint.AntiAlias = true;

            Paint resultPen = new Paint();
            resultPen.Color = Color.Red;
            resultPen.StrokeWidth = miStrokeMedium;
            resultPen.SetStyle(Paint.Style.Stroke);
            resultPen.AntiAlias = true;

            // Fills the whole bitmap first so that everything drawn after lies on a uniform grey.
            context.DrawRect(new RectF(0, 0, Convert.ToInt32(psWidth), Convert.ToInt32(psHeight)), backgroundPaint);

            // The border is a square rectangle and then a rounded one with 16-pixel corner radii,
            // both in the very thick stroke.
            if (pbShowBorder)
            {
                BorderPaint.StrokeWidth = miStrokeVeryThick;
                context.DrawRect(new RectF(0, 0, Convert.ToInt32(psWidth), Convert.ToInt32(psHeight)), BorderPaint);
                BorderPaint.StrokeWidth = miStrokeVeryThick;
                context.DrawRoundRect(new RectF(0, 0, Convert.ToInt32(psWidth), Convert.ToInt32(psHeight)),16,16, BorderPaint);
            }

            // Back to the medium stroke for the axes; the horizontal axis starts miIndent left of
            // the vertical one, and the vertical one starts miIndent below, so the axes cross
            // slightly.
            BorderPaint.StrokeWidth = miStrokeMedium;
            //Draw axes
            context.DrawLine(miPaddingLeft - miIndent, psHeight - miPaddingBottom, psWidth - miPaddingRight, psHeight - miPaddingBottom, BorderPaint);
            context.DrawLine(miPaddingLeft, psHeight - miPaddingBottom + miIndent, miPaddingLeft, miPaddingTop, BorderPaint);
            // The X title sits a quarter of the bottom padding above the bitmap's lower edge,
            // centred across the full width.
            ShowCenteredTextAtPoint(context, (psWidth / 2) , psHeight - (miPaddingBottom / 4), "Age (days)", AxisTextPaint);
            context.Save();
            // After rotating by -90 a point (x, y) lands at screen (y, -x), so drawing at
            // (-height/2, paddingLeft/4) centres the vertical title halfway down, a quarter of the
            // left padding from the edge; Restore undoes the rotation.
            context.Rotate(-90);
            //Added UK units to label below
            if (pobjCalculationResult.BilirubinUnits == "UK")
            {
                ShowCenteredTextAtPoint(context, -(psHeight / 2), (miPaddingLeft / 4), "Bilirubin Level (µmol/L) ", AxisTextPaint);
            }
            else
            {
                ShowCenteredTextAtPoint(context, -(psHeight / 2), (miPaddingLeft / 4), "Bilirubin Level (mg/dL) ", AxisTextPaint);
            }
            context.Restore();

            //Calculate the space between each interval on the axes and store them in the class variables.
            miIntervalSpaceX = Convert.ToInt32((psWidth - miPaddingLeft - miPaddingRight) / ((miMaxValueX - miMinValueX) / miIntervalX));
            Console.WriteLine("miIntervalSpaceX : " + miIntervalSpaceX.ToString());
            Console.WriteLine("miMaxValueY : " + miMaxValueY.ToString());
            Console.WriteLine("miMinValueY : " + miMinValueY.ToString());
            Console.WriteLine("miIntervalY : " + miIntervalY.ToString());
            // Drawable length divided by the number of whole steps, rounded to an int, e.g. height
            // 600 with padding 40 + 20 over 0–500 in steps of 100 gives 540 / 5 = 108 pixels; the
            // X spacing works the same, and a range shorter than one step would divide by zero.
            miIntervalSpaceY = Convert.ToInt32((psHeight - miPaddingBottom - miPaddingTop) / ((miMaxValueY - miMinValueY) / miIntervalY));
            Console.WriteLine("miIntervalSpaceY : " + miIntervalSpaceY.ToString());
            BorderPaint.StrokeWidth = miStrokeThin;

            //Add vertical grid lines every interval.
            for (int PintX = miMinValueX + miIntervalX; PintX <= miMaxValueX; PintX += miIntervalX)
            {
                // Starts one step past the minimum because the Y axis line already marks the
                // minimum.
                context.DrawLine(ConvertCoordX(PintX), ConvertCoordY(miMinValueY, psHeight),
                                  ConvertCoordX(PintX), ConvertCoordY(miMaxValueY, psHeight), BorderPaint);
            }

            //label days along bottom of the graph dynamically
            for (int PintX = miMinValueX; PintX <= miMaxValueX; PintX += miIntervalX)
            {
                //Draw the X axis labels.
                PointF pntCoords = ConvertCoordsToPointF(PintX, miMinValueY, psHeight);
                // Labels count days by integer division, so 48-hour steps read 0, 2, 4 and 24-hour
                // steps read 0, 1, 2.
                int daysValue = PintX / 24;
                ShowCenteredTextAtPoint(context, pntCoords.X, pntCoords.Y + miXaxisTextPadding, daysValue.ToString(), LightTextPaint);

            }
            BorderPaint.StrokeWidth = miStrokeThin;

            //Add horizontal incrementing lines every interval.
            for (int iI = miMinValueY + miIntervalY; iI <= miMaxValueY; iI += miIntervalY)
            {
                // Starts one step above the minimum, where the X axis already lies.
                context.DrawLine(ConvertCoordX(miMinValueX), ConvertCoordY(iI, psHeight),
                                    ConvertCoordX(miMaxValueX), ConvertCoordY(iI, psHeight), BorderPaint);
            }

            //label Y axis heights dynamically
            for (int PintY = miMinValueY; PintY <= miMaxValueY; PintY += miIntervalY)
            {
                // Each Y label is centred miYaxisTextPadding left of the axis at its value's
                // height, including the minimum.
                PointF pntCoords = ConvertCoordsToPointF(miMinValueX, PintY, psHeight);
                ShowCenteredTextAtPoint(context, pntCoords.X - miYaxisTextPadding, pntCoords.Y, PintY.ToString(), LightTextPaint);
            }



            //Create the data for the lines.
            List<ebGraphDataOther> lstGraphDataOther;
            List<ebGraphDataNICE> lstGraphDataNICE;

            // Start empty so that whichever set of curves is not built still has an array.
            float[] myGraphPointsLowRisk = { };
            float[] myGraphPointsIntermediateRisk = { };
            float[] myGraphPointsHighRisk = { };
            float[] myGraphPointsPhototherapy = { };
            float[] myGraphPointsExchangeTransfusion = { };

            lstGraphDataOther = new List<ebGraphDataOther>();
            lstGraphDataNICE = new List<ebGraphDataNICE>();

            if (pobjCalculationResult.Type == "OTHER")
            {
                // "OTHER" results get three risk curves; any other type takes the NICE branch
                // below, though its curves are drawn only when the type is "NICE".
                lstGraphDataOther = ebGraphDataOther.GetGraphData(
                    miMinValueX, miMaxValueX, miMinValueY, miMaxValueY, pobjCalculationResult.BilirubinUnits);
                // Sized for Canvas.DrawLines segments: for N points the layout is p0, p1, p1, p2,
                // p2, …, p(N-1), p(N-1), which is 4N - 2 floats; an empty list gives a negative
                // length and the allocation fails.
                myGraphPointsLowRisk = new Single[lstGraphDataOther.Count * 4 - 2];
                myGraphPointsIntermediateRisk = new Single[lstGraphDataOther.Count * 4 - 2];
                myGraphPointsHighRisk = new Single[lstGraphDataOther.Count * 4 - 2];

            }
            else
            {
                lstGraphDataNICE = ebGraphDataNICE.GetGraphData(
                    miMinValueX, miMaxValueX, miMinValueY, miMaxValueY,
                    pobjCalculationResult.BilirubinUnits, pobjCalculationResult.GestationWks);
                myGraphPointsPhototherapy = new Single[lstGraphDataNICE.Count * 4 - 2];
                myGraphPointsExchangeTransfusion = new Single[lstGraphDataNICE.Count * 4 - 2];
            }


            // Point i goes into slots 4i-2 and 4i-1 to close the previous segment, and into 4i and
            // 4i+1 to open the next, so each point after the first is written twice.
            for (int iI = 0; iI < lstGraphDataOther.Count; iI++)
            {
                if (iI > 0)
                {
                    myGraphPointsLowRisk[iI * 4 - 2] = ConvertCoordX(lstGraphDataOther[iI].AgeHours);
                    myGraphPointsLowRisk[iI * 4 - 1] = ConvertCoordY(lstGraphDataOther[iI].BilirubinLowRisk, psHeight);
                    myGraphPointsIntermediateRisk[iI * 4 - 2] = ConvertCoordX(lstGraphDataOther[iI].AgeHours);
                    myGraphPointsIntermediateRisk[iI * 4 - 1] = ConvertCoordY(lstGraphDataOther[iI].BilirubinIntermediateRisk, psHeight);
                    myGraphPointsHighRisk[iI * 4 - 2] = ConvertCoordX(lstGraphDataOther[iI].AgeHours);
                    myGraphPointsHighRisk[iI * 4 - 1] = ConvertCoordY(lstGraphDataOther[iI].BilirubinHighRisk, psHeight);
                }
                // Always true inside the loop, so the opening pair is written for every point,
                // including the last one.
                if (iI <= lstGraphDataOther.Count - 1)
                {
                    myGraphPointsLowRisk[iI * 4] = ConvertCoordX(lstGraphDataOther[iI].AgeHours);
                    myGraphPointsLowRisk[iI * 4 + 1] = ConvertCoordY(lstGraphDataOther[iI].BilirubinLowRisk, psHeight);
                    myGraphPointsIntermediateRisk[iI * 4] = ConvertCoordX(lstGraphDataOther[iI].AgeHours);
                    myGraphPointsIntermediateRisk[iI * 4 + 1] = ConvertCoordY(lstGraphDataOther[iI].BilirubinIntermediateRisk, psHeight);
                    myGraphPointsHighRisk[iI * 4] = ConvertCoordX(lstGraphDataOther[iI].AgeHours);
                    myGraphPointsHighRisk[iI * 4 + 1] = ConvertCoordY(lstGraphDataOther[iI].BilirubinHighRisk, psHeight);
                }
            }

            // Fills the NICE phototherapy and exchange curves with the same doubled layout as the
            // risk curves above.
            for (int iI = 0; iI < lstGraphDataNICE.Count; iI++)
            {
                if (iI > 0)
                {
                    myGraphPointsPhototherapy[iI * 4 - 2] = ConvertCoordX(lstGraphDataNICE[iI].AgeHours);
                    myGraphPointsPhototherapy[iI * 4 - 1] = ConvertCoordY(lstGraphDataNICE[iI].BilirubinPhototherapy, psHeight);
                    myGraphPointsExchangeTransfusion[iI * 4 - 2] = ConvertCoordX(lstGraphDataNICE[iI].AgeHours);
                    myGraphPointsExchangeTransfusion[iI * 4 - 1] = ConvertCoordY(lstGraphDataNICE[iI].BilirubinExchangeTransfusion, psHeight);
                }
                if (iI <= lstGraphDataNICE.Count - 1)
                {
                    myGraphPointsPhototherapy[iI * 4] = ConvertCoordX(lstGraphDataNICE[iI].AgeHours);
                    myGraphPointsPhototherapy[iI * 4 + 1] = ConvertCoordY(lstGraphDataNICE[iI].BilirubinPhototherapy, psHeight);
                    myGraphPointsExchangeTransfusion[iI * 4] = ConvertCoordX(lstGraphDataNICE[iI].AgeHours);
                    myGraphPointsExchangeTransfusion[iI * 4 + 1] = ConvertCoordY(lstGraphDataNICE[iI].BilirubinExchangeTransfusion, psHeight);
                }
            }

            //Draw the NICE line data.
            if (pobjCalculationResult.Type == "NICE")
            {
                //Draw Thin phototherapy threshold line.
                { BorderPaint.Color = Color.Rgb(0, 0, 128); }
                // DrawLines reads the array four floats at a time as separate segments; the
                // doubled points make them join into one curve.
                context.DrawLines(myGraphPointsPhototherapy, BorderPaint);

                //Draw ET threshold line.
                { BorderPaint.Color = Color.Rgb(128, 0, 0); }
                context.DrawLines(myGraphPointsExchangeTransfusion, BorderPaint);
                float RHS_textX = 0;
                float RHS_textY = 0;
                // With length 4N - 2, index Length-6 is 4(N-2) and Length-7 is 4(N-2)-1, so both
                // read the second-to-last point, e.g. N = 10 gives indices 32 and 31 for point 8;
                // at least three points are needed.
                RHS_textX = myGraphPointsPhototherapy[myGraphPointsPhototherapy.Length - 6];
                RHS_textY = myGraphPointsPhototherapy[myGraphPointsPhototherapy.Length - 7];
                // The caption is right-aligned to end at that point and raised by miIndent above
                // it.
                ShowRHSTextAtPoint(context, RHS_textX, RHS_textY, "Phototherapy", cTherapyLabelPaint);

                RHS_textX = myGraphPointsExchangeTransfusion[myGraphPointsExchangeTransfusion.Length - 6];
                RHS_textY = myGraphPointsExchangeTransfusion[myGraphPointsExchangeTransfusion.Length - 7];
                ShowRHSTextAtPoint(context, RHS_textX, RHS_textY, "Exchange Transfusion", cExchangeLabelPaint);
            }

            //Calculate the point of the current condition.
            PointF pntResultCoords = ConvertCoordsToPointF(pobjCalculationResult.AgeHours, pobjCalculationResult.Bilirubin, psHeight);

            //Draw the result point.
            context.DrawLine(pntResultCoords.X - miResultSize, pntResultCoords.Y - miResultSize,
                              pntResultCoords.X + miResultSize, pntResultCoords.Y + miResultSize, resultPen);
            // Two diagonals and a circle of radius miResultSize form the result marker; for NICE
            // it is drawn over the threshold lines, for OTHER the risk curves are drawn after and
            // lie on top of it.
            context.DrawLine(pntResultCoords.X + miResultSize, pntResultCoords.Y - miResultSize,
                              pntResultCoords.X - miResultSize, pntResultCoords.Y + miResultSize, resultPen);
            context.DrawCircle(pntResultCoords.X,pntResultCoords.Y, miResultSize, resultPen);

            //Draw other risk-lines lines.
            if (pobjCalculationResult.Type == "OTHER")
            {
                //Draw solid high risk line.
                BorderPaint.StrokeWidth =miStrokeThin;
                // Each risk curve starts thin and black, and the one whose name matches the
                // result's Risk is drawn medium and red.
                BorderPaint.Color = Color.Rgb(0, 0, 0);
                if (pobjCalculationResult.Risk == "High")
                {
                    BorderPaint.StrokeWidth = miStrokeMedium;
                    BorderPaint.Color = Color.Red;
                }
                // The high-risk curve is solid, drawn from the segment array before any dash
                // effect is set on the paint.
                context.DrawLines(myGraphPointsHighRisk, BorderPaint);

                //Draw dashed intermediate risk line.
                BorderPaint.StrokeWidth = miStrokeThin;
                BorderPaint.Color = Color.Rgb(0, 0, 0);
                if (pobjCalculationResult.Risk == "Medium")
                {
                    BorderPaint.StrokeWidth = miStrokeMedium;
                    BorderPaint.Color = Color.Red;
                }
                // Intervals are 10 on and 10 off; the low-risk curve below uses 5 and 5 so the two
                // dashed curves look different.
                float[] dash = new float[] { 10, 10 };
                BorderPaint.SetPathEffect(new DashPathEffect(dash, 0));
                // The doubled segment points become one Path so the dash is applied along a single
                // curve.
                Path  pathDashedIntermediateRisk = GeneratePath(myGraphPointsIntermediateRisk);
                context.DrawPath(pathDashedIntermediateRisk, BorderPaint);

                //Draw dashed low risk line.
                BorderPaint.StrokeWidth = miStrokeThin;
                BorderPaint.Color = Color.Rgb(0, 0, 0);
                if (pobjCalculationResult.Risk == "Low")
                {
                    BorderPaint.StrokeWidth = miStrokeMedium;
                    BorderPaint.Color = Color.Red;
                }
                dash = new float[] { 5, 5 };
                BorderPaint.SetPathEffect(new DashPathEffect(dash, 0));
                Path pathDashedLowRisk = GeneratePath(myGraphPointsLowRisk);
                context.DrawPath(pathDashedLowRisk, BorderPaint);
            }
            // The caller gets the bitmap; the field canvas keeps pointing at it until the next
            // DrawGraph call.
            return bmDrawing;
        }

        /// <summary>
        /// Turns a flat x,y array into one polyline by moving to the first pair and drawing a line
        /// to each later pair; repeated points only add zero-length steps, and an odd final float
        /// is never read.
        /// </summary>
        static Path GeneratePath(Single[] myGraphPoints)
        {

            Path p = new Path();
            for (int iI = 0; iI < myGraphPoints.Length; iI += 2)
            {
                if (iI == 0)
                {
                    p.MoveTo(myGraphPoints[iI], myGraphPoints[iI + 1]);
                }
                else
                {
                    p.LineTo(myGraphPoints[iI], myGraphPoints[iI + 1]);
                }
            }

            return p;
        }
        /// <summary>
        /// Centres the text across centerX, and places the baseline half the text's bound height
        /// below y so the text sits roughly centred on y.
        /// </summary>
        private void ShowCenteredTextAtPoint(Canvas context, float centerX, float y, String text, Paint paint)
        {
            Rect boundsRect = new Rect();
            paint.GetTextBounds(text, 0, text.Length, boundsRect);
            // Height() / 2 is integer division, so odd heights lose half a pixel.
            context.DrawText(text, centerX - boundsRect.Width() / 2f, y + boundsRect.Height() /2 , paint);
        }
        /// <summary>
        /// Right-aligns the text so that it ends at centerX, with the baseline miIndent above y.
        /// </summary>
        private void ShowRHSTextAtPoint(Canvas context, float centerX, float y, String text, Paint paint)
        {
            Rect boundsRect = new Rect();
            paint.GetTextBounds(text, 0, text.Length, boundsRect);
            context.DrawText(text, centerX - boundsRect.Width(), y - miIndent, paint);
        }

        /// <summary>
        /// Converts real values into coordinate points.
        /// </summary>
        /// <param name="PiX"></param>
        /// <param name="PiY"></param>
        /// <returns></returns>
        private PointF ConvertCoordsToPointF(int PiX, double PiY, float psHeight)
        {
            // Maps one data point to pixels through the two axis converters; age is taken as whole
            // hours.
            float x = ConvertCoordX(PiX);
            float y = ConvertCoordY(PiY, psHeight);

            return new PointF(x, y);
        }

        /// <summary>
        /// Convert real values to coordinate for X axis.
        /// </summary>
        /// <param name="PiX"></param>
        /// <returns></returns>
        private float ConvertCoordX(int PiX)
        {
            // Left padding plus the hours past miMinValueX scaled by pixels per step; both are
            // only valid after DrawGraph has set the window and spacing.
            float fInt;
            fInt = miPaddingLeft;
            if (PiX - miMinValueX != 0)
            {
                // All operands are ints, so the product is divided with truncation, e.g. 36 hours,
                // spacing 74, step 24: 36 * 74 / 24 = 111, placed at 40 + 111 = 151.
                fInt = fInt + Convert.ToInt32((PiX - miMinValueX) * miIntervalSpaceX / miIntervalX);
            }
            return fInt;
        }

        /// <summary>
        /// Converts real values to coordinate for Y axis.
        /// </summary>
        /// <param name="PiY"></param>
        /// <returns></returns>
        private float ConvertCoordY(double PiY, float psHeight)
        {
            // Pixel rows grow downward, so values are subtracted from the X axis row at psHeight -
            // miPaddingBottom; values beyond the window are not clipped.
            float fInt;
            fInt = psHeight - miPaddingBottom;
            if (PiY - miMinValueY != 0)
            {
                // Here the arithmetic is in double and then rounded to the nearest int, e.g. 250
                // with spacing 108 and step 100 gives 270, so the row is 600 - 40 - 270 = 290.
                fInt = fInt - Convert.ToInt32((PiY - miMinValueY) * miIntervalSpaceY / miIntervalY);
            }
            return fInt;
        }

    }
}
