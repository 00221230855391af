namespace Gizmox.WebGUI.Common.Interfaces
{
	/// <summary>
	/// Describes the minimal group of properties and methods exposed by context objects
	/// </summary>
	public interface IContext
	{

		/// <summary>
		/// Gets a structure representing the state of the HTTP headers
		/// used to access the WebGUI component
		/// </summary>
		WGXContext HttpContext { get; }

	}
}
