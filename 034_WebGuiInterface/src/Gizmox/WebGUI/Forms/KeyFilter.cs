namespace Gizmox.WebGUI.Forms
{
    using System;

	/// <summary>
	/// Key Filter
	/// </summary>
	[Flags()]
	public enum KeyFilter
	{
	    /// <summary>
	    /// All
	    /// </summary>
	    All = 0,
	    /// <summary>
	    /// Alt
	    /// </summary>
	    Alt = 1,
	    /// <summary>
	    /// Control
	    /// </summary>
	    Control = 2,
	    /// <summary>
	    /// Delete
	    /// </summary>
	    Delete = 4,
	    /// <summary>
	    /// Down
	    /// </summary>
	    Down = 8,
	    /// <summary>
	    /// End
	    /// </summary>
	    End = 16,
	    /// <summary>
	    /// Escape
	    /// </summary>
	    Escape = 32,
	    /// <summary>
	    /// F1
	    /// </summary>
	    F1 = 64,
	    /// <summary>
	    /// F2
	    /// </summary>
	    F2 = 128,
	    /// <summary>
	    /// F3
	    /// </summary>
	    F3 = 256,
	    /// <summary>
	    /// F4
	    /// </summary>
	    F4 = 512,
	    /// <summary>
	    /// F5
	    /// </summary>
	    F5 = 1024,
	    /// <summary>
	    /// F6
	    /// </summary>
	    F6 = 2048,
	    /// <summary>
	    /// F7
	    /// </summary>
	    F7 = 4096,
	    /// <summary>
	    /// F8
	    /// </summary>
	    F8 = 8192,
	    /// <summary>
	    /// F9
	    /// </summary>
	    F9 = 16384,
	    /// <summary>
	    /// F10
	    /// </summary>
	    F10 = 32768,
	    /// <summary>
	    /// F11
	    /// </summary>
	    F11 = 65536,
	    /// <summary>
	    /// F12
	    /// </summary>
	    F12 = 131072,
	    /// <summary>
	    /// Home
	    /// </summary>
	    Home = 262144,
	    /// <summary>
	    /// Insert
	    /// </summary>
	    Insert = 524288,
	    /// <summary>
	    /// Left
	    /// </summary>
	    Left = 1048576,
	    /// <summary>
	    /// PageDown
	    /// </summary>
	    PageDown = 4194304,
	    /// <summary>
	    /// PageUp
	    /// </summary>
	    PageUp = 8388608,
	    /// <summary>
	    /// Right
	    /// </summary>
	    Right = 16777216,
	    /// <summary>
	    /// Shift
	    /// </summary>
	    Shift = 33554432,
	    /// <summary>
	    /// Up
	    /// </summary>
	    Up = 134217728,
	    /// <summary>
	    /// Enter
	    /// </summary>
	    Enter = 536870912,
	}
}
