/*
 * Holds a firmware listing entry's name and whether it is a directory. ToString shows directories
 * with a "[D]" suffix, and CompareTo orders entries for sorting.
 */
using System;

namespace WebGuiInterface.user_controls
{
	public class FirmwareItem : IComparable
	{
		private string _name;
		private bool _isDirectory;
        private string _displayText;

		public FirmwareItem(string name, bool isDir)
		{
			_name = name;
            if (isDir)
            {
                // For example, the directory "v2" displays as "v2[D]", while Name still returns
                // "v2".
                _displayText = String.Format("{0}[D]", _name);
            } else
            {
                _displayText = name;
            }
			_isDirectory = isDir;
		}

		public override string ToString()
		{
            return _displayText;
		}

		public string Name
		{
			get { return _name; }
		}

		public bool IsDirectory
		{
			get { return _isDirectory; }
		}

        /// <summary>
        /// Order is ".." first, then directories, then files, each group by culture-sensitive name
        /// order. obj must be a FirmwareItem. Both names are checked for "..".
        /// </summary>
        public int CompareTo(object obj)
        {
            // A null or non-FirmwareItem argument becomes null here, and the next farg.Name access
            // throws NullReferenceException.
            FirmwareItem farg = (obj as FirmwareItem);

            if (Name.Equals(".."))
            {
                // Two ".." entries compare equal, so sorting keeps the order between them
                // unspecified.
                return farg.Name.Equals("..") ? 0 : -1;
            }
            if (farg.Name.Equals(".."))
            {
                return 1;
            }

            if (IsDirectory && !farg.IsDirectory)
            {
                return -1;
            }
            if (!IsDirectory && farg.IsDirectory)
            {
                return 1;
            }
            return Name.CompareTo(farg.Name);
        }
	}
}
