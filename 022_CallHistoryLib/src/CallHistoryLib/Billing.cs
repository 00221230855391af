using System;
using System.Collections.Generic;
using System.Xml;
using LoggerNet;

namespace CallHistoryLib
{
	/// <summary>
	/// Billing rates from the tenant properties: BILLENTRIES holds the count n, and BILL_0000 to
	/// BILL_n each hold one entry &lt;b n="name" p="prefix" r="rate per minute" /&gt;. A number is
	/// priced by the entry with the longest prefix it starts with; an empty prefix matches every
	/// number.
	/// </summary>
	public class Billing
	{
		public enum ePropType
		{
			XML,
			Integer
		}

		private class Entry
		{
			public string Name;
			public string Prefix;
			public double Rate;
		}

		private static Billing mInst;
		public static Billing inst
		{
			get { if (mInst == null) mInst = new Billing(); return mInst; }
		}

		private List<Entry> mEntries = new List<Entry>();

		/// <summary>
		/// Reloads the entries from the first tenant; false when they could not be read (the
		/// previous entries are kept then).
		/// </summary>
		public bool OMGetBillingInfo()
		{
			try
			{
				SOLLAVEX.Configuration.Tenant tenant = SOLLAVEX.Configuration.PhoneSystem.Root.GetTenants()[0];
				List<Entry> entries = new List<Entry>();
				string count = PropValue(tenant, "BILLENTRIES");
				int n = string.IsNullOrEmpty(count) ? -1 : Convert.ToInt32(count);
				for (int i = 0; i <= n; i++)
				{
					string xml = PropValue(tenant, string.Format("BILL_{0:D4}", i));
					if (string.IsNullOrEmpty(xml)) continue;
					XmlDocument doc = new XmlDocument();
					doc.XmlResolver = null;
					doc.LoadXml(xml);
					XmlElement b = doc.DocumentElement;
					Entry e = new Entry();
					e.Name = b.GetAttribute("n");
					e.Prefix = b.GetAttribute("p").Replace("'", "");
					e.Rate = Convert.ToDouble(b.GetAttribute("r"), System.Globalization.CultureInfo.InvariantCulture);
					entries.Add(e);
				}
				mEntries = entries;
				Log.Info("Billing entries loaded: " + entries.Count);
				return true;
			}
			catch (Exception x)
			{
				Log.Error("Error reading billing entries");
				Log.Exception(x);
				return false;
			}
		}

		private static string PropValue(SOLLAVEX.Configuration.Tenant tenant, string name)
		{
			SOLLAVEX.Configuration.TenantProperty p = tenant.GetPropertyByName(name);
			return p == null ? null : p.Value;
		}

		/// <summary>
		/// Prefix, name and rate of the entry that prices number; empty and 0 when none does.
		/// </summary>
		public void GetAll(string number, out string prefix, out string rateName, out double rate)
		{
			prefix = "";
			rateName = "";
			rate = 0;
			Entry best = null;
			foreach (Entry e in mEntries)
			{
				if (number.StartsWith(e.Prefix) && (best == null || e.Prefix.Length > best.Prefix.Length))
					best = e;
			}
			if (best != null)
			{
				prefix = best.Prefix;
				rateName = best.Name;
				rate = best.Rate;
			}
		}
	}
}
