/*
 * Drives the New Reading and Edit Reading forms of each reading type, the Edit Session form and
 * session deletion, checking the shown screen, its toasts and the rows in the database. The types
 * table links a session type to its form title, reading table, number field and the commands that
 * fill a valid reading. WithReading uses that table to build a phone holding one saved reading,
 * and UploadTests reuses both. Each test starts with a new Phone, so it has its own database file.
 * Phone.Query then reads rows from that file after the actions.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace VeltaRa.Tests
{
    public class ReadingTests
    {
        /// <summary>
        /// The key is the session type as NewSession uses it in "radioButton_" + type. Form is the
        /// name in the form's title and Table is the table the counts query. Number is the id of
        /// the reading's number field. In each Fill, the first command types the number field,
        /// which the tests use to enter only a number.
        /// </summary>
        internal static readonly Dictionary<string, (string Form, string Table, string Number, string[] Fill)> types = new()
        {
            ["Piezometer"] = ("Piezo", "ReadingPiezo", "editText_PiezoNumber", new[] { "type editText_PiezoNumber P-7", "type editText_TotalLength 12345", "type editText_DepthToWater 2500", "type editText_HeightAboveSlime 300" }),
            ["Drain"] = ("Drain", "ReadingDrain", "editText_DrainNumber", new[] { "type editText_DrainNumber D-1", "type editText_DurationM 2", "type editText_DurationS 15.5" }),
            ["Freeboard"] = ("Freeboard", "ReadingFreeboard", "editText_FreeboardNumber", new[] { "type editText_FreeboardNumber F-3", "type editText_ElevationDaywall 12.5", "type editText_ElevationBasin 10", "type editText_ElevationPenstock 9.75" }),
        };

        /// <summary>
        /// A new session of that type with one reading saved through the New Reading form.
        /// </summary>
        internal static Phone WithReading(string type)
        {
            // A new Phone gets a new database, so the one reading saved here is the only row in
            // its table.
            var phone = new Phone();
            phone.NewSession("Acme", "Pit 4", type);
            phone.Do("tap buttonNewReading");
            phone.Do(types[type].Fill);
            // The save lands on Session Readings, with the reading listed there.
            phone.Do("tap button_Save");
            return phone;
        }

        /// <summary>
        /// invalid holds "command|toast". For Drain, minutes 2 and seconds 15.5 are listed as "D:
        /// 2m 15.50s". For Piezometer, 12345 is shown grouped as "12,345 mm".
        /// </summary>
        [Theory]
        [InlineData("Piezometer", "Piezo Number Required", "\"P-7\"|\"TL: 12,345 mm\"|\"DTW: 2,500 mm\"|\"HAS: 300 mm\"", "\"TL:  mm\"|\"DTW:  mm\"", "type editText_DepthToWater 2.5|Lengths must be whole numbers")]
        [InlineData("Drain", "Drain Number Required", "\"D-1\"|\"D: 2m 15.50s\"", "\"D: 0m 0.00s\"", "type editText_DurationS .|Minutes must be a whole number and seconds a number")]
        [InlineData("Freeboard", "Freeboard Number Required", "\"F-3\"|\"D: 12.50 B: 10.00 P: 9.75\"", "\"D: 0.00 B: 0.00 P: 0.00\"", "type editText_ElevationBasin -|Elevations must be numbers")]
        public void NewReadingNeedsANumberSavesBlanksAsZeroAndStoresThePosition(string type, string required, string listed, string blanks, string invalid)
        {
            var phone = new Phone();
            phone.NewSession("Acme", "Pit 4", type);
            // With nothing typed, the save is refused and the form stays open.
            var screen = phone.Do("tap buttonNewReading", "tap button_Save");
            Assert.StartsWith($"== New Reading ({types[type].Form}) ==", screen);
            Assert.Contains("toast: " + required, screen);
            // Only the number and one bad value are typed, so the number check passes and the
            // value check must refuse. For example, Piezometer depth "2.5" gets "Lengths must be
            // whole numbers".
            screen = phone.Do(types[type].Fill[0], invalid.Split('|')[0], "tap button_Save");
            Assert.StartsWith($"== New Reading ({types[type].Form}) ==", screen);
            Assert.Contains("toast: " + invalid.Split('|')[1], screen);
            // Neither refused save wrote a row.
            Assert.Equal(0, Phone.Query<int>("SELECT COUNT(*) FROM " + types[type].Table));

            // The full Fill types over the field that held the bad value, so this save succeeds.
            screen = phone.Do(types[type].Fill);
            screen = phone.Do("tap button_Save");
            Assert.StartsWith("== Session Readings ==", screen);
            Assert.All(listed.Split('|'), text => Assert.Contains(text, screen));
            // The position is the fix each Phone is given unless gps is false. With a single row,
            // the scalar query reads that reading.
            Assert.Equal(-26.2041, Phone.Query<double>("SELECT Latitude FROM " + types[type].Table));
            Assert.Equal(28.0473, Phone.Query<double>("SELECT Longitude FROM " + types[type].Table));

            // Replace turns "P-7" into "P-97", so the second reading has its own number. Its other
            // fields are left blank, and the list must then show the blanks texts, such as "D: 0m
            // 0.00s" for Drain.
            screen = phone.Do("tap buttonNewReading", types[type].Fill[0].Replace("-", "-9"), "tap button_Save");
            Assert.All(blanks.Split('|'), text => Assert.Contains(text, screen));

            phone.Do("back");
            // A second session of the same type opens with no readings, so the first reading's
            // number must not appear.
            Assert.DoesNotContain(listed.Split('|')[0], phone.NewSession("Beta", "Dam 2", type));
        }

        /// <summary>
        /// loaded is a field as the Edit Reading form shows it when opened. edits are commands
        /// applied after the refusals. For Freeboard, this form's blank-number toast is "Peg Number
        /// Required".
        /// </summary>
        [Theory]
        [InlineData("Piezometer", "EditText editText_TotalLength: \"12345\"", "Piezo Number Required", "type editText_PiezoNumber P-8|type editText_DepthToWater 2600", "\"P-8\"|\"DTW: 2,600 mm\"", "type editText_DepthToWater 1.5|Lengths must be whole numbers")]
        [InlineData("Drain", "EditText editText_DurationS: \"15.5\"", "Drain Number Required", "type editText_DrainNumber D-2|type editText_DurationM 3", "\"D-2\"|\"D: 3m 15.50s\"", "type editText_DurationM 2.5|Minutes must be a whole number and seconds a number")]
        [InlineData("Freeboard", "EditText editText_ElevationPenstock: \"9.75\"", "Peg Number Required", "type editText_FreeboardNumber F-4|type editText_ElevationBasin 11", "\"F-4\"|\"D: 12.50 B: 11.00 P: 9.75\"", "type editText_ElevationBasin 1.2.3|Elevations must be numbers")]
        public void EditReadingSavesChangesAndDeletesOnConfirm(string type, string loaded, string required, string edits, string listed, string invalid)
        {
            var phone = WithReading(type);
            // On Session Readings, tapping the third linearLayout_Main opens the one saved
            // reading.
            var screen = phone.Do("tap linearLayout_Main 3");
            Assert.StartsWith($"== Edit Reading ({types[type].Form}) ==", screen);
            // The session's client is shown as a TextView, not as an editable field.
            Assert.Contains("TextView textView_ClientName: \"Acme\"", screen);
            Assert.Contains(loaded, screen);

            screen = phone.Do(invalid.Split('|')[0], "tap button_Save");
            Assert.StartsWith("== Edit Reading", screen);
            Assert.Contains("toast: " + invalid.Split('|')[1], screen);

            // A type command with no text leaves the number field empty.
            screen = phone.Do("type " + types[type].Number, "tap button_Save");
            Assert.Contains("toast: " + required, screen);
            Assert.StartsWith("== Edit Reading", screen);

            // Each edit types over the field the invalid command set, and the other fields keep
            // their loaded values. For Drain, the seconds stay 15.5 and minutes become 3, giving
            // "D: 3m 15.50s".
            phone.Do(edits.Split('|'));
            screen = phone.Do("tap button_Save");
            Assert.StartsWith("== Session Readings ==", screen);
            Assert.All(listed.Split('|'), text => Assert.Contains(text, screen));

            screen = phone.Do("tap linearLayout_Main 3", "menu menu_delete");
            Assert.Contains("dialog: Confirm Delete: Are you sure you want to DELETE this reading? [Delete] [Cancel]", screen);
            screen = phone.Do("press Cancel");
            Assert.Contains("toast: Delete Cancelled!", screen);
            Assert.Equal(1, Phone.Query<int>("SELECT COUNT(*) FROM " + types[type].Table));

            // After Cancel the form is still open, so the delete menu works without reopening the
            // reading.
            screen = phone.Do("menu menu_delete", "press Delete");
            Assert.StartsWith("== Session Readings ==", screen);
            Assert.Contains("toast: Deleted!", screen);
            Assert.DoesNotContain(listed.Split('|')[0], screen);
            Assert.Equal(0, Phone.Query<int>("SELECT COUNT(*) FROM " + types[type].Table));
        }

        [Fact]
        public void EditSessionLoadsItAndSavesNamesTypeAndDate()
        {
            var phone = new Phone();
            phone.NewSession("Acme", "Pit 4", "Piezometer");
            // The session just saved is open on Session Readings, and its edit menu loads the
            // session into the form.
            var screen = phone.Do("menu menu_edit");
            Assert.StartsWith("== Edit Session ==", screen);
            Assert.Contains("EditText editText_ClientName: \"Acme\"\n    EditText editText_SiteName: \"Pit 4\"", screen);
            Assert.Contains("RadioButton radioButton_Piezometer: \"Piezometer\" checked", screen);
            // The date typed as "2026-11-30" is shown as "30 Nov 2026".
            Assert.Contains("TextView textView_SessionDate: \"30 Nov 2026\"", screen);

            Assert.Contains("toast: Client Name Required", phone.Do("type editText_ClientName", "tap button_Save"));
            // Client is checked before site, so the client is restored before the blank site can
            // be reported.
            Assert.Contains("toast: Site Name Required", phone.Do("type editText_ClientName Acme", "type editText_SiteName", "tap button_Save"));

            // The picker opens on the stored date.
            Assert.Contains("date picker: 2026-11-30", phone.Do("type editText_SiteName North", "tap radioButton_Freeboard", "tap textView_SessionDate"));
            screen = phone.Do("date 2027-01-02", "tap button_Save");
            Assert.StartsWith("== Session Readings ==", screen);
            // The session row on Session Readings shows the new site, type and date, while the
            // client is unchanged.
            Assert.Contains("LinearLayout linearLayoutListItemBackground\n            TextView textView_SessionDate: \"02 Jan 2027\"\n            TextView textView_ClientName: \"Acme\"\n            TextView textView_SiteName: \"North\"\n            TextView textView_SessionType: \"Freeboard\"", screen);
        }

        [Fact]
        public void DeleteSessionRemovesItAndItsReadingsOnConfirm()
        {
            var phone = WithReading("Drain");
            // From Home, the first row on Sessions opens the only session, whose delete menu asks
            // for confirmation.
            phone.Do("back", "tap buttonSessions", "tap linearLayout_Main 1", "menu menu_delete");
            Assert.Contains("dialog: Confirm Delete: Are you sure you want to DELETE this session and ALL it's readings? [Delete] [Cancel]", phone.Screen);
            var screen = phone.Do("press Cancel");
            Assert.Contains("toast: Delete Cancelled!", screen);
            // After Cancel, the session's reading is still listed.
            Assert.Contains("\"D-1\"", screen);

            screen = phone.Do("menu menu_delete", "press Delete");
            Assert.StartsWith("== Sessions ==", screen);
            Assert.Contains("toast: Deleted!", screen);
            Assert.DoesNotContain("Acme", screen);
            Assert.Equal(0, Phone.Query<int>("SELECT COUNT(*) FROM Session"));
            // Deleting the session also removed its reading rows.
            Assert.Equal(0, Phone.Query<int>("SELECT COUNT(*) FROM ReadingDrain"));
        }
    }
}
