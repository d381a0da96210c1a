/*
 * Shows a phototherapy graph as a bitmap inside a dialog that has a single close button. The
 * three-argument constructor supplies the calculation result, the maximum hours and the size.
 * OnSaveInstanceState writes these to the bundle, and OnCreateDialog reads them back when Android
 * recreates the fragment through the parameterless constructor. OnCreateDialog only inflates the
 * layout and wires the button. OnStart first sizes the dialog window and then calls MakeGraph,
 * which draws a bitmap to fit that window, so drawing must follow sizing. OnDestroy hands the
 * activity's orientation back to the sensor.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Support.V4.App;
using JALVERA.Common.Phototherapy.BL;
using JALVERA.Droid.Helpers;

namespace JALVERA.Droid.Controls
{
    [Activity(Label = "")]
    public class DisplayGraphDialogFragment : Android.Support.V4.App.DialogFragment
    {
        public event EventHandler<MyEventArgs> HasChanged;

        private CalculationResult calculationResult;

        private int miMaxHours;

        private ImageView graphPhototherapy;

        private Button btnClose;

        private int miSize;

        private string msDialogFragmentName = "DisplayGraphDialogFragment";


        /// <summary>
        /// Android uses this constructor when it recreates the fragment, so every field is then
        /// filled from the saved bundle in OnCreateDialog instead.
        /// </summary>
        public DisplayGraphDialogFragment()
        {

        }

        /// <summary>
        /// These values are not kept by Android on their own; they survive recreation only because
        /// OnSaveInstanceState writes them out.
        /// </summary>
        public DisplayGraphDialogFragment(CalculationResult pobjCalculationResult, int piMaxHours, int piSize)
        {
            this.calculationResult = pobjCalculationResult;
            this.miMaxHours = piMaxHours;
            this.miSize = piSize;
        }

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);
        }


        public override Dialog OnCreateDialog(Bundle savedState)
        {
            base.OnCreate(savedState);

            this.RetainInstance = false;

            // The bundle is non-null only on recreation, and each key must match the one written
            // in OnSaveInstanceState exactly. Only the nine listed members are rebuilt, so any
            // other CalculationResult member keeps whatever new CalculationResult() gives it.
            if (savedState != null)
            {
                this.calculationResult = new CalculationResult();
                this.calculationResult.Type = savedState.GetString("CalculationResult_Type");
                this.calculationResult.Action = savedState.GetString("CalculationResult_Action");
                this.calculationResult.ShowGraph = savedState.GetBoolean("CalculationResult_ShowGraph");
                this.calculationResult.AgeHours = savedState.GetInt("CalculationResult_AgeHours");
                this.calculationResult.Bilirubin = savedState.GetDouble("CalculationResult_Bilirubin");
                this.calculationResult.GestationWks = savedState.GetInt("CalculationResult_GestationWks");
                this.calculationResult.BilirubinUnits = savedState.GetString("CalculationResult_BilirubinUnits");
                this.calculationResult.Risk = savedState.GetString("CalculationResult_Risk");
                this.calculationResult.Phototherapy = savedState.GetString("CalculationResult_Phototherapy");
                this.miMaxHours = savedState.GetInt("MaxHours");
                this.miSize = savedState.GetInt("Size");
            }

            LayoutInflater inflater = (LayoutInflater)this.Activity.GetSystemService(Context.LayoutInflaterService);
            // The view is inflated with no parent because the AlertDialog built below becomes its
            // host.
            View view = inflater.Inflate(Resource.Layout.DisplayGraph, null);

            this.graphPhototherapy = view.FindViewById<ImageView>(Resource.Id.GraphPhototherapy);

            this.btnClose = view.FindViewById<Button>(Resource.Id.BtnClose);
            // Closing here only dismisses the dialog; HasChanged is not raised.
            this.btnClose.Click += (a, b) => { Dismiss(); };

            var builder = new AlertDialog.Builder(this.Activity, Resource.Style.CustomTheme_Dialog);
            builder.SetView(view);

            return builder.Create();

        }

        public override void OnStart()
        {
            base.OnStart();

            // This must run before MakeGraph, because MakeGraph reads the window's Width and
            // Height to size the bitmap.
            ScreenCalculations.SetDialogFragmentDimensions(this.Activity, this.Dialog, msDialogFragmentName);

            MakeGraph(this.miMaxHours);
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            // Orientation is reset to follow the sensor whatever the activity had before.
            this.Activity.RequestedOrientation = ScreenOrientation.Sensor;
        }


        public override void OnSaveInstanceState(Bundle savedState)
        {

            base.OnSaveInstanceState(savedState);

            // This needs calculationResult to be set, either by the three-argument constructor or
            // by the restore in OnCreateDialog.
            savedState.PutString("CalculationResult_Type", this.calculationResult.Type);
            savedState.PutString("CalculationResult_Action", this.calculationResult.Action);
            savedState.PutBoolean("CalculationResult_ShowGraph", this.calculationResult.ShowGraph);
            savedState.PutInt("CalculationResult_AgeHours", this.calculationResult.AgeHours);
            savedState.PutDouble("CalculationResult_Bilirubin", this.calculationResult.Bilirubin);
            savedState.PutInt("CalculationResult_GestationWks", this.calculationResult.GestationWks);
            savedState.PutString("CalculationResult_BilirubinUnits", this.calculationResult.BilirubinUnits);
            savedState.PutString("CalculationResult_Risk", this.calculationResult.Risk);
            savedState.PutString("CalculationResult_Phototherapy", this.calculationResult.Phototherapy);
            savedState.PutInt("MaxHours", this.miMaxHours);
            savedState.PutInt("Size", this.miSize);
        }


        private void MakeGraph(Int32 piMaxHours)
        {
            int[] pos = new int[2];
            this.btnClose.GetLocationOnScreen(pos);

            // The margin comes off the window width: for example, a 1000 px window with 50 dp
            // converting to 100 px gives a 900 px wide graph.
            int liSize = this.Dialog.Window.Attributes.Width - ScreenCalculations.ConvertDpsToPixels(50, base.Resources.DisplayMetrics.Density);  // width of graph
            int liDepth = this.Dialog.Window.Attributes.Height - ScreenCalculations.ConvertDpsToPixels(60, base.Resources.DisplayMetrics.Density); // height of graph - allowing for label visibility 

            int liScreenRatio = ScreenCalculations.GetScreenRatio(base.Resources.DisplayMetrics);
            ebGraph graph = new ebGraph();
            Bitmap bitmap = graph.DrawGraph(liSize, liDepth, this.miMaxHours, this.miSize, this.calculationResult, liScreenRatio,  false);

            // The view is sized to the same width and depth as the bitmap, and FitXy then
            // stretches the image to fill exactly that box.
            LinearLayout.LayoutParams layoutParams = new LinearLayout.LayoutParams(liSize, liDepth);
            layoutParams.SetMargins(10, 10, 0, 0);  // keeps some visibility of close

            graphPhototherapy.SetScaleType(ImageView.ScaleType.FitXy);
            graphPhototherapy.SetAdjustViewBounds(true);
            graphPhototherapy.SetImageBitmap(bitmap);
            graphPhototherapy.LayoutParameters = layoutParams;
            graphPhototherapy.Visibility = ViewStates.Visible;

        }


        /// <summary>
        /// The event is raised only when at least one handler is attached, with this fragment as
        /// sender.
        /// </summary>
        public virtual void OnHasChanged(MyEventArgs e)
        {
            if (this.HasChanged != null)
                this.HasChanged(this, e);
        }


    }
}
