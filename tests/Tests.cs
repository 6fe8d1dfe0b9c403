using System;
using System.IO;
using Android.App;
using Android.Content;
using Android.Graphics;
using Xunit;

namespace OKToWake.Tests
{
	public class RuleTests
	{
		[Fact]
		public void NextTimeStaysTodayOrRollsToTomorrow ()
		{
			// At 10:00, for example, later is 10:02 and must stay today, while earlier is 9:58 and
			// must roll to 9:58 tomorrow.
			var later = DateTime.Now.AddMinutes (2);
			var earlier = DateTime.Now.AddMinutes (-2);
			Assert.Equal (later.Date.AddHours (later.Hour).AddMinutes (later.Minute), TimeCalc.NextTime (later.Hour, later.Minute));
			Assert.Equal (earlier.Date.AddDays (1).AddHours (earlier.Hour).AddMinutes (earlier.Minute), TimeCalc.NextTime (earlier.Hour, earlier.Minute));
		}

		[Fact]
		public void ColorFadeRunsFromFirstToSecond ()
		{
			Assert.Equal (ClockDisplay.cYellow, ColorFunctions.colorFade (ClockDisplay.cYellow, ClockDisplay.cBlue, 0));
			Assert.Equal (ClockDisplay.cBlue, ColorFunctions.colorFade (ClockDisplay.cYellow, ClockDisplay.cBlue, 100));
			// A fade of 50 expects each channel halfway between the two colors.
			Assert.Equal (Color.Argb (255, 139, 140, 106), ColorFunctions.colorFade (ClockDisplay.cBlue, ClockDisplay.cYellow, 50));
		}
	}

	// Each job from the start, on a device with an empty data folder.
	public class JobTests
	{
		internal static Device NewDevice (string folder = null)
		{
			// With no folder given, each device starts on a fresh, empty temporary folder, so the
			// app sees its defaults.
			return new Device (folder ?? Directory.CreateTempSubdirectory ().FullName);
		}

		static string At (int hour, int minute)
		{
			// Only the time of day matters here; "t" gives the current culture's short time, such
			// as "7:30 AM" under en-US.
			return new DateTime (1, 1, 1, hour, minute, 0).ToString ("t");
		}

		[Fact]
		public void OpenShowsTheDefaultWakeTimeOnYellow ()
		{
			var screen = NewDevice ().Launch ();
			Assert.StartsWith ("OK2Wake\n", screen);
			Assert.Contains ("clockLayout Visible background #fffeffa5", screen);
			Assert.Matches ("tvCurrentTime Visible text \"\\d", screen);
			Assert.Contains ("tvWakeTime Visible text \"Set to wake at: " + At (7, 30) + "\"", screen);
			Assert.Contains ("ivMain Visible image WakeSunSmaller", screen);
			Assert.Contains ("lOverlayControls Visible", screen);
		}

		[Fact]
		public void SetWakeTimeIsShownAndKept ()
		{
			var folder = Directory.CreateTempSubdirectory ().FullName;
			var device = NewDevice (folder);
			device.Launch ();
			// With nothing stored yet, the wake picker opens on the default 7:30 in 12-hour view.
			Assert.Contains ("picker \"Select time to wake up\" 7:30 12-hour", device.Command ("tap ivSetWake"));
			Assert.Contains ("Set to wake at: " + At (6, 45), device.Command ("pick 6:45"));
			// A second device on the same folder reads the stored preference back, so the new time
			// outlives the first device.
			Assert.Contains ("Set to wake at: " + At (6, 45), NewDevice (folder).Launch ());
		}

		[Fact]
		public void CountdownStartsTheNightScreenAfterTheDuration ()
		{
			var device = NewDevice ();
			device.Launch ();
			Assert.Contains ("1:00 24-hour", device.Command ("tap ivSetCountdown"));
			// Taking the time before and after the pick lets the check pass when a minute boundary
			// falls inside the command.
			var before = DateTime.Now.AddMinutes (90).ToString ("t");
			var screen = device.Command ("pick 1:30");
			var after = DateTime.Now.AddMinutes (90).ToString ("t");
			Assert.StartsWith ("ClockDisplay", screen);
			Assert.True (screen.Contains ("Wake at: " + before) || screen.Contains ("Wake at: " + after), screen);
			device.Command ("back");
			// After going back, the countdown picker opens on 1:30 rather than 1:00, so the chosen
			// duration was kept.
			Assert.Contains ("1:30 24-hour", device.Command ("tap ivSetCountdown"));
		}

		[Fact]
		public void PlayFadesToNightWithTheStar ()
		{
			var device = NewDevice ();
			device.Launch ();
			var screen = device.Command ("tap ivPlay");
			Assert.StartsWith ("ClockDisplay, screen kept on", screen);
			Assert.Contains ("lOverlayControls Invisible", screen);
			Assert.Contains ("Wake at: " + At (7, 30), screen);
			Assert.Contains ("toast \"Goodnight\"", screen);
			// Four seconds give the fade time to reach the night color and the star image.
			screen = device.Command ("wait 4");
			Assert.Contains ("clockLayout Visible background #ff181a30", screen);
			Assert.Contains ("ivMain Visible image SleepStarSmaller filter #00000000", screen);
		}

		/// <summary>
		/// Building the WeakReference in its own method keeps no strong reference to the activity
		/// in the test's locals, so GC.Collect can free it.
		/// </summary>
		static WeakReference Top (Device device)
		{
			return new WeakReference (device.Top);
		}

		[Fact]
		public void RotationRestartsASleepFadeAndKeepsSleep ()
		{
			var device = NewDevice ();
			device.Launch ();
			var main = Top (device);
			device.Command ("tap ivPlay");
			var night = Top (device);
			// Rotating during the fade starts it again, so the Goodnight toast appears a second
			// time.
			Assert.Contains ("toast \"Goodnight\"", device.Command ("rotate"));
			device.Command ("wait 4");
			var screen = device.Command ("rotate");
			Assert.Contains ("background #ff181a30", screen);
			Assert.Contains ("image SleepStarSmaller", screen);
			// Once night is reached, a rotation shows night at once, with no toast.
			Assert.DoesNotContain ("Goodnight", screen);
			Assert.Contains ("Set to wake at: " + At (7, 30), device.Command ("back"));
			// The clock loops of the turned and closed screens end, and let them go.
			device.Command ("rotate");
			device.Command ("wait 21");
			GC.Collect ();
			Assert.False (main.IsAlive);
			Assert.False (night.IsAlive);
		}
	}

	public class WakeTests
	{
		[Fact]
		public void PastWakeTimeFadesToTheSunAndStaysAwake ()
		{
			var device = JobTests.NewDevice ();
			// The wake time is passed as ticks one minute in the past, so the wake fade is due at
			// once.
			device.Open (new Intent (null, typeof (ClockDisplay)).PutExtra ("wakeTimeDate", DateTime.Now.AddMinutes (-1).Ticks));
			Assert.Contains ("background #ff181a30", device.Command ("wait 4"));
			// Twenty-eight more seconds end on the yellow background and the sun.
			var screen = device.Command ("wait 28");
			Assert.Contains ("clockLayout Visible background #fffeffa5", screen);
			Assert.Contains ("ivMain Visible image WakeSunSmaller", screen);
			// After the wake fade, a rotation keeps the sun and shows no Goodnight toast.
			screen = device.Command ("rotate");
			Assert.Contains ("background #fffeffa5", screen);
			Assert.Contains ("image WakeSunSmaller", screen);
			Assert.DoesNotContain ("Goodnight", screen);
		}
	}
}
