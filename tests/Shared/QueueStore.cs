using System;
using System.Collections.Generic;
using System.IO;
using SOLLAVEX.Configuration;

/// <summary>
/// Shared by the queue statistics tests (030, 033): a new phone-system store of the test's own, queue 800 with
/// agents 101 and 102 logged in.
/// </summary>
static class Store
{
    public static void Load()
    {
        if (Environment.GetEnvironmentVariable("PHONESYSTEM_STORE") != null)
            return;
        Environment.SetEnvironmentVariable("PHONESYSTEM_STORE", Path.Combine(Path.GetTempPath(), "queues_" + Path.GetRandomFileName() + ".xml"));
        Tenant t = PhoneSystem.Root.GetTenants()[0];
        var members = new List<DN>();
        foreach (string no in new[] { "101", "102" })
        {
            Extension e = t.CreateExtension();
            e.Number = no;
            e.QueueStatus = QueueStatusType.In;
            e.Save();
            members.Add(e);
        }
        Queue q = t.CreateQueue();
        q.Number = "800";
        q.Name = "Sales";
        q.Members = members.ToArray();
        q.Save();
    }

    /// <summary>What the queue manager does: saves the statistic's new counters.</summary>
    public static void Publish(string name, Dictionary<string, string> content)
    {
        Statistics s = PhoneSystem.Root.CreateStatistics(name);
        foreach (var kv in content)
            s.Content[kv.Key] = kv.Value;
        s.Save();
    }
}
