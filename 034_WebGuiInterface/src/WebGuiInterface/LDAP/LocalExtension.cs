/*
 * Holds one extension's details from an LDAP card as internal string fields, visible only inside
 * this assembly, plus ExtToUpdate, an Extension reference that starts as null.
 */
using System.DirectoryServices;
using System.Net.NetworkInformation;
using System.Net.Sockets;

using GenericUtilsNet;
using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Forms;

using SOLLAVEX.Configuration;
using WebGuiInterface.Base_Controls;

namespace WebGuiInterface.LDAP
{
	//Extension related LDap card informations
	public class LocalExtension
	{
		internal string Number;
		internal string FirstName;
		internal string LastName;
		internal string EmailAddress;
		internal string AuthID;
		internal string AuthPassword;
		internal string VMPIN;
		internal string SIPID;
		internal string OutboundCallerID;
		internal string MobileNo;
		internal string LdapUniqueID;
		internal Extension ExtToUpdate = null;
	}
}
