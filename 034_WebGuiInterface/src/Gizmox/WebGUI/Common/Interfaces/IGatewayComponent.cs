#region Using directives
using System.Web;
using Gizmox.WebGUI.Common.Interfaces;
#endregion


namespace Gizmox.WebGUI.Common.Interfaces
{
	/// <summary>
	/// Describes the minimal group of properties and methods exposed by the gateway objects
	/// </summary>
	public interface IGatewayComponent
	{

		/// <summary>
		/// Processes a standard HTTP request from the WebGUI component
		/// </summary>
		/// <param name="objContext">The context of the request</param>
		/// <param name="strAction">A caller supplied additional parameter</param>
		void ProcessRequest(IContext objContext, string strAction);

	}

}
