/*
 * Edit screen for one freeboard reading, with three elevations. It loads the reading from the
 * "ReadingID" intent extra, adds its session as a header row and fills the fields. A background
 * location lookup starts at creation; a fix that arrives before Save replaces the stored latitude
 * and longitude. Save requires the freeboard number, parses the three elevations, updates the
 * record and closes. The menu's delete item confirms first and then removes the record. Every
 * database step opens and disposes its own LocalDB connection.
 */
using System;
using SQLite;

using Android.App;
using Android.OS;
using Android.Widget;
using Android.Views;
using Android.Graphics;
using System.Linq;
using VeltaRa.Local;

using Xamarin.Essentials;

namespace VeltaRa
{ 
    /// <summary>
    /// Handling orientation and screen size changes in place avoids recreation on rotation, so
    /// entered values and the pending lookup are kept.
    /// </summary>
    [Activity(Label = "@string/app_name", Theme = "@style/AppTheme", ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.ScreenSize)]
    public class EditReadingFreeboardActivity : BaseActivity
    {
        #region Controls
        private LinearLayout linearLayout_Main;
        private EditText editText_FreeboardNumber; 
        private EditText editText_ElevationDaywall; 
        private EditText editText_ElevationBasin; 
        private EditText editText_ElevationPenstock; 
        private EditText editText_Remarks;
        private Button button_Save;
        #endregion

        #region Variables 
        /// <summary>
        /// The single object that LoadReading fills, and that Save updates and ConfirmDelete
        /// deletes; both match the stored row by its primary key.
        /// </summary>
        private VeltaRa.Local.TReadingFreeboard reading;
        /// <summary>
        /// Null until a fix arrives; while null, Save keeps the stored coordinates.
        /// </summary>
        private Location onLocation = null;
        #endregion

        #region Overrides
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Initialises Xamarin.Essentials with this activity so that Geolocation can run.
            Xamarin.Essentials.Platform.Init(this, savedInstanceState);

            SetContentView(Resource.Layout.activity_editreadingfreeboard);

            // Must follow SetContentView, since BaseInit looks up the toolbar in this layout;
            // menu_reading supplies the items handled in OnOptionsItemSelected.
            BaseInit(Resource.Menu.menu_reading, "Edit Reading (Freeboard)");

            linearLayout_Main = FindViewById<LinearLayout>(Resource.Id.linearLayout_Main);
            editText_FreeboardNumber = FindViewById<EditText>(Resource.Id.editText_FreeboardNumber);
            editText_ElevationDaywall = FindViewById<EditText>(Resource.Id.editText_ElevationDaywall);
            editText_ElevationBasin = FindViewById<EditText>(Resource.Id.editText_ElevationBasin);
            editText_ElevationPenstock = FindViewById<EditText>(Resource.Id.editText_ElevationPenstock);
            editText_Remarks = FindViewById<EditText>(Resource.Id.editText_Remarks);
            button_Save = FindViewById<Button>(Resource.Id.button_Save);
            button_Save.Click += Button_Save_Click;

            // LoadReading expects an ID of a stored freeboard reading; a missing extra yields 0.
            LoadReading(Intent.GetIntExtra("ReadingID", 0));
            // Returns at its first await, so the form is usable while the lookup continues.
            GetLocation();
        }
        #endregion

        #region Methods
        /// <summary>
        /// The cached last known position is used when present; otherwise one fresh medium-accuracy
        /// request is made.
        /// </summary>
        private async void GetLocation()
        {
            try
            {
                var location = await Geolocation.GetLastKnownLocationAsync();

                if (location == null)
                {
                    var request = new GeolocationRequest(GeolocationAccuracy.Medium);
                    location = await Geolocation.GetLocationAsync(request);
                }

                // GetLocationAsync can also return null; then no position is kept and the user is
                // told.
                onLocation = location == null ? null : new Location(location.Latitude, location.Longitude);

                if (onLocation != null)
                {
                    Android.Widget.Toast.MakeText(this, "Location set OK", ToastLength.Short).Show();
                }
                else
                {
                    Android.Widget.Toast.MakeText(this, "Unable to get location", ToastLength.Long).Show();
                }
            }
            catch (FeatureNotSupportedException)
            {
                // Handle not supported on device exception
                Toast.MakeText(this, "Function not supported", ToastLength.Long).Show();
            }
            catch (PermissionException)
            {
                // Handle permission exception
                Toast.MakeText(this, "Location permission not granted", ToastLength.Long).Show();
            }
            catch (Exception ex)
            {
                // Unable to get location
                Toast.MakeText(this, ex.Message, ToastLength.Long).Show();
            }
        }

