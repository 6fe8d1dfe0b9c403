// Stand-in for Android.Widget of Xamarin.Android (Mono.Android), which these machines cannot have: widgets keep
// their state for the device to print, and render nothing.
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
	public class LinearLayout : View
	{
	}

	public class TextView : View
	{
		public string Text;

		// Nothing is rendered, so a size changes nothing.
		public void SetTextSize (ComplexUnitType unit, float size)
		{
		}
	}

	public class ImageView : View
	{
		internal int Image;
		internal Color? Filter;

		public void SetImageResource (int resId)
		{
			Image = resId;
		}

		public void SetColorFilter (Color color)
		{
			Filter = color;
		}
	}

	public enum ToastLength { Short = 0, Long = 1 }

	public class Toast
	{
		Context context;
		string text;

		public static Toast MakeText (Context context, string text, ToastLength duration)
		{
			return new Toast { context = context, text = text };
		}

		public void Show ()
		{
			context.Device.Toasts.Add (text);
		}
	}
}
