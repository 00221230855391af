// Stands in for the Visual WebGUI resource handles: on the desktop a handle names an image file in the
// Resources folder next to the program and converts to that image.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace Gizmox.WebGUI.Common.Resources
{
    /// <summary>
    /// Names a resource file; the conversion to Image loads it from the Resources folder beside the
    /// program, or gives null when that file is absent. Controls take a handle wherever
    /// they take an image.
    /// </summary>
    public class ResourceHandle
    {
        private static readonly Dictionary<string, Image> images = new Dictionary<string, Image>();
        private string file;

        public ResourceHandle() { }

        public ResourceHandle(string file)
        {
            this.file = file;
        }

        public string File
        {
            get { return file; }
            set { file = value; }
        }

        public string FileName
        {
            get { return file; }
            set { file = value; }
        }

        public string FullPath
        {
            get { return Path.Combine(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources"), file ?? string.Empty); }
        }

        /// <summary>
        /// Images are read once per path and shared; the file itself is not kept open.
        /// </summary>
        public static implicit operator Image(ResourceHandle handle)
        {
            if (handle == null || string.IsNullOrEmpty(handle.file))
                return null;
            string path = handle.FullPath;
            lock (images)
            {
                Image img;
                if (!images.TryGetValue(path, out img))
                {
                    if (!System.IO.File.Exists(path))
                        return null;
                    using (MemoryStream ms = new MemoryStream(System.IO.File.ReadAllBytes(path)))
                        img = new Bitmap(Image.FromStream(ms));
                    images[path] = img;
                }
                return img;
            }
        }

        public override string ToString()
        {
            return file;
        }
    }

    public class IconResourceHandle : ResourceHandle
    {
        public IconResourceHandle() { }
        public IconResourceHandle(string file) : base(file) { }
    }

    public class ImageResourceHandle : ResourceHandle
    {
        public ImageResourceHandle() { }
        public ImageResourceHandle(string file) : base(file) { }
    }

    /// <summary>
    /// An uploaded file. On the desktop the "upload" is the local file the user picked, so
    /// PostedFileName is its full path and SaveAs copies it.
    /// </summary>
    public class HttpPostedFileHandle
    {
        private string postedFileName;

        public HttpPostedFileHandle() { }

        public string PostedFileName
        {
            get { return postedFileName; }
            set { postedFileName = value; }
        }

        public int ContentLength
        {
            get { return (int)new FileInfo(postedFileName).Length; }
        }

        public void SaveAs(string filename)
        {
            System.IO.File.Copy(postedFileName, filename, true);
        }
    }
}
