// Stand-in for the helper library of the operator-panel SIP framework (sollavex.data): INI folders, the log,
// byte/string helpers, MIME header lists and path helpers, with the members the operator-panel server calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace sollavex.data
{
    /// <summary>
    /// One node of an INI tree: a folder (indexer gives a file "&lt;name&gt;.ini"), a file (indexer gives a
    /// section), a section (indexer or Get gives a value). Relative folders are taken from the configuration
    /// folder: &lt;CommonApplicationData&gt;/ApplicationDataSubPath when UseApplicationData, else the program's folder.
    /// Config is the file "&lt;DataNamePrefix&gt;config.ini" there. Files are read when first opened.
    /// </summary>
    public class IniFolder
    {
        public static bool UseApplicationData;
        public static string ApplicationDataSubPath = "";
        public static string DataNamePrefix = "";

        static IniFolder s_config;
        public static IniFolder Config
        {
            get
            {
                if (s_config == null) s_config = new IniFolder(".")[DataNamePrefix + "config"];
                return s_config;
            }
        }

        readonly string m_path;                                   // folder or file
        readonly Dictionary<string, Dictionary<string, string>> m_sections;   // file level
        readonly Dictionary<string, string> m_keys;               // section level
        readonly string m_value;                                  // value level

        public IniFolder(string folder)
        {
            m_path = Path.GetFullPath(Path.Combine(BaseFolder(), PathHelpers.NormalizePath(folder)));
        }

        IniFolder(string file, Dictionary<string, Dictionary<string, string>> sections) { m_path = file; m_sections = sections; }
        IniFolder(Dictionary<string, string> keys) { m_keys = keys; }
        IniFolder(string value, bool isvalue) { m_value = value ?? ""; }

        static string BaseFolder()
        {
            if (!UseApplicationData) return AppDomain.CurrentDomain.BaseDirectory;
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                PathHelpers.NormalizePath(ApplicationDataSubPath));
        }

        public IniFolder this[string name]
        {
            get
            {
                if (m_keys != null) { string v; m_keys.TryGetValue(name, out v); return new IniFolder(v, true); }
                if (m_sections != null)
                {
                    Dictionary<string, string> keys;
                    if (!m_sections.TryGetValue(name, out keys)) keys = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                    return new IniFolder(keys);
                }
                if (m_path != null) return ReadFile(Path.Combine(m_path, name + ".ini"));
                return new IniFolder("", true);
            }
        }

        /// <summary>The value of key in this section, or the default when the key is missing or empty.</summary>
        public IniFolder Get(string key, object dflt)
        {
            string v = this[key].Value;
            return new IniFolder(v.Length > 0 ? v : Convert.ToString(dflt), true);
        }

        public string Value { get { return m_value ?? ""; } }

        public int Int32
        {
            get { int i; return int.TryParse(Value.Trim(), out i) ? i : 0; }
        }

        static IniFolder ReadFile(string file)
        {
            var sections = new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);
            if (File.Exists(file))
            {
                Dictionary<string, string> cur = null;
                foreach (string raw in File.ReadAllLines(file))
                {
                    string line = raw.Trim();
                    if (line.Length == 0 || line[0] == ';' || line[0] == '#') continue;
                    if (line[0] == '[' && line.EndsWith("]"))
                    {
                        string name = line.Substring(1, line.Length - 2).Trim();
                        if (!sections.TryGetValue(name, out cur))
                            sections[name] = cur = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                        continue;
                    }
                    int eq = line.IndexOf('=');
                    if (cur != null && eq > 0) cur[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
                }
            }
            return new IniFolder(file, sections);
        }
    }

    public static class PathHelpers
    {
        /// <summary>Backslashes and slashes become this system's separator.</summary>
        public static string NormalizePath(string path)
        {
            if (path == null) return null;
            return path.Replace('\\', Path.DirectorySeparatorChar).Replace('/', Path.DirectorySeparatorChar);
        }
    }

    public static class NetHelpers
    {
        public static int IndexOf(byte[] data, byte[] pattern)
        {
            return IndexOf(data, 0, data.Length, pattern);
        }

        /// <summary>First index of pattern within data[start, start+count), or -1.</summary>
        public static int IndexOf(byte[] data, int start, int count, byte[] pattern)
        {
            int end = Math.Min(data.Length, start + count) - pattern.Length;
            for (int i = start; i <= end; i++)
            {
                int j = 0;
                while (j < pattern.Length && data[i + j] == pattern[j]) j++;
                if (j == pattern.Length) return i;
            }
            return -1;
        }

        /// <summary>Bytes as Latin-1 characters (one char per byte, both ways).</summary>
        public static string ByteEncodingToString(byte[] data, int start, int count)
        {
            return Encoding.GetEncoding(28591).GetString(data, start, count);
        }

        public static byte[] StringToByteEncoding(string s)
        {
            return Encoding.GetEncoding(28591).GetBytes(s);
        }

        public static string NewUniqueID()
        {
            return Guid.NewGuid().ToString("N");
        }
    }

    public enum MIMEHeaderName
    {
        Content_Type,
        Content_Length,
        Connection,
        Host,
    }

    /// <summary>
    /// HTTP/MIME headers: the first line (request or status line) and "Name: value" lines, in order.
    /// Headers are found by their name, MIMEHeaderName written with '-' for '_'.
    /// </summary>
    public class MimeHeaderList
    {
        public class Header
        {
            public string Name;
            public string Value = "";
            public int Int32
            {
                get { int i; return int.TryParse(Value.Trim(), out i) ? i : 0; }
                set { Value = value.ToString(); }
            }
        }

        string m_firstline = "";
        readonly List<Header> m_headers = new List<Header>();

        public static MimeHeaderList ParseHeadersString(string s, bool bfirstline)
        {
            var rv = new MimeHeaderList();
            string[] lines = s.Replace("\r\n", "\n").Split('\n');
            int i = 0;
            if (bfirstline && lines.Length > 0) rv.m_firstline = lines[i++];
            for (; i < lines.Length; i++)
            {
                int colon = lines[i].IndexOf(':');
                if (lines[i].Length == 0) break;
                if (colon <= 0) continue;
                rv.m_headers.Add(new Header { Name = lines[i].Substring(0, colon).Trim(), Value = lines[i].Substring(colon + 1).Trim() });
            }
            return rv;
        }

        public Header this[MIMEHeaderName name]
        {
            get
            {
                string sname = name.ToString().Replace('_', '-');
                foreach (Header h in m_headers)
                    if (string.Equals(h.Name, sname, StringComparison.OrdinalIgnoreCase)) return h;
                Header nh = new Header { Name = sname };
                m_headers.Add(nh);
                return nh;
            }
        }

        public string GenerateHeadersString()
        {
            var sb = new StringBuilder();
            if (m_firstline.Length > 0) sb.Append(m_firstline).Append("\r\n");
            foreach (Header h in m_headers)
                if (h.Value.Length > 0) sb.Append(h.Name).Append(": ").Append(h.Value).Append("\r\n");
            sb.Append("\r\n");
            return sb.ToString();
        }
    }
}
