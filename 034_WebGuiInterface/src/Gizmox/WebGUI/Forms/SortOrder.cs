/*
 * Gives web-style names for Windows Forms enumerations. Each class or struct here carries static
 * read-only properties that return the matching System.Windows.Forms value, so SortOrder.Ascending
 * yields F.SortOrder.Ascending. Most of these types hold no value and convert to nothing, so a
 * variable declared with one of their names cannot receive their own members; declare it with the
 * F type or var instead. FormBorderStyle and BorderStyle differ: each wraps one F value and
 * converts implicitly both ways, so it can stand as a property type. BorderStyle also maps several
 * border names onto one desktop value.
 */
using F = System.Windows.Forms ;
namespace Gizmox.WebGUI.Forms
{
    /// <summary>
    /// Three values. Example: a ListView's Sorting can take SortOrder.Descending directly, since
    /// the property returns F.SortOrder.Descending.
    /// </summary>
    public class SortOrder
    {
        public static F.SortOrder None
        {
            get
            {
                return F.SortOrder.None;
            }
        }

        public static F.SortOrder Ascending
        {
            get
            {
                return F.SortOrder.Ascending;
            }
        }


        public static F.SortOrder Descending
        {
            get
            {
                return F.SortOrder.Descending;
            }
        }
    }


	/// <summary>
	/// Eight results, for comparing against what F.Form.ShowDialog returns. Inside this namespace,
	/// declare the holding variable as F.DialogResult, not DialogResult.
	/// </summary>
	public class DialogResult
	{
		public static F.DialogResult Abort{
			get
			{
				return F.DialogResult.Abort;
			}
		}

		public static F.DialogResult Cancel{
			get
			{
				return F.DialogResult.Cancel;
			}
		}

		public static F.DialogResult Ignore{
			get
			{
				return F.DialogResult.Ignore;
			}
		}


		public static F.DialogResult No{
			get
			{
				return F.DialogResult.No;
			}
		}

		public static F.DialogResult None{
			get
			{
				return F.DialogResult.None;
			}
		}


		public static F.DialogResult OK{
			get
			{
				return F.DialogResult.OK;
			}
		}


		public static F.DialogResult Retry{
			get
			{
				return F.DialogResult.Retry;
			}
		}


		public static F.DialogResult Yes{
			get
			{
				return F.DialogResult.Yes;
			}
		}


	}



	/// <summary>
	/// Six docking values for Control.Dock. In this namespace, DockStyle d = DockStyle.Fill fails
	/// to compile because DockStyle names this class, so write F.DockStyle d.
	/// </summary>
	public class DockStyle
	{
		 public static F.DockStyle Bottom{
			get
			{
				return F.DockStyle.Bottom;
			}
		}


		 public static F.DockStyle Fill{
			get
			{
				return F.DockStyle.Fill;
			}
		}


		 public static F.DockStyle Left{
			get
			{
				return F.DockStyle.Left;
			}
		}


		 public static F.DockStyle None{
			get
			{
				return F.DockStyle.None;
			}
		}


		 public static F.DockStyle Right{
			get
			{
				return F.DockStyle.Right;
			}
		}


		 public static F.DockStyle Top{
			get
			{
				return F.DockStyle.Top;
			}
		}
	}

	/// <summary>
	/// Three values for DataGridView settings typed F.DataGridViewTriState, such as a cell style's
	/// WrapMode.
	/// </summary>
	public class DataGridViewTriState
	{
		public static F.DataGridViewTriState False
		{
			get
			{
				return F.DataGridViewTriState.False;
			}
		}

		public static F.DataGridViewTriState NotSet{
			get
			{
				return F.DataGridViewTriState.NotSet;
			}
		}
		public static F.DataGridViewTriState True{
			get
			{
				return F.DataGridViewTriState.True;
			}
		}
	}

	/// <summary>
	/// Only SystemDefault is offered; any other link behaviour has to come from F.LinkBehavior
	/// directly.
	/// </summary>
	public class LinkBehavior{
		public static F.LinkBehavior SystemDefault{
			get
			{
				return F.LinkBehavior.SystemDefault;
			}
		}
	}

	/// <summary>
	/// Maps border style names one to one onto F.FormBorderStyle. A value converts to and from
	/// F.FormBorderStyle, so the adapter's Form can type its FormBorderStyle with this name.
	/// </summary>
	public struct FormBorderStyle{
		/// <summary>
		/// The wrapped value. A default struct converts to F.FormBorderStyle.None, the enum's zero
		/// member.
		/// </summary>
		private F.FormBorderStyle value;

