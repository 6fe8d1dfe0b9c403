// Stand-in for Android.Views of Xamarin.Android (Mono.Android), which these machines cannot have: views keep
// their state for the device to print, and render nothing.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Graphics;

namespace Android.Views
{
	/// <summary>
	/// Views and windows only store flags, colors and children; nothing is drawn, and Find searches
	/// the child tree depth-first by id.
	/// </summary>
	public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }

	public enum StatusBarVisibility { Visible = 0 }

	[Flags]
	public enum SystemUiFlags { HideNavigation = 2 }

	[Flags]
	public enum WindowManagerFlags { KeepScreenOn = 128 }

	public class Window
	{
		internal WindowManagerFlags Flags;

		public void SetFlags (WindowManagerFlags flags, WindowManagerFlags mask)
		{
			Flags = (Flags & ~mask) | (flags & mask);
		}
	}

	public class View
	{
		internal int Id;
		internal Color? Background;
		internal readonly List<View> Children = new List<View> ();
		public ViewStates Visibility;
		public StatusBarVisibility SystemUiVisibility;
		public event EventHandler Click;

		public void SetBackgroundColor (Color color)
		{
			Background = color;
		}

		public bool PerformClick ()
		{
			Click?.Invoke (this, EventArgs.Empty);
			return Click != null;
		}

		internal View Find (int id)
		{
			return Id == id ? this : Children.Select (c => c.Find (id)).FirstOrDefault (v => v != null);
		}
	}
}
