/*
 * Start screen for choosing a wake time and launching the ClockDisplay activity. OnResume rebuilds
 * wakeTime from stored preferences. One picker sets a fixed wake time and the other sets a nap
 * countdown from now; both callbacks store the picked values and refresh the label. The play
 * button passes wakeTime as ticks in the intent extra that ClockDisplay reads. The countdown
 * callback presses the play button itself, so choosing a nap starts sleep at once.
 */
using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Graphics;

namespace OKToWake
{
	[Activity (Label = "OK2Wake", MainLauncher = true, Icon = "@drawable/ic_launcher", Theme = "@android:style/Theme.Light.NoTitleBar.Fullscreen", ScreenOrientation = ScreenOrientation.Sensor)]
	public class MainActivity : Activity
	{
		const int TIME_DIALOG_ID = 0;
		const int COUNTDOWN_DIALOG_ID = 1;
		DateTime wakeTime;
		TextView tvWakeTime;
		TextView tvCurrentTime;
		LinearLayout lClock;
		ImageView ivMain;
		ImageView ivPlay;
		ImageView ivSetWake;
		ImageView ivSetCountdown;

		ISharedPreferences myPrefs;
		/// <summary>
		/// This is reset to 0 whenever a picker opens, and the callbacks act only when the
		/// increment makes it 1, so further callbacks from the same dialog are ignored.
		/// </summary>
		int clickOnce;
		TimePickerDialog tpd;

		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);

			SetContentView (Resource.Layout.ClockDisplay);

			tvCurrentTime = FindViewById<TextView> (Resource.Id.tvCurrentTime);
			lClock = FindViewById<LinearLayout> (Resource.Id.clockLayout);
			tvWakeTime = FindViewById<TextView> (Resource.Id.tvWakeTime);

			ivMain = FindViewById<ImageView> (Resource.Id.ivMain);

			ivPlay = FindViewById<ImageView> (Resource.Id.ivPlay);
			ivSetWake = FindViewById<ImageView> (Resource.Id.ivSetWake);
			ivSetCountdown = FindViewById<ImageView> (Resource.Id.ivSetCountdown);

			lClock.SetBackgroundColor (ClockDisplay.cYellow);
			tvWakeTime.SetTextSize (Android.Util.ComplexUnitType.Sp, 15f);

			tvCurrentTime.SetTextSize (Android.Util.ComplexUnitType.Sp, 15f);

			myPrefs = GetSharedPreferences (PackageName, FileCreationMode.Private);

			ivSetWake.Click += (o, e) => {
				clickOnce = 0;
				tpd = new TimePickerDialog (this, TimePickerCallback,
					wakeTime.Hour, wakeTime.Minute, false);
				tpd.SetMessage ("Select time to wake up");
				tpd.Show ();

			};	

			ivSetCountdown.Click += (o, e) => {
				clickOnce = 0;
				// The picker uses 24-hour mode because the values are a duration; it defaults to 1
				// hour 0 minutes until a countdown is stored.
				TimePickerDialog tpd = new TimePickerDialog (this, CountdownPickerCallback, myPrefs.GetInt ("CountdownHour", 1), myPrefs.GetInt ("CountdownMinute", 0), true);
				tpd.SetMessage ("Select countdown nap interval and press Done button to start sleeping.");
				tpd.Show ();
			};

			ivPlay.Click += (sender, e) => {
				var newintent = new Intent (this, typeof(ClockDisplay));
				newintent.PutExtra ("wakeTimeDate", wakeTime.Ticks);
				StartActivity (newintent);
			};

			updateTime ();
		}

		protected override void OnResume ()
		{
			base.OnResume ();
			// Before any wake time is saved, the defaults are 7:30. The time is recomputed on each
			// resume, so a time that has passed rolls forward to tomorrow.
			wakeTime = TimeCalc.NextTime (myPrefs.GetInt ("WakeHour", 7), myPrefs.GetInt ("WakeMinute", 30));
			UpdateDisplay ();
		}

		/// <summary>
		/// Runs until the activity is destroyed, refreshing the shown time every
		/// 10 seconds.
		/// </summary>
		async void updateTime ()
		{
			while (!IsDestroyed) {
				tvCurrentTime.Text = DateTime.Now.ToString ("t");
				await Task.Delay (10000);
			}
		}

		protected override void OnSaveInstanceState (Bundle outState)
		{
		}

		void UpdateDisplay ()
		{
			tvWakeTime.Text = "Set to wake at: " + wakeTime.ToString ("t");
		}

		private void TimePickerCallback (object sender, TimePickerDialog.TimeSetEventArgs e)
		{		
			if (++clickOnce == 1) {
				wakeTime = TimeCalc.NextTime (e.HourOfDay, e.Minute);

				var edt = myPrefs.Edit ();
				edt.PutInt ("WakeHour", e.HourOfDay);
				edt.PutInt ("WakeMinute", e.Minute);
				edt.Commit ();

				UpdateDisplay ();
			}
		}

		private void CountdownPickerCallback (object sender, TimePickerDialog.TimeSetEventArgs e)
		{		
			if (++clickOnce == 1) {
				// At 20:45, picking 1:30 gives 22:15 today. Picking 0:00 gives the current minute;
				// with the seconds dropped, NextTime normally finds it already passed and moves it
				// to tomorrow.
				var cd = DateTime.Now.AddHours (e.HourOfDay).AddMinutes (e.Minute);

				var edt = myPrefs.Edit ();
				edt.PutInt ("CountdownHour", e.HourOfDay);
				edt.PutInt ("CountdownMinute", e.Minute);
				edt.Commit ();

				wakeTime = TimeCalc.NextTime (cd.Hour, cd.Minute);

				UpdateDisplay ();
				ivPlay.PerformClick ();
			}
		}
	}
}
