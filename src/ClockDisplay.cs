/*
 * Full-screen night-light clock that fades between a blue sleep look and a yellow wake look.
 * OnCreate reads the wake time from the launching intent, restores the saved sleep state, starts
 * the Timer loop and then runs the routine for that state. goToSleepKid and wakeUpKid animate with
 * awaited delays on the UI thread and set sleepState at their start and end, so
 * OnSaveInstanceState also captures mid-fade states and a recreated activity restarts that fade.
 * Timer polls every 20 seconds and starts waking only once the state is ASLEEP and the wake time
 * has passed.
 */
using System;
using Android.Views;
using System.Threading.Tasks;
using Android.App;
using Android.Content.PM;
using Android.Widget;
using Android.Graphics;
using Android.OS;

namespace OKToWake
{
	[Activity (Label = "ClockDisplay", Theme = "@android:style/Theme.Light.NoTitleBar.Fullscreen", ScreenOrientation = ScreenOrientation.Sensor)]			
	public class ClockDisplay : Activity
	{
		TextView tvCurrentTime;
		LinearLayout lClock;
		LinearLayout lOverlayControls;
		ImageView ivMain;
		DateTime wakeTime;

		enum sleepStates {NOT_STARTED, TRANSITION_TO_SLEEP, ASLEEP, TRANSISTION_TO_WAKE, AWAKE};
		sleepStates sleepState;

		public static Color cYellow = Color.ParseColor("#fffeffa5");
		public static Color cBlue = Color.Argb (255, 24, 26, 48);
		public static Color cClear = Color.Argb (0, 0, 0, 0);
		public static Color cBlack = Color.Argb (255, 0, 0, 0);

		protected override void OnCreate (Bundle bundle)
		{
			
			base.OnCreate (bundle);
			SetContentView (Resource.Layout.ClockDisplay);

			var tvWakeTime = FindViewById<TextView> (Resource.Id.tvWakeTime);
			tvCurrentTime = FindViewById<TextView> (Resource.Id.tvCurrentTime);
			lClock = FindViewById<LinearLayout> (Resource.Id.clockLayout);
			lOverlayControls = FindViewById<LinearLayout> (Resource.Id.lOverlayControls);
			ivMain = FindViewById<ImageView> (Resource.Id.ivMain);

			tvWakeTime.SetTextSize (Android.Util.ComplexUnitType.Sp, 15f);
			tvCurrentTime.SetTextSize (Android.Util.ComplexUnitType.Sp, 15f);

			Window.SetFlags (WindowManagerFlags.KeepScreenOn, WindowManagerFlags.KeepScreenOn);

			tvCurrentTime.SystemUiVisibility = (StatusBarVisibility)SystemUiFlags.HideNavigation;

			lOverlayControls.Visibility = ViewStates.Invisible;

			//Wake time passed in from MainActivity
			var wt = Intent.GetLongExtra ("wakeTimeDate", 0);
			// A missing extra leaves wakeTime at DateTime.MinValue, so the first Timer check after
			// falling asleep starts waking at once.
			if (wt != 0)
				wakeTime = new DateTime (wt);

			tvWakeTime.Text = "Wake at: " + wakeTime.ToString ("t");
			//Not 0 if being reset, not started if the first time and need to start with OnCreate()
			if (bundle != null) 
				sleepState = (sleepStates)bundle.GetInt ("sleepState", (int)sleepStates.NOT_STARTED);
			else
				sleepState = sleepStates.NOT_STARTED;

			// Timer starts before the state dispatch, but its wake check ignores every state
			// except ASLEEP, so it cannot interrupt a fade.
			Timer ();

			// A saved TRANSITION_TO_SLEEP falls to the last branch along with NOT_STARTED, and the
			// whole sleep fade replays.
			if (sleepState == sleepStates.ASLEEP)
				displayAsleep ();
			else if (sleepState == sleepStates.AWAKE)
				displayAwake ();
			else if (sleepState == sleepStates.TRANSISTION_TO_WAKE)
				wakeUpKid ();
			else
				goToSleepKid ();
		}

		protected override void OnSaveInstanceState (Bundle outState)
		{		
			outState.PutInt ("sleepState", (int)sleepState);
			base.OnSaveInstanceState (outState);
		}

		void displayAsleep ()
		{
			lClock.SetBackgroundColor (cBlue);
			ivMain.SetColorFilter (cClear); 
			ivMain.SetImageResource (Resource.Drawable.SleepStarSmaller);
		}

		void displayAwake ()
		{
			lClock.SetBackgroundColor (cYellow); 
			ivMain.SetColorFilter (cClear);
			ivMain.SetImageResource (Resource.Drawable.WakeSunSmaller);
		}

		async void Timer ()
		{
			while (!IsDestroyed) {
				tvCurrentTime.Text = DateTime.Now.ToString ("t");
				await Task.Delay (20000);

				// IsDestroyed is checked again because the activity can end during the 20-second
				// delay.
				if (!IsDestroyed && DateTime.Now > wakeTime && sleepState == sleepStates.ASLEEP)
					wakeUpKid ();
			}		
		}

		async void goToSleepKid ()
		{
			sleepState = sleepStates.TRANSITION_TO_SLEEP;
			displayAwake ();

			Toast.MakeText (this, "Goodnight", ToastLength.Long).Show ();
						
			// 51 steps of 30 ms, about 1.5 seconds, blend the background to blue and tint the sun
			// image to match.
			for (int i = 0; i <= 100; i += 2) {
				await Task.Delay (30);
				lClock.SetBackgroundColor (ColorFunctions.colorFade (cYellow, cBlue, i));
				ivMain.SetColorFilter (ColorFunctions.colorFade (cClear, cBlue, i));
			}

			// The image is fully tinted blue here, so the swap to the star does not show; the next
			// loop then fades the tint away over 21 steps of 50 ms.
			lClock.SetBackgroundColor (cBlue);
			ivMain.SetColorFilter (cBlue);
			ivMain.SetImageResource (Resource.Drawable.SleepStarSmaller);

			for (int i = 0; i <= 100; i += 5) {
				await Task.Delay (50);		
				ivMain.SetColorFilter (ColorFunctions.colorFade (cBlue, cClear, i));
			}

			displayAsleep ();
			sleepState = sleepStates.ASLEEP;
		}

		async void wakeUpKid ()
		{
			sleepState = sleepStates.TRANSISTION_TO_WAKE;

			displayAsleep ();
			ivMain.SetImageResource (Resource.Drawable.WakeSunSmaller);

			// 101 steps of 75 ms take roughly 7.6 seconds to go from blue to yellow.
			for (int i = 0; i <= 100; i++) {		
				await Task.Delay (75);
				lClock.SetBackgroundColor (ColorFunctions.colorFade (cBlue, cYellow, i));
			}

			displayAwake ();
			sleepState = sleepStates.AWAKE;
		}
	}

	public static class ColorFunctions
	{
		public static Color colorFade (Color c1, Color c2, int pct)
		{
			// Each channel moves linearly, and integer division truncates toward zero; pct runs
			// from 0 to 100. For example, cClear to cBlue at pct 50 gives alpha (255-0)*50/100 =
			// 127 and red 24*50/100 = 12.
			return Color.Argb ((((c2.A - c1.A) * pct) / 100) + c1.A, (((c2.R - c1.R) * pct) / 100) + c1.R, (((c2.G - c1.G) * pct) / 100) + c1.G, (((c2.B - c1.B) * pct) / 100) + c1.B);//R,G,B
		}
	}
}
