/*
 * Creates a freeboard reading with three elevations for the session named by the SessionID extra.
 * OnCreate records the opening time, shows the session summary through LoadSession and starts
 * GetLocation in the background. Save requires a freeboard number and three numeric elevations,
 * then builds a new row with a fresh GUID, attaches coordinates if a fix is ready, inserts the row
 * and closes. The only write is that insert, and it happens only in Save.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using SQLite;
using System;
using System.Linq;
using Xamarin.Essentials;
using VeltaRa.Local;

namespace VeltaRa
{
    /// <summary>
    /// Rotation does not recreate the activity, so the entered elevations and any fix are kept.
    /// </summary>
    [Activity(Label = "@string/app_name", Theme = "@style/AppTheme", ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.ScreenSize)]
    public class NewReadingFreeboardActivity : BaseActivity
    {
        private LinearLayout linearLayout_Main;
        private EditText editText_FreeboardNumber;
        private EditText editText_ElevationDaywall;
        private EditText editText_ElevationBasin;
        private EditText editText_ElevationPenstock;
        private EditText editText_Remarks;
        private Button button_Save;

        /// <summary>
        /// Stamped in OnCreate, so a form left open for a while still saves the time it was opened,
        /// in local time.
        /// </summary>
        DateTime readingDate;
        /// <summary>
        /// Read from the SessionID extra; it is 0 when the extra is absent, and that value is saved
        /// on the reading.
        /// </summary>
        int sessionID;
        /// <summary>
        /// Filled by GetLocation when it succeeds and read only by Save.
        /// </summary>
        private Location onLocation = null;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            Xamarin.Essentials.Platform.Init(this, savedInstanceState);

            SetContentView(Resource.Layout.activity_newreadingfreeboard);
            BaseInit(Resource.Menu.no_menu, "New Reading (Freeboard)");

            linearLayout_Main = FindViewById<LinearLayout>(Resource.Id.linearLayout_Main);
            editText_FreeboardNumber = FindViewById<EditText>(Resource.Id.editText_FreeboardNumber);
            editText_ElevationDaywall = FindViewById<EditText>(Resource.Id.editText_ElevationDaywall);
            editText_ElevationBasin = FindViewById<EditText>(Resource.Id.editText_ElevationBasin);
            editText_ElevationPenstock = FindViewById<EditText>(Resource.Id.editText_ElevationPenstock);
            editText_Remarks = FindViewById<EditText>(Resource.Id.editText_Remarks);

            readingDate = DateTime.Now;
            sessionID = Intent.GetIntExtra("SessionID", 0);

            button_Save = FindViewById<Button>(Resource.Id.button_Save);
            button_Save.Click += Button_Save_Click;

            LoadSession();

            // Fired without awaiting; if Save is pressed before it finishes, the reading is stored
            // without coordinates.
            GetLocation();
        }

        private void LoadSession()
        {
            using (SQLiteConnection db = LocalDB.GetNewDB())
            {
                // FirstOrDefault gives null when no session matches; the summary view is appended
                // as the layout's last child.
                TSession session = db.Table<TSession>().FirstOrDefault(o => o.SessionID == sessionID);
                View view = ControlInflaters.ListItem_Session(LayoutInflater, session);
                linearLayout_Main.AddView(view);
            }
        }

        private async void GetLocation()
        {
            try
            {
                // A cached fix is tried first because it is quick, though it may be old; only its
                // absence triggers a new request at best accuracy, which can take longer.
                var location = await Geolocation.GetLastKnownLocationAsync();

                if (location == null)
                {
                    GeolocationRequest request = new GeolocationRequest(GeolocationAccuracy.Best);
                    location = await Geolocation.GetLocationAsync(request);
                }

                // Only latitude and longitude are copied into the stored Location.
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
                // These catches come before the general one so each case gets a specific message.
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
                // Other failures only show their message, and the activity keeps working without a
                // location.
                Toast.MakeText(this, ex.Message, ToastLength.Long).Show();
            }
        }

        private void Button_Save_Click(object sender, EventArgs e)
        {
            // The number is validated before any elevation, so a blank number is reported first.
            if (string.IsNullOrWhiteSpace(editText_FreeboardNumber.Text))
            {
                editText_FreeboardNumber.SetHintTextColor(Color.OrangeRed);
                Toast.MakeText(this, "Freeboard Number Required", ToastLength.Short).Show();
                return;
            }

            // Elevations are read as decimals, so "12.35" keeps its fraction; non-numeric text is
            // refused and the form stays open.
            if (!Common.TryParseNumber(editText_ElevationDaywall.Text, out decimal elevationDaywall) || !Common.TryParseNumber(editText_ElevationBasin.Text, out decimal elevationBasin) || !Common.TryParseNumber(editText_ElevationPenstock.Text, out decimal elevationPenstock))
            {
                Toast.MakeText(this, "Elevations must be numbers", ToastLength.Short).Show();
                return;
            }

            // Each save builds a new object with its own GUID and Uploaded set to false.
            TReadingFreeboard reading = new TReadingFreeboard();
            reading.ReadingGUID = Guid.NewGuid();
            reading.Uploaded = false;

            reading.SessionID = sessionID;
            reading.ReadingDate = readingDate;
            reading.ElevationDaywall = elevationDaywall;
            reading.ElevationBasin = elevationBasin;
            reading.ElevationPenstock = elevationPenstock;
            reading.Remarks = editText_Remarks.Text;
            reading.FreeboardNumber = editText_FreeboardNumber.Text;
            // Coordinates are copied only when a fix exists at the moment Save is pressed.
            if(onLocation != null)
            {
                reading.Latitude = onLocation.Latitude;
                reading.Longitude = onLocation.Longitude;
            }

            using (SQLiteConnection db = LocalDB.GetNewDB())
            {
                // Insert adds a fresh row every time Save succeeds.
                db.Insert(reading);
            }
            Finish();
        }
    }
}
