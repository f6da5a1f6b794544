/*
 * Edits the client name, site name, date and type of one stored session. LoadSession reads the row
 * named by the SessionID extra and fills the form. The date picker writes straight into the loaded
 * session object, while the names and type are copied from the form only when Save passes its
 * checks. Save then updates the row by its key and closes. Nothing reaches the database before
 * Save, so leaving the screen discards every change, including a picked date.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using VeltaRa.Local;
using SQLite;
using System;

namespace VeltaRa
{
    /// <summary>
    /// Rotation does not recreate the activity, so the loaded session and any picked date survive
    /// turning the device.
    /// </summary>
    [Activity(Label = "@string/app_name", Theme = "@style/AppTheme", ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.ScreenSize)]
    public class EditSessionActivity : BaseActivity
    {
        private EditText editText_ClientName;
        private EditText editText_SiteName;
        private RadioButton radioButton_Piezometer;
        private RadioButton radioButton_Drain;
        private RadioButton radioButton_Freeboard;
        private RadioGroup radioGroup_SessionType;
        private TextView textView_SessionDate;
        private TextView textView_Type;
        private Button button_Save;

        /// <summary>
        /// Loaded in LoadSession, changed by OnDateSet and Save, and written back whole by Save's
        /// Update.
        /// </summary>
        private TSession session;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
             Xamarin.Essentials.Platform.Init(this, savedInstanceState);

             SetContentView(Resource.Layout.activity_editsession);
             BaseInit(Resource.Menu.no_menu, "Edit Session");

             radioGroup_SessionType = FindViewById<RadioGroup>(Resource.Id.radioGroup_SessionType);
             textView_Type = FindViewById<TextView>(Resource.Id.textView_Type);
             radioButton_Piezometer = FindViewById<RadioButton>(Resource.Id.radioButton_Piezometer);
             radioButton_Drain = FindViewById<RadioButton>(Resource.Id.radioButton_Drain);
             radioButton_Freeboard = FindViewById<RadioButton>(Resource.Id.radioButton_Freeboard);
             editText_ClientName = FindViewById<EditText>(Resource.Id.editText_ClientName);
             editText_SiteName = FindViewById<EditText>(Resource.Id.editText_SiteName);
             textView_SessionDate = FindViewById<TextView>(Resource.Id.textView_SessionDate);
             textView_SessionDate.Click += TextView_SessionDate_Click;
             button_Save = FindViewById<Button>(Resource.Id.button_Save);
             button_Save.Click += Button_Save_Click;

            // A missing extra yields 0.
            int sessionID = Intent.GetIntExtra("SessionID", 0);
            LoadSession(sessionID);
        }

        private void LoadSession(int sessionID)
        {
            using (SQLiteConnection db = LocalDB.GetNewDB())
            {
                // sqlite-net's Get throws instead of returning null when no row has the key, so an
                // unknown id fails here.
                session = db.Get<TSession>(sessionID);
                editText_ClientName.Text = session.ClientName;
                // "dd MMM yyyy" gives a two-digit day, the current culture's short month name and
                // a four-digit year; OnDateSet uses the same format.
                textView_SessionDate.Text = session.SessionDate.ToString("dd MMM yyyy");
                editText_SiteName.Text = session.SiteName;

                // An unknown stored session type is shown as piezo.
                if (session.ESessionType == eSessionType.Piezometer)
                {
                    radioButton_Piezometer.Checked = true;
                }
                else if (session.ESessionType == eSessionType.Drain)
                {
                    radioButton_Drain.Checked = true;
                }
                else if (session.ESessionType == eSessionType.Freeboard)
                {
                    radioButton_Freeboard.Checked = true;
                }
                else
                {
                    radioButton_Piezometer.Checked = true;
                }
            }
        }

        private void TextView_SessionDate_Click(object sender, EventArgs e)
        {
            // DatePickerDialog counts months from 0 while DateTime.Month runs from 1 to 12, hence
            // Month - 1: a session in month 3 opens the picker at 2.
            DatePickerDialog dialog = new DatePickerDialog(this, OnDateSet, session.SessionDate.Year, session.SessionDate.Month - 1, session.SessionDate.Day);
            dialog.Show();
        }

        private void OnDateSet(object sender, DatePickerDialog.DateSetEventArgs e)
        {
            // Only the in-memory session changes here; the new date is stored when Save runs
            // Update.
            session.SessionDate = e.Date;
            textView_SessionDate.Text = e.Date.ToString("dd MMM yyyy");
        }

        private void Button_Save_Click(object sender, EventArgs e)
        {
            // The client name is checked before the site name, so one click shows at most one
            // message.
            if(string.IsNullOrWhiteSpace(editText_ClientName.Text))
            {
                editText_ClientName.SetHintTextColor(Color.OrangeRed);
                Toast.MakeText(this, "Client Name Required", ToastLength.Short).Show();
                return;
            }
            if(string.IsNullOrWhiteSpace(editText_SiteName.Text))
            {
                editText_SiteName.SetHintTextColor(Color.OrangeRed);
                Toast.MakeText(this, "Site Name Required", ToastLength.Short).Show();
                return;
            }
            
            session.ClientName = editText_ClientName.Text;
            session.SiteName = editText_SiteName.Text;
            // The same mapping as LoadSession; with no button checked the type falls back to
            // piezo, so an unknown stored type becomes piezo on save.
            if (radioButton_Piezometer.Checked)
            {
                session.ESessionType = eSessionType.Piezometer;
            }
            else if (radioButton_Drain.Checked)
            {
                session.ESessionType = eSessionType.Drain;
            }
            else if (radioButton_Freeboard.Checked)
            {
                session.ESessionType = eSessionType.Freeboard;
            }
            else
            {
                session.ESessionType = eSessionType.Piezometer;
            }


            // A single Update writes the names, type and date together, matched by the session's
            // primary key.
            using (SQLiteConnection db = LocalDB.GetNewDB())
            {
                db.Update(session);
            }
            Finish();
        }
    }
}
