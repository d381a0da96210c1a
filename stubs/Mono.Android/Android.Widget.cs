// Stand-in for the Android platform API (Mono.Android): Android.Widget - text views, buttons, check
// boxes, images, layouts, lists and spinners fed by adapters, number pickers, toasts and popup menus.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;

namespace Android.Widget
{
    public class TextView : View
    {
        string myText = "";
        IInputFilter[] myFilters = new IInputFilter[0];
        IOnEditorActionListener myListener;

        public TextView(Context context) : base(context)
        {
        }

        public TextView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public TextView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs)
        {
        }

        protected TextView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        // The text passes the length filters, as Android applies them to set text too.
        public string Text
        {
            get { return myText; }
            set
            {
                string text = value ?? "";
                foreach (InputFilterLengthFilter filter in myFilters.OfType<InputFilterLengthFilter>())
                {
                    if (text.Length > filter.Max)
                    {
                        text = text.Substring(0, filter.Max);
                    }
                }
                myText = text;
            }
        }

        public Java.Lang.ICharSequence TextFormatted
        {
            get { return new Java.Lang.JavaString(myText); }
            set { Text = value == null ? null : value.ToString(); }
        }

        public float TextSize { get; set; }

        public InputTypes InputType { get; set; }

        public ImeAction ImeOptions { get; set; }

        public event EventHandler<EditorActionEventArgs> EditorAction
        {
            add
            {
                var events = myListener as EditorActionEvents;
                if (events == null)
                {
                    events = new EditorActionEvents();
                    myListener = events;
                }
                events.Handler += value;
            }
            remove
            {
                var events = myListener as EditorActionEvents;
                if (events != null)
                {
                    events.Handler -= value;
                }
            }
        }

        public void SetText(string text, BufferType type)
        {
            Text = text;
        }

        /// <summary>
        /// The unit is ignored and the raw size is stored, so TextSize gives back the same number;
        /// Android converts the size by the unit, and its TextSize reports pixels.
        /// </summary>
        public void SetTextSize(ComplexUnitType unit, float size)
        {
            TextSize = size;
        }

        public void SetTypeface(Typeface tf, TypefaceStyle style)
        {
        }

        /// <summary>
        /// Typeface, text color and width are ignored by this stub, which draws nothing; Android
        /// applies them to the view.
        /// </summary>
        public void SetTextColor(Color color)
        {
        }

        public void SetWidth(int pixels)
        {
        }

        public void SetFilters(IInputFilter[] filters)
        {
            myFilters = filters ?? new IInputFilter[0];
            Text = myText;
        }

        public void SetOnEditorActionListener(IOnEditorActionListener l)
        {
            myListener = l;
        }

        // The icon beside the text (its end side), which the screen names.
        internal int EndDrawable;

        /// <summary>
        /// Only the right-hand drawable is kept, and left, top and bottom are dropped; Android
        /// shows all four beside the text.
        /// </summary>
        public void SetCompoundDrawablesWithIntrinsicBounds(int left, int top, int right, int bottom)
        {
            EndDrawable = right;
        }

        // The keyboard's action key (Done): the listener gets it; unhandled, the keyboard closes.
        internal bool OnEditorAction(ImeAction action)
        {
            return myListener != null && myListener.OnEditorAction(this, action, null);
        }

        internal override void ReadAttributes(XmlAttributes attrs)
        {
            base.ReadAttributes(attrs);
            if (attrs["text"] != null)
            {
                Text = AppRes.Value(attrs["text"]);
            }
        }

        public enum BufferType
        {
            Normal = 0,
            Spannable = 1,
            Editable = 2,
        }

        public interface IOnEditorActionListener
        {
            bool OnEditorAction(TextView v, ImeAction actionId, KeyEvent e);
        }

        public class EditorActionEventArgs : EventArgs
        {
            public EditorActionEventArgs(bool handled, ImeAction actionId, KeyEvent e)
            {
                Handled = handled;
                ActionId = actionId;
                Event = e;
            }

            public bool Handled { get; set; }
            public ImeAction ActionId { get; private set; }
            public KeyEvent Event { get; private set; }
        }

        sealed class EditorActionEvents : IOnEditorActionListener
        {
            internal EventHandler<EditorActionEventArgs> Handler;