		public static implicit operator F.FormBorderStyle(FormBorderStyle style) { return style.value; }

		/// <summary>
		/// Example: FormBorderStyle s = FormBorderStyle.Sizable compiles through this conversion,
		/// and (F.FormBorderStyle)s gives Sizable back.
		/// </summary>
		public static implicit operator FormBorderStyle(F.FormBorderStyle style) { return new FormBorderStyle { value = style }; }

		public static F.FormBorderStyle Fixed3D{
			get
			{
				return F.FormBorderStyle.Fixed3D;
			}
		}

		public static F.FormBorderStyle FixedDialog{
			get
			{
				return F.FormBorderStyle.FixedDialog;
			}
		}

		public static F.FormBorderStyle FixedSingle{
			get
			{
				return F.FormBorderStyle.FixedSingle;
			}
		}

		public static F.FormBorderStyle FixedToolWindow{
			get
			{
				return F.FormBorderStyle.FixedToolWindow;
			}
		}

		public static F.FormBorderStyle None{
			get
			{
				return F.FormBorderStyle.None;
			}
		}


		public static F.FormBorderStyle Sizable{
			get
			{
				return F.FormBorderStyle.Sizable;
			}
		}


		public static F.FormBorderStyle SizableToolWindow{
			get
			{
				return F.FormBorderStyle.SizableToolWindow;
			}
		}
	}


	/// <summary>
	/// Five start positions for Form.StartPosition; under Manual, the form's Location decides where
	/// it appears.
	/// </summary>
	public class FormStartPosition{
		public static F.FormStartPosition CenterParent{
			get
			{
				return F.FormStartPosition.CenterParent;
			}
		}

		public static F.FormStartPosition CenterScreen{
			get
			{
				return F.FormStartPosition.CenterScreen;
			}
		}

		public static F.FormStartPosition Manual{
			get
			{
				return F.FormStartPosition.Manual;
			}
		}

		public static F.FormStartPosition WindowsDefaultBounds{
			get
			{
				return F.FormStartPosition.WindowsDefaultBounds;
			}
		}


		public static F.FormStartPosition WindowsDefaultLocation{
			get
			{
				return F.FormStartPosition.WindowsDefaultLocation;
			}
		}

	}


	/// <summary>
	/// Eight modes for DataGridViewColumn.AutoSizeMode; NotSet makes the column follow the grid's
	/// AutoSizeColumnsMode.
	/// </summary>
	public class DataGridViewAutoSizeColumnMode{
		public static F.DataGridViewAutoSizeColumnMode AllCells{
			get
			{
				return F.DataGridViewAutoSizeColumnMode.AllCells;
			}
		}

		public static F.DataGridViewAutoSizeColumnMode AllCellsExceptHeader{
			get
			{
				return F.DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;
			}
		}

		public static F.DataGridViewAutoSizeColumnMode ColumnHeader{
			get
			{
				return F.DataGridViewAutoSizeColumnMode.ColumnHeader;
			}
		}

		public static F.DataGridViewAutoSizeColumnMode DisplayedCells{
			get
			{
				return F.DataGridViewAutoSizeColumnMode.DisplayedCells;
			}
		}
		public static F.DataGridViewAutoSizeColumnMode DisplayedCellsExceptHeader{
			get
			{
				return F.DataGridViewAutoSizeColumnMode.DisplayedCellsExceptHeader;
			}
		}
		public static F.DataGridViewAutoSizeColumnMode Fill{
			get
			{
				return F.DataGridViewAutoSizeColumnMode.Fill;
			}
		}

		public static F.DataGridViewAutoSizeColumnMode None{
			get
			{
				return F.DataGridViewAutoSizeColumnMode.None;
			}
		}
		public static F.DataGridViewAutoSizeColumnMode NotSet{
			get
			{
				return F.DataGridViewAutoSizeColumnMode.NotSet;
			}
		}
	}

	   /// <summary>
	   /// Four styles for F.ToolBarButton.Style; Separator draws a divider instead of a button.
	   /// </summary>
	   public struct ToolBarButtonStyle{
		public static F.ToolBarButtonStyle DropDownButton{
			get
			{
				return F.ToolBarButtonStyle.DropDownButton;
			}
		}


		public static F.ToolBarButtonStyle ToggleButton{
			get
			{
				return F.ToolBarButtonStyle.ToggleButton;
			}
		}

		public static F.ToolBarButtonStyle Separator{
			get
			{
				return F.ToolBarButtonStyle.Separator;
			}
		}


