#pragma warning disable 1591

namespace OKToWake
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public class Resource
	{
		static Resource()
		{
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
		
		public static void UpdateIdValues()
		{
		}
		
		public class Attribute
		{
			
			static Attribute()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Attribute()
			{
			}
		}
		
		public class Drawable
		{
			
			// aapt resource value: 0x7f020000
			public const int Countdown = 2130837504;
			
			// aapt resource value: 0x7f020001
			public const int ic_launcher = 2130837505;
			
			// aapt resource value: 0x7f020002
			public const int playIcon = 2130837506;
			
			// aapt resource value: 0x7f020003
			public const int SetTimeIcon = 2130837507;
			
			// aapt resource value: 0x7f020004
			public const int SleepStarSmaller = 2130837508;
			
			// aapt resource value: 0x7f020005
			public const int WakeSunSmaller = 2130837509;
			
			static Drawable()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable()
			{
			}
		}
		
		public class Id
		{
			
			// aapt resource value: 0x7f05000b
			public const int bStart = 2131034123;
			
			// aapt resource value: 0x7f050000
			public const int clockLayout = 2131034112;
			
			// aapt resource value: 0x7f050004
			public const int ivMain = 2131034116;
			
			// aapt resource value: 0x7f050006
			public const int ivPlay = 2131034118;
			
			// aapt resource value: 0x7f050007
			public const int ivSetCountdown = 2131034119;
			
			// aapt resource value: 0x7f050008
			public const int ivSetWake = 2131034120;
			
			// aapt resource value: 0x7f050005
			public const int lOverlayControls = 2131034117;
			
			// aapt resource value: 0x7f050001
			public const int linearLayout1 = 2131034113;
			
			// aapt resource value: 0x7f05000a
			public const int pickTime = 2131034122;
			
			// aapt resource value: 0x7f050009
			public const int timeDisplay = 2131034121;
			
			// aapt resource value: 0x7f050002
			public const int tvCurrentTime = 2131034114;
			
			// aapt resource value: 0x7f050003
			public const int tvWakeTime = 2131034115;
			
			static Id()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id()
			{
			}
		}
		
		public class Layout
		{
			
			// aapt resource value: 0x7f030000
			public const int ClockDisplay = 2130903040;
			
			// aapt resource value: 0x7f030001
			public const int Main = 2130903041;
			
			static Layout()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout()
			{
			}
		}
		
		public class String
		{
			
			// aapt resource value: 0x7f040001
			public const int app_name = 2130968577;
			
			// aapt resource value: 0x7f040005
			public const int cYellow = 2130968581;
			
			// aapt resource value: 0x7f040004
			public const int change = 2130968580;
			
			// aapt resource value: 0x7f040002
			public const int clockSetToWakeAt = 2130968578;
			
			// aapt resource value: 0x7f040000
			public const int hello = 2130968576;
			
			// aapt resource value: 0x7f040003
			public const int start_clock = 2130968579;
			
			static String()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String()
			{
			}
		}
	}
}
#pragma warning restore 1591
