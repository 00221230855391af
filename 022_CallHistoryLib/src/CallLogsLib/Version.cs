using System;
using System.Xml;
using System.IO;
using LoggerNet;
using GenericUtilsNet;

namespace CallLogsLib
{
	public class Version
	{
		/// <summary>
		/// Get the version of a call history file
		/// </summary>
		/// <param name="path"></param>
		/// <returns></returns>
		public static int Get(string path)
		{
			// -255 means no version found; 800 marks a zip file, and a header line overrides both.
			int ver = -255;
			// hardcode 800 for zip compressed call history logs
			try
			{
				FileInfo fi = new FileInfo(path);
				if (fi.Exists)
				{
					if (FolderZipper.ZipUtil.isZiprchive(path, ""))
					{
						ver = 800;
					}
				}
				XmlDocument doc = new XmlDocument();
				doc.XmlResolver = null;
				// The first line must be a whole header element such as <header version="900" />.
				string line;
				using (StreamReader rd = new StreamReader(path))
				{
					line = rd.ReadLine();
				}
				doc.LoadXml(line);
				XmlNode h = doc.SelectSingleNode("/header");
				if (h != null && h.Name == "header")
				{
					string sVersion = h.Attributes["version"].InnerText;
					ver = Convert.ToInt32(sVersion);
				}
			}
			catch (Exception)
			{
			}
			// Files with no readable header are taken as version 700.
			if (ver == -255)
			{
				// be permissive for version 700 which doesn't have a version section
				ver = 700;
			}
			return ver;
		}

		/// <summary>
		/// Set the version of a call history file
		/// </summary>
		/// <param name="ver"></param>
		/// <returns></returns>
		public static string Set(int ver)
		{
			return String.Format(@"<header version=""{0}"" />", ver);
		}
	}
}
