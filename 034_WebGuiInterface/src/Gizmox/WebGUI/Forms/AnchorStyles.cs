namespace Gizmox.WebGUI.Forms
{
	using System;

	/// <summary>
	/// Specifies the edges of the container to which a control is bound and determines how a control is resized with its parent.
	/// </summary>
	[Flags]
	public enum AnchorStyles
	{
		/// <summary>
		/// The control is not anchored to any edges of the container.
		/// </summary>
		None = 0x00,

		/// <summary>
		/// The control is anchored to the top edge of the container.
		/// </summary>
		Top = 0x01,

		/// <summary>
		/// The control is anchored to the bottom edge of the container.
		/// </summary>
		Bottom = 0x02,

		/// <summary>
		/// The control is anchored to the left edge of the container.
		/// </summary>
		Left = 0x04,

		/// <summary>
		/// The control is anchored to the right edge of the container.
		/// </summary>
		Right = 0x08
	}
}
