// Stand-in for the phone's screen and touch: starts the app's launcher activity on the device
// (Android.Host.Device), carries out one command at a time and shows the screen as text.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Android.App;
using Android.Graphics;
using Android.Host;
using Android.Views;
using Android.Widget;

namespace AndroidDevice
{
    public class Shell
    {
        readonly Device device = new Device();

        public Shell((double Latitude, double Longitude)? fix)
        {
            device.Fix = fix;
        }

        /// <summary>
        /// True once the app has crashed or its last activity has finished.
        /// </summary>
        public bool Ended => device.Crash != null || device.Top == null;
        public bool Crashed => device.Crash != null;

        /// <summary>
        /// LAT and LNG as a fix, or null when they are no numbers.
        /// </summary>
        public static (double, double)? ParseFix(string[] words) =>
            words.Length == 2 && double.TryParse(words[0], NumberStyles.Float, CultureInfo.InvariantCulture, out var latitude)
            && double.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var longitude) ? (latitude, longitude) : null;

        /// <summary>
        /// Starts the activity marked MainLauncher of the installed app: the assembly that
        /// carries an AndroidManifest.xml, as an APK does.
        /// </summary>
        public string Start()
        {
            var launcher = Directory.GetFiles(AppContext.BaseDirectory, "*.dll").Select(Load)
                .Where(a => a != null && a.GetManifestResourceNames().Contains("Properties/AndroidManifest.xml"))
                .SelectMany(a => a.GetTypes()).Single(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            device.Launch(launcher);
            return Output();
        }

        static Assembly Load(string file)
        {
            try
            {
                return Assembly.Load(AssemblyName.GetAssemblyName(file));
            }
            catch (Exception e) when (e is BadImageFormatException || e is IOException)
            {
                return null;
            }
        }

        /// <summary>
        /// Carries out one command; gives the screen after it, or "error: WHY".
        /// </summary>
        public string Execute(string line)
        {
            var words = line.Trim().Split(' ', 2);
            var rest = words.Length > 1 ? words[1] : "";
            // back finishes the top activity even while a dialog is showing, where a phone's back
            // key would first close a cancelable dialog.
            var error = words[0] switch
            {
                "tap" => Tap(rest),
                "type" => Type(rest),
                "menu" => Menu(rest),
                "press" => Press(rest),
                "date" => Date(rest),
                "back" => Run(() => device.Top.Finish()),
                "gps" => Gps(rest),
                "screen" => null,
                _ => $"unknown command '{words[0]}'"
            };
            return error != null ? $"error: {error}\n" : Output();
        }

        string Run(Action appCode)
        {
            device.Run(appCode);
            return null;
        }

        string Tap(string args)
        {
            var words = args.Split(' ');
            int n = 1;
            if (words.Length > 1 && !int.TryParse(words[1], out n))
                return "tap takes ID [N]";
            var view = Find(words[0], n);
            return view == null ? $"no visible view {words[0]} number {n}" : Run(() => view.PerformClick());
        }

        string Type(string args)
        {
            var words = args.Split(' ', 2);
            if (Find(words[0], 1) is not EditText edit)
                return $"no visible EditText {words[0]}";
            // Replaces the whole text in one step, where typing on a phone inserts at the cursor
            // one key at a time.
            edit.Text = words.Length > 1 ? words[1] : "";
            return null;
        }

        string Menu(string id)
        {
            var menu = device.Menu;
            var item = Enumerable.Range(0, menu.Size()).Select(menu.GetItem).FirstOrDefault(i => Name(i.ItemId) == id);
            return item == null ? $"no menu item {id}" : Run(() => device.Top.OnOptionsItemSelected(item));
        }

        string Press(string label)
        {
            if (device.Dialog is not AlertDialog dialog || (dialog.Positive.Label != label && dialog.Negative.Label != label))
                return $"no dialog button {label}";
            return Run(() => dialog.Press(label));
        }

        string Date(string text)
        {
            if (device.Dialog is not DatePickerDialog picker)
                return "no date picker showing";
            if (!DateTime.TryParseExact(text, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out var date))
                return $"'{text}' is no date YYYY-MM-DD";
            return Run(() => picker.Pick(date));
        }

        string Gps(string args)
        {
            if (ParseFix(args.Split(' ')) is not { } fix)
                return "gps takes LAT LNG";
            device.Fix = fix;
            return null;
        }

        string Output() => device.Crash is Exception e ? $"crash: {e.GetType().FullName}: {e.Message}\n" : device.Top == null ? "app closed\n" : Screen();

        string Screen()
        {
            var screen = new StringBuilder($"== {device.Title} ==\n");
            var menu = device.Menu;
            if (menu.Size() > 0)
                screen.Append("menu:").AppendJoin("", Enumerable.Range(0, menu.Size()).Select(menu.GetItem).Select(i => $" {i.Title} [{Name(i.ItemId)}]")).Append('\n');
            foreach (var (view, depth) in Visible())
                screen.Append(' ', 2 * depth).Append(Line(view)).Append('\n');
            if (device.Dialog is AlertDialog alert)
                screen.Append($"dialog: {alert.Title}: {alert.Message}").AppendJoin("", new[] { alert.Positive.Label, alert.Negative.Label }.Where(l => l != null).Select(l => $" [{l}]")).Append('\n');
            if (device.Dialog is DatePickerDialog picker)
                screen.Append($"date picker: {picker.Date:yyyy-MM-dd}\n");
            foreach (var toast in device.Toasts)
                screen.Append($"toast: {toast}\n");
            device.Toasts.Clear();
            return screen.ToString();
        }

        string Line(View view)
        {
            var line = view.GetType().Name + (view.Id != 0 ? " " + Name(view.Id) : "");
            if (view is TextView text)
                line += text.Text == "" && text.Hint != null ? $": hint \"{text.Hint}\"" : $": \"{text.Text}\"";
            if (view is RadioButton { Checked: true })
                line += " checked";
            if (view.BackgroundColor is Color background)
                line += $" background {background}";
            if (view is TextView { HintTextColor: Color hint })
                line += $" hint-colour {hint}";
            return line;
        }

        /// <summary>
        /// The visible views in screen order, each with its depth in the tree.
        /// </summary>
        List<(View View, int Depth)> Visible()
        {
            var views = new List<(View, int)>();
            void Walk(View view, int depth)
            {
                if (view == null || view.Visibility != ViewStates.Visible)
                    return;
                views.Add((view, depth));
                if (view is ViewGroup group)
                    for (int i = 0; i < group.ChildCount; i++)
                        Walk(group.GetChildAt(i), depth + 1);
            }
            Walk(device.Content, 1);
            return views;
        }

        View Find(string id, int n) => Visible().Select(v => v.View).Where(v => v.Id != 0 && Name(v.Id) == id).Skip(n - 1).FirstOrDefault();

        string Name(int id) => ResourceTable.Name(device.Top, "Id", id);
    }
}
