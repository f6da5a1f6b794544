/*
 * Shows one session and its readings, lets the user add or edit readings, edit or delete the
 * session, and uploads it through a web service client. LoadReadings fetches the session named by
 * the SessionID extra into the session field, which every later handler relies on, and picks the
 * reading table and list item by the session type. Upload hides the body and starts the background
 * worker, which sends the session, then each reading, and marks them uploaded in the database. The
 * completion handler then either deletes all local data for the session and closes, or restores
 * the body and reports failure.
 */
using System;

using Android.App;
using Android.OS;
using Android.Widget;
using System.Linq;
using VeltaRa.Local;
using SQLite;
using Android.Content;
using Android.Views;
using System.ComponentModel;

namespace VeltaRa
{
    [Activity(Label = "@string/app_name", Theme = "@style/AppTheme", ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.ScreenSize)]
    public class ReadingsActivity : BaseActivity
    {        
        LinearLayout linearLayout_Readings;
        LinearLayout linearLayout_Main;
        LinearLayout linearLayout_Uploading;
        LinearLayout linearLayout_Body;
        Button buttonNewReading;

        /// <summary>
        /// Loaded in LoadReadings and read by every click, menu and upload handler, including the
        /// worker's DoWork off the UI thread.
        /// </summary>
        TSession session;

        /// <summary>
        /// Created once in OnCreate. DoWork runs on a background thread, while RunWorkerCompleted
        /// comes back on the UI thread that started it, which is why only the latter touches views.
        /// </summary>
        BackgroundWorker bwUploader;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            Xamarin.Essentials.Platform.Init(this, savedInstanceState);
            SetContentView(Resource.Layout.activity_readings);
            BaseInit(Resource.Menu.menu_session, "Session Readings");

            buttonNewReading = FindViewById<Button>(Resource.Id.buttonNewReading);
            buttonNewReading.Click += ButtonNewReading_Click;
            linearLayout_Body = FindViewById<LinearLayout>(Resource.Id.linearLayout_Body);
            linearLayout_Readings = FindViewById<LinearLayout>(Resource.Id.linearLayout_Readings);
            linearLayout_Main = FindViewById<LinearLayout>(Resource.Id.linearLayout_Main);
            linearLayout_Uploading = FindViewById<LinearLayout>(Resource.Id.linearLayout_Uploading);

            bwUploader = new BackgroundWorker();
            bwUploader.DoWork += BwUploader_DoWork;
            bwUploader.WorkerReportsProgress = false;
            bwUploader.RunWorkerCompleted += BwUploader_RunWorkerCompleted;

            LoadReadings();
        }

        private void ButtonNewReading_Click(object sender, EventArgs e)
        {
            // The session type picks which new-reading screen opens, and each receives the session
            // ID so the new reading belongs to this session. A type matching none of the three
            // opens nothing.
            if (session.ESessionType == eSessionType.Piezometer)
            {
                Intent intent = new Intent(this, typeof(NewReadingPiezoActivity));
                intent.PutExtra("SessionID", session.SessionID);
                StartActivity(intent);
            }
            else if (session.ESessionType == eSessionType.Drain)
            {
                Intent intent = new Intent(this, typeof(NewReadingDrainActivity));
                intent.PutExtra("SessionID", session.SessionID);
                StartActivity(intent);
            }
            else  if (session.ESessionType == eSessionType.Freeboard)
            {
                Intent intent = new Intent(this, typeof(NewReadingFreeboardActivity));
                intent.PutExtra("SessionID", session.SessionID);
                StartActivity(intent);
            }



        }
        private void LoadReadings()
        {
            // Both containers are cleared first so that a repeated call does not duplicate rows.
            linearLayout_Readings.RemoveAllViews();
            linearLayout_Main.RemoveAllViews();

            using (SQLiteConnection db = LocalDB.GetNewDB())
            {
                // With no SessionID extra, the lookup uses 0.
                int sessionID = Intent.GetIntExtra("SessionID", 0);
                session = db.Get<TSession>(sessionID);

                // The session itself is shown above the readings, using the same list item as the
                // sessions screen.
                var view = ControlInflaters.ListItem_Session(LayoutInflater, session);
                linearLayout_Main.AddView(view);

                if (session.ESessionType == eSessionType.Piezometer)
                {


                    // Only the table matching the session type is queried. Each row's inner layout
                    // gets the click handler that opens its edit screen.
                    var Readings = db.Table<TReadingPiezo>().Where(o => o.SessionID == sessionID);
                    foreach (var reading in Readings)
                    {
                        var viewR = ControlInflaters.ListItem_ReadingPiezo(LayoutInflater, reading);
                        LinearLayout layout = viewR.FindViewById<LinearLayout>(Resource.Id.linearLayout_Main);
                        layout.Click += ListItemLayout_Click;
                        linearLayout_Readings.AddView(viewR);
                    }
                }
                else if (session.ESessionType == eSessionType.Drain)
                {
                    var Readings = db.Table<TReadingDrain>().Where(o => o.SessionID == sessionID);
                    foreach (var reading in Readings)
                    {
                        var viewR = ControlInflaters.ListItem_ReadingDrain(LayoutInflater, reading);
                        LinearLayout layout = viewR.FindViewById<LinearLayout>(Resource.Id.linearLayout_Main);
                        layout.Click += ListItemLayout_Click;
                        linearLayout_Readings.AddView(viewR);
                    }
                }
                else if (session.ESessionType == eSessionType.Freeboard)
                {
                    var Readings = db.Table<TReadingFreeboard>().Where(o => o.SessionID == sessionID);
                    foreach (var reading in Readings)
                    {
                        var viewR = ControlInflaters.ListItem_ReadingFreeboard(LayoutInflater, reading);
                        LinearLayout layout = viewR.FindViewById<LinearLayout>(Resource.Id.linearLayout_Main);
                        layout.Click += ListItemLayout_Click;
                        linearLayout_Readings.AddView(viewR);
                    }
                }


                // An uploaded session accepts no new readings, so the add button is hidden.
                if (session.Uploaded)
                {
                    buttonNewReading.Visibility = ViewStates.Gone;
                }
            }
        }

