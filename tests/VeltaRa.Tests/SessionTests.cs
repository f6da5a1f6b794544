/*
 * Checks the Home screen with and without a GPS fix, the New Session form's checks, the sessions
 * list, the New Reading form chosen by session type, and sessions kept in the database file across
 * a new Phone. Each test asserts on the screen text the shell renders.
 */
using Xunit;

namespace VeltaRa.Tests
{
    public class SessionTests
    {
        [Fact]
        public void HomeShowsTheButtonsAndThePosition()
        {
            // The Phone constructor starts the app, so Screen is already Home.
            var screen = new Phone().Screen;
            Assert.StartsWith("== Home ==", screen);
            Assert.Contains("Button buttonSessions: \"Sessions\"", screen);
            Assert.Contains("Button buttonNewSession: \"New Session\"", screen);
            Assert.Contains("TextView textView_Location: \"lat: -26.2041 | lng: 28.0473\"", screen);
        }

        [Fact]
        public void HomeWithoutAFixToastsTheLocationError()
        {
            // With gps false the device has no fix, and Geolocation returns null.
            var screen = new Phone(gps: false).Screen;
            Assert.StartsWith("== Home ==", screen);
            Assert.Contains("TextView textView_Location: \"\"", screen);
            Assert.Contains("toast: Unable to get location", screen);
        }

        [Fact]
        public void NewSessionRefusesABlankClientThenABlankSite()
        {
            var phone = new Phone();
            // The site is filled but the client is blank, so only the client check can fail.
            var screen = phone.Do("tap buttonNewSession", "type editText_SiteName Pit 4", "tap button_Save");
            Assert.Contains("toast: Client Name Required", screen);
            // The blank client field shows its hint in the colour the test expects.
            Assert.Contains("EditText editText_ClientName: hint \"Client Name\" hint-colour #FF4500", screen);
            // A type command with no text empties the site field.
            screen = phone.Do("type editText_ClientName Acme", "type editText_SiteName", "tap button_Save");
            Assert.Contains("toast: Site Name Required", screen);
            Assert.StartsWith("== New Session ==", screen);
            Assert.Equal(0, Phone.Query<int>("SELECT COUNT(*) FROM Session"));
        }

        [Fact]
        public void NewSessionSavesAndOpensItsReadings()
        {
            var screen = new Phone().NewSession("Acme", "Pit 4", "Drain");
            Assert.StartsWith("== Session Readings ==", screen);
            // The Drain session's row on Session Readings gets the background colour the test
            // expects.
            Assert.Contains("LinearLayout linearLayoutListItemBackground background #FFC90E", screen);
            Assert.Contains("TextView textView_SessionDate: \"30 Nov 2026\"\n            TextView textView_ClientName: \"Acme\"\n            TextView textView_SiteName: \"Pit 4\"\n            TextView textView_SessionType: \"Drain\"", screen);
            Assert.Equal(1, Phone.Query<int>("SELECT COUNT(*) FROM Session"));
        }

        [Fact]
        public void SessionsListsEachByTypeAndOpensTheTappedOne()
        {
            var phone = new Phone();
            phone.NewSession("Acme", "Pit 4", "Piezometer");
            // back returns to Home, where NewSession's commands start.
            phone.Do("back");
            phone.NewSession("Beta", "Dam 2", "Freeboard");
            var screen = phone.Do("back", "tap buttonSessions");
            Assert.StartsWith("== Sessions ==", screen);
            // The Piezometer session has a background, while the Freeboard row has none.
            Assert.Contains("background #B5E61D\n          TextView textView_SessionDate: \"30 Nov 2026\"\n          TextView textView_ClientName: \"Acme\"", screen);
            Assert.Contains("LinearLayout linearLayoutListItemBackground\n          TextView textView_SessionDate: \"30 Nov 2026\"\n          TextView textView_ClientName: \"Beta\"", screen);
            Assert.Contains("TextView textView_SessionType: \"Piezometer\"", screen);
            Assert.Contains("TextView textView_SessionType: \"Freeboard\"", screen);

            // The second row opens the session saved second, Beta.
            screen = phone.Do("tap linearLayout_Main 2");
            Assert.StartsWith("== Session Readings ==", screen);
            Assert.Contains("\"Beta\"", screen);
            Assert.DoesNotContain("\"Acme\"", screen);

            Assert.StartsWith("== New Session ==", phone.Do("back", "tap buttonNewSession"));
        }

        [Theory]
        [InlineData("Piezometer", "Piezo")]
        [InlineData("Drain", "Drain")]
        [InlineData("Freeboard", "Freeboard")]
        public void NewReadingOpensTheFormOfTheSessionsType(string type, string form)
        {
            var phone = new Phone();
            phone.NewSession("Acme", "Pit 4", type);
            Assert.StartsWith($"== New Reading ({form}) ==", phone.Do("tap buttonNewReading"));
        }

        [Fact]
        public void SessionsSurviveARestartOfTheDevice()
        {
            var phone = new Phone();
            phone.NewSession("Acme", "Pit 4", "Drain");
            // A new Phone restarts the shell but reuses the first database file, so the session
            // saved earlier is listed.
            Assert.Contains("TextView textView_ClientName: \"Acme\"", new Phone(database: phone.Database).Do("tap buttonSessions"));
        }
    }
}
