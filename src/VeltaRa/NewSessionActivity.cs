/*
 * Collects a client name, site name, session type and date, checks the two names, stores a new
 * TSession row in the local SQLite database and hands its ID to ReadingsActivity. The date starts
 * as the current time and changes only through the date picker. The save handler reads every field
 * at once, so nothing is written until it runs.
 */
using System;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;
using VeltaRa.Local;
using SQLite;

namespace VeltaRa
{
    [Activity(Label = "@string/app_name", Theme = "@style/AppTheme", ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.ScreenSize)]
    public class NewSessionActivity : BaseActivity
    {
        EditText editText_ClientName;
        EditText editText_SiteName;
        RadioButton radioButton_Piezometer;
        RadioButton radioButton_Drain;
        RadioButton radioButton_Freeboard;
        TextView textView_SessionDate;
        Button button_Save;

        /// <summary>
        /// Holds the chosen session date and is the value saved; the text view only mirrors it. It
        /// keeps the time of day when left at its default, while a date picked in OnDateSet comes
        /// from the picker.
        /// </summary>
        DateTime sessionDate;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            Xamarin.Essentials.Platform.Init(this, savedInstanceState);
            SetContentView(Resource.Layout.activity_newsession);
            BaseInit(Resource.Menu.no_menu, "New Session");

            //Find Views
            radioButton_Piezometer = FindViewById<RadioButton>(Resource.Id.radioButton_Piezometer);
            radioButton_Drain = FindViewById<RadioButton>(Resource.Id.radioButton_Drain);
            radioButton_Freeboard = FindViewById<RadioButton>(Resource.Id.radioButton_Freeboard);
            editText_ClientName = FindViewById<EditText>(Resource.Id.editText_ClientName);
            editText_SiteName = FindViewById<EditText>(Resource.Id.editText_SiteName);

            //Setup Views
            sessionDate = DateTime.Now;
            textView_SessionDate = FindViewById<TextView>(Resource.Id.textView_SessionDate);
            textView_SessionDate.Text = sessionDate.ToString("dd MMM yyyy");
            textView_SessionDate.Click += TextView_SessionDate_Click;

            button_Save = FindViewById<Button>(Resource.Id.button_Save);
            button_Save.Click += Button_Save_Click;
        }

        private void TextView_SessionDate_Click(object sender, EventArgs e)
        {
            // Android's date picker counts months from zero, so one is subtracted here; OnDateSet
            // receives e.Date back as an ordinary DateTime.
            DatePickerDialog picker = new DatePickerDialog(this, OnDateSet, sessionDate.Year, sessionDate.Month - 1, sessionDate.Day);
            picker.Show();
        }

        private void OnDateSet(object sender, DatePickerDialog.DateSetEventArgs e)
        {
            this.sessionDate = e.Date;
            textView_SessionDate.Text = e.Date.ToString("dd MMM yyyy");
        }

        void Button_Save_Click(object sender, EventArgs e)
        {
            // Each check returns early, so nothing is saved until both names have non-whitespace
            // text; the orange hint colour is only visible while the field is empty.
            if (string.IsNullOrWhiteSpace(editText_ClientName.Text))
            {
                editText_ClientName.SetHintTextColor(Android.Graphics.Color.OrangeRed);
                Toast.MakeText(this, "Client Name Required", ToastLength.Short).Show();
                return;
            }
            if (string.IsNullOrWhiteSpace(editText_SiteName.Text))
            {
                editText_SiteName.SetHintTextColor(Android.Graphics.Color.OrangeRed);
                Toast.MakeText(this, "Site Name Required", ToastLength.Short).Show();
                return;
            }

            TSession ts = new TSession();
            ts.SessionGUID = Guid.NewGuid();
            ts.Uploaded = false;
            ts.ClientName = editText_ClientName.Text;
            ts.SiteName = editText_SiteName.Text;
            ts.SessionDate = sessionDate;
            // If no radio button is checked, the session falls back to Piezometer.
            if (radioButton_Piezometer.Checked) ts.ESessionType = eSessionType.Piezometer;
            else if (radioButton_Drain.Checked) ts.ESessionType = eSessionType.Drain;
            else if (radioButton_Freeboard.Checked) ts.ESessionType = eSessionType.Freeboard;
            else ts.ESessionType = eSessionType.Piezometer;

            using (SQLiteConnection db = LocalDB.GetNewDB())
            {
                db.Insert(ts);
            }


            // Finishing first removes this form from the back stack, so Back from the readings
            // screen does not return to it; the rest of the method still runs.
            this.Finish();

            Intent intent = new Intent(this, typeof(ReadingsActivity));
            // ReadingsActivity loads the session by this ID, so it must be the key the insert
            // above gave the row.
            intent.PutExtra("SessionID", ts.SessionID);
            StartActivity(intent);
        }
    }
}
