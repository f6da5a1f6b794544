/*
 * Creates a drain reading for the session named by the SessionID extra. OnCreate stamps the
 * reading time, shows the session summary through LoadSession and starts GetLocation without
 * waiting. Save checks the drain number and durations, builds a new row with a fresh GUID, adds
 * coordinates if a fix has arrived, inserts the row and closes the screen. Nothing is written if
 * the user leaves without saving.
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
using System.Linq;
using Xamarin.Essentials;

namespace VeltaRa
{
    /// <summary>
    /// Rotation does not recreate the activity, so the typed values, the stamped time and any
    /// location fix survive turning the device.
    /// </summary>
    [Activity(Label = "@string/app_name", Theme = "@style/AppTheme", ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.ScreenSize)]
    public class NewReadingDrainActivity : BaseActivity
    {
        private LinearLayout linearLayout_Main;
        private EditText editText_DrainNumber;
        private EditText editText_DurationM;
        private EditText editText_DurationS;
        private EditText editText_Remarks;
        private Button button_Save;

        /// <summary>
        /// Set once in OnCreate, so the saved reading carries the device's local time when the form
        /// opened, not the time Save was pressed.
        /// </summary>
        DateTime readingDate;
        /// <summary>
        /// Becomes the new reading's SessionID; it is 0 when the extra is missing.
        /// </summary>
        int sessionID;
        /// <summary>
        /// Null until GetLocation succeeds; Save reads it at the moment of the click.
        /// </summary>
        private Location onLocation = null;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            Xamarin.Essentials.Platform.Init(this, savedInstanceState);

            SetContentView(Resource.Layout.activity_newreadingdrain);
            BaseInit(Resource.Menu.no_menu, "New Reading (Drain)");

            linearLayout_Main = FindViewById<LinearLayout>(Resource.Id.linearLayout_Main);
            editText_DrainNumber = FindViewById<EditText>(Resource.Id.editText_DrainNumber);
            editText_DurationM = FindViewById<EditText>(Resource.Id.editText_DurationM);
            editText_DurationS = FindViewById<EditText>(Resource.Id.editText_DurationS);
            editText_Remarks = FindViewById<EditText>(Resource.Id.editText_Remarks);

            readingDate = DateTime.Now;
            sessionID = Intent.GetIntExtra("SessionID", 0);

            button_Save = FindViewById<Button>(Resource.Id.button_Save);
            button_Save.Click += Button_Save_Click;

            LoadSession();

            GetLocation();
        }

        private void LoadSession()
        {
            using (SQLiteConnection db = LocalDB.GetNewDB())
            {
                // FirstOrDefault gives null when no session has this id.
                TSession session = db.Table<TSession>().FirstOrDefault(o => o.SessionID == sessionID);
                View view = ControlInflaters.ListItem_Session(LayoutInflater, session);
                linearLayout_Main.AddView(view);
            }
        }

        private async void GetLocation()
        {
            try
            {
                // A cached fix comes back at once but may be old; a fresh fix at best accuracy is
                // requested only when no cached one exists.
                var location = await Geolocation.GetLastKnownLocationAsync();

                if (location == null)
                {
                    GeolocationRequest request = new GeolocationRequest(GeolocationAccuracy.Best);
                    location = await Geolocation.GetLocationAsync(request);
                }

                // Only latitude and longitude are kept from the fix.
                onLocation = location == null ? null : new Location(location.Latitude, location.Longitude);

                if (onLocation != null)
                {
                    Toast.MakeText(this, "Location set OK", ToastLength.Short).Show();
                }
                else
                {
                    Toast.MakeText(this, "Unable to get location", ToastLength.Long).Show();
                }
            }
            catch (Xamarin.Essentials.FeatureNotSupportedException)
            {
                // The specific exception types come before the general Exception so each gets its
                // own message.
                Toast.MakeText(this, "Function not supported", ToastLength.Long).Show();
                // Handle not supported on device exception
            }
            catch (Xamarin.Essentials.PermissionException)
            {
                Toast.MakeText(this, "Location permission not granted", ToastLength.Long).Show();
                // Handle permission exception
            }
            catch (Exception ex)
            {
                // After any failure onLocation stays null, and Save still works without
                // coordinates.
                Toast.MakeText(this, ex.Message, ToastLength.Long).Show();
            }
        }

        private void Button_Save_Click(object sender, EventArgs e)
        {
            // The drain number is checked first, so its message wins over a bad duration.
            if (string.IsNullOrWhiteSpace(editText_DrainNumber.Text))
            {
                editText_DrainNumber.SetHintTextColor(Color.OrangeRed);
                Toast.MakeText(this, "Drain Number Required", ToastLength.Short).Show();
                return;
            }

            // Minutes are whole numbers while seconds are decimal, so 2 and 15.5 are stored as 2
            // min 15.5 s; "2.5" in minutes is refused and the form stays open.
            if (!Common.TryParseNumber(editText_DurationM.Text, out int durationM) || !Common.TryParseNumber(editText_DurationS.Text, out decimal durationS))
            {
                Toast.MakeText(this, "Minutes must be a whole number and seconds a number", ToastLength.Short).Show();
                return;
            }

            TReadingDrain reading = new TReadingDrain();
            // Every save makes a new GUID, and Uploaded starts false on each new reading.
            reading.ReadingGUID = Guid.NewGuid();
            reading.Uploaded = false;

            reading.SessionID = sessionID;
            reading.ReadingDate = readingDate;
            reading.DurationM = durationM;
            reading.DurationS = durationS;
            reading.Remarks = editText_Remarks.Text;
            reading.DrainNumber = editText_DrainNumber.Text;
            // With no fix yet, Latitude and Longitude are left as the new object has them.
            if (onLocation != null)
            {
                reading.Latitude = onLocation.Latitude;
                reading.Longitude = onLocation.Longitude;
            }

            using (SQLiteConnection db = LocalDB.GetNewDB())
            {
                // Insert always adds a new row; nothing here looks for an earlier reading with the
                // same drain number.
                db.Insert(reading);
            }
            Finish();
        }
    }
}