        private void ListItemLayout_Click(object sender, EventArgs e)
        {
            // The reading ID comes from the clicked layout's Tag, the same LinearLayout the
            // handler was attached to in LoadReadings.
            int readingID = (int)((LinearLayout)sender).Tag;

            if (session.ESessionType == eSessionType.Piezometer)
            {
                Intent intent = new Intent(this, typeof(EditReadingPiezoActivity));
                intent.PutExtra("ReadingID", readingID);
                StartActivity(intent);
            }
            else if (session.ESessionType == eSessionType.Drain)
            {
                Intent intent = new Intent(this, typeof(EditReadingDrainActivity));
                intent.PutExtra("ReadingID", readingID);
                StartActivity(intent);
            }
            else if (session.ESessionType == eSessionType.Freeboard)
            {
                Intent intent = new Intent(this, typeof(EditReadingFreeboardActivity));
                intent.PutExtra("ReadingID", readingID);
                StartActivity(intent);
            }

           
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                case Resource.Id.menu_edit:
                    Intent intent = new Intent(this, typeof(EditSessionActivity));
                    intent.PutExtra("SessionID", session.SessionID);
                    StartActivity(intent);
                    break;
                case Resource.Id.menu_upload:
                    ConfirmUpload();
                    break;
                case Resource.Id.menu_delete:
                    ConfirmDelete();
                    break;
            }

