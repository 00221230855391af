using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;

namespace _welriRen
{
	/// <summary>
	/// Builds a prompt set from an XML file; any missing mandatory attribute, bad language code,
	/// non-numeric system or num_style, or bad id throws, so a returned instance always has
	/// Language, Folder and Name set.
	/// </summary>
	internal class PromptSet
	{
		/// <summary>
		/// Loads a prompt set into a new prompt set instance
		/// </summary>
		/// <param name="Filename">The name of the xml to load</param>
		internal PromptSet(string Filename)
		{
			XmlDocument promptSet = new XmlDocument();
			promptSet.Load(Filename); // if it fails, will throw an exception

			// read the set info tag
			XmlNode setInfo = promptSet.SelectSingleNode("set/info");
			XmlNode setLanguage = promptSet.SelectSingleNode("set/info/langopts");
			XmlNode setDescription = promptSet.SelectSingleNode("set/info/description");

			// setInfo is checked here, after the langopts and description lookups, which may be
			// null and are only used behind their own null checks.
			if (setInfo == null)
				throw new Exception(LangDict.GetTranslation("prompt.msg.9"));// "Prompt Set doesn't contain setInfo tag"

			// check all mandatory fields are defined
			if (setInfo.Attributes["language"] == null)
				throw new Exception(LangDict.GetTranslation("prompt.msg.10"));// "Prompt Set doesn't have <b>Language</b> defined"

			if (setInfo.Attributes["id"] == null)
				throw new Exception(LangDict.GetTranslation("prompt.msg.11"));// "Prompt Set doesn't have <b>ID</b> defined"

			if (setInfo.Attributes["name"] == null)
				throw new Exception(LangDict.GetTranslation("prompt.msg.12"));// "Prompt Set doesn't have <b>Name</b> defined"

			Language = setInfo.Attributes["language"].Value.ToLower();
			// check length, it should only be 2 characters
			if (Language.Length != 2)
				throw new Exception(LangDict.GetTranslation("prompt.msg.13"));// "Prompt Set has an invalid <b>Language</b> defined"

			// if the set for the system prompts then, determine the type
			if(setInfo.Attributes["system"] != null)
			{
				// Only FormatException is rewrapped; an out-of-range number raises
				// OverflowException, which passes through unchanged.
				try
				{
					PromptSetType = Convert.ToInt32(setInfo.Attributes["system"].Value);
				}
				catch(FormatException)
				{
					throw new Exception(LangDict.GetTranslation("prompt.msg.14"));//"Prompt Set has an invalid <b>system</b> defined"
				}
			}

			// The id becomes the folder name on disk, hence the path length and character checks
			// that follow.
			Folder = setInfo.Attributes["id"].Value;

			// check for invalid fs file path, if any return error
			char[] c = Path.GetInvalidPathChars();
			char[] a = Folder.ToCharArray();
			if (Folder.Length > 260)
			{
				throw new Exception(LangDict.GetTranslation("prompt.msg.15"));//"Set Name too long";
			}
			foreach (char _c in c)
			{
				foreach (char _a in a)
				{
					// Forward and back slashes are let through, so an id may name a subfolder
					// path.
					if (_c == _a && _c != 0x2f && _c != 0x5c) // if not equal / and not equal \
					{
						throw new Exception(LangDict.GetTranslation("prompt.msg.16"));//"Set Name has an invalid ID value";
					}
				}
			}

			Name = setInfo.Attributes["name"].Value;
			// Name, Version and Description are cut to 255 characters instead of rejected.
			if (Name.Length > 255)
			{
				Name = Name.Substring(0, 255);
			}

			// now read the optional fields
			if (setInfo.Attributes["version"] != null)
			{
				Version = setInfo.Attributes["version"].Value;
				if (Version.Length > 255)
				{
					Version = Version.Substring(0, 255);
				}
			}

			if (setLanguage != null && setLanguage.Attributes["num_style"] != null)
			{
				int numStyle = 0;
				try
				{
					numStyle = Convert.ToInt32(setLanguage.Attributes["num_style"].Value);
				}
				catch (FormatException)
				{
					throw new Exception(LangDict.GetTranslation("prompt.msg.17"));//"Prompt Set has an invalid <b>Number style</b> defined"
				}

				// Any non-zero num_style turns on the alternate number style, e.g. "2" counts the
				// same as "1".
				UseAltNumber = (numStyle == 0 ? false : true);
			}

			if (setDescription != null)
			{
				Description = setDescription.InnerText;
				if (Description.Length > 255)
				{
					Description = Description.Substring(0, 255);
				}
			}

			// at the end, go and look for all prompts and create them
			XmlNodeList listPrompts = promptSet.SelectNodes("set/prompts/prompt");
			// Prompts are added in document order; a Prompt that throws aborts the whole set.
			foreach (XmlNode promptNode in listPrompts)
			{
				PromptList.Add(new Prompt(promptNode));
			}

		} // PromptSet


		/// <summary>
		/// Indicates if this set contains a secondary number style
		/// </summary>
		internal bool UseAltNumber;
		/// <summary>
		/// A list of prompts
		/// </summary>
		internal List<Prompt> PromptList = new List<Prompt>();
		/// <summary>
		/// The language of the set
		/// </summary>
		internal string Language = string.Empty;
		/// <summary>
		/// The set type flag
		/// </summary>
		internal int PromptSetType = 1;
		/// <summary>
		/// The name of the set, displayed in the GUI
		/// </summary>
		internal string Name = string.Empty;
		/// <summary>
		/// The version of the set
		/// </summary>
		internal string Version = string.Empty;
		/// <summary>
		/// A description for the set.
		/// </summary>
		internal string Description = string.Empty;
		/// <summary>
		/// The folder for the set
		/// </summary>
		internal string Folder = string.Empty;

	}// class PromptSet
}
