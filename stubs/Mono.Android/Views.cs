// Stand-in for Android.Views and Android.Widget of the Android framework (Mono.Android): a real
// view tree built from the app's layout and menu XML, with only the members the app calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Android.Content;
using Android.Graphics;
using Android.Host;

namespace Android.Views
{
    public enum ViewStates
    {
        Visible = 0,
        Invisible = 4,
        Gone = 8
    }

    public class View
    {
        public int Id { get; set; }
        public object Tag { get; set; }
        public ViewStates Visibility { get; set; }
        public ViewGroup Parent { get; private set; }
        public Color? BackgroundColor { get; private set; }
        /// <summary>
        /// Always null, where an attached Android view gives its window's token.
        /// </summary>
        public object WindowToken => null;

        public event EventHandler Click;

        public void SetBackgroundColor(Color color) => BackgroundColor = color;

        /// <summary>
        /// Runs the Click handlers; false when there are none.
        /// </summary>
        public virtual bool PerformClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
            return Click != null;
        }

        public T FindViewById<T>(int id) where T : View => (T)Find(id);

        internal virtual View Find(int id) => Id == id ? this : null;

        internal void SetParent(ViewGroup parent) => Parent = parent;
    }

    public class ViewGroup : View
    {
        readonly List<View> children = new List<View>();

        public int ChildCount => children.Count;
        public View GetChildAt(int index) => children[index];

        /// <summary>
        /// A child that already has a parent is accepted and stays in the old parent's list too,
        /// where Android throws IllegalStateException.
        /// </summary>
        public void AddView(View child)
        {
            children.Add(child);
            child.SetParent(this);
        }

        /// <summary>
        /// Children keep their Parent, where Android clears it.
        /// </summary>
        public void RemoveAllViews() => children.Clear();

        internal override View Find(int id) => base.Find(id) ?? children.Select(c => c.Find(id)).FirstOrDefault(v => v != null);
    }

    public class LayoutInflater
    {
        static readonly XNamespace android = "http://schemas.android.com/apk/res/android";
        readonly Context context;

        internal LayoutInflater(Context context)
        {
            this.context = context;
        }

        /// <summary>
        /// Builds the layout's view tree; with a root it is added to the root, which is returned.
        /// </summary>
        public View Inflate(int resource, ViewGroup root)
        {
            var view = Build(ResourceTable.Xml(context, "Layout", resource));
            root?.AddView(view);
            return root ?? view;
        }

        View Build(XElement element)
        {
            var type = typeof(View).Assembly.GetType("Android.Widget." + element.Name.LocalName) ?? typeof(View).Assembly.GetType("Android.Views." + element.Name.LocalName)
                ?? throw new InvalidOperationException("Binary XML: Error inflating class " + element.Name.LocalName);
            var view = (View)Activator.CreateInstance(type);
            view.Id = Id(context, element);
            if (view is Android.Widget.TextView text)
            {
                // Text and hint are taken literally, so an @string/ reference is not resolved as
                // on Android; background, checked and other attributes are not read.
                text.Text = Attribute(element, "text");
                text.Hint = Attribute(element, "hint");
            }
            view.Visibility = Attribute(element, "visibility") switch { "gone" => ViewStates.Gone, "invisible" => ViewStates.Invisible, _ => ViewStates.Visible };
            foreach (var child in element.Elements())
                ((ViewGroup)view).AddView(Build(child));
            return view;
        }

        internal static string Attribute(XElement element, string name) => (string)element.Attribute(android + name);

        /// <summary>
        /// The number of Resource.Id.NAME for android:id="@+id/NAME", 0 when there is none.
        /// </summary>
        internal static int Id(Context context, XElement element)
        {
            var id = Attribute(element, "id");
            return id == null ? 0 : ResourceTable.Number(context, "Id", id.Substring(id.IndexOf('/') + 1));
        }
    }

    public class MenuInflater
    {
        readonly Context context;

        internal MenuInflater(Context context)
        {
            this.context = context;
        }

        public void Inflate(int menuRes, IMenu menu)
        {
            foreach (var item in ResourceTable.Xml(context, "Menu", menuRes).Elements("item"))
                menu.Add(0, LayoutInflater.Id(context, item), 0, LayoutInflater.Attribute(item, "title"));
        }
    }

    public interface IMenu
    {
        IMenuItem Add(int groupId, int itemId, int order, string title);
        int Size();
        IMenuItem GetItem(int index);
    }

    public interface IMenuItem
    {
        int ItemId { get; }
        string Title { get; }
    }

    sealed class OptionsMenu : IMenu
    {
        readonly List<IMenuItem> items = new List<IMenuItem>();

        public IMenuItem Add(int groupId, int itemId, int order, string title)
        {
            var item = new MenuItem(itemId, title);
            items.Add(item);
            return item;
        }

        public int Size() => items.Count;
        public IMenuItem GetItem(int index) => items[index];

        sealed record MenuItem(int ItemId, string Title) : IMenuItem;
    }
}

namespace Android.Views.InputMethods
{
    public enum HideSoftInputFlags
    {
        None = 0,
        ImplicitOnly = 1,
        NotAlways = 2
    }

    public class InputMethodManager
    {
        /// <summary>
        /// The device shows no soft keyboard, so there is none to hide.
        /// </summary>
        public bool HideSoftInputFromWindow(object windowToken, HideSoftInputFlags flags) => false;
    }
}

namespace Android.Widget
{
    using Android.Views;

    public class TextView : View
    {
        string text = "";

        public string Text { get => text; set => text = value ?? ""; }
        public string Hint { get; set; }
        public Color? HintTextColor { get; private set; }

        public void SetHintTextColor(Color color) => HintTextColor = color;
    }

    public class EditText : TextView { }

    public class Button : TextView { }

    public class RadioButton : Button
    {
        bool isChecked;

        /// <summary>
        /// Checking one RadioButton unchecks the others of its RadioGroup.
        /// </summary>
        public bool Checked
        {
            get => isChecked;
            set
            {
                if (value && Parent is RadioGroup group)
                    for (int i = 0; i < group.ChildCount; i++)
                        if (group.GetChildAt(i) is RadioButton other)
                            other.isChecked = false;
                isChecked = value;
            }
        }

        public override bool PerformClick()
        {
            Checked = true;
            return base.PerformClick();
        }
    }

    public class LinearLayout : ViewGroup { }

    public class RadioGroup : LinearLayout { }

    public class Toolbar : ViewGroup { }

    public enum ToastLength
    {
        Short = 0,
        Long = 1
    }

    public class Toast
    {
        readonly string text;

        Toast(string text)
        {
            this.text = text;
        }

        /// <summary>
        /// The duration is ignored: the text stays in Device.Toasts until the shell next prints the
        /// screen.
        /// </summary>
        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast(text);

        public void Show() => Device.Current.Toasts.Add(text);
    }
}
