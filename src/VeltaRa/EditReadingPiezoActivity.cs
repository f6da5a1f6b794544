/*
 * Opens one stored piezo reading for editing. OnCreate builds the form, and LoadReading uses the
 * ReadingID extra to fetch the reading and its session, shows the session summary and fills the
 * fields. GetLocation then looks up the position in the background. Save validates the text,
 * copies it onto the loaded object and updates the same row, adding coordinates only if a fix has
 * arrived by then. The options menu offers delete behind a confirmation dialog. Both Save and
 * delete act on the reading field that LoadReading sets.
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
    /// Declaring Orientation and ScreenSize changes here stops a rotation from recreating the
    /// activity, so the loaded reading, the typed text and any location fix survive turning the
    /// device.
    /// </summary>
    [Activity(Label = "@string/app_name", Theme = "@style/AppTheme", ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.ScreenSize)]
    public class EditReadingPiezoActivity : BaseActivity
    {
        private LinearLayout linearLayout_Main;
        private EditText editText_PiezoNumber;
        private EditText editText_DepthToWater;
        private EditText editText_HeightAboveSlime;
        private EditText editText_TotalLength;
        private EditText editText_Remarks;
        private Button button_Save;

        /// <summary>
        /// Set by LoadReading; Save and delete both work on this one instance, so its primary key
        /// decides which row is updated or removed.
        /// </summary>
        private TReadingPiezo reading;
        /// <summary>
        /// Stays null until GetLocation completes; Save reads it at the moment of the click.
        /// </summary>
        private Location onLocation = null;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Xamarin.Essentials needs this before GetLocation calls Geolocation.
            Xamarin.Essentials.Platform.Init(this, savedInstanceState);

            SetContentView(Resource.Layout.activity_newreadingpiezo);
            BaseInit(Resource.Menu.menu_reading, "Edit Reading (Piezo)");

            linearLayout_Main = FindViewById<LinearLayout>(Resource.Id.linearLayout_Main);
            editText_PiezoNumber = FindViewById<EditText>(Resource.Id.editText_PiezoNumber);
            editText_DepthToWater = FindViewById<EditText>(Resource.Id.editText_DepthToWater);
            editText_HeightAboveSlime = FindViewById<EditText>(Resource.Id.editText_HeightAboveSlime);
            editText_TotalLength = FindViewById<EditText>(Resource.Id.editText_TotalLength);
            editText_Remarks = FindViewById<EditText>(Resource.Id.editText_Remarks);
            button_Save = FindViewById<Button>(Resource.Id.button_Save);
            button_Save.Click += Button_Save_Click;

            // A missing extra yields 0.
            int ReadingID = Intent.GetIntExtra("ReadingID", 0);
            LoadReading(ReadingID);

            // Not awaited: GetLocation is async void, so OnCreate returns at once and the form is
            // usable while the lookup runs.
            GetLocation();
        }

        private async void GetLocation()
        {
            try
            {
                // A cached fix returns quickly but may be old; a fresh fix at best accuracy is
                // requested only when no cached one exists, and that can take longer.
                var location = await Geolocation.GetLastKnownLocationAsync();

                if(location == null)
                {
                    GeolocationRequest request = new GeolocationRequest(GeolocationAccuracy.Best);
                    location = await Geolocation.GetLocationAsync(request);
                }

                // Only latitude and longitude are copied into a new Location; the other values of
                // the fix are dropped.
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
                // The two specific exception types are caught ahead of the general Exception so
                // each case gets its own message.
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
                // Any other failure only shows its message, leaving onLocation null, so Save still
                // works without coordinates.
                Toast.MakeText(this, ex.Message, ToastLength.Long).Show();
            }
        }

        private void LoadReading(int readingID)
        {
            // Each operation opens its own connection, which is disposed when the using block
            // ends.
            using (SQLiteConnection db = LocalDB.GetNewDB())
            {
                
                // FirstOrDefault gives null when no reading has this id; the session lookup on the
                // next line reads this reading's SessionID.
                reading = db.Table<TReadingPiezo>().FirstOrDefault(o => o.ReadingPiezoID == readingID);
                TSession session = db.Table<TSession>().FirstOrDefault(o => o.SessionID == reading.SessionID);
                // The session summary view is appended as the last child of the main layout.
                View view = ControlInflaters.ListItem_Session(LayoutInflater, session);
                linearLayout_Main.AddView(view);

                editText_PiezoNumber.Text = reading.PiezoNumber;
                // The stored numbers are turned into text with ToString, and Save parses them back
                // from the same fields.
                editText_DepthToWater.Text = reading.DepthToWater.ToString();
                editText_HeightAboveSlime.Text = reading.HeightAboveSlime.ToString();
                editText_TotalLength.Text = reading.TotalLength.ToString();
                editText_Remarks.Text = reading.Remarks;
            }
        }

        private void Button_Save_Click(object sender, EventArgs e)
        {
            // The piezo number is checked before the lengths, so a blank number is reported first
            // even when a length is also invalid.
            if(string.IsNullOrWhiteSpace(editText_PiezoNumber.Text))
            {
                editText_PiezoNumber.SetHintTextColor(Color.OrangeRed);
                Toast.MakeText(this, "Piezo Number Required", ToastLength.Short).Show();
                return;
            }

            // Whole numbers only: text such as "1.5" is refused and the form stays open.
            if (!Common.TryParseNumber(editText_DepthToWater.Text, out int depthToWater) || !Common.TryParseNumber(editText_HeightAboveSlime.Text, out int heightAboveSlime) || !Common.TryParseNumber(editText_TotalLength.Text, out int totalLength))
            {
                Toast.MakeText(this, "Lengths must be whole numbers", ToastLength.Short).Show();
                return;
            }
            // The fields are assigned only after all three values parse, so a refused save leaves
            // the loaded reading unchanged.
            reading.DepthToWater = depthToWater;
            reading.HeightAboveSlime = heightAboveSlime;
            reading.TotalLength = totalLength;
            reading.Remarks = editText_Remarks.Text;
            reading.PiezoNumber = editText_PiezoNumber.Text;

            // If no fix has arrived yet, the reading keeps the coordinates it already had.
            if (onLocation != null)
            {
                reading.Latitude = onLocation.Latitude;
                reading.Longitude = onLocation.Longitude;
            }

            using (SQLiteConnection db = LocalDB.GetNewDB())
            {
                // Update matches the row by the primary key of the loaded reading.
                db.Update(reading);
            }
            Finish();
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            int id = item.ItemId;
            if (id == Resource.Id.menu_delete)
            {
                // This only shows the dialog; the row is removed in the dialog's Delete callback.
                ConfirmDelete();
            }
            // The base result is returned for every item, including delete.
            return base.OnOptionsItemSelected(item);
        }

        private void ConfirmDelete()
        {
            AlertDialog.Builder builder = new AlertDialog.Builder(this);
            builder.SetTitle("Confirm Delete");
            builder.SetMessage("Are you sure you want to DELETE this reading?");
            builder.SetPositiveButton("Delete", (senderAlert, args) =>
            {
                // Finish only asks Android to close the activity after this callback returns, so
                // the delete and the toast below still run.
                Finish();
                using (SQLiteConnection db = LocalDB.GetNewDB())
                {
                    // Delete removes the row whose primary key matches the reading loaded earlier.
                    db.Delete(reading);
                }
                Toast.MakeText(this, "Deleted!", ToastLength.Short).Show();
            });
            builder.SetNegativeButton("Cancel", (senderAlert, args) =>
            {
                Toast.MakeText(this, "Delete Cancelled!", ToastLength.Short).Show();
            });

            Dialog dialog = builder.Create();
            dialog.Show();
        }
    }
}
