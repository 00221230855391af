/*
 * Defines Web GUI-style controls as subclasses of the Windows Forms controls, so code written
 * against the Web GUI API runs on Windows Forms. Many added properties only fill out that API:
 * their getters return fixed values and their setters discard what they are given. Key, grid and
 * list events are re-declared with Web GUI argument types. Each override builds new args from the
 * Windows Forms args, calls the adapter handlers, copies any result fields back, and then calls
 * the base method, so adapter handlers run before base handlers. ToolBar and ToolBarButton emulate
 * the old toolbar API on top of ToolStrip.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Web;
using Gizmox.WebGUI.Common;
using System.Collections.Generic;
using Gizmox.WebGUI.Common.Resources;

namespace Gizmox.WebGUI.Forms
{
	/// <summary>
	/// Summary description for Timer.
	/// </summary>
	public class Timer : System.Windows.Forms.Timer
	{
		public Timer() { }
		
	}

	/// <summary>
	/// Only the Enter key reaches this class's own KeyDown and KeyPress events; every other key
	/// reaches only the base Windows Forms handlers.
	/// </summary>
	public class Button : System.Windows.Forms.Button
	{
		KeyFilter keyFilter;

		public event KeyEventHandler KeyDown;

		public event KeyPressEventHandler KeyPress;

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
			if (KeyPress != null)
			{
				// Only a carriage return ('\r', the Enter character) is forwarded; any other
				// character goes only to base.OnKeyPress.
				if (e.KeyChar == '\r')
				{
					this.KeyPress(null, new KeyPressEventArgs(e.KeyChar));
				}
			}
			base.OnKeyPress(e);
		}

		protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs kevent)
		{
			if (KeyDown != null)
			{
				// KeyValue 13 is Enter. Raise copies Handled and SuppressKeyPress back before
				// base.OnKeyDown runs, so the handler's choice reaches the base processing of the
				// same args.
				if (kevent.KeyValue == 13)
				{
					Control.Raise(this.KeyDown, this, kevent);
				}
			}
			base.OnKeyDown(kevent);
		}

		/// <summary>
		/// Reads null and ignores assignments.
		/// </summary>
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
	}

	public class Panel : System.Windows.Forms.Panel
	{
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
		
		public Color BorderColor
		{
			get
			{
				return Color.Red;
			}
			set
			{
			}
		}

		/// <summary>
		/// The enum cast works by numeric value, so each Web GUI AnchorStyles flag must have the
		/// same value as its Windows Forms counterpart; a Top|Left combination keeps its bits
		/// unchanged.
		/// </summary>
		public AnchorStyles Anchor
		{
			get { return (AnchorStyles)base.Anchor; }
			set { base.Anchor = (System.Windows.Forms.AnchorStyles)value; }
		}

        public new System.Drawing.Point Location
        {
            get
            {
                return base.Location;
            }
            // X is taken only when the panel still sits at X 0 or the new X equals the current
            // one; otherwise only Y moves. Example: at (10,0), setting (30,50) gives (10,50); at
            // (0,0) the same value gives (30,50).
            set
            {
                //it is needed to fix drawing in case of autoscroll ON
                if (this.Location.X == 0 || this.Location.X == value.X)
                    base.Location = value;
                else
                    base.Location = new System.Drawing.Point(this.Location.X, value.Y);
            }
        }
	}
	

    public class DataGridViewColumn : System.Windows.Forms.DataGridViewColumn
    { 
	
    }

    /// <summary>
    /// Keeps an inner Windows Forms text box column and forwards CellTemplate, MaxInputLength and
    /// ToString to it rather than to the base column.
    /// </summary>
    public class DataGridViewTextBoxColumn : DataGridViewColumn
    { 
        private System.Windows.Forms.DataGridViewTextBoxColumn text;

        public DataGridViewTextBoxColumn()
        {
            text = new System.Windows.Forms.DataGridViewTextBoxColumn();
        }


        public override DataGridViewCell CellTemplate
        {
            get
            {
                return text.CellTemplate;
            }
            set
            {
                text.CellTemplate = value;
            }
        }

        public new int MaxInputLength
        {
            get
            {
                return text.MaxInputLength;
            }
            // Zero or negative values are dropped and the previous length stays; setting 0 after
            // 50 leaves 50.
            set
            {
                if (value > 0)
                    text.MaxInputLength = value;
            }
        }

        public override string ToString()
        {
            return text.ToString();
        }

    }

    public class DataGridViewColumnHeaderCell : System.Windows.Forms.DataGridViewColumnHeaderCell
    { 

    }

    public class DataGridViewCheckBoxColumn : System.Windows.Forms.DataGridViewCheckBoxColumn
    { 

    }

    public class DataGridViewLinkColumn : System.Windows.Forms.DataGridViewLinkColumn
    { 

    }

    public class DataGridViewComboBoxCell : System.Windows.Forms.DataGridViewComboBoxCell
    { 
    
    }

    public class DataGridViewComboBoxColumn : System.Windows.Forms.DataGridViewComboBoxColumn
    { 
	
    }

    public class ColumnHeader : System.Windows.Forms.ColumnHeader
    {
        /// <summary>
        /// Always reads as true. Setting false removes the header from its ListView, unless the
        /// header is the first column (Index 0) or is not in a list; setting true never puts a
        /// removed header back.
        /// </summary>
        public new bool Visible
        {
            get
            {
                return true;
            }
            set
            {
                if (value == false && this.ListView != null && this.Index != 0 && this.ListView.Columns.Contains(this))
                    this.ListView.Columns.Remove(this);

            }
        }

        public ListViewColumnType Type
        {
            get
            {
                return ListViewColumnType.Date;
            }
            set
            {
            }
        }

        ResourceHandle resHandle;

        /// <summary>
        /// Stored as given and returned unchanged; nothing here applies it to the header.
        /// </summary>
        public Gizmox.WebGUI.Common.Resources.ResourceHandle Image
        {
            get
            {
                return resHandle;
            }
            set
            {
                resHandle = value;
            }
        }
    }

    /// <summary>
    /// Each event override below raises the adapter event first, and only if it has handlers, then
    /// calls the base method, which raises the Windows Forms event.
    /// </summary>
    public class DataGridView : System.Windows.Forms.DataGridView
    { 
        #region Properties

        public Color BorderColor
        {
            get
            {
                return Color.Red;
            }
            set
            {
            }
        }

        public int ItemsPerPage
        {
            get
            {
                return 1;
            }
            set
            {
            }
        }

        public int TotalItems
        {
            get
            {
                return 0;
            }
            set
            {
            }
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

        /// <summary>
        /// Same numeric enum cast as Panel.Anchor.
        /// </summary>
        public AnchorStyles Anchor
        {
            get { return (AnchorStyles)base.Anchor; }
            set { base.Anchor = (System.Windows.Forms.AnchorStyles)value; }
        }

        #endregion

        public DataGridView()
        {
            // Each grid gets its own row template instance when it is built.
            this.RowTemplate = new DataGridViewRow();
        }

        #region Events

        public event DataGridViewRowCancelEventHandler UserDeletingRow;

        protected override void OnUserDeletingRow(System.Windows.Forms.DataGridViewRowCancelEventArgs e)
        {
            if (this.UserDeletingRow != null)
            {
                // Cancel is copied back, so an adapter handler can stop the deletion before
                // base.OnUserDeletingRow raises the base event with the same args.
                DataGridViewRowCancelEventArgs args = new DataGridViewRowCancelEventArgs(e.Row);
                this.UserDeletingRow(this, args);
                e.Cancel = args.Cancel;
            }
            base.OnUserDeletingRow(e);
        }

        public event DataGridViewCellEventHandler CellValueChanged;

        protected override void OnCellValueChanged(System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            if (this.CellValueChanged != null)
                this.CellValueChanged(this, new DataGridViewCellEventArgs(e.ColumnIndex, e.RowIndex));
            base.OnCellValueChanged(e);
        }

        public event DataGridViewCellEventHandler CellDoubleClick;

        protected override void OnCellDoubleClick(System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            if (this.CellDoubleClick != null)
                this.CellDoubleClick(this, new DataGridViewCellEventArgs(e.ColumnIndex, e.RowIndex));
            base.OnCellDoubleClick(e);
        }

        public event DataGridViewCellValueEventHandler CellValueNeeded;

        /// <summary>
        /// The value a handler gives is handed back to the grid's own args.
        /// </summary>
        protected override void OnCellValueNeeded(System.Windows.Forms.DataGridViewCellValueEventArgs e)
        {
            if (this.CellValueNeeded != null)
            {
                DataGridViewCellValueEventArgs args = new DataGridViewCellValueEventArgs(e.ColumnIndex, e.RowIndex);
                // The incoming value is copied in first, so a handler that does not set Value
                // leaves the grid's value unchanged when it is copied back.
                args.Value = e.Value;
                this.CellValueNeeded(this, args);
                e.Value = args.Value;
            }
            base.OnCellValueNeeded(e);
        }

        public event DataGridViewCellValueEventHandler CellValuePushed;

        protected override void OnCellValuePushed(System.Windows.Forms.DataGridViewCellValueEventArgs e)
        {
            if (this.CellValuePushed != null)
            {
                // Handlers receive the pushed value; nothing in the args is copied back to e.
                DataGridViewCellValueEventArgs args = new DataGridViewCellValueEventArgs(e.ColumnIndex, e.RowIndex);
                args.Value = e.Value;
                this.CellValuePushed(this, args);
            }
            base.OnCellValuePushed(e);
        }

        public event DataGridViewCellEventHandler CellContentClick;

        protected override void OnCellContentClick(System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            if (this.CellContentClick != null)
                this.CellContentClick(this, new DataGridViewCellEventArgs(e.ColumnIndex, e.RowIndex));
            base.OnCellContentClick(e);
        }

        #endregion
    }

	public class Label : System.Windows.Forms.Label
	{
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

        public int BorderWidth
        {
            get { return 2; }
            set 
            { 

            }
	    }

        public Color BorderColor
        {
            get
            {
                return Color.Red;
            }
            set
            {
            }
	    }

		public AnchorStyles Anchor
		{
			get { return (AnchorStyles)base.Anchor; }
			set { base.Anchor = (System.Windows.Forms.AnchorStyles)value; }
		}
	}

	/// <summary>
	/// Same Enter-only key forwarding as Button.
	/// </summary>
	public class ComboBox : System.Windows.Forms.ComboBox
	{
		KeyFilter keyFilter;

		public event KeyEventHandler KeyDown;

		public event KeyPressEventHandler KeyPress;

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
			if (KeyPress != null)
			{
				if (e.KeyChar == '\r')
				{
					this.KeyPress(null, new KeyPressEventArgs(e.KeyChar));
				}
			}
			base.OnKeyPress(e);
		}

		protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs kevent)
		{
			if (KeyDown != null)
			{
				if (kevent.KeyValue == 13)
				{
					Control.Raise(this.KeyDown, this, kevent);
				}
			}
			base.OnKeyDown(kevent);
		}

		/// <summary>
		/// Always reads Fixed3D; assignments are ignored.
		/// </summary>
		public System.Windows.Forms.BorderStyle BorderStyle
		{
			get
			{
				return System.Windows.Forms.BorderStyle.Fixed3D;
			}
			set
			{
			}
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
	}

    public class TextBox : System.Windows.Forms.TextBox
	{
		public event KeyEventHandler EnterKeyDown;

		protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs kevent)
		{
            // Enter goes to EnterKeyDown when that event has handlers; every other key, and Enter
            // when EnterKeyDown has none, goes to KeyDown. Example: with handlers on both, Enter
            // reaches only EnterKeyDown and 'A' reaches only KeyDown.
            if (EnterKeyDown != null && kevent.KeyValue == 13)
			{ 
				Control.Raise(this.EnterKeyDown, this, kevent);
			}
            else if (keyDown != null)
            {
                Control.Raise(keyDown, this, kevent);
            }
            base.OnKeyDown(kevent);
		}

		protected override void OnKeyPress(System.Windows.Forms.KeyPressEventArgs e)
		{
			base.OnKeyPress(e);
			// Runs after base, so base KeyPress handlers still see the '\r'. Marking it handled
			// then keeps the text box from taking the Enter character whenever EnterKeyDown is in
			// use.
			if (e.KeyChar == '\r' && EnterKeyDown != null)
				e.Handled = true;
		}
	
		/// <summary>
		/// Backing delegate for the KeyDown event below, so OnKeyDown can raise it only for keys
		/// that EnterKeyDown does not take.
		/// </summary>
		private KeyEventHandler keyDown;

		public event KeyEventHandler KeyDown
		{
			add
			{
				keyDown += value;
			}
			remove
			{
				keyDown -= value;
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
			}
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

        public int BorderWidth
        {
            get { return 2; }
            set { }
		}

        public Color BorderColor
        {
            get
            {
                return Color.Red;
            }
            set
            {
            }
		}

		public AnchorStyles Anchor
		{
			get { return (AnchorStyles)base.Anchor; }
			set { base.Anchor = (System.Windows.Forms.AnchorStyles)value; }
		}
	}

	public class ListView : System.Windows.Forms.ListView
	{
		#region Data Members

		int itemPerPage;
		string dataMember;

		#endregion

		#region Constructors And Destructors
        /// <summary>
        /// On explicit disposal, disposes each image in SmallImageList and then the list itself;
        /// the large and state lists are only detached here. Base disposal runs last in both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (SmallImageList != null)
                {

                    foreach (System.Drawing.Image image in SmallImageList.Images)
                        image.Dispose();
                    SmallImageList.Dispose();
                }
                SmallImageList = null;
                LargeImageList = null;
                StateImageList = null;
            }
            base.Dispose(disposing);
        }

		/// <summary>
		/// Starts in Details view with full-row selection and keeps the selection shown when the
		/// list loses focus.
		/// </summary>
		public ListView()
		{
			View = System.Windows.Forms.View.Details;
			HideSelection = false;
            FullRowSelect = true;
		}

		/// <summary>
		/// Replaces SmallImageList with a new, empty list of 32-bit 18×18 images; Dispose later
		/// frees this list and the images in it.
		/// </summary>
		public void InitImageList()
		{
			SmallImageList = new ImageList();
			SmallImageList.ColorDepth = ColorDepth.Depth32Bit;
			SmallImageList.TransparentColor = Color.Transparent;
			SmallImageList.ImageSize = new Size(18, 18);
		}
		#endregion
		#region Public Properties
        public System.Windows.Forms.ListViewItem SelectedItem
        {
            get
            {
                // First selected item, or null when nothing is selected.
                if (this.SelectedItems.Count > 0)
                    return this.SelectedItems[0];
                return null;
            }
            set
            {
                // Only selects an item that is already in Items; other selected items stay
                // selected.
                if (this.Items.Contains(value))
                    this.Items[value.Index].Selected = true;
            }
        }

        public int SelectedIndex
        {
            get
            { 
                // First selected index, or -1 when nothing is selected.
                if (this.SelectedIndices.Count > 0)
                    return this.SelectedIndices[0];
                return - 1;
            }
            set
            {
                // Out-of-range values are ignored: with 3 items, setting 3 or -1 changes nothing.
                if (value >= 0 && value < this.Items.Count)
                    this.Items[value].Selected = true;
            }
        }

		/// <summary>
		/// Exposes ContextMenuStrip under the name ContextMenu.
		/// </summary>
		public ContextMenuStrip ContextMenu
		{
			get
			{
				return base.ContextMenuStrip;
			}
			set
			{
				base.ContextMenuStrip = value;
			}
		}

		public int ItemsPerPage
		{
			get
			{
				return itemPerPage; 
			}
			set
			{
				itemPerPage = value; 
			}
		}

		public string DataMember
		{
			get
			{
				return dataMember;
			}
			set
			{
				dataMember = value;
			}
		}

        public int BorderWidth
        {
            get { return 2; }
            set 
            {
            }
        }

        public Color BorderColor
        {
            get
            {
                return Color.Red;
            }
            set
            {
            }
                }

		public AnchorStyles Anchor
		{
			get { return (AnchorStyles)base.Anchor; }
			set { base.Anchor = (System.Windows.Forms.AnchorStyles)value; }

		}
		#endregion

        public event ItemCheckEventHandler ItemCheck;

        /// <summary>
        /// A handler's NewValue is handed back to the list's own args.
        /// </summary>
        protected override void OnItemCheck(System.Windows.Forms.ItemCheckEventArgs ice)
        {
            // Runs before base, so base ItemCheck handlers see the NewValue chosen by the adapter
            // handler.
            if (this.ItemCheck != null)
            {
                ItemCheckEventArgs args = new ItemCheckEventArgs(ice.Index, ice.NewValue, ice.CurrentValue);
                this.ItemCheck(this, args);
                ice.NewValue = args.NewValue;
            }
            base.OnItemCheck(ice);
        }

        /// <summary>
        /// Managed layouts of the native notification header and of the header-item notification.
        /// The field order must match the native structures, because GetLParam fills fields in the
        /// order they are declared.
        /// </summary>
        public struct NMHDR
        {
            public IntPtr hwndFrom;
            public int idFrom;
            public int code;
        }

        public struct NMHEADER
        {
            /// <summary>
            /// hdr comes first, so the same LParam can be read as either struct.
            /// </summary>
            public NMHDR hdr;

            public int iItem;
            public int iButton;
            public IntPtr pItem;
        }

        /// <summary>
        /// For two header notification codes, when checkboxes are shown and the notification
        /// concerns column 0, the method answers 1 and skips base processing; every other message
        /// goes to base.WndProc.
        /// </summary>
        protected override void WndProc(ref System.Windows.Forms.Message message)
		{
			bool runBaseWndProc = true;
			switch (message.Msg)
            {
                case 0x4E: // Notification

                    // Both reads use the same LParam: the NMHDR read gives the code, and the
                    // NMHEADER read gives the column in iItem.
                    ListView.NMHDR pnmhdr = (ListView.NMHDR)message.GetLParam(typeof(ListView.NMHDR));
                    ListView.NMHEADER pnmheader = (ListView.NMHEADER)message.GetLParam(typeof(ListView.NMHEADER));
                    switch (pnmhdr.code)
                    {
                        case -326:
                        case -306:
                            if (this.CheckBoxes && pnmheader.iItem == 0)
                            {
                                // Result 1 goes back to the sender, and runBaseWndProc keeps
                                // base.WndProc from handling this message.
                                message.Result = new IntPtr(1);
                                runBaseWndProc = false;
                            }
                            break;
                    }
                    break;
            }
			if (runBaseWndProc)
			{
				base.WndProc(ref message);
			}
		}
    }

	/// <summary>
	/// Buttons is a view over Items supplied by FakeCollection; the other legacy properties return
	/// fixed values or map onto ToolStrip members.
	/// </summary>
	public class ToolBar : System.Windows.Forms.ToolStrip
	{
		ToolBar.FakeCollection fakeColl;

		public ToolBar()
		{
			// Created once here, so Buttons always returns the same wrapper bound to this toolbar.
			fakeColl = new FakeCollection(this);
		}

		public bool MenuHandle
		{
			get { return false; }
			set { }
		}

		public Component[] DragTargets
		{
			get { return null; }
			set { }
		}

		public bool DragHandle
		{
			get { return false; }
			set { }
		}

		public RegisteredClientAction ClientAction
		{
			get { return null; }
			set { }
		}

        public int BorderWidth
        {
            get
            {
                return 2;
            }
            set
            {}
        }

		public bool RightToLeft
		{
			get {return false;}
			set {}
		}

		public System.Windows.Forms.BorderStyle BorderStyle
		{
			get {return System.Windows.Forms.BorderStyle.Fixed3D;}
			set {}
		}

		public System.Windows.Forms.ToolBarAppearance Appearance
		{
			get {return System.Windows.Forms.ToolBarAppearance.Flat;}
			set {}
		}

		public bool DropDownArrows
		{
			get {return true;}
			set {}
		}


		/// <summary>
		/// Maps to ToolStrip's ShowItemToolTips.
		/// </summary>
		public bool ShowToolTips
		{
			get {return ShowItemToolTips;}
			set {ShowItemToolTips = value;}
		}

		public ToolBar.FakeCollection Buttons
		{
			get
			{
				return fakeColl;
			}
		}

		public AnchorStyles Anchor
		{
			get { return(AnchorStyles) base.Anchor;}
			set { base.Anchor = (System.Windows.Forms.AnchorStyles)value;}
		}
	
		/// <summary>
		/// Indexing reads Items directly, separators included, while enumeration yields only
		/// ToolBarButton items. Example: AddRange([A, B with Separator style, C]) leaves Items as
		/// A, a new separator, C; this[1] is that separator, and foreach yields A and C.
		/// </summary>
		public class FakeCollection : IEnumerable
		{
			ToolBar toolBar;

			public FakeCollection(ToolBar tool)
			{
				toolBar = tool;
			}

			public void AddRange(ToolStripItem[] toolStripItems)
			{
				// code added to fix the items parenting 
				foreach (ToolStripItem item in toolStripItems)
				{
					// A separator-styled ToolBarButton is not added itself; a new
					// ToolStripSeparator takes its place, so that button never gets a parent
					// toolbar.
					if (item is ToolBarButton && (item as ToolBarButton).Style == ToolBarButtonStyle.Separator)
					{
						toolBar.Items.Add(new ToolStripSeparator());
					}
					else
					{
						// Setting the parent lets a later change of Style to Separator swap the
						// button in place.
						if (item is ToolBarButton) (item as ToolBarButton).ParentToolBar = toolBar;
						toolBar.Items.Add(item);
					}
				}
			}

			public ToolStripItem this[int index]
			{
				get
				{
					return toolBar.Items[index];
				}
			}

			/// <summary>The buttons (the separators that stand for separator-styled buttons are left out).</summary>
			public System.Collections.IEnumerator GetEnumerator()
			{
				return System.Linq.Enumerable.OfType<ToolBarButton>(toolBar.Items).GetEnumerator();
			}
		}
	}

	public class ToolBarButton : System.Windows.Forms.ToolStripButton
	{
		ToolBar parentToolBar;
		System.Windows.Forms.ToolBarButtonStyle style;

		public Component[] DragTargets
		{
			get { return null; }
			set { }
		}

		public string CustomStyle
		{
			get
			{
				return string.Empty;
			}
			set {}
		}

		public RegisteredClientAction ClientAction
		{
			get { return null; }
			set { }
		}

		public Color BorderColor
		{
			get 
			{
				return Color.Red;
			}
			set {}
		}

		/// <summary>
		/// Reads Checked. A write counts only when Style is ToggleButton, so Style must be set
		/// first; Pushed = true on a default-style button leaves Checked false.
		/// </summary>
		public bool Pushed
		{
			get
			{
				return base.Checked;
			}
			set
			{
				if (style == ToolBarButtonStyle.ToggleButton)
				{
					base.Checked = value;
				}
			}
		}

		public int Size
		{
			get {return 24;}
			set {}
		}

		public System.Windows.Forms.ToolBarButtonStyle Style
		{
			get {return style;}
			// ToggleButton turns on CheckOnClick, so each click flips Checked; changing to another
			// style later leaves CheckOnClick on.
			set 
			{
				style = value;
				// With a parent, switching to Separator replaces this button at its own index in
				// Items with a new ToolStripSeparator, which needs the button to be in Items.
				// Without a parent only the style is stored, and AddRange converts the button
				// later.
				if (style == ToolBarButtonStyle.Separator && parentToolBar != null)
				{
					int buttonPos = parentToolBar.Items.IndexOf(this);
					parentToolBar.Items.RemoveAt(buttonPos);
					parentToolBar.Items.Insert(buttonPos, new ToolStripSeparator());
				}
				else
					if (style == ToolBarButtonStyle.ToggleButton)
						base.CheckOnClick = true;
			}
		}

		/// <summary>
		/// Write-only; FakeCollection.AddRange sets it so Style can reach the toolbar's Items.
		/// </summary>
		public ToolBar ParentToolBar
		{
			set 
			{
				parentToolBar = value;
			}
		}


		// Make the unused ImageKey read only.
		// This make items of desinger to be generated with resources for images
		// that are really not used and bloats web server responses.
		public new string ImageKey
		{
			get
			{
				return base.ImageKey;
			}
			set
			{
				// DO NOTHING!!
			}
		}
	}

	public class ToolTip : System.Windows.Forms.ToolTip
	{
		/// <summary>
		/// The base constructor adds the tooltip to the given container, so it is disposed with
		/// that container.
		/// </summary>
		public ToolTip(System.ComponentModel.IContainer cont) : base(cont) { }
	}

    public class Control : System.Windows.Forms.Control
	{
		/// <summary>
		/// Calls the handler with the adapter's key args for a Windows Forms key event and hands
		/// Handled and SuppressKeyPress back to it.
		/// </summary>
		internal static void Raise(KeyEventHandler handler, object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// The new args carry only KeyData. After the handler runs, Handled and
			// SuppressKeyPress are copied to e, and every caller then passes that e to
			// base.OnKeyDown.
			KeyEventArgs args = new KeyEventArgs(e.KeyData);
			handler(sender, args);
			e.Handled = args.Handled;
			e.SuppressKeyPress = args.SuppressKeyPress;
		}

		public Color	BorderColor
		{
			get {return Color.Red;}
			set {}
		}

		public int		BorderWidth
		{
			get {return 1; }
			set {}
		}

		public System.Windows.Forms.BorderStyle	BorderStyle
		{
			get {return System.Windows.Forms.BorderStyle.FixedSingle;}
			set {}
		}
	}

	public class DateTimePicker : System.Windows.Forms.DateTimePicker
	{
		public System.Windows.Forms.Day  CalendarFirstDayOfWeek
		{
			get {return System.Windows.Forms.Day.Default;}
			set {}
		}

	}

	public class GroupBox : System.Windows.Forms.GroupBox
	{

		public Component[] DragTargets
		{
			get { return null; }
			set { }
		}

		public RegisteredClientAction ClientAction
		{
			get { return null; }
			set { }
		}

		public AnchorStyles Anchor
		{
			get { return (AnchorStyles)base.Anchor; }
			set { base.Anchor = (System.Windows.Forms.AnchorStyles)value; }
		}

	}

	public class PictureBox : System.Windows.Forms.PictureBox
	{
		public Component[] DragTargets
		{
			get { return null; }
			set { }
		}
		
		public RegisteredClientAction ClientAction
		{
			get { return null; }
			set { }
		}

		public Color BorderColor
		{
			get { return Color.Red; }
			set { }
		}
		
		public AnchorStyles Anchor
		{
			get { return (AnchorStyles)base.Anchor; }
			set { base.Anchor = (System.Windows.Forms.AnchorStyles)value; }
		}
	}
 
}