        /// <summary>
        /// Loads the reading and then its session, because the session lookup needs the reading's
        /// SessionID.
        /// </summary>
        private void LoadReading(int readingID)
        {
            using (SQLiteConnection db = LocalDB.GetNewDB())
            {
                reading = db.Table<TReadingFreeboard>().FirstOrDefault(o => o.ReadingFreeboardID == readingID);
                var session = db.Table<TSession>().FirstOrDefault(o => o.SessionID == reading.SessionID);

                var listItemSession = ControlInflaters.ListItem_Session(LayoutInflater, session);
                linearLayout_Main.AddView(listItemSession);

                editText_FreeboardNumber.Text = reading.FreeboardNumber;
                editText_ElevationDaywall.Text = reading.ElevationDaywall.ToString();
                // Plain ToString keeps the full stored precision in the field, unlike the
                // two-decimal list row.
                editText_ElevationBasin.Text = reading.ElevationBasin.ToString();
                editText_ElevationPenstock.Text = reading.ElevationPenstock.ToString();
                editText_Remarks.Text = reading.Remarks;
            }
        }
        #endregion

        #region Events
        private void Button_Save_Click(object sender, EventArgs e)
        {
            // The required field is the freeboard number, which the message calls the peg number;
            // blank elevations save as 0.
            if (string.IsNullOrWhiteSpace(editText_FreeboardNumber.Text))
            {
                // Turns the empty field's hint orange-red; nothing in this method sets it back.
                editText_FreeboardNumber.SetHintTextColor(Color.OrangeRed);
                Toast.MakeText(this, "Peg Number Required", ToastLength.Short).Show();
                return;
            }

            // Read in the current culture; text it cannot read is refused and the form stays open.
            if (!Common.TryParseNumber(editText_ElevationDaywall.Text, out decimal elevationDaywall) || !Common.TryParseNumber(editText_ElevationBasin.Text, out decimal elevationBasin) || !Common.TryParseNumber(editText_ElevationPenstock.Text, out decimal elevationPenstock))
            {
                Toast.MakeText(this, "Elevations must be numbers", ToastLength.Short).Show();
                return;
            }
            // All three elevations must parse before any is assigned, so a bad basin value leaves
            // the daywall unchanged too.
            reading.ElevationDaywall = elevationDaywall;
            reading.ElevationBasin = elevationBasin;
            reading.ElevationPenstock = elevationPenstock;
            reading.Remarks = editText_Remarks.Text;
            reading.FreeboardNumber = editText_FreeboardNumber.Text;
             
            // The position applies only if a fix arrived while this form was open.
            if(onLocation != null)
            {
                reading.Latitude = onLocation.Latitude;
                reading.Longitude = onLocation.Longitude;
            }

            using (SQLiteConnection db = LocalDB.GetNewDB())
            {
                // Update rewrites the existing row found by primary key and adds no new row.
                db.Update(reading);
            }

            Finish();
        }
        #endregion
        #region Android Options Menu
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                case Resource.Id.menu_delete:
                    ConfirmDelete();
                    break;
            }

            // Falls through to the base so that unhandled items keep their default behaviour.
            return base.OnOptionsItemSelected(item);
        }
        /// <summary>
        /// Only the positive button deletes; the negative button only reports the cancel.
        /// </summary>
        private void ConfirmDelete()
        {
            AlertDialog.Builder alert = new AlertDialog.Builder(this);
            alert.SetTitle("Confirm Delete");
            alert.SetMessage("Are you sure you want to DELETE this reading?");
            alert.SetPositiveButton("Delete", (senderAlert, args) =>
            {
                // Finish takes effect after this handler returns, so the delete and the toast
                // still happen.
                this.Finish();
                using (SQLiteConnection db = LocalDB.GetNewDB())
                {
                    // Deletes by the primary key of the loaded reading.
                    db.Delete(reading);
                }

                Toast.MakeText(this, "Deleted!", ToastLength.Short).Show();
            });

            alert.SetNegativeButton("Cancel", (senderAlert, args) =>
            {
                Toast.MakeText(this, "Delete Cancelled!", ToastLength.Short).Show();
            });

            Dialog dialog = alert.Create();
            dialog.Show();
        }
        #endregion
    }
}