		public static F.ToolBarButtonStyle PushButton{
			get
			{
				return F.ToolBarButtonStyle.PushButton;
			}
		}
	}


	/// <summary>
	/// Two appearances for F.ToolBar.Appearance: Normal gives raised three-dimensional buttons and
	/// Flat gives flat ones.
	/// </summary>
	public struct ToolBarAppearance{
		public static F.ToolBarAppearance Flat{
			get
			{
				return F.ToolBarAppearance.Flat;
			}
		}

		public static F.ToolBarAppearance Normal{
			get
			{
				return F.ToolBarAppearance.Normal;
			}
		}	
	}

	/// <summary>
	/// Five placements of text against image for buttons, labels and tool strip items; Overlay
	/// draws both in the same space.
	/// </summary>
	public struct TextImageRelation{
		public static F.TextImageRelation ImageAboveText{
			get
			{
				return F.TextImageRelation.ImageAboveText;
			}
		}

		public static F.TextImageRelation ImageBeforeText{
			get
			{
				return F.TextImageRelation.ImageBeforeText;
			}
		}

		public static F.TextImageRelation Overlay{
			get
			{
				return F.TextImageRelation.Overlay;
			}
		}


		public static F.TextImageRelation TextAboveImage{
			get
			{
				return F.TextImageRelation.TextAboveImage;
			}
		}

		public static F.TextImageRelation TextBeforeImage{
			get
			{
				return F.TextImageRelation.TextBeforeImage;
			}
		}
	}


	/// <summary>
	/// Four modes for ListBox.SelectionMode; None allows no selection and One allows a single item.
	/// </summary>
	public struct SelectionMode{
		public static F.SelectionMode MultiExtended{
			get
			{
				return F.SelectionMode.MultiExtended;
			}
		}

		public static F.SelectionMode MultiSimple{
			get
			{
				return F.SelectionMode.MultiSimple;
			}
		}

		public static F.SelectionMode None{
			get
			{
				return F.SelectionMode.None;
			}
		}


		public static F.SelectionMode One{
			get
			{
				return F.SelectionMode.One;
			}
		}
	}

	/// <summary>
	/// Four settings for TextBox.ScrollBars. With Both or Horizontal, the horizontal bar shows only
	/// when WordWrap is off.
	/// </summary>
	public struct ScrollBars{
		public static F.ScrollBars Both {
			get {
				return F.ScrollBars.Both;
			}
		}

		public static F.ScrollBars Horizontal {
			get {
				return F.ScrollBars.Horizontal;
			}
		}


		public static F.ScrollBars None {
			get {
				return F.ScrollBars.None;
			}
		}


		public static F.ScrollBars Vertical {
			get {
				return F.ScrollBars.Vertical;
			}
		}
	}

	/// <summary>
	/// Five sizing modes for PictureBox.SizeMode; Zoom keeps the image's proportions, while
	/// StretchImage fills the box.
	/// </summary>
	public struct PictureBoxSizeMode{
		public static F.PictureBoxSizeMode AutoSize{
			get
			{
				return F.PictureBoxSizeMode.AutoSize;
			}
		}

		public static F.PictureBoxSizeMode CenterImage{
			get
			{
				return F.PictureBoxSizeMode.CenterImage;
			}
		}

		public static F.PictureBoxSizeMode Normal{
			get
			{
				return F.PictureBoxSizeMode.Normal;
			}
		}

		public static F.PictureBoxSizeMode StretchImage{
			get
			{
				return F.PictureBoxSizeMode.StretchImage;
			}
		}

		public static F.PictureBoxSizeMode Zoom{
			get
			{
				return F.PictureBoxSizeMode.Zoom;
			}
		}

	}


	/// <summary>
	/// Three text alignments for TextBox.TextAlign and other F.HorizontalAlignment members.
	/// </summary>
	public struct HorizontalAlignment{
		public static F.HorizontalAlignment Center{
			get
			{
				return F.HorizontalAlignment.Center;
			}
		}


		public static F.HorizontalAlignment Left{
			get
			{
				return F.HorizontalAlignment.Left;
			}
		}


		public static F.HorizontalAlignment Right{
			get
			{
				return F.HorizontalAlignment.Right;
			}
		}
	}
	

	/// <summary>
	/// Four directions for the adapter FlowLayoutPanel, which inherits FlowDirection from the
	/// Windows Forms panel.
	/// </summary>
	public struct FlowDirection{
        public static F.FlowDirection BottomUp{
			get
			{
				return F.FlowDirection.BottomUp;
			}
		}

		public static F.FlowDirection LeftToRight{
			get
			{
				return F.FlowDirection.LeftToRight;
			}
		}

