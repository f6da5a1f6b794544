// Stand-in for the Android device that runs the app: its activity stack, its UI thread and the
// GPS fix that the Xamarin.Essentials stand-in reads. Not part of the Android API.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Views;

namespace Android.Host
{
    public class Device
    {
        readonly List<Activity> stack = new List<Activity>();
        readonly Queue<Action> pending = new Queue<Action>();
        readonly UiContext uiContext = new UiContext();

        public Device()
        {
            Current = this;
        }

        public static Device Current { get; private set; }

        /// <summary>
        /// The GPS fix, or null when the phone has none.
        /// </summary>
        public (double Latitude, double Longitude)? Fix { get; set; }
        public List<string> Toasts { get; } = new List<string>();
        /// <summary>
        /// The exception that ended the app, as a crash ends it on Android.
        /// </summary>
        public Exception Crash { get; private set; }

        public Activity Top => stack.LastOrDefault();
        public string Title => Top?.ActionBar?.Title;
        public View Content => Top?.Content;
        public IMenu Menu => Top?.Menu;
        public Dialog Dialog => Top?.Dialog;

        public void Launch(Type activity) => Run(() => Start(new Intent(null, activity)));

        internal void Start(Intent intent) => pending.Enqueue(() =>
        {
            var activity = (Activity)Activator.CreateInstance(intent.Component);
            activity.Intent = intent;
            stack.Add(activity);
            activity.Create();
        });

        internal void Finish(Activity activity) => pending.Enqueue(() => stack.Remove(activity));

        /// <summary>
        /// Runs app code on the UI thread, then what it posted there, until no operation it
        /// started (BackgroundWorker, async void) is outstanding, or for 60 s at most.
        /// </summary>
        public void Run(Action appCode)
        {
            if (Crash != null)
                return;
            var previous = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(uiContext);
            try
            {
                appCode();
                Settle();
                var deadline = DateTime.UtcNow.AddSeconds(60);
                while (uiContext.Next(deadline) is Action posted)
                {
                    posted();
                    Settle();
                }
            }
            catch (Exception e)
            {
                Crash = e;
                stack.Clear();
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(previous);
            }
        }

        /// <summary>
        /// Carries out the finishes and starts the handler asked for; an activity that is on top
        /// again after another covered it gets OnRestart.
        /// </summary>
        void Settle()
        {
            while (pending.Count > 0 || Top?.Stopped == true)
            {
                if (pending.Count > 0)
                {
                    pending.Dequeue()();
                }
                else
                {
                    Top.Stopped = false;
                    Top.Restart();
                }
            }
            foreach (var activity in stack)
                activity.Stopped = activity != Top;
        }

        sealed class UiContext : SynchronizationContext
        {
            readonly Queue<Action> queue = new Queue<Action>();
            int operations;

            public override void Post(SendOrPostCallback d, object state)
            {
                lock (queue)
                {
                    queue.Enqueue(() => d(state));
                    Monitor.PulseAll(queue);
                }
            }

            public override void OperationStarted()
            {
                lock (queue)
                    operations++;
            }

            public override void OperationCompleted()
            {
                lock (queue)
                {
                    operations--;
                    Monitor.PulseAll(queue);
                }
            }

            /// <summary>
            /// The next posted callback, waiting for one while operations are outstanding; null
            /// once settled or past the deadline.
            /// </summary>
            public Action Next(DateTime deadline)
            {
                lock (queue)
                {
                    while (queue.Count == 0 && operations > 0)
                    {
                        var left = deadline - DateTime.UtcNow;
                        if (left <= TimeSpan.Zero || !Monitor.Wait(queue, left))
                            break;
                    }
                    return queue.Count > 0 ? queue.Dequeue() : null;
                }
            }
        }
    }

    /// <summary>
    /// The app's R: numbers and names from its own Resource class, XML from the resources
    /// embedded in its assembly as Resources/layout/NAME.xml and Resources/menu/NAME.xml.
    /// </summary>
    public static class ResourceTable
    {
        static readonly Dictionary<(Assembly, string), Dictionary<int, string>> tables = new Dictionary<(Assembly, string), Dictionary<int, string>>();

        static Dictionary<int, string> Table(Context context, string kind)
        {
            var app = context.GetType().Assembly;
            if (!tables.TryGetValue((app, kind), out var table))
            {
                var resource = app.GetTypes().Single(t => t.Name == "Resource" && !t.IsNested);
                table = resource.GetNestedType(kind).GetFields().Where(f => f.IsLiteral).ToDictionary(f => (int)f.GetRawConstantValue(), f => f.Name);
                tables[(app, kind)] = table;
            }
            return table;
        }

        /// <summary>
        /// Throws for a number that is no resource of that kind, as Android's
        /// Resources.NotFoundException does.
        /// </summary>
        public static string Name(Context context, string kind, int number) =>
            Table(context, kind).TryGetValue(number, out var name) ? name : throw new KeyNotFoundException($"Resource ID #0x{number:x} is no {kind}");

        public static int Number(Context context, string kind, string name) =>
            Table(context, kind).Where(p => p.Value == name).Select(p => (int?)p.Key).FirstOrDefault() ?? throw new KeyNotFoundException($"No {kind} resource named {name}");

        internal static XElement Xml(Context context, string kind, int number)
        {
            var path = $"Resources/{kind.ToLowerInvariant()}/{Name(context, kind, number)}.xml";
            using var stream = context.GetType().Assembly.GetManifestResourceStream(path) ?? throw new KeyNotFoundException("No resource file " + path);
            return XElement.Load(stream);
        }
    }
}
