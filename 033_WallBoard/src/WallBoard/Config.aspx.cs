/*
 * Edits one queue's wallboard display settings. The queue ID from the query string picks the live
 * QData, and an unknown ID sends the browser back to the board. A GET only shows the stored
 * configuration, while a POST rewrites that queue's entry from the form. Save then writes the
 * whole QConfigRoot to Config.xml, and Apply copies every stored entry onto the matching live
 * queue.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using Sollavex.Assistant.Utilities;
using WallBoard.Models;

namespace WallBoard
{
    /// <summary>
    /// Per-queue display configuration: which statistics a board shows and the value from which each
    /// is coloured. Saved to Config.xml and applied to the live queue data at once.
    /// </summary>
    public partial class Config : WallBoardPage
    {
        protected QConfigRoot Root;
        protected QData Queue;
        protected bool Saved;

        protected void Page_Load(object sender, EventArgs e)
        {
            int queueID;
            int.TryParse(Request.QueryString["queue"], out queueID);
            if (!QStatisticsHandler.Root.QueueDataDict.TryGetValue(queueID, out Queue))
            {
                Response.Redirect("Default.aspx");
                return;
            }
            Root = QStatisticsHandler.Root.ReadQueuesConfiguration() ?? new QConfigRoot();
            if (Request.HttpMethod != "POST")
                return;

            // GetConfig adds a default entry when the queue has none yet, so the first POST for a
            // queue creates its entry in Root.
            QConfig config = Root.GetConfig(Queue.Number);
            foreach (string name in _Default.StatisticNames)
            {
                QConfigProperty prop = (QConfigProperty)typeof(QConfig).GetProperty(name).GetValue(config, null);
                prop.IsVisible = Request.Form["visible_" + name] != null;
                // The thresholds are rebuilt from scratch. A blank or non-numeric threshold field
                // leaves the statistic with none, and at most one is kept, coloured Red when no
                // colour is posted.
                prop.Threshold.Clear();
                int value;
                if (int.TryParse(Request.Form["threshold_" + name], out value))
                    prop.Threshold.Add(new QConfigPropertyThreshold { Value = value, Color = Request.Form["color_" + name] ?? "Red" });
            }
            Save(Root);
            Apply(Root);
            Saved = true;
        }

        /// <summary>Writes Config.xml.</summary>
        public static void Save(QConfigRoot root)
        {
            string path = Path.Combine(SollavexPaths.AppDataPath, SollavexPaths.WallBoardPath);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (StreamWriter writer = new StreamWriter(path))
                new XmlSerializer(typeof(QConfigRoot)).Serialize(writer, root);
        }

        /// <summary>Configures each known queue's data that has an entry in the configuration.</summary>
        internal static void Apply(QConfigRoot root)
        {
            if (root == null)
                return;
            foreach (QData data in QStatisticsHandler.Root.QueueDataDict.Values)
            {
                // Queues with no entry in the file keep their current configuration. Queue numbers
                // are compared as exact strings.
                QConfigQueue entry = root.Queues.Find(q => q.Number == data.Number);
                if (entry != null)
                    data.Configure(entry.Config);
            }
        }
    }
}