		public static F.FlowDirection RightToLeft{
			get
			{
				return F.FlowDirection.RightToLeft;
			}
		}

		public static F.FlowDirection TopDown{
			get
			{
				return F.FlowDirection.TopDown;
			}
		}
	}


	/// <summary>
	/// Maps Flat, Popup, Standard and System onto F.FlatStyle.
	/// </summary>
	public struct FlatStyle{
		public static F.FlatStyle Flat{
			get
			{
				return F.FlatStyle.Flat;
			}
		}

		public static F.FlatStyle Popup{
			get
			{
				return F.FlatStyle.Popup;
			}
		}

		public static F.FlatStyle Standard{
			get
			{
				return F.FlatStyle.Standard;
			}
		}

		/// <summary>
		/// Inside this struct, the member named System hides the System namespace, so code added
		/// here must write global::System to reach it.
		/// </summary>
		public static F.FlatStyle System { get { return F.FlatStyle.System; } }
	}


	/// <summary>
	/// Seven weekdays plus Default, for MonthCalendar.FirstDayOfWeek.
	/// </summary>
	public struct Day{
		public static F.Day Default{
			get
			{
				return F.Day.Default;
			}
		}


		public static F.Day Friday{
			get
			{
				return F.Day.Friday;
			}
		}

		public static F.Day Monday{
			get
			{
				return F.Day.Monday;
			}
		}

		public static F.Day Saturday{
			get
			{
				return F.Day.Saturday;
			}
		}


		public static F.Day Sunday{
			get
			{
				return F.Day.Sunday;
			}
		}


		public static F.Day Thursday{
			get
			{
				return F.Day.Thursday;
			}
		}

		public static F.Day Tuesday{
			get
			{
				return F.Day.Tuesday;
			}
		}


		public static F.Day Wednesday{
			get
			{
				return F.Day.Wednesday;
			}
		}
	}

	
	/// <summary>
	/// Four formats for DateTimePicker.Format; Custom lays out the value by the picker's
	/// CustomFormat string.
	/// </summary>
	public struct DateTimePickerFormat{
		public static F.DateTimePickerFormat Custom{
			get
			{
				return F.DateTimePickerFormat.Custom;
			}
		}

		public static F.DateTimePickerFormat Long{
			get
			{
				return F.DateTimePickerFormat.Long;
			}
		}

		public static F.DateTimePickerFormat Short{
			get
			{
				return F.DateTimePickerFormat.Short;
			}
		}

		public static F.DateTimePickerFormat Time{
			get
			{
				return F.DateTimePickerFormat.Time;
			}
		}
	}
	
	/// <summary>
	/// Unlike its neighbours, this type returns F.Cursor objects, the shared instances from
	/// F.Cursors, for Control.Cursor.
	/// </summary>
	public struct Cursors{
		public static F.Cursor Hand{
			get
			{
				return F.Cursors.Hand;
			}
		}

		public static F.Cursor Arrow {
			get {
				return F.Cursors.Arrow;
			}
		}

		public static F.Cursor WaitCursor{
			get
			{
				return F.Cursors.WaitCursor;
			}
		}

		public static F.Cursor Default{
			get
			{
				return F.Cursors.Default;
			}
		}
		
	}

	/// <summary>
	/// Three styles for ListView.HeaderStyle; Clickable lets a header click raise ColumnClick, and
	/// None hides the headers.
	/// </summary>
	public struct ColumnHeaderStyle{
		public static F.ColumnHeaderStyle Clickable{
			get
			{
				return F.ColumnHeaderStyle.Clickable;
			}
		}

		public static F.ColumnHeaderStyle Nonclickable{
			get
			{
				return F.ColumnHeaderStyle.Nonclickable;
			}
		}

		public static F.ColumnHeaderStyle None{
			get
			{
				return F.ColumnHeaderStyle.None;
			}
		}
	}

	/// <summary>
	/// Three states for the CheckState that the adapter CheckBox inherits from the Windows Forms
	/// base class.
	/// </summary>
	public struct CheckState{
		public static F.CheckState Checked{
			get
			{
				return F.CheckState.Checked;
			}
		}

		public static F.CheckState Indeterminate{
			get
			{
				return F.CheckState.Indeterminate;
			}
		}

		public static F.CheckState Unchecked{
			get
			{
				return F.CheckState.Unchecked;
			}
		}
	}

	/// <summary>
	/// Three casings for TextBox.CharacterCasing; Lower and Upper convert text as it is typed.
	/// </summary>
	public struct CharacterCasing{
		public static F.CharacterCasing Lower{
			get
			{
				return F.CharacterCasing.Lower;
			}
		}