            // Every item, handled or not, is passed on to the base class afterwards.
            return base.OnOptionsItemSelected(item);
        }

        private void ConfirmDelete()
        {
            Android.App.AlertDialog.Builder alert = new Android.App.AlertDialog.Builder(this);
            alert.SetTitle("Confirm Delete");
            alert.SetMessage("Are you sure you want to DELETE this session and ALL it's readings?");
            alert.SetPositiveButton("Delete", (senderAlert, args) =>
            {
                // Finish only schedules the activity to close, so the deletes below still run in
                // this callback.
                Finish();

                using (SQLiteConnection db = LocalDB.GetNewDB())
                {
                    // Readings are removed from all three tables whatever the session type, and
                    // the session row goes last, so no reading is left pointing at a missing
                    // session.
                    var pReadings = db.Table<TReadingPiezo>().Where(o => o.SessionID == session.SessionID);
                    var dReadings = db.Table<TReadingDrain>().Where(o => o.SessionID == session.SessionID);
                    var fReadings = db.Table<TReadingFreeboard>().Where(o => o.SessionID == session.SessionID);

                    foreach (var item in pReadings)
                    {
                        db.Delete(item);
                    }
                    foreach (var item in dReadings)
                    {
                        db.Delete(item);
                    }
                    foreach (var item in fReadings)
                    {
                        db.Delete(item);
                    }

                    db.Delete(session);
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

        private void ConfirmUpload()
        {
            Android.App.AlertDialog.Builder alert = new Android.App.AlertDialog.Builder(this);
            alert.SetTitle("Confirm Upload");
            alert.SetMessage("Are you sure you want to UPLOAD this session?");
            alert.SetPositiveButton("Upload", (senderAlert, args) =>
            {
                Upload();
            });
            alert.SetNegativeButton("Cancel", (senderAlert, args) =>
            {
                Toast.MakeText(this, "Upload Cancelled!", ToastLength.Short).Show();
            });
            Dialog dialog = alert.Create();
            dialog.Show();
        }

        private void Upload()
        {
            // The body is swapped for the uploading panel until RunWorkerCompleted either swaps it
            // back on failure or closes the screen on success.
            linearLayout_Body.Visibility = ViewStates.Gone;
            linearLayout_Uploading.Visibility = ViewStates.Visible;

            bwUploader.RunWorkerAsync();
        }

        private void BwUploader_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Success needs both no exception from DoWork and the Uploaded flag that DoWork sets
            // at its end, so a failed or partial upload takes the else branch.
            if (e.Error == null && session.Uploaded)
            {
                Finish();

                // Once the server has the session, the local session and its readings in every
                // table are deleted, the same way ConfirmDelete does it.
                using (SQLiteConnection db = LocalDB.GetNewDB())
                {
                    var pReadings = db.Table<TReadingPiezo>().Where(o => o.SessionID == session.SessionID);
                    var dReadings = db.Table<TReadingDrain>().Where(o => o.SessionID == session.SessionID);
                    var fReadings = db.Table<TReadingFreeboard>().Where(o => o.SessionID == session.SessionID);

                    foreach (var item in pReadings)
                    {
                        db.Delete(item);
                    }
                    foreach (var item in dReadings)
                    {
                        db.Delete(item);
                    }
                    foreach (var item in fReadings)
                    {
                        db.Delete(item);
                    }

                    db.Delete(session);
                }
                Toast.MakeText(this, "Uploaded...", ToastLength.Long).Show();
            }
            else
            {
                // On failure the local rows stay, with any readings already sent flagged Uploaded,
                // and the body is shown again so the user can try again.
                linearLayout_Uploading.Visibility = ViewStates.Gone;
                linearLayout_Body.Visibility = ViewStates.Visible;
                Toast.MakeText(this, "Upload failed...", ToastLength.Long).Show();
            }
        }

        private void BwUploader_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // The binding and endpoint come from Globals; the client is disposed when the
                // upload ends, whether it succeeds or not.
                using (WCFMobileClient wcf = new WCFMobileClient(Globals.CreateBasicHttpsBinding(), Globals.HttpsEndpoint))
                {
                    // The session is sent first, identified by its GUID, and each reading below
                    // carries that same GUID alongside its own.
                    var rSession = wcf.UploadSession(session.SessionGUID, session.ClientName, session.SiteName, session.SessionType, session.SessionDate);
                    if (rSession)
                    {
                        using (SQLiteConnection db = LocalDB.GetNewDB())
                        {
                            // Only the table matching the session type is read. Each reading is
                            // sent, then flagged Uploaded and saved at once, so a failure partway
                            // leaves the earlier readings flagged.
                            if (session.ESessionType == eSessionType.Piezometer)
                            {
                                var readings = db.Table<TReadingPiezo>().Where(o => o.SessionID == session.SessionID);

                                foreach (var r in readings)
                                {
                                    // Latitude and longitude are converted to decimal for the
                                    // service call.
                                    var rReading = wcf.UploadReadingPiezo(session.SessionGUID, r.ReadingGUID, r.PiezoNumber, r.Remarks, r.ReadingDate, r.TotalLength, r.DepthToWater, r.HeightAboveSlime, Convert.ToDecimal(r.Latitude), Convert.ToDecimal(r.Longitude));
                                    // A false reply throws and stops the loop; the exception
                                    // reaches RunWorkerCompleted as e.Error.
                                    if (!rReading) throw new Exception("Reading not uploaded...");
                                    r.Uploaded = true;
                                    db.Update(r);
                                }
                            }

                            if (session.ESessionType == eSessionType.Drain)
                            {
                                var readings = db.Table<TReadingDrain>().Where(o => o.SessionID == session.SessionID);

                                foreach (var r in readings)
                                {
                                    var rReading = wcf.UploadReadingDrain(session.SessionGUID, r.ReadingGUID, r.DrainNumber, r.ReadingDate, r.DurationT, r.Remarks, Convert.ToDecimal( r.Latitude), Convert.ToDecimal(r.Longitude));
                                    if (!rReading) throw new Exception("Reading not uploaded...");
                                    r.Uploaded = true;
                                    db.Update(r);
                                }
                            }

                            if (session.ESessionType == eSessionType.Freeboard)
                            {
                                var readings = db.Table<TReadingFreeboard>().Where(o => o.SessionID == session.SessionID);

                                foreach (var r in readings)
                                {
                                    var rReading = wcf.UploadReadingFreeboard(session.SessionGUID, r.ReadingGUID, r.FreeboardNumber, r.ReadingDate, r.ElevationDaywall, r.ElevationBasin, r.ElevationPenstock, r.Remarks, Convert.ToDecimal(r.Latitude), Convert.ToDecimal(r.Longitude));
                                    if (!rReading) throw new Exception("Reading not uploaded...");
                                    r.Uploaded = true;
                                    db.Update(r);
                                }
                            }

                            // Marked only once every reading has been received.
                            session.Uploaded = true;
                            db.Update(session);
                        }
                    }
                    else throw new Exception("Session not uploaded...");
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
