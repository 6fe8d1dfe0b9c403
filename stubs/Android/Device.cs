// The stand-in Android device, and the program's start: one UI thread with its own SynchronizationContext, as
// Android's main looper, an activity stack, the open time picker and the toasts, driven by typed commands.
// It renders nothing: a screen is printed as text.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace Android.App
{
	public class Device : SynchronizationContext
	{
		internal readonly string DataFolder;
		internal TimePickerDialog Picker;
		internal readonly List<string> Toasts = new List<string> ();
		readonly List<Activity> activities = new List<Activity> ();
		readonly BlockingCollection<Action> queue = new BlockingCollection<Action> ();

		internal Activity Top {
			get { return activities [activities.Count - 1]; }
		}

		public Device (string dataFolder)
		{
			DataFolder = dataFolder;
			new Thread (() => {
				SetSynchronizationContext (this);
				foreach (var work in queue.GetConsumingEnumerable ())
					work ();
			}) { IsBackground = true }.Start ();
		}

		public static void Main (string[] args)
		{
			if (args.Length != 1) {
				Console.Error.WriteLine ("usage: dotnet run --project src -- DATA_FOLDER");
				return;
			}
			var device = new Device (args [0]);
			Console.WriteLine (device.Launch ());
			string line;
			while (device.activities.Count > 0 && (line = Console.ReadLine ()) != null)
				Console.WriteLine (device.Command (line));
		}

		public override void Post (SendOrPostCallback d, object state)
		{
			queue.Add (() => d (state));
		}

		string OnUiThread (Func<string> work)
		{
			var answer = new TaskCompletionSource<string> ();
			queue.Add (() => answer.SetResult (work ()));
			return answer.Task.Result;
		}

		// Starts the activity whose [Activity] has MainLauncher = true.
		public string Launch ()
		{
			return Open (new Intent (null, GetType ().Assembly.GetTypes ().First (t => t.GetCustomAttribute<ActivityAttribute> ()?.MainLauncher == true)));
		}

		public string Open (Intent intent)
		{
			return OnUiThread (() => {
				Start (intent, null);
				return Screen ();
			});
		}

		internal void Start (Intent intent, Bundle savedInstanceState)
		{
			var activity = (Activity)Activator.CreateInstance (intent.Component);
			activity.Device = this;
			activity.Intent = intent;
			activities.Add (activity);
			activity.Create (savedInstanceState);
		}

		// tap VIEW_ID, pick H:MM, rotate, back, screen or wait SECONDS; answers with the screen after it.
		public string Command (string line)
		{
			var words = line.Split (' ', 2);
			string arg = words.Length > 1 ? words [1] : "";
			if (words [0] == "wait" && double.TryParse (arg, out double seconds)) {
				Thread.Sleep (TimeSpan.FromSeconds (seconds));
				words [0] = "screen";
			}
			return OnUiThread (() => {
				var top = Top;
				switch (words [0]) {
				case "tap":
					var view = top.FindViewById<View> (top.ResourceId ("Id", arg));
					if (view == null)
						return "no view " + arg;
					view.PerformClick ();
					break;
				case "pick":
					if (Picker == null || !TimeSpan.TryParseExact (arg, "h\\:mm", null, out TimeSpan time))
						return "no picker open, or not a time H:MM: " + arg;
					var picker = Picker;
					Picker = null;
					picker.Answer (time.Hours, time.Minutes);
					break;
				case "rotate":
					var state = new Bundle ();
					// On rotation Android also calls OnPause, OnStop and OnDestroy on the old
					// activity; this stub only saves its state, marks it destroyed and creates a
					// fresh one from the same intent.
					top.SaveState (state);
					activities.Remove (top);
					top.IsDestroyed = true;
					Start (top.Intent, state);
					break;
				case "back":
					// As with rotate, the closed activity gets no OnPause, OnStop or OnDestroy;
					// only IsDestroyed turns true before the activity below gets OnResume.
					activities.Remove (top);
					top.IsDestroyed = true;
					if (activities.Count == 0)
						return "the app is closed";
					Top.Resume ();
					break;
				case "screen":
					break;
				default:
					return "unknown command: " + line;
				}
				return Screen ();
			});
		}

		string Screen ()
		{
			var top = Top;
			var screen = new StringBuilder (top.GetType ().GetCustomAttribute<ActivityAttribute> ().Label);
			if (top.Window.Flags.HasFlag (WindowManagerFlags.KeepScreenOn))
				screen.Append (", screen kept on");
			screen.AppendLine ();
			Print (screen, top, top.Content, "");
			if (Picker != null)
				screen.AppendLine (string.Format ("picker \"{0}\" {1}:{2:00} {3}", Picker.Message, Picker.Hour, Picker.Minute, Picker.Is24HourView ? "24-hour" : "12-hour"));
			foreach (var toast in Toasts)
				screen.AppendLine ("toast \"" + toast + "\"");
			Toasts.Clear ();
			return screen.ToString ();
		}

		static void Print (StringBuilder screen, Activity activity, View view, string indent)
		{
			screen.Append (indent + activity.ResourceName ("Id", view.Id) + " " + view.Visibility);
			if (view.Background != null)
				screen.Append (" background " + view.Background);
			if (view is TextView text)
				screen.Append (" text \"" + text.Text + "\"");
			if (view is ImageView image)
				screen.Append (" image " + activity.ResourceName ("Drawable", image.Image) + (image.Filter != null ? " filter " + image.Filter : ""));
			screen.AppendLine ();
			foreach (var child in view.Children)
				Print (screen, activity, child, indent + "  ");
		}
	}
}