		public static F.CharacterCasing Normal{
			get
			{
				return F.CharacterCasing.Normal;
			}
		}

		public static F.CharacterCasing Upper{
			get
			{
				return F.CharacterCasing.Upper;
			}
		}
	}

	 /// <summary>
	 /// Clear and None both return F.BorderStyle.None.
	 /// </summary>
	 public struct BorderStyle{
		/// <summary>
		/// The wrapped value. Several names share a value, so converting back cannot tell which was
		/// used: Raised and Inset both give F.BorderStyle.Fixed3D.
		/// </summary>
		private F.BorderStyle value;

		// A value converts to and from F.BorderStyle, so the adapter's UserControl can type its
		// BorderStyle with this name.
		public static implicit operator F.BorderStyle(BorderStyle style) { return style.value; }

		/// <summary>
		/// Example: BorderStyle b = F.BorderStyle.FixedSingle wraps FixedSingle, and assigning b to
		/// a Windows Forms BorderStyle property unwraps it.
		/// </summary>
		public static implicit operator BorderStyle(F.BorderStyle style) { return new BorderStyle { value = style }; }

		public static F.BorderStyle Fixed3D{
			get
			{
				return F.BorderStyle.Fixed3D;
			}
		}

		public static F.BorderStyle FixedSingle{
			get
			{
				return F.BorderStyle.FixedSingle;
			}
		}

		public static F.BorderStyle Clear{
			get
			{
				return F.BorderStyle.None;
			}
		}

		// The web borders without a desktop twin take the nearest Windows Forms border.
		public static F.BorderStyle None { get { return F.BorderStyle.None; } }
		public static F.BorderStyle Solid { get { return F.BorderStyle.FixedSingle; } }
		public static F.BorderStyle FixedDouble { get { return F.BorderStyle.FixedSingle; } }
		public static F.BorderStyle Inset { get { return F.BorderStyle.Fixed3D; } }
		public static F.BorderStyle Raised { get { return F.BorderStyle.Fixed3D; } }
	}

	/// <summary>
	/// Two modes for the AutoSizeMode of forms and user controls; GrowOnly never shrinks the
	/// control below its set size.
	/// </summary>
	public struct AutoSizeMode{
		public static F.AutoSizeMode GrowAndShrink{
			get
			{
				return F.AutoSizeMode.GrowAndShrink;
			}
		}

		public static F.AutoSizeMode GrowOnly{
			get
			{
				return F.AutoSizeMode.GrowOnly;
			}
		}
	}

	 /// <summary>
	 /// Five layouts for Control.BackgroundImageLayout; Tile repeats the image, and Zoom scales it
	 /// while keeping its proportions.
	 /// </summary>
	 public struct ImageLayout{
		public static F.ImageLayout Center{
			get
			{
				return F.ImageLayout.Center;
			}
		}

		public static F.ImageLayout None{
			get
			{
				return F.ImageLayout.None;
			}
		}

		public static F.ImageLayout Stretch{
			get
			{
				return F.ImageLayout.Stretch;
			}
		}

		public static F.ImageLayout Tile{
			get
			{
				return F.ImageLayout.Tile;
			}
		}


		public static F.ImageLayout Zoom{
			get
			{
				return F.ImageLayout.Zoom;
			}
		}

	}

	/// <summary>
	/// Three styles for DataGridViewComboBoxColumn.DisplayStyle; Nothing draws the cell without a
	/// drop-down button.
	/// </summary>
	public struct DataGridViewComboBoxDisplayStyle{
		public static F.DataGridViewComboBoxDisplayStyle ComboBox{
			get
			{
				return F.DataGridViewComboBoxDisplayStyle.ComboBox;
			}
		}

		public static F.DataGridViewComboBoxDisplayStyle DropDownButton{
			get
			{
				return F.DataGridViewComboBoxDisplayStyle.DropDownButton;
			}
		}

		public static F.DataGridViewComboBoxDisplayStyle Nothing{
			get
			{
				return F.DataGridViewComboBoxDisplayStyle.Nothing;
			}
		}
	}

	/// <summary>
	/// Two orientations, for example for the adapter SplitContainer's inherited Orientation;
	/// Vertical places the panels side by side.
	/// </summary>
	public struct Orientation{
		public static F.Orientation Horizontal{
			get
			{
				return F.Orientation.Horizontal;
			}
		}

		public static F.Orientation Vertical{
			get
			{
				return F.Orientation.Vertical;
			}
		}
	}
}
