// Stand-in for Android.App of the Android framework (Mono.Android): activities, the action bar
// and dialogs, with only the members the app calls. The device (Device.cs) runs them.
using System;
using Android.Content;
using Android.Host;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public string Theme { get; set; }
        public bool MainLauncher { get; set; }
        public Android.Content.PM.ConfigChanges ConfigurationChanges { get; set; }
    }

    public class Activity : Context
    {
        internal View Content;
        internal readonly OptionsMenu Menu = new OptionsMenu();
        internal Dialog Dialog;
        internal bool Stopped;

        public Intent Intent { get; set; }
        public ActionBar ActionBar { get; private set; }
        /// <summary>
        /// No view takes focus: the device has no keyboard.
        /// </summary>
        public View CurrentFocus { get; }
        public LayoutInflater LayoutInflater => new LayoutInflater(this);
        public MenuInflater MenuInflater => new MenuInflater(this);

        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnRestart() { }
        public virtual bool OnCreateOptionsMenu(IMenu menu) => true;
        public virtual bool OnOptionsItemSelected(IMenuItem item) => false;
        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Android.Content.PM.Permission[] grantResults) { }

        public void SetContentView(int layoutResID) => Content = LayoutInflater.Inflate(layoutResID, null);
        public T FindViewById<T>(int id) where T : View => Content?.FindViewById<T>(id);
        /// <summary>
        /// The new action bar ignores the toolbar and starts with a null title, where Android
        /// starts it with the activity's label.
        /// </summary>
        public void SetActionBar(Toolbar toolbar) => ActionBar = toolbar == null ? null : new ActionBar();

        /// <summary>
        /// Takes effect once the running handler returns, as on Android.
        /// </summary>
        public void StartActivity(Intent intent) => Device.Current.Start(intent);
        public void Finish() => Device.Current.Finish(this);

        internal void Create()
        {
            OnCreate(null);
            // The result is ignored, where Android shows no menu when OnCreateOptionsMenu returns
            // false.
            OnCreateOptionsMenu(Menu);
        }
        internal void Restart() => OnRestart();
    }

    public class ActionBar
    {
        public string Title { get; set; }
    }

    public class Dialog
    {
        readonly Activity owner;

        public Dialog(Context context)
        {
            // Any context but an Activity throws InvalidCastException, where Android's Dialog
            // takes any Context.
            owner = (Activity)context;
        }

        /// <summary>
        /// One dialog per activity: showing another replaces it, where Android can show several.
        /// </summary>
        public void Show() => owner.Dialog = this;
        public void Dismiss()
        {
            if (owner.Dialog == this)
                owner.Dialog = null;
        }
    }

    public class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which)
        {
            Which = which;
        }

        public int Which { get; }
    }

    public class AlertDialog : Dialog
    {
        AlertDialog(Context context) : base(context) { }

        public string Title { get; private set; }
        public string Message { get; private set; }
        public (string Label, EventHandler<DialogClickEventArgs> Handler) Positive { get; private set; }
        public (string Label, EventHandler<DialogClickEventArgs> Handler) Negative { get; private set; }

        /// <summary>
        /// Device side: a tap on the button with that label, the positive one else the negative.
        /// </summary>
        public void Press(string label)
        {
            var positive = label == Positive.Label;
            Dismiss();
            (positive ? Positive : Negative).Handler?.Invoke(this, new DialogClickEventArgs(positive ? -1 : -2));
        }

        public class Builder
        {
            readonly AlertDialog dialog;

            public Builder(Context context)
            {
                dialog = new AlertDialog(context);
            }

            public Builder SetTitle(string title) { dialog.Title = title; return this; }
            public Builder SetMessage(string message) { dialog.Message = message; return this; }
            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) { dialog.Positive = (text, handler); return this; }
            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) { dialog.Negative = (text, handler); return this; }
            /// <summary>
            /// Gives the same dialog on every call, where Android builds a new one each time.
            /// </summary>
            public AlertDialog Create() => dialog;
        }
    }

    public class DatePickerDialog : Dialog
    {
        readonly EventHandler<DateSetEventArgs> callBack;

        /// <summary>
        /// The month is 0-based, as on Android.
        /// </summary>
        public DatePickerDialog(Context context, EventHandler<DateSetEventArgs> callBack, int year, int monthOfYear, int dayOfMonth) : base(context)
        {
            this.callBack = callBack;
            Date = new DateTime(year, monthOfYear + 1, dayOfMonth);
        }

        public DateTime Date { get; }

        /// <summary>
        /// Device side: picks that date and closes the picker.
        /// </summary>
        public void Pick(DateTime date)
        {
            Dismiss();
            callBack?.Invoke(this, new DateSetEventArgs(date));
        }

        public class DateSetEventArgs : EventArgs
        {
            public DateSetEventArgs(DateTime date)
            {
                Date = date;
            }

            public DateTime Date { get; }
        }
    }
}
