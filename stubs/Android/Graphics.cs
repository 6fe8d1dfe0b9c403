// Stand-in for Android.Graphics of Xamarin.Android (Mono.Android), which these machines cannot have:
// the Color that the app computes with.
using System;

namespace Android.Graphics
{
	public struct Color
	{
		public byte A, R, G, B;

		public static Color Argb (int alpha, int red, int green, int blue)
		{
			return new Color { A = (byte)alpha, R = (byte)red, G = (byte)green, B = (byte)blue };
		}

		public static Color Rgb (int red, int green, int blue)
		{
			return Argb (255, red, green, blue);
		}

		// Takes "#AARRGGBB".
		public static Color ParseColor (string colorString)
		{
			uint c = Convert.ToUInt32 (colorString.Substring (1), 16);
			return Argb ((int)(c >> 24), (int)(c >> 16) & 255, (int)(c >> 8) & 255, (int)c & 255);
		}

		public override string ToString ()
		{
			return string.Format ("#{0:x2}{1:x2}{2:x2}{3:x2}", A, R, G, B);
		}
	}
}
