// Stand-in for Android.App of Xamarin.Android (Mono.Android), which these machines cannot have: activities
// inflate the project's own layout files, and the time picker waits for the device's "pick".
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace Android.App
{
	[AttributeUsage (AttributeTargets.Class)]
	public class ActivityAttribute : Attribute
	{
		public string Label, Icon, Theme;
		public bool MainLauncher;
		public ScreenOrientation ScreenOrientation;
	}

	public class Activity : Context
	{
		internal View Content;
		public Intent Intent { get; set; }
		public Window Window { get; } = new Window ();
		public bool IsDestroyed { get; internal set; }

		protected virtual void OnCreate (Bundle savedInstanceState)
		{
		}

		protected virtual void OnResume ()
		{
		}

		protected virtual void OnSaveInstanceState (Bundle outState)
		{
		}

		/// <summary>
		/// Android also runs OnStart between OnCreate and OnResume; this stub has no OnStart,
		/// OnPause, OnStop or OnDestroy.
		/// </summary>
		internal void Create (Bundle savedInstanceState)
		{
			OnCreate (savedInstanceState);
			OnResume ();
		}

		internal void Resume ()
		{
			OnResume ();
		}

		internal void SaveState (Bundle outState)
		{
			OnSaveInstanceState (outState);
		}

		// Inflates Resources/layout/NAME.axml, NAME being the Resource.Layout field of that value.
		public void SetContentView (int layoutResID)
		{
			Content = Inflate (XDocument.Load (Path.Combine (AppContext.BaseDirectory, "Resources", "layout", ResourceName ("Layout", layoutResID) + ".axml")).Root);
		}

		View Inflate (XElement element)
		{
			// Only the element name and the android:id and android:src attributes are used; layout
			// sizes and all other attributes are ignored, unlike Android, which applies them.
			var view = (View)Activator.CreateInstance (Type.GetType ("Android.Widget." + element.Name.LocalName));
			view.Id = Reference (element, "id", "Id");
			if (view is ImageView image)
				image.SetImageResource (Reference (element, "src", "Drawable"));
			foreach (var child in element.Elements ())
				view.Children.Add (Inflate (child));
			return view;
		}

		// "@+id/NAME" or "@drawable/NAME" to its value in the app's Resource class; 0 when absent.
		int Reference (XElement element, string attribute, string kind)
		{
			var value = (string)element.Attribute (XNamespace.Get ("http://schemas.android.com/apk/res/android") + attribute);
			return value == null ? 0 : ResourceId (kind, value.Substring (value.IndexOf ('/') + 1));
		}

		Type Resources (string kind)
		{
			return GetType ().Assembly.GetType (GetType ().Namespace + ".Resource+" + kind);
		}

		internal int ResourceId (string kind, string name)
		{
			return (int)(Resources (kind).GetField (name)?.GetValue (null) ?? 0);
		}

		internal string ResourceName (string kind, int id)
		{
			return Resources (kind).GetFields ().FirstOrDefault (f => (int)f.GetValue (null) == id)?.Name;
		}

		public T FindViewById<T> (int id) where T : View
		{
			return (T)Content.Find (id);
		}
	}

	public class TimePickerDialog
	{
		readonly Context context;
		readonly EventHandler<TimeSetEventArgs> callBack;
		internal readonly int Hour, Minute;
		internal readonly bool Is24HourView;
		internal string Message;

		public TimePickerDialog (Context context, EventHandler<TimeSetEventArgs> callBack, int hourOfDay, int minute, bool is24HourView)
		{
			this.context = context;
			this.callBack = callBack;
			Hour = hourOfDay;
			Minute = minute;
			Is24HourView = is24HourView;
		}

		public void SetMessage (string message)
		{
			Message = message;
		}

		public void Show ()
		{
			// Nothing is displayed: the dialog only becomes the device's open picker, replacing
			// any earlier one, until a pick command answers it.
			context.Device.Picker = this;
		}

		internal void Answer (int hourOfDay, int minute)
		{
			callBack (this, new TimeSetEventArgs { HourOfDay = hourOfDay, Minute = minute });
		}

		public class TimeSetEventArgs : EventArgs
		{
			public int HourOfDay { get; internal set; }
			public int Minute { get; internal set; }
		}
	}
}
