// Stand-in for Android.OS, Android.Runtime and Android.Util of Xamarin.Android (Mono.Android), which these
// machines cannot have: the members the app calls.
using System.Collections.Generic;

namespace Android.OS
{
	public class Bundle
	{
		readonly Dictionary<string, int> ints = new Dictionary<string, int> ();

		public int GetInt (string key, int defaultValue)
		{
			return ints.TryGetValue (key, out int value) ? value : defaultValue;
		}

		public void PutInt (string key, int value)
		{
			ints [key] = value;
		}
	}
}

namespace Android.Runtime
{
	public static class ResourceIdManager
	{
		// The ids in Resource.designer.cs are final here: there is nothing to update.
		public static void UpdateIdValues ()
		{
		}
	}
}

namespace Android.Util
{
	public enum ComplexUnitType { Sp = 2 }
}
