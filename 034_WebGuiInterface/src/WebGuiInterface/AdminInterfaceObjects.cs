/*
 * Supplies sort orders for external lines, DID rules, outbound rules and list view rows, a phone
 * book entry that builds its display name, and a shared store of web interface settings. Each
 * comparer casts both arguments to one expected type and compares one field. The settings are read
 * from the Web.Config appSettings section on first use of ConfigurationManager and reused by every
 * caller after that.
 */
using System;
using System.Collections;
using System.ServiceProcess;
using System.IO;
using System.Xml.Serialization;
using System.Diagnostics.CodeAnalysis;
using System.Security;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;

using SOLLAVEX.Configuration; 

namespace WebGuiInterface
{
	public class ExtLineComparer : IComparer
	{
		#region IComparer Members

		/// <summary>
		/// Both arguments must be ExternalLine; any other type casts to null and the property
		/// access throws.
		/// </summary>
		int IComparer.Compare(object x, object y)
		{
			return (x as ExternalLine).ExternalNumber.CompareTo((y as ExternalLine).ExternalNumber);
		}

		#endregion
	}
	
	public class DidComparer : IComparer
	{
		#region IComparer Members

		int IComparer.Compare(object x, object y)
		{
			return Utilities.DIDComparer((x as ExternalLineRule).Data, (y as ExternalLineRule).Data);
		}

		#endregion
	}

	public class OutboundComparer : IComparer
	{
		#region IComparer Members

		int IComparer.Compare(object x, object y)
		{
			return OutboundRuleComparer(x  as OutboundRule, y as OutboundRule); 
		}

		/// <summary>
		/// Orders ascending by Priority, so 1 sorts before 5; equal priorities return 0.
		/// </summary>
		public static int OutboundRuleComparer(OutboundRule outBR1, OutboundRule outBR2)
		{
			if (outBR1.Priority > outBR2.Priority) return 1;

			if (outBR1.Priority < outBR2.Priority) return -1;

			return 0;
		}

		#endregion
	}

	public class ListViewComparer : IComparer
	{
		#region IComparer Members

		int IComparer.Compare(object x, object y)
		{
			// Orders rows by their second column's text, compared culture-sensitively.
			return (x as ListViewItem).SubItems[1].Text.CompareTo((y as ListViewItem).SubItems[1].Text);
		}

		#endregion
	}
	
	public class PhoneBookObj
	{	
		public string FName;
		public string LName;
		public string PhoneNo;
		public string FullName;
		public string Email;

		public PhoneBookObj(string fName, string lName, string phoneNo, string eMail)
		{
			FName = fName;
			LName = lName;
			PhoneNo = phoneNo;
			Email = eMail.Trim();
			
			// A space is added only when both parts are non-empty, so ("Ann", "") gives "Ann" and
			// ("Ann", "Lee") gives "Ann Lee".
			if (FName != string.Empty && LName != string.Empty)
			{
				FullName = string.Format("{0} {1}", FName, LName);
			}
			else
			{
				FullName = string.Format("{0}{1}", FName, LName);
			}
		}
	}

	public static class ConfigurationManager
	{
		private static Dictionary<string, string> _appSettings;
		/// <summary>
		/// A missing or malformed file makes this initializer fail, leaving the class unusable for
		/// the process.
		/// </summary>
		static ConfigurationManager()
		{
			_appSettings = new Dictionary<string, string>();
			XmlDocument doc = new XmlDocument();
			Stream st = File.Open(Path.Combine(Utilities.AppPath, "Data\\Http\\Interface\\Web.Config"), FileMode.Open, FileAccess.Read);
			doc.Load(st);
			st.Close();
			XmlNode root = doc.SelectSingleNode("configuration/appSettings");
			foreach (XmlNode node in root.ChildNodes)
			{
				// Nodes lacking either attribute, such as comments, are skipped; a repeated key
				// keeps its last value.
				if (node.Attributes != null && node.Attributes["value"] != null && node.Attributes["key"] != null)
				{
					_appSettings[node.Attributes["key"].Value] = node.Attributes["value"].Value;
				}
			}
			// Defaults fill in only keys the file leaves unset.
			if (!_appSettings.ContainsKey("MainPageTimeout"))
			{
				_appSettings["MainPageTimeout"] = "10";
			}
			if (!_appSettings.ContainsKey("ActivCallsPageTimeout"))
			{
				_appSettings["ActivCallsPageTimeout"] = "4";
			}
			
			if (!_appSettings.ContainsKey("UseFLNameInLdapSerach"))
			{
				_appSettings["UseFLNameInLdapSerach"] = "0";
			}
		}

		public static Dictionary<string, string> AppSettings
		{
			get { return _appSettings; }
		}
	}
}
