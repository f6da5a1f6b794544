/*
 * Lists every stored session from the local database and lets the user open one in
 * ReadingsActivity or start a new one. Each row's inner layout carries the session ID in its Tag,
 * which the click handler reads and passes on as the SessionID extra.
 */
using System;

using Android.App;
using Android.OS;
using Android.Widget;
using VeltaRa.Local;
using SQLite;
using Android.Content;
using Android.Views;

namespace VeltaRa
{
    [Activity(Label = "@string/app_name", Theme = "@style/AppTheme", ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.ScreenSize)]
    public class SessionsActivity : BaseActivity
    {
        LinearLayout linearLayout_Sessions;
        Button buttonNewReadingSession;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            Xamarin.Essentials.Platform.Init(this, savedInstanceState);
            SetContentView(Resource.Layout.activity_sessions);
            BaseInit(Resource.Menu.no_menu, "Sessions");

            linearLayout_Sessions = FindViewById<LinearLayout>(Resource.Id.linearLayout_Sessions);
            buttonNewReadingSession = FindViewById<Button>(Resource.Id.buttonNewSession);
            buttonNewReadingSession.Click += ButtonNewReadingSession_Click;
            LoadSessions();
        }

        private void ButtonNewReadingSession_Click(object sender, EventArgs e)
        {
            // The list closes before the new-session form opens, and the form closes itself when
            // it opens the readings screen, so Back from there returns to neither.
            Finish();

            Intent intent = new Intent(this, typeof(NewSessionActivity));
            StartActivity(intent);
        }

        private void LoadSessions()
        {
            // The list is built once in OnCreate from all rows of the session table, with no
            // filter or ordering applied here.
            linearLayout_Sessions.RemoveAllViews();
            using (SQLiteConnection db = LocalDB.GetNewDB())
            {
                var Sessions = db.Table<TSession>();
                foreach (var session in Sessions)
                {
                    var view = ControlInflaters.ListItem_Session(LayoutInflater, session);
                    LinearLayout layout = view.FindViewById<LinearLayout>(Resource.Id.linearLayout_Main);
                    layout.Click += ListItemLayout_Click;
                    linearLayout_Sessions.AddView(view);
                }
            }
        }

        private void ListItemLayout_Click(object sender, EventArgs e)
        {
            // The Tag is cast to int, so the inflated item must store the session ID there.
            int sessionID = (int)((LinearLayout)sender).Tag;
            Intent intent = new Intent(this, typeof(ReadingsActivity));
            intent.PutExtra("SessionID", sessionID);
            StartActivity(intent);
        }
    }
}
