// Stand-in for the FastReport .NET report engine (FastReport.Report and its objects), which cannot be had here.
// A layout (.frx) is a plain XML file: a TableDataSource whose ConnectionString and SelectCommand are built from
// report parameters written as [name], and named objects (TextObject, PictureObject, DataBand, MSChartObject).
// Prepare runs the query through Npgsql; ShowPrepared/Show open a simple preview window with the rows.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Npgsql;

namespace FastReport
{
    public class Base
    {
        public string Name { get; set; }
        public bool Visible { get; set; } = true;
    }

    public class TextObject : Base
    {
        public string Text { get; set; }
    }

    public class PictureObject : Base
    {
        public Image Image { get; set; }
    }

    public class DataBand : Base
    {
        public string DataSource { get; set; }
    }

    public class ReportSettings
    {
        public bool ShowProgress { get; set; } = true;
    }

    public class EnvironmentSettings : System.ComponentModel.Component
    {
        public ReportSettings ReportSettings { get; } = new ReportSettings();
    }

    public class Report : Base, IDisposable
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        internal readonly List<Base> Objects = new List<Base>();
        string connectionString, selectCommand;
        volatile bool aborted;
        NpgsqlCommand running;

        /// <summary>Rows of the layout's data source after Prepare (null before).</summary>
        public DataTable Data { get; private set; }
        public bool Aborted { get { return aborted; } }

        public void Load(string fileName)
        {
            XDocument doc = XDocument.Load(fileName);
            Objects.Clear();
            Name = (string)doc.Root.Attribute("Name") ?? System.IO.Path.GetFileNameWithoutExtension(fileName);
            foreach (XElement e in doc.Root.Descendants())
            {
                string name = (string)e.Attribute("Name");
                switch (e.Name.LocalName)
                {
                    case "TableDataSource":
                        connectionString = (string)e.Attribute("ConnectionString");
                        selectCommand = (string)e.Attribute("SelectCommand");
                        break;
                    case "TextObject":
                        Objects.Add(new TextObject { Name = name, Text = (string)e.Attribute("Text") });
                        break;
                    case "PictureObject":
                        Objects.Add(new PictureObject { Name = name });
                        break;
                    case "DataBand":
                        Objects.Add(new DataBand { Name = name, DataSource = (string)e.Attribute("DataSource") });
                        break;
                    case "MSChartObject":
                        Objects.Add(new MSChart.MSChartObject(e));
                        break;
                }
            }
        }

        public void SetParameterValue(string name, object value)
        {
            parameters[name] = value;
        }

        public object GetParameterValue(string name)
        {
            object v;
            return parameters.TryGetValue(name, out v) ? v : null;
        }

        public Base FindObject(string name)
        {
            return Objects.Find(o => o.Name == name);
        }

        /// <summary>Replaces each [parameter] in the text by the parameter's value; other brackets stay.</summary>
        public string Expand(string text)
        {
            if (text == null)
                return null;
            return Regex.Replace(text, @"\[([A-Za-z_][A-Za-z0-9_]*)\]",
                m => parameters.ContainsKey(m.Groups[1].Value) ? Convert.ToString(parameters[m.Groups[1].Value]) : m.Value);
        }

        /// <summary>Runs the data source's query. Returns false when the report was aborted.</summary>
        public bool Prepare()
        {
            if (aborted)
                return false;
            DataTable table = new DataTable("Table");
            if (selectCommand != null)
            {
                // Its own connection each time: an aborted Prepare must not leave a half-read one in the pool.
                NpgsqlConnectionStringBuilder cs = new NpgsqlConnectionStringBuilder(Expand(connectionString)) { Pooling = false };
                using (NpgsqlConnection conn = new NpgsqlConnection(cs.ConnectionString))
                {
                    conn.Open();
                    using (NpgsqlCommand cmd = new NpgsqlCommand(Expand(selectCommand), conn))
                    {
                        running = cmd;
                        try
                        {
                            using (NpgsqlDataReader reader = cmd.ExecuteReader())
                                table.Load(reader);
                        }
                        catch (Exception) when (aborted)
                        {
                            return false;
                        }
                        finally
                        {
                            running = null;
                        }
                    }
                }
            }
            Data = table;
            return !aborted;
        }

        /// <summary>Stops a running Prepare: the query is cancelled on the server and nothing is shown.</summary>
        public void Abort()
        {
            aborted = true;
            NpgsqlCommand cmd = running;
            if (cmd != null)
            {
                try { cmd.Cancel(); }
                catch { }
            }
        }

        public void Show()
        {
            if (Prepare())
                ShowPrepared();
        }

        public void ShowPrepared()
        {
            if (aborted || Data == null)
                return;
            using (PreviewForm preview = new PreviewForm(this))
                preview.ShowDialog();
        }

        public void Dispose()
        {
        }
    }
}

namespace FastReport.Utils
{
    public enum UIStyle
    {
        VisualStudio2005,
        Office2003,
        Office2007Blue,
        Office2007Silver,
        Office2007Black,
        VistaGlass
    }

    public static class Config
    {
        public static UIStyle UIStyle { get; set; }
    }
}