            public bool OnEditorAction(TextView v, ImeAction actionId, KeyEvent e)
            {
                var args = new EditorActionEventArgs(true, actionId, e);
                if (Handler != null)
                {
                    Handler(v, args);
                }
                return args.Handled;
            }
        }
    }

    public class EditText : TextView
    {
        public EditText(Context context) : base(context)
        {
            FocusableInTouchMode = true;
        }

        public EditText(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public EditText(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs)
        {
        }

        protected EditText(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            FocusableInTouchMode = true;
        }

        internal override void ReadAttributes(XmlAttributes attrs)
        {
            FocusableInTouchMode = true;
            base.ReadAttributes(attrs);
        }

        // A hardware key: the editor takes it, as Android's does (the text is set by the device's
        // "type").
        public override bool OnKeyDown(Keycode keyCode, KeyEvent e)
        {
            return true;
        }
    }

    public class Button : TextView
    {
        public Button(Context context) : base(context)
        {
        }

        public Button(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public abstract class CompoundButton : Button
    {
        protected CompoundButton(Context context) : base(context)
        {
        }

        protected CompoundButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public bool Checked { get; set; }

        internal override void PerformClick()
        {
            Checked = !Checked;
            base.PerformClick();
        }

        internal override void ReadAttributes(XmlAttributes attrs)
        {
            base.ReadAttributes(attrs);
            Checked = attrs["checked"] == "true";
        }
    }

    public class CheckBox : CompoundButton
    {
        public CheckBox(Context context) : base(context)
        {
        }

        public CheckBox(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public class ImageView : View
    {
        internal Bitmap Image;
        readonly Matrix myMatrix = new Matrix();

        public ImageView(Context context) : base(context)
        {
        }

        public ImageView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public Matrix ImageMatrix
        {
            get { return myMatrix; }
        }

        public void SetAdjustViewBounds(bool adjustViewBounds)
        {
        }

        public void SetImageBitmap(Bitmap bm)
        {
            Image = bm;
        }

        public void SetImageDrawable(Drawable drawable)
        {
            var bitmap = drawable as BitmapDrawable;
            Image = bitmap == null ? null : bitmap.Bitmap;
        }

        /// <summary>
        /// Empty here, so Image keeps its old bitmap; Android loads and shows the resource.
        /// </summary>
        public void SetImageResource(int resId)
        {
        }

        /// <summary>
        /// The scale type is ignored in this stub; Android uses it to fit the image to the view.
        /// </summary>
        public void SetScaleType(ScaleType scaleType)
        {
        }

        public sealed class ScaleType : Java.Lang.Object
        {
            ScaleType()
            {
            }

            public static ScaleType FitXy { get; } = new ScaleType();
        }
    }

    public class ImageButton : ImageView
    {
        public ImageButton(Context context) : base(context)
        {
        }

        public ImageButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context)
        {
        }

        public LinearLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public new class LayoutParams : ViewGroup.MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height)
            {
            }
        }
    }

    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context) : base(context)
        {
        }

        public FrameLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public class RelativeLayout : ViewGroup
    {
        public RelativeLayout(Context context) : base(context)
        {
        }

        public RelativeLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public class TableLayout : LinearLayout
    {
        public TableLayout(Context context) : base(context)
        {
        }

        public TableLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public interface IAdapter
    {
        int Count { get; }
        int ViewTypeCount { get; }
        Java.Lang.Object GetItem(int position);
        long GetItemId(int position);
        int GetItemViewType(int position);
        View GetView(int position, View convertView, ViewGroup parent);
    }

    public interface IListAdapter : IAdapter
    {
    }

    public interface ISpinnerAdapter : IAdapter
    {
    }

    public interface ISectionIndexer
    {
        int GetPositionForSection(int sectionIndex);
        int GetSectionForPosition(int position);
    }

    public abstract class BaseAdapter : Java.Lang.Object, IListAdapter, ISpinnerAdapter
    {
        internal event Action Changed;

        public BaseAdapter()
        {
        }

        public abstract int Count { get; }

        public virtual int ViewTypeCount
        {
            get { return 1; }
        }

        public abstract Java.Lang.Object GetItem(int position);

        public abstract long GetItemId(int position);

        public virtual int GetItemViewType(int position)
        {
            return 0;
        }

        public abstract View GetView(int position, View convertView, ViewGroup parent);

        public void NotifyDataSetChanged()
        {
            if (Changed != null)
            {
                Changed();
            }
        }
    }

    public abstract class BaseAdapter<T> : BaseAdapter
    {
        public BaseAdapter()
        {
        }

        public abstract T this[int position] { get; }

        public override Java.Lang.Object GetItem(int position)
        {
            object item = this[position];
            return item as Java.Lang.Object ?? new Java.Lang.JavaString(item);
        }
    }

    // Shows each item's ToString() in the text view of the row layout.
    public class ArrayAdapter : BaseAdapter
    {
        readonly Context myContext;
        readonly int myResource;
        readonly int myTextViewId;
        internal System.Collections.IList Items;

        internal ArrayAdapter(Context context, int resource, int textViewResourceId, System.Collections.IList objects)
        {
            myContext = context;
            myResource = resource;
            myTextViewId = textViewResourceId;
            Items = objects;
        }

        public Context Context
        {
            get { return myContext; }
        }

        public override int Count
        {
            get { return Items.Count; }
        }

        public override Java.Lang.Object GetItem(int position)
        {
            object item = Items[position];
            return item as Java.Lang.Object ?? new Java.Lang.JavaString(item);
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            View view = convertView ?? LayoutInflater.From(myContext).Inflate(myResource, parent, false);
            TextView text = myTextViewId == 0 ? view as TextView : view.FindViewById<TextView>(myTextViewId);
            if (text == null)
            {
                throw new InvalidOperationException("ArrayAdapter requires the resource ID to be a TextView");
            }
            object item = Items[position];
            text.Text = item == null ? "null" : item.ToString();
            return view;
        }
    }

    public class ArrayAdapter<T> : ArrayAdapter
    {
        public ArrayAdapter(Context context, int textViewResourceId, T[] objects) : base(context, textViewResourceId, 0, objects)
        {
        }

        public ArrayAdapter(Context context, int resource, int textViewResourceId, IList<T> objects) : base(context, resource, textViewResourceId, (System.Collections.IList)objects)
        {
        }

        public new T GetItem(int position)
        {
            return (T)Items[position];
        }
    }

    public abstract class AdapterView : ViewGroup
    {
        bool myRowsValid;
        IAdapter myAdapter;

        protected AdapterView(Context context) : base(context)
        {
        }

        protected AdapterView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public event EventHandler<ItemClickEventArgs> ItemClick;

        public event EventHandler<ItemSelectedEventArgs> ItemSelected;

        /// <summary>
        /// Always 0 in this stub, where every row is a child; on Android it is the adapter position
        /// of the first row on screen and grows as the list scrolls.
        /// </summary>
        public int FirstVisiblePosition
        {
            get { return 0; }
        }

        internal IAdapter RowAdapter
        {
            get { return myAdapter; }
            set
            {
                var old = myAdapter as BaseAdapter;
                if (old != null)
                {
                    old.Changed -= Invalidate;
                }
                myAdapter = value;
                var adapter = value as BaseAdapter;
                if (adapter != null)
                {
                    adapter.Changed += Invalidate;
                }
                Invalidate();
            }
        }

        internal void Invalidate()
        {
            myRowsValid = false;
            Host.RequestLayout();
        }

        public virtual void SetSelection(int position)
        {
        }

        // The layout pass: the rows the adapter gives become the views of the list.
        internal void LayoutRows()
        {
            if (!myRowsValid)
            {
                myRowsValid = true;
                RemoveAllViews();
                if (myAdapter != null)
                {
                    foreach (int position in Rows)
                    {
                        // GetView always gets a null convertView, and all rows are built at once;
                        // Android's lists build only the rows on screen and pass recycled views
                        // for reuse.
                        View row = myAdapter.GetView(position, null, this);
                        if (row.Parent != null)
                        {
                            row.Parent.RemoveView(row);
                        }
                        AddView(row);
                    }
                }
            }
            AfterLayout();
        }

        internal virtual IEnumerable<int> Rows
        {
            get { return Enumerable.Range(0, myAdapter.Count); }
        }

        internal virtual void AfterLayout()
        {
        }

        internal void OnItemClick(View row, int position)
        {
            if (ItemClick != null)
            {
                ItemClick(this, new ItemClickEventArgs(this, row, position, myAdapter.GetItemId(position)));
            }
        }

        internal void OnItemSelected(View row, int position)
        {
            if (ItemSelected != null)
            {
                ItemSelected(this, new ItemSelectedEventArgs(this, row, position, myAdapter.GetItemId(position)));
            }
        }

        public class ItemClickEventArgs : EventArgs
        {
            public ItemClickEventArgs(AdapterView parent, View view, int position, long id)
            {
                Parent = parent;
                View = view;
                Position = position;
                Id = id;
            }

            public AdapterView Parent { get; private set; }
            public View View { get; private set; }
            public int Position { get; private set; }
            public long Id { get; private set; }
        }

        public class ItemSelectedEventArgs : EventArgs
        {
            public ItemSelectedEventArgs(AdapterView parent, View view, int position, long id)
            {
                Parent = parent;
                View = view;
                Position = position;
                Id = id;
            }

            public AdapterView Parent { get; private set; }
            public View View { get; private set; }
            public int Position { get; private set; }
            public long Id { get; private set; }
        }
    }

    public abstract class AbsListView : AdapterView
    {
        protected AbsListView(Context context) : base(context)
        {
        }

        protected AbsListView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public event EventHandler<ScrollEventArgs> Scroll;

        public IListAdapter Adapter
        {
            get { return (IListAdapter)RowAdapter; }
            set { RowAdapter = value; }
        }

        /// <summary>
        /// The four list paddings are fixed at 0 here, whatever padding the view has; Android
        /// returns the padding around the list's rows.
        /// </summary>
        public int ListPaddingTop
        {
            get { return 0; }
        }

        public int ListPaddingBottom
        {
            get { return 0; }
        }

        public int ListPaddingLeft
        {
            get { return 0; }
        }

        public int ListPaddingRight
        {
            get { return 0; }
        }

        /// <summary>
        /// Does nothing here; Android marks the row checked under the list's choice mode.
        /// </summary>
        public void SetItemChecked(int position, bool value)
        {
        }

        /// <summary>
        /// The listener is ignored in this stub; Android calls it as the list scrolls.
        /// </summary>
        public virtual void SetOnScrollListener(IOnScrollListener l)
        {
        }

        /// <summary>
        /// The saved state is ignored here; Android restores the list's position from it.
        /// </summary>
        public virtual void OnRestoreInstanceState(IParcelable state)
        {
        }

        public interface IOnScrollListener
        {
        }

        public new class LayoutParams : ViewGroup.LayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height)
            {
            }
        }

        public class ScrollEventArgs : EventArgs
        {
            public ScrollEventArgs(AbsListView view, int firstVisibleItem, int visibleItemCount, int totalItemCount)
            {
                View = view;
                FirstVisibleItem = firstVisibleItem;
                VisibleItemCount = visibleItemCount;
                TotalItemCount = totalItemCount;
            }

            public AbsListView View { get; private set; }
            public int FirstVisibleItem { get; private set; }
            public int VisibleItemCount { get; private set; }
            public int TotalItemCount { get; private set; }
        }
    }

    public class ListView : AbsListView
    {
        public ListView(Context context) : base(context)
        {
        }

        public ListView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public ListView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs)
        {
        }
    }

    // Shows its selected row; a change of selection reaches ItemSelected at the next layout, the
    // first selection included, as on Android.
    public class Spinner : AdapterView
    {
        int mySelected = -1;
        int myReported = -1;

        public Spinner(Context context) : base(context)
        {
        }

        public Spinner(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public ISpinnerAdapter Adapter
        {
            get { return (ISpinnerAdapter)RowAdapter; }
            set
            {
                mySelected = value != null && value.Count > 0 ? 0 : -1;
                myReported = -1;
                RowAdapter = value;
            }
        }

        internal int Selected
        {
            get { return mySelected; }
        }

        public override void SetSelection(int position)
        {
            if (RowAdapter != null && position >= 0 && position < RowAdapter.Count && position != mySelected)
            {
                mySelected = position;
                Invalidate();
            }
        }

        // The selected row; with data and no selection the first row is selected.
        internal override IEnumerable<int> Rows
        {
            get
            {
                int count = RowAdapter == null ? 0 : RowAdapter.Count;
                mySelected = count == 0 ? -1 : Math.Min(Math.Max(mySelected, 0), count - 1);
                return mySelected < 0 ? Enumerable.Empty<int>() : new[] { mySelected };
            }
        }

        internal override void AfterLayout()
        {
            if (mySelected >= 0 && mySelected != myReported)
            {
                myReported = mySelected;
                OnItemSelected(GetChildAt(0), mySelected);
            }
        }
    }

    public class NumberPicker : LinearLayout
    {
        int myMin;
        int myMax;
        int myValue;
        string[] myDisplayed;
        readonly EditText myInput;

        public NumberPicker(Context context) : this(context, null)
        {
        }

        public NumberPicker(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            myInput = new EditText(context);
            AddView(myInput);
            Show();
        }

        public event EventHandler<ValueChangeEventArgs> ValueChanged;

        public int MinValue
        {
            get { return myMin; }
            // Android throws on a negative MinValue or MaxValue; this stub accepts any number.
            set
            {
                myMin = value;
                myMax = Math.Max(myMax, value);
                Value = myValue;
            }
        }

        public int MaxValue
        {
            get { return myMax; }
            set
            {
                myMax = value;
                myMin = Math.Min(myMin, value);
                Value = myValue;
            }
        }

        public int Value
        {
            get { return myValue; }
            set
            {
                myValue = Math.Min(Math.Max(value, myMin), myMax);
                Show();
            }
        }

        public void SetDisplayedValues(string[] displayedValues)
        {
            myDisplayed = displayedValues;
            Show();
        }

        internal string Shown
        {
            get
            {
                int index = myValue - myMin;
                return myDisplayed != null && index >= 0 && index < myDisplayed.Length ? myDisplayed[index] : myValue.ToString();
            }
        }

        void Show()
        {
            if (myInput != null)
            {
                myInput.Text = Shown;
            }
        }

        // The wheel turned to a value by the user.
        internal void Pick(int value)
        {
            int old = myValue;
            Value = value;
            if (old != myValue && ValueChanged != null)
            {
                ValueChanged(this, new ValueChangeEventArgs(this, old, myValue));
            }
        }

        public class ValueChangeEventArgs : EventArgs
        {
            public ValueChangeEventArgs(NumberPicker picker, int oldVal, int newVal)
            {
                Picker = picker;
                OldVal = oldVal;
                NewVal = newVal;
            }

            public NumberPicker Picker { get; private set; }
            public int OldVal { get; private set; }
            public int NewVal { get; private set; }
        }
    }

    public enum ToastLength
    {
        Short = 0,
        Long = 1,
    }

    public class Toast : Java.Lang.Object
    {
        readonly string myText;

        Toast(string text)
        {
            myText = text;
        }

        /// <summary>
        /// Context and duration are ignored in this stub.
        /// </summary>
        public static Toast MakeText(Context context, string text, ToastLength duration)
        {
            return new Toast(text);
        }

        /// <summary>
        /// Nothing is drawn here; the text is handed to Host.Event instead of appearing on screen
        /// as an Android toast does.
        /// </summary>
        public void Show()
        {
            Host.Event("toast: " + myText);
        }
    }

    public class PopupMenu : Java.Lang.Object
    {
        readonly Context myContext;
        readonly Menu myMenu;

        /// <summary>
        /// The anchor is ignored in this stub; Android places the popup next to it.
        /// </summary>
        public PopupMenu(Context context, View anchor)
        {
            myContext = context;
            myMenu = new Menu(context);
        }

        public IMenu Menu
        {
            get { return myMenu; }
        }

        public event EventHandler<MenuItemClickEventArgs> MenuItemClick;

        public event EventHandler<DismissEventArgs> DismissEvent;

        public void Inflate(int menuRes)
        {
            new MenuInflater(myContext).Inflate(menuRes, myMenu);
        }

        public void Show()
        {
            Activity.Popup = this;
        }

        Android.App.Activity Activity
        {
            get { return myContext as Android.App.Activity ?? Host.Top; }
        }

        internal IEnumerable<IMenuItem> Items
        {
            get { return myMenu.Items.Where(i => i.Visible); }
        }

        // An item chosen (null: the popup closed without one).
        internal void Choose(IMenuItem item)
        {
            Activity.Popup = null;
            if (item != null && MenuItemClick != null)
            {
                MenuItemClick(this, new MenuItemClickEventArgs(true, item));
            }
            if (DismissEvent != null)
            {
                DismissEvent(this, new DismissEventArgs(this));
            }
        }

        public class MenuItemClickEventArgs : EventArgs
        {
            public MenuItemClickEventArgs(bool handled, IMenuItem item)
            {
                Handled = handled;
                Item = item;
            }

            public bool Handled { get; set; }
            public IMenuItem Item { get; private set; }
        }

        public class DismissEventArgs : EventArgs
        {
            public DismissEventArgs(PopupMenu menu)
            {
                Menu = menu;
            }

            public PopupMenu Menu { get; private set; }
        }
    }
}
