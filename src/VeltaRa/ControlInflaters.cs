/*
 * Builds one list row view per record, for sessions and for the three reading kinds, filling its
 * text views from the record's fields. Each row stores the record's ID in the Tag of its
 * linearLayout_Main view, so a caller can read back which record the row stands for. Session rows
 * also get a background colour by session type. The edit screens reuse the session row as a header
 * above their form.
 */
using Android.Graphics;
using Android.Views;
using Android.Widget;

using VeltaRa.Local;

namespace VeltaRa
{
    public static class ControlInflaters
    {
        public static View ListItem_Session(LayoutInflater inflater, VeltaRa.Local.TSession session)
        {
            // With a null parent, the row root's layout attributes are not applied; the view it is
            // added to supplies them.
            View view = inflater.Inflate(Resource.Layout.listitem_session, null);
            var tVTitleType = view.FindViewById<TextView>(Resource.Id.textView_SessionDate);
            var tVInfo01 = view.FindViewById<TextView>(Resource.Id.textView_ClientName);
            var tVInfo02 = view.FindViewById<TextView>(Resource.Id.textView_SiteName);
            var tVInfo03 = view.FindViewById<TextView>(Resource.Id.textView_SessionType);
            tVInfo03.Text = session.SessionType.ToString();
            tVInfo01.Text = session.ClientName;
            tVInfo02.Text = session.SiteName;
            // Day, abbreviated month name in the current culture, and four-digit year.
            tVTitleType.Text = session.SessionDate.ToString("dd MMM yyyy");
            // Overwrites the text set from SessionType above, so SessionTypeString is what is
            // shown.
            tVInfo03.Text = session.SessionTypeString;


            var linearLayoutTag = view.FindViewById<LinearLayout>(Resource.Id.linearLayout_Main);
            var linearLayoutListItemBackground = view.FindViewById<LinearLayout>(Resource.Id.linearLayoutListItemBackground);

            // Lets a caller map the row back to its session record.
            linearLayoutTag.Tag = session.SessionID;

            // Other session types keep the layout's own background.
            if (session.ESessionType == eSessionType.Piezometer)
            {
                linearLayoutListItemBackground.SetBackgroundColor(Colours.ColorLightGreen);
            }
            else if (session.ESessionType == eSessionType.Drain)
            {
                linearLayoutListItemBackground.SetBackgroundColor(Colours.ColorLightOrange);
            }

            return view;
        }

        public static View ListItem_ReadingPiezo(LayoutInflater inflater, VeltaRa.Local.TReadingPiezo readingPiezo)
        {
            // Reading rows carry no tint, unlike session rows.
            View view = inflater.Inflate(Resource.Layout.listitem_readingpiezo, null);
            var tVTitleType = view.FindViewById<TextView>(Resource.Id.textView_PiezoNumber);
            var tVInfo01 = view.FindViewById<TextView>(Resource.Id.textView_TotalLength);
            var tVInfo02 = view.FindViewById<TextView>(Resource.Id.textView_DepthToWater);
            var tVInfo03 = view.FindViewById<TextView>(Resource.Id.textView_HeightAboveSlime);

            tVTitleType.Text = readingPiezo.PiezoNumber;
            // Lengths are whole millimetres; a length of 0 shows as "TL:  mm" because the format
            // drops zero.
            tVInfo01.Text = @"TL: " + Common.GetLengthText(readingPiezo.TotalLength, "mm");
            tVInfo02.Text = @"DTW: " + Common.GetLengthText(readingPiezo.DepthToWater, "mm");
            tVInfo03.Text = @"HAS: " + Common.GetLengthText(readingPiezo.HeightAboveSlime, "mm");


            var linearLayoutTag = view.FindViewById<LinearLayout>(Resource.Id.linearLayout_Main);
            // As with sessions, the record's ID goes in the tag of linearLayout_Main.
            linearLayoutTag.Tag = readingPiezo.ReadingPiezoID;

            return view;
        }
        public static View ListItem_ReadingDrain(LayoutInflater inflater, VeltaRa.Local.TReadingDrain readingDrain)
        {
            View view = inflater.Inflate(Resource.Layout.listitem_readingdrain, null);
            var tVTitleType = view.FindViewById<TextView>(Resource.Id.textView_DrainNumber);
            var tVInfo01 = view.FindViewById<TextView>(Resource.Id.textView_Duration);

            tVTitleType.Text = readingDrain.DrainNumber;
            // Minutes 2 and seconds 15.3 show as "D: 2m 15.30s".
            tVInfo01.Text = @"D: " + Common.GetDurationText(readingDrain.DurationM, readingDrain.DurationS);

            var linearLayoutTag = view.FindViewById<LinearLayout>(Resource.Id.linearLayout_Main);
            linearLayoutTag.Tag = readingDrain.ReadingDrainID;

            return view;
        }
        public static View ListItem_ReadingFreeboard(LayoutInflater inflater, VeltaRa.Local.TReadingFreeboard readingFreeboard)
        {
            View view = inflater.Inflate(Resource.Layout.listitem_readingfreeboard, null);
            var tVTitleType = view.FindViewById<TextView>(Resource.Id.textView_FreeboardNumber);
            var tVInfo01 = view.FindViewById<TextView>(Resource.Id.textView_Elevations);

            tVTitleType.Text = readingFreeboard.FreeboardNumber;
            // Each elevation shows two decimals: a daywall of 12.346 shows as "12.35" and a basin
            // of 10 as "10.00".
            tVInfo01.Text = string.Format(@"D: {0} B: {1} P: {2}", readingFreeboard.ElevationDaywall.ToString("0.00"), readingFreeboard.ElevationBasin.ToString("0.00"), readingFreeboard.ElevationPenstock.ToString("0.00"));
            
            var linearLayoutTag = view.FindViewById<LinearLayout>(Resource.Id.linearLayout_Main);
            linearLayoutTag.Tag = readingFreeboard.ReadingFreeboardID;

            return view;
        }
    }
}
