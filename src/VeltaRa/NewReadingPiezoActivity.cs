/*
 * Creates a piezo reading for the session named by the SessionID extra, using the same layout as
 * the piezo edit screen. OnCreate records the opening time, shows the session summary through
 * LoadSession and starts a background location lookup. Save requires a piezo number and three
 * whole-number lengths, then fills a new row with a fresh GUID, adds coordinates if a fix has
 * arrived, inserts the row and closes. Leaving without saving writes nothing.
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
    /// Rotation does not recreate the activity, so the typed lengths and any fix survive turning
    /// the device.
    /// </summary>
    [Activity(Label = "@string/app_name", Theme = "@style/AppTheme", ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.ScreenSize)]
    public class NewReadingPiezoActivity : BaseActivity
    {
        private LinearLayout linearLayout_Main;
        private EditText editText_PiezoNumber;
        private EditText editText_DepthToWater;
        private EditText editText_HeightAboveSlime;
        private EditText editText_TotalLength;
        private EditText editText_Remarks;
        private Button button_Save;

        /// <summary>
        /// Taken once in OnCreate, so the reading is dated by when the form opened, in local time.
        /// </summary>
        DateTime readingDate;
        /// <summary>
        /// 0 when the SessionID extra is missing; copied onto the new reading.
        /// </summary>
        int sessionID;
        /// <summary>
        /// Null until GetLocation produces a fix; Save checks it at click time.
        /// </summary>
        private Location onLocation = null;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            Xamarin.Essentials.Platform.Init(this, savedInstanceState);

            // The edit screen inflates this same layout, so both screens find the same field ids.
            SetContentView(Resource.Layout.activity_newreadingpiezo);
            BaseInit(Resource.Menu.no_menu, "New Reading (Piezo)");
            
            linearLayout_Main = FindViewById<LinearLayout>(Resource.Id.linearLayout_Main);
            editText_PiezoNumber = FindViewById<EditText>(Resource.Id.editText_PiezoNumber);
            editText_DepthToWater = FindViewById<EditText>(Resource.Id.editText_DepthToWater);
            editText_HeightAboveSlime = FindViewById<EditText>(Resource.Id.editText_HeightAboveSlime);
            editText_TotalLength = FindViewById<EditText>(Resource.Id.editText_TotalLength);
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
                // A cached fix is used when one exists and may be old; otherwise a fresh fix is
                // requested at best accuracy.
                var location = await Geolocation.GetLastKnownLocationAsync();

                if (location == null)
                {
                    GeolocationRequest request = new GeolocationRequest(GeolocationAccuracy.Best);
                    location = await Geolocation.GetLocationAsync(request);
                }

                // Only latitude and longitude are carried into the stored Location.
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
                // The specific exception types precede the general Exception so each case gets its
                // own message.
                Toast.MakeText(this, "Function not supported", ToastLength.Long).Show();
                // Handle not supported on device exception
            }
            catch(Xamarin.Essentials.PermissionException)
            {
                Toast.MakeText(this, "Location permission not granted", ToastLength.Long).Show();
                // Handle permission exception
            }
            catch (Exception ex)
            {
                // On any other error onLocation stays null, and saving still works without
                // coordinates.
                Toast.MakeText(this, ex.Message, ToastLength.Long).Show();
            }
        }

        private void Button_Save_Click(object sender, EventArgs e)
        {
            // A blank number is reported before any length is parsed.
            if(string.IsNullOrWhiteSpace(editText_PiezoNumber.Text))
            {
                editText_PiezoNumber.SetHintTextColor(Color.OrangeRed);
                Toast.MakeText(this, "Piezo Number Required", ToastLength.Short).Show();
                return;
            }

            // Measurements are whole numbers; decimal or non-numeric text is refused and the form
            // stays open.
            if (!Common.TryParseNumber(editText_DepthToWater.Text, out int depthToWater) || !Common.TryParseNumber(editText_HeightAboveSlime.Text, out int heightAboveSlime) || !Common.TryParseNumber(editText_TotalLength.Text, out int totalLength))
            {
                Toast.MakeText(this, "Lengths must be whole numbers", ToastLength.Short).Show();
                return;
            }

            // A new object is built per save, with its own GUID and Uploaded false.
            TReadingPiezo reading = new TReadingPiezo();
            reading.ReadingGUID = Guid.NewGuid();
            reading.Uploaded = false;

            reading.SessionID = sessionID;
            reading.ReadingDate = readingDate;
            reading.DepthToWater = depthToWater;
            reading.HeightAboveSlime = heightAboveSlime;
            reading.TotalLength = totalLength;
            reading.Remarks = editText_Remarks.Text;
            reading.PiezoNumber = editText_PiezoNumber.Text;

            // Coordinates are added only when a fix has arrived before Save is pressed.
            if(onLocation != null)
            {
                reading.Latitude = onLocation.Latitude;
                reading.Longitude = onLocation.Longitude;
            }

            using (SQLiteConnection db = LocalDB.GetNewDB())
            {
                // Insert adds a new row; the activity then closes, so one successful Save gives
                // one row.
                db.Insert(reading);
            }
            Finish();
        }
    }
}
