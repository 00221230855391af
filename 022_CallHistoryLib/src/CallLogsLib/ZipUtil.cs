using System;
using System.IO;
using System.IO.Compression;

namespace FolderZipper
{
	/// <summary>
	/// Zip helper used by the call-log backup: one archive is open at a time between OpenArchive
	/// and CloseArchive. Passwords are not supported; callers pass "".
	/// </summary>
	public class ZipUtil
	{
		private static ZipArchive mArchive;

		public static void OpenArchive(string zipfile, string password)
		{
			CheckPassword(password);
			CloseArchive();
			// A new archive replaces any file of that name.
			File.Delete(zipfile);
			mArchive = ZipFile.Open(zipfile, ZipArchiveMode.Create);
		}

		public static void AddEntry(string entryname, string filename)
		{
			mArchive.CreateEntryFromFile(filename, entryname);
		}

		public static void CloseArchive()
		{
			if (mArchive != null) mArchive.Dispose();
			mArchive = null;
		}

		/// <summary>
		/// Extracts every entry into folder, replacing files of the same name; the archive is
		/// deleted afterwards when deleteZip is set.
		/// </summary>
		public static void UnZipFiles(string zipfile, string folder, string password, bool deleteZip)
		{
			CheckPassword(password);
			using (ZipArchive za = ZipFile.OpenRead(zipfile))
			{
				foreach (ZipArchiveEntry e in za.Entries)
				{
					string target = Path.Combine(folder, e.FullName);
					if (e.Name.Length == 0) { Directory.CreateDirectory(target); continue; }
					Directory.CreateDirectory(Path.GetDirectoryName(target));
					e.ExtractToFile(target, true);
				}
			}
			if (deleteZip) File.Delete(zipfile);
		}

		public static bool isZiprchive(string path, string password)
		{
			try
			{
				using (ZipArchive za = ZipFile.OpenRead(path))
				{
					return true;
				}
			}
			catch (Exception)
			{
				return false;
			}
		}

		private static void CheckPassword(string password)
		{
			if (!string.IsNullOrEmpty(password))
				throw new NotSupportedException("Password protected archives are not supported");
		}
	}
}
