// Stand-in for Xamarin.Essentials, the phone's services: Geolocation gives the device's GPS fix
// (see Android.Host.Device), with only the members the app calls.
using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content.PM;
using Android.Host;
using Android.OS;

namespace Xamarin.Essentials
{
    public static class Platform
    {
        /// <summary>
        /// Nothing to set up: the device grants the app's permissions and asks for none at run time.
        /// </summary>
        public static void Init(Activity activity, Bundle bundle) { }

        /// <summary>
        /// No permission request is ever pending, so there is nothing to complete.
        /// </summary>
        public static void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults) { }
    }

    public static class Geolocation
    {
        public static Task<Location> GetLastKnownLocationAsync() => Task.Run(Fix);

        public static Task<Location> GetLocationAsync(GeolocationRequest request) => Task.Run(Fix);

        /// <summary>
        /// The device's fix, or null when it has none.
        /// </summary>
        static Location Fix() => Device.Current.Fix is { } fix ? new Location(fix.Latitude, fix.Longitude) : null;
    }

    public enum GeolocationAccuracy
    {
        Default = 0,
        Lowest = 1,
        Low = 2,
        Medium = 3,
        High = 4,
        Best = 5
    }

    public class GeolocationRequest
    {
        public GeolocationRequest(GeolocationAccuracy accuracy)
        {
            DesiredAccuracy = accuracy;
        }

        public GeolocationAccuracy DesiredAccuracy { get; set; }
    }

    public class Location
    {
        public Location(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }

    public class FeatureNotSupportedException : NotSupportedException { }

    public class PermissionException : UnauthorizedAccessException { }
}
