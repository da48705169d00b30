/*
 * Sets up the exam window. It has a minimum size of 1080 by 500, and its close button is hidden
 * and disabled. Its sharing type is None, so other processes cannot read its contents. KeyDown
 * checks a fixed set of raw modifier-flag values together with key code 123 or the letter h. No
 * branch calls base.KeyDown, so key events reaching this controller are not passed further up the
 * responder chain.
 */
using AppKit;
using DorreLia.Models;
using Foundation;
using System;

namespace DorreLia
{
	[Register("ExamWindowController")]
	public partial class ExamWindowController : NSWindowController
	{
		#region Constructors
		// Called when created from unmanaged code
		public ExamWindowController(IntPtr handle) : base(handle)
		{
		}

		// Called when created directly from a XIB file
		[Export("initWithCoder:")]
		public ExamWindowController(NSCoder coder) : base(coder)
		{
		}

		// Call to load from the XIB/NIB file
		public ExamWindowController() : base("ExamWindow")
		{
		}
		#endregion

		#region Override Methods
		public override void WillChangeValue(string forKey)
		{
			base.WillChangeValue(forKey);
		}

		public override void DidChangeValue(string forKey)
		{
			base.DidChangeValue(forKey);
		}

		public override void WindowDidLoad()
		{
			base.WindowDidLoad();

			Window.MinSize = new CoreGraphics.CGSize(1080, 500);
			// The close button is both hidden and disabled, so the window can't be closed through
			// it.
			Window.StandardWindowButton(NSWindowButton.CloseButton).Hidden = true;
			Window.StandardWindowButton(NSWindowButton.CloseButton).Enabled = false;
			Window.SharingType = NSWindowSharingType.None;
		}

		public override void WindowWillLoad()
		{
			base.WindowWillLoad();
		}

		public override void Close()
		{
			base.Close();
		}

		public override void KeyDown(NSEvent theEvent)
		{
			// The flags are compared as plain integers, so only the exact combinations listed
			// match; any extra modifier bit makes a different value.
			var modifierFlag = (int)theEvent.ModifierFlags;

			switch ((int)modifierFlag)
			{
				case (int)1048840:
				case (int)1048848:
				case (int)1114376:
				case (int)1114384:
				case (int)11534600:
					if (theEvent.KeyCode == 123 || theEvent.Characters == "h" || theEvent.Characters == "H")
					{
					}
					break;
			}
		}
		#endregion
	}
}
