// Stand-in for Android.Content and Android.Content.PM of Xamarin.Android (Mono.Android), which these machines
// cannot have: contexts, intents and shared preferences, kept in a file under the device's data folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.App;

namespace Android.Content
{
	public enum FileCreationMode { Private = 0 }

	public class Context
	{
		internal Device Device;

		// The package named by the manifest.
		public string PackageName {
			get { return (string)XDocument.Load (Path.Combine (AppContext.BaseDirectory, "Properties", "AndroidManifest.xml")).Root.Attribute ("package"); }
		}

		public ISharedPreferences GetSharedPreferences (string name, FileCreationMode mode)
		{
			// The mode argument is ignored, and values are stored as key=value lines rather than
			// Android's XML file.
			return new SharedPreferences { FileName = Path.Combine (Device.DataFolder, name + ".prefs") };
		}

		public void StartActivity (Intent intent)
		{
			// Android starts the activity later, after the current callback returns; here the new
			// activity is created and its OnCreate and OnResume run inside this call.
			Device.Start (intent, null);
		}
	}

	public class Intent
	{
		internal Type Component;
		readonly Dictionary<string, long> extras = new Dictionary<string, long> ();

		public Intent (Context packageContext, Type type)
		{
			Component = type;
		}

		public Intent PutExtra (string name, long value)
		{
			extras [name] = value;
			return this;
		}

		public long GetLongExtra (string name, long defaultValue)
		{
			return extras.TryGetValue (name, out long value) ? value : defaultValue;
		}
	}

	public interface ISharedPreferences
	{
		int GetInt (string key, int defValue);
		ISharedPreferencesEditor Edit ();
	}

	public interface ISharedPreferencesEditor
	{
		ISharedPreferencesEditor PutInt (string key, int value);
		bool Commit ();
	}

	// One "key=value" line a preference.
	class SharedPreferences : ISharedPreferences, ISharedPreferencesEditor
	{
		internal string FileName;
		Dictionary<string, int> edits;

		Dictionary<string, int> Read ()
		{
			if (!File.Exists (FileName))
				return new Dictionary<string, int> ();
			return File.ReadAllLines (FileName).Select (l => l.Split ('=')).ToDictionary (p => p [0], p => int.Parse (p [1]));
		}

		public int GetInt (string key, int defValue)
		{
			return Read ().TryGetValue (key, out int value) ? value : defValue;
		}

		public ISharedPreferencesEditor Edit ()
		{
			return new SharedPreferences { FileName = FileName, edits = Read () };
		}

		public ISharedPreferencesEditor PutInt (string key, int value)
		{
			edits [key] = value;
			return this;
		}

		public bool Commit ()
		{
			Directory.CreateDirectory (Path.GetDirectoryName (FileName));
			File.WriteAllLines (FileName, edits.Select (p => p.Key + "=" + p.Value));
			// Android's Commit returns false when the write fails; here it is always true, and a
			// failed write throws instead.
			return true;
		}
	}
}

namespace Android.Content.PM
{
	public enum ScreenOrientation { Sensor = 4 }
}
