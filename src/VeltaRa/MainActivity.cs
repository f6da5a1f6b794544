/*
 * Home screen and launcher activity. It opens the local database, offers buttons to list sessions
 * or start a new one, and shows the device's latitude and longitude. The location comes from the
 * cached last known position when there is one and otherwise from a fresh fix, and it is written
 * to a text view to four decimals. Permission results are forwarded to Xamarin.Essentials so that
 * its pending permission requests can complete.
 */
using System;
using System.Diagnostics;

using Android;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Webkit;
using Android.Widget;

using Xamarin.Essentials;
using VeltaRa.Local;
using Color = Android.Graphics.Color;

namespace VeltaRa
{ 
    [Activity(Label = "@string/app_name", Theme = "@style/AppTheme", MainLauncher = true, ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.ScreenSize)]
    public class MainActivity : BaseActivity
    {
        Button buttonReadingSessions;
        Button buttonNewReadingSession;
        TextView textView_Location;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Must run before GetLocation and before permission results are forwarded below.
            Xamarin.Essentials.Platform.Init(this, savedInstanceState);

            SetContentView(Resource.Layout.activity_main);

            BaseInit(Resource.Menu.no_menu, "Home");

            buttonReadingSessions = FindViewById<Button>(Resource.Id.buttonSessions);
            buttonNewReadingSession = FindViewById<Button>(Resource.Id.buttonNewSession);
            textView_Location = FindViewById<TextView>(Resource.Id.textView_Location);

            buttonReadingSessions.Click += ButtonReadingSessions_Click;
            buttonNewReadingSession.Click += ButtonNewReadingSession_Click;

            // Runs on every creation, which includes each return to this screen, because
            // BaseActivity's OnRestart relaunches the activity.
            LocalDB.Init();

            GetLocation();
        }
        
        private async void GetLocation()
        {
            try
            {
                // The cached position returns quickly; a fresh medium-accuracy request is made
                // only when there is none.
                var location = await Geolocation.GetLastKnownLocationAsync();

                if (location == null)
                {
                    var request = new GeolocationRequest(GeolocationAccuracy.Medium);
                    location = await Geolocation.GetLocationAsync(request);
                }

                var operationLocation = location == null ? null : new Location(location.Latitude, location.Longitude);

                if (operationLocation != null)
                {
                    // Each coordinate is rounded to four decimals, so 12.34567 shows as 12.3457.
                    textView_Location.Text = @"lat: " + operationLocation.Latitude.ToString("0.0000") + @" | lng: " + operationLocation.Longitude.ToString("0.0000");
                }
                else
                {
                    // The text view keeps whatever text the layout gave it.
                    Toast.MakeText(this, "Unable to get location", ToastLength.Long).Show();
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

        private void ButtonNewReadingSession_Click(object sender, EventArgs e)
        {
            // The new session screen is opened with no extras.
            var activity = new Intent(this, typeof(NewSessionActivity));
            this.StartActivity(activity);
        }

        private void ButtonReadingSessions_Click(object sender, EventArgs e)
        {
            // The sessions list is also opened with no extras; returning from it restarts this
            // screen.
            var activity = new Intent(this, typeof(SessionsActivity));
            this.StartActivity(activity);
        }

        // code to check result of permission request
        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
            // Lets Xamarin.Essentials complete a permission request it started, such as the one
            // for location, before the base handler runs.
            Xamarin.Essentials.Platform.OnRequestPermissionsResult(requestCode, permissions, grantResults);

            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }
    }
}
