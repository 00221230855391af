/*
 * Subclasses the Windows Forms list box and adds its own KeyDown and KeyPress events, whose
 * handler lists are changed under a lock on the instance. The overridden key handlers pass only
 * the Enter key (character '\r', key value 13) to those events, and then always call the base
 * handler so its usual handling still runs.
 */
using System.ComponentModel;
using System.Windows.Forms;
namespace Gizmox.WebGUI.Forms
{
	public class ListBox : System.Windows.Forms.ListBox
	{
		private KeyFilter keyFilter;
		private KeyEventHandler KeyDownEvent;
		public event KeyEventHandler KeyDown
		{
			add
			{
				lock (this)
					KeyDownEvent += value;
			}
			remove
			{
				lock (this)
					KeyDownEvent -= value;
			}
		}
		private KeyPressEventHandler KeyPressEvent;
		public event KeyPressEventHandler KeyPress
		{
			add
			{
				lock (this)
					KeyPressEvent += value;
			}
			remove
			{
				lock (this)
					KeyPressEvent -= value;
			}
		}
		public KeyFilter KeyFilter
		{
			get
			{
				return KeyFilter.All;
			}
			set
			{
				keyFilter = value;
			}
		}
		protected override void OnKeyPress(System.Windows.Forms.KeyPressEventArgs e)
		{
			if (KeyPressEvent != null)
			{
				if (e.KeyChar == '\r') // e.KeyChar == 13
				{
					// Handlers get a null sender and a new args object built from the same
					// character, so changes they make to it never reach e.
					KeyPressEvent(null, new KeyPressEventArgs(e.KeyChar));
				}
			}
			base.OnKeyPress(e);
		}

		protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs kevent)
		{
			if (KeyDownEvent != null)
			{
				if (kevent.KeyValue == 13) //kevent.KeyValue == VK_RETURN
				{
					Control.Raise(KeyDownEvent, this, kevent);
				}
			}
			base.OnKeyDown(kevent);
		}
		public Component[] DragTargets
		{
			get
			{
				return null;
			}
			set
			{
			}
		}
		public RegisteredClientAction ClientAction
		{
			get
			{
				return null;
			}
			set
			{
			}
		}
		public System.Drawing.Color BorderColor
		{
			get
			{
				return System.Drawing.Color.Red;
			}
			set
			{
			}
		}
		public int BorderWidth
		{
			get
			{
				return 2;
			}
			set
			{
			}
		}
	}
}
