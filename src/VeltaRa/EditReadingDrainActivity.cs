/*
 * Edit screen for one drain reading. It loads the reading named by the "ReadingID" intent extra
 * together with its session, shows the session as a header row and fills the form. While the form
 * is open, a location fix is sought in the background; if one arrives before Save, it replaces the
 * reading's latitude and longitude. Save checks the drain number and the durations, writes the
 * reading back with Update and closes. The menu's delete item asks for confirmation and then
 * deletes the reading. Each database step opens its own connection from LocalDB and disposes it.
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
    /// Because the activity handles orientation and screen size changes itself, it is not recreated
    /// on rotation, so typed values and the pending location lookup survive.
    /// </summary>
    [Activity(Label = "@string/app_name", Theme = "@style/AppTheme", ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.ScreenSize)]
    public class EditReadingDrainActivity : BaseActivity
    {
        #region Controls
        private LinearLayout linearLayout_Main;
        private EditText editText_DrainNumber; 
        private EditText editText_DurationM;
        private EditText editText_DurationS; 
        private EditText editText_Remarks;
        private Button button_Save;
        #endregion

        #region Variables 
        /// <summary>
        /// Loaded once in LoadReading, then changed and passed to both Update and Delete, so its
        /// primary key must stay as loaded.
        /// </summary>
        private VeltaRa.Local.TReadingDrain reading;
        /// <summary>
        /// Stays null until GetLocation gets a fix; while null, Save leaves the stored coordinates
        /// as they were.
        /// </summary>
        private Location onLocation = null;
        #endregion

        #region Overrides
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Xamarin.Essentials needs this activity before Geolocation is used below.
            Xamarin.Essentials.Platform.Init(this, savedInstanceState);

            SetContentView(Resource.Layout.activity_editreadingdrain);

            // Runs after SetContentView because BaseInit finds the toolbar in this layout;
            // menu_reading is the menu whose items reach OnOptionsItemSelected.
            BaseInit(Resource.Menu.menu_reading, "Edit Reading (Drain)");

            linearLayout_Main = FindViewById<LinearLayout>(Resource.Id.linearLayout_Main);
            editText_DrainNumber = FindViewById<EditText>(Resource.Id.editText_DrainNumber);
            editText_DurationM = FindViewById<EditText>(Resource.Id.editText_DurationM);
            editText_DurationS = FindViewById<EditText>(Resource.Id.editText_DurationS);
            editText_Remarks = FindViewById<EditText>(Resource.Id.editText_Remarks);
            button_Save = FindViewById<Button>(Resource.Id.button_Save);
            button_Save.Click += Button_Save_Click;

            // LoadReading expects this to match a stored drain reading; without the extra, the ID
            // is 0.
            LoadReading(Intent.GetIntExtra("ReadingID", 0));
            // GetLocation is async void and returns at its first await, so the form shows before
            // any fix is known.
            GetLocation();
        }
        #endregion

        #region Methods
        /// <summary>
        /// Tries the cached last known position first and requests a fresh medium-accuracy fix only
        /// when there is none.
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

                // A null fresh fix keeps no position and the user is told.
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
        /// Numbers go into the fields through ToString in the current culture, which is the same
        /// culture Save parses with.
        /// </summary>
        private void LoadReading(int readingID)
        {
            using (SQLiteConnection db = LocalDB.GetNewDB())
            {
                 reading = db.Table<TReadingDrain>().FirstOrDefault(o => o.ReadingDrainID == readingID);
                // Uses the reading's SessionID, so the reading must be found first.
                var session = db.Table<TSession>().FirstOrDefault(o => o.SessionID == reading.SessionID);

                var listItemSession = ControlInflaters.ListItem_Session(LayoutInflater, session);
                linearLayout_Main.AddView(listItemSession);

                editText_DrainNumber.Text = reading.DrainNumber;
                editText_DurationM.Text = reading.DurationM.ToString();
                editText_DurationS.Text = reading.DurationS.ToString();
                editText_Remarks.Text = reading.Remarks;
            }
        }
        #endregion

        #region Events
        private void Button_Save_Click(object sender, EventArgs e)
        {
            // Only the drain number is required; blank durations save as 0 through TryParseNumber.
            if (string.IsNullOrWhiteSpace(editText_DrainNumber.Text))
            {
                editText_DrainNumber.SetHintTextColor(Color.OrangeRed);
                Toast.MakeText(this, "Drain Number Required", ToastLength.Short).Show();
                return;
            }

            // Minutes must be a whole number and seconds may have decimals; other text is refused
            // and the form stays open.
            if (!Common.TryParseNumber(editText_DurationM.Text, out int durationM) || !Common.TryParseNumber(editText_DurationS.Text, out decimal durationS))
            {
                Toast.MakeText(this, "Minutes must be a whole number and seconds a number", ToastLength.Short).Show();
                return;
            }
            // Fields are assigned only after every check passes, so a refused save leaves the
            // loaded reading unchanged.
            reading.DurationM = durationM;
            reading.DurationS = durationS;
            reading.Remarks = editText_Remarks.Text;
            reading.DrainNumber = editText_DrainNumber.Text;

            // Coordinates change only when a fix arrived while the form was open.
            if (onLocation != null)
            {
                reading.Latitude = onLocation.Latitude;
                reading.Longitude = onLocation.Longitude;
            }

            using (SQLiteConnection db = LocalDB.GetNewDB())
            {
                // sqlite-net's Update matches the row by primary key, so it rewrites the loaded
                // reading instead of adding a new one.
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

            // Returns the base result so that other items keep their default handling.
            return base.OnOptionsItemSelected(item);
        }
        /// <summary>
        /// The reading is deleted only from the Delete button; Cancel just shows a toast.
        /// </summary>
        private void ConfirmDelete()
        {
            AlertDialog.Builder alert = new AlertDialog.Builder(this);
            alert.SetTitle("Confirm Delete");
            alert.SetMessage("Are you sure you want to DELETE this reading?");
            alert.SetPositiveButton("Delete", (senderAlert, args) =>
            {
                // Finish only schedules closing, so the delete and the toast below still run in
                // this handler.
                this.Finish();
                using (SQLiteConnection db = LocalDB.GetNewDB())
                {
                    // Removes the row whose primary key matches the loaded reading.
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
