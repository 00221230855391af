/*
 * Holds an entry's name and directory flag, and shows directories with a "[D]" suffix when
 * printed. Sorting puts ".." first, then directories, then other entries, each group ordered by
 * name.
 */
using System;

namespace WebGuiInterface
{
    public class FirmwareItem : IComparable
    {
        private String _name;
        private String _displayText;
        private Boolean _isDirectory;

        public FirmwareItem(String name, Boolean isDir)
        {
            _name = name;
            if (isDir) {
                // For example, "bin" shows as "bin[D]". Only the display text gets the suffix;
                // Name keeps the raw value used for sorting.
                _displayText = String.Format("{0}[D]", _name);
            }
            else {
                _displayText = name;
            }
            _isDirectory = isDir;
        }

        public override String ToString()
        {
            return _displayText;
        }

        public String Name
        {
            get { return _name; }
        }

        public Boolean IsDirectory
        {
            get { return _isDirectory; }
        }

        #region IComparable Members

        /// <summary>
        /// Expects obj to be a FirmwareItem, since its Name and IsDirectory are read directly.
        /// </summary>
        public int CompareTo(object obj)
        {
            FirmwareItem fo = obj as FirmwareItem;
            // Both sides are checked, so ".." sorts first whichever operand it is.
            if (Name.Equals("..")) {
                return fo.Name.Equals("..") ? 0 : -1;
            }
            else if (fo.Name.Equals("..")) {
                return 1;
            }
            else if (IsDirectory && !fo.IsDirectory){
                // Directories come before non-directories whatever their names.
                return -1;

            }
            else if(!IsDirectory && fo.IsDirectory)
                return 1;
            else return Name.CompareTo(fo.Name);
        }

        #endregion
    }
}
