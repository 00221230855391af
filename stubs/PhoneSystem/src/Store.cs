// Stand-in for the phone system's configuration server (SOLLAVEX.Configuration): the store. All saved objects live
// in memory and in one XML file (environment variable PHONESYSTEM_STORE, else PhoneSystem.xml in the working folder)
// so that what one program saves the others read. Format: <PhoneSystem nextId=".."> with one element per stored
// object (<TypeName id=".." owner="..">), scalar values as attributes, objects as child elements: a stored object by
// ref="id", a value object inline with type="TypeName", arrays and string pairs as lists of child elements.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Xml;

namespace SOLLAVEX.Configuration
{
    public partial class PhoneSystem
    {
        readonly object _lock = new object();
        readonly SortedDictionary<int, ConfEntity> _entities = new SortedDictionary<int, ConfEntity>();
        int _nextId = 1;
        string _path;
        // the file as this program last read or wrote it: each object's element, and the file's time and length
        Dictionary<int, string> _known = new Dictionary<int, string>();
        DateTime _stamp;
        long _length;
        Timer _syncTimer;

        static string StorePath()
        {
            string p = Environment.GetEnvironmentVariable("PHONESYSTEM_STORE");
            return string.IsNullOrEmpty(p) ? Path.Combine(Directory.GetCurrentDirectory(), "PhoneSystem.xml") : p;
        }

        void Open()
        {
            _path = StorePath();
            if (File.Exists(_path))
            {
                Dictionary<int, ConfEntity> all;
                _nextId = ReadFile(_path, out all, out _known);
                foreach (var kv in all) _entities[kv.Key] = kv.Value;
                Stamp();
            }
            else
            {
                Tenant t = new Tenant();
                t.ID = _nextId++;
                _entities[t.ID] = t;
                WriteFile();
            }
            // what other programs save reaches this one's listeners within a second
            _syncTimer = new Timer(_ => { try { Sync(); } catch (IOException) { } catch (XmlException) { } }, null, 1000, 1000);
        }

        void Stamp()
        {
            var fi = new FileInfo(_path);
            _stamp = fi.Exists ? fi.LastWriteTimeUtc : DateTime.MinValue;
            _length = fi.Exists ? fi.Length : -1;
        }

        /// <summary>Takes in what other programs saved to the store file since this one last read or wrote it: new
        /// objects are inserted, changed ones updated in place, removed ones dropped, each raised to the listeners.</summary>
        internal void Sync()
        {
            var events = new List<Tuple<int, ConfEntity>>(); // 0 inserted, 1 updated, 2 deleted
            lock (_lock)
            {
                var fi = new FileInfo(_path);
                if (!fi.Exists || (fi.LastWriteTimeUtc == _stamp && fi.Length == _length)) return;
                Dictionary<int, ConfEntity> all;
                Dictionary<int, string> xml;
                _nextId = Math.Max(_nextId, ReadFile(_path, out all, out xml, this));
                foreach (var kv in all)
                {
                    ConfEntity cur;
                    string old;
                    if (!_entities.TryGetValue(kv.Key, out cur) || cur.GetType() != kv.Value.GetType())
                    {
                        _entities[kv.Key] = kv.Value;
                        events.Add(Tuple.Create(0, kv.Value));
                    }
                    else if (!_known.TryGetValue(kv.Key, out old) || old != xml[kv.Key])
                    {
                        cur.Values.Clear();
                        foreach (var v in kv.Value.Values) cur.Values[v.Key] = v.Value;
                        cur.Owner = kv.Value.Owner;
                        events.Add(Tuple.Create(1, cur));
                    }
                }
                foreach (int id in _entities.Keys.Where(id => !all.ContainsKey(id)).ToList())
                {
                    events.Add(Tuple.Create(2, _entities[id]));
                    _entities.Remove(id);
                }
                _known = xml;
                Stamp();
            }
            foreach (var ev in events)
                Raise(ev.Item1 == 0 ? Inserted : ev.Item1 == 1 ? Updated : Deleted, ev.Item2, ev.Item2.EntityName);
        }

        internal ConfEntity Find(int id)
        {
            lock (_lock) { ConfEntity e; return _entities.TryGetValue(id, out e) ? e : null; }
        }

        internal T[] All<T>() where T : ConfEntity
        {
            Sync();
            lock (_lock) return _entities.Values.OfType<T>().ToArray();
        }

        internal T[] Children<T>(ConfEntity owner) where T : ConfEntity
        {
            Sync();
            lock (_lock) return _entities.Values.OfType<T>().Where(e => e.Owner == owner).ToArray();
        }

        internal void SaveEntity(ConfEntity e, string entityName)
        {
            Sync();
            bool inserted;
            lock (_lock)
            {
                inserted = !(e.ID > 0 && _entities.ContainsKey(e.ID) && _entities[e.ID] == e);
                if (inserted)
                {
                    e.ID = _nextId++;
                    _entities[e.ID] = e;
                }
                WriteFile();
            }
            Raise(inserted ? Inserted : Updated, e, entityName ?? e.EntityName);
        }

        internal void DeleteEntity(ConfEntity e)
        {
            Sync();
            lock (_lock)
            {
                if (!(e.ID > 0 && _entities.ContainsKey(e.ID) && _entities[e.ID] == e)) return;
                // objects owned by the deleted one (its properties, profiles, ...) go with it
                foreach (ConfEntity c in _entities.Values.Where(x => x.Owner == e).ToList()) c.Delete();
                _entities.Remove(e.ID);
                WriteFile();
            }
            Raise(Deleted, e, e.EntityName);
        }

        /// <summary>Drops unsaved changes of the object: its values are read again from the store file.</summary>
        internal void RefreshEntity(ConfEntity e)
        {
            Sync();
            lock (_lock)
            {
                if (e.ID <= 0 || !File.Exists(_path)) return;
                Dictionary<int, ConfEntity> all;
                Dictionary<int, string> xml;
                ReadFile(_path, out all, out xml, this);
                ConfEntity fresh;
                if (!all.TryGetValue(e.ID, out fresh) || fresh.GetType() != e.GetType()) return;
                e.Values.Clear();
                foreach (var kv in fresh.Values) e.Values[kv.Key] = kv.Value;
            }
        }

        internal void Raise(NotificationEventHandler h, object obj, string entityName)
        {
            if (h == null) return;
            ConfEntity ce = obj as ConfEntity;
            h(this, new NotificationEventArgs(obj, entityName, ce == null ? 0 : ce.ID));
        }

        // ---- writing ----

        void WriteFile()
        {
            try { Write(); }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                throw new Exceptions.PhoneSystemException("The configuration store cannot be written: " + e.Message, e);
            }
        }

        void Write()
        {
            string tmp = _path + ".tmp";
            var settings = new XmlWriterSettings { Indent = true, IndentChars = "  " };
            using (XmlWriter w = XmlWriter.Create(tmp, settings))
            {
                w.WriteStartElement("PhoneSystem");
                w.WriteAttributeString("nextId", _nextId.ToString(CultureInfo.InvariantCulture));
                foreach (ConfEntity e in _entities.Values)
                {
                    w.WriteStartElement(e.GetType().Name);
                    w.WriteAttributeString("id", e.ID.ToString(CultureInfo.InvariantCulture));
                    if (e.Owner != null && e.Owner.ID > 0) w.WriteAttributeString("owner", e.Owner.ID.ToString(CultureInfo.InvariantCulture));
                    WriteValues(w, e);
                    w.WriteEndElement();
                }
                w.WriteEndElement();
            }
            if (File.Exists(_path)) File.Delete(_path);
            File.Move(tmp, _path);
            _known = ElementsOf(LoadXml(_path));
            Stamp();
        }

        static bool IsScalar(object v)
        {
            return v is string || v is DateTime || v.GetType().IsPrimitive || v.GetType().IsEnum;
        }

        static string ScalarToString(object v)
        {
            if (v is DateTime) return ((DateTime)v).ToString("o", CultureInfo.InvariantCulture);
            if (v is bool) return (bool)v ? "true" : "false";
            if (v.GetType().IsEnum) return EnumName(v);
            return Convert.ToString(v, CultureInfo.InvariantCulture);
        }

        /// <summary>Enums declare several spellings of one value; the first declared one is written.</summary>
        static string EnumName(object v)
        {
            foreach (FieldInfo f in v.GetType().GetFields(BindingFlags.Public | BindingFlags.Static))
                if (f.GetValue(null).Equals(v)) return f.Name;
            return Convert.ToInt64(v).ToString(CultureInfo.InvariantCulture);
        }

        void WriteValues(XmlWriter w, ConfEntity e)
        {
            var keys = e.Values.Keys.OrderBy(k => k, StringComparer.Ordinal).ToList();
            foreach (string k in keys)
                if (IsScalar(e.Values[k])) w.WriteAttributeString(k, ScalarToString(e.Values[k]));
            foreach (string k in keys)
            {
                object v = e.Values[k];
                if (IsScalar(v) || Dropped(v)) continue;
                w.WriteStartElement(k);
                if (v is ConfEntity) WriteObject(w, (ConfEntity)v, true);
                else if (v is IDictionary<string, string>)
                    foreach (var p in (IDictionary<string, string>)v) WritePair(w, p.Key, p.Value);
                else if (v is KeyValuePair<string, string>[])
                    foreach (var p in (KeyValuePair<string, string>[])v) WritePair(w, p.Key, p.Value);
                else if (v is Array)
                    foreach (object item in (Array)v)
                    {
                        if (Dropped(item)) continue;
                        if (item == null) { w.WriteStartElement("null"); w.WriteEndElement(); continue; }
                        w.WriteStartElement(item is ConfEntity ? item.GetType().Name : "item");
                        if (item is ConfEntity) WriteObject(w, (ConfEntity)item, false);
                        else w.WriteAttributeString("value", ScalarToString(item));
                        w.WriteEndElement();
                    }
                w.WriteEndElement();
            }
        }

        /// <summary>A reference to an object that was stored and has been deleted since is not written.</summary>
        bool Dropped(object v)
        {
            ConfEntity o = v as ConfEntity;
            return o != null && o.ID > 0 && !(_entities.ContainsKey(o.ID) && _entities[o.ID] == o);
        }

        static void WritePair(XmlWriter w, string key, string value)
        {
            w.WriteStartElement("pair");
            w.WriteAttributeString("key", key ?? "");
            if (value != null) w.WriteAttributeString("value", value);
            w.WriteEndElement();
        }

        void WriteObject(XmlWriter w, ConfEntity o, bool withType)
        {
            if (o.ID > 0 && _entities.ContainsKey(o.ID) && _entities[o.ID] == o)
            {
                w.WriteAttributeString("ref", o.ID.ToString(CultureInfo.InvariantCulture));
                return;
            }
            if (withType) w.WriteAttributeString("type", o.GetType().Name);
            WriteValues(w, o);
        }

        // ---- reading ----

        /// <summary>Reads a store file. References point into the file's own objects, or, when live is given,
        /// to the live objects of that store with the same id (used by Refresh).</summary>
        static int ReadFile(string path, out Dictionary<int, ConfEntity> all, out Dictionary<int, string> xml, PhoneSystem live = null)
        {
            XmlElement root = LoadXml(path);
            xml = ElementsOf(root);
            var byId = new Dictionary<int, ConfEntity>();
            var fixups = new List<Action>();
            var owners = new List<KeyValuePair<ConfEntity, int>>();
            foreach (XmlElement el in root.ChildNodes.OfType<XmlElement>())
            {
                ConfEntity e = NewEntity(el.Name);
                e.ID = int.Parse(el.GetAttribute("id"), CultureInfo.InvariantCulture);
                if (el.HasAttribute("owner")) owners.Add(new KeyValuePair<ConfEntity, int>(e, int.Parse(el.GetAttribute("owner"), CultureInfo.InvariantCulture)));
                ReadValues(el, e, fixups);
                byId[e.ID] = e;
            }
            Func<int, ConfEntity> resolve = id =>
            {
                ConfEntity e;
                if (live != null && (e = live.Find(id)) != null) return e;
                return byId.TryGetValue(id, out e) ? e : null;
            };
            foreach (var o in owners) o.Key.Owner = resolve(o.Value);
            _resolve = resolve;
            foreach (Action a in fixups) a();
            _resolve = null;
            all = byId;
            return root.HasAttribute("nextId") ? int.Parse(root.GetAttribute("nextId"), CultureInfo.InvariantCulture) : byId.Keys.DefaultIfEmpty(0).Max() + 1;
        }

        static XmlElement LoadXml(string path)
        {
            var doc = new XmlDocument();
            doc.Load(path);
            return doc.DocumentElement;
        }

        static Dictionary<int, string> ElementsOf(XmlElement root)
        {
            return root.ChildNodes.OfType<XmlElement>().ToDictionary(
                el => int.Parse(el.GetAttribute("id"), CultureInfo.InvariantCulture), el => el.OuterXml);
        }

        static ConfEntity NewEntity(string typeName)
        {
            Type t = typeof(PhoneSystem).Assembly.GetType("SOLLAVEX.Configuration." + typeName, true);
            return (ConfEntity)Activator.CreateInstance(t, true);
        }

        static PropertyInfo Prop(Type t, string name)
        {
            return t.GetProperties(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
                .Where(p => p.Name == name).OrderBy(p => p.DeclaringType == t ? 0 : 1).FirstOrDefault();
        }

        static object ParseScalar(Type t, string s)
        {
            if (t == typeof(string)) return s;
            if (t == typeof(DateTime)) return DateTime.Parse(s, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
            if (t == typeof(bool)) return s == "true";
            if (t.IsEnum) return Enum.Parse(t, s);
            return Convert.ChangeType(s, t, CultureInfo.InvariantCulture);
        }

        // the fixups hold references by id; ReadFile hands them the resolver here
        [ThreadStatic] static Func<int, ConfEntity> _resolve;

        static void ReadValues(XmlElement el, ConfEntity e, List<Action> fixups)
        {
            Type type = e.GetType();
            foreach (XmlAttribute a in el.Attributes)
            {
                if (a.Name == "id" || a.Name == "owner" || a.Name == "type" || a.Name == "ref") continue;
                PropertyInfo p = Prop(type, a.Name);
                if (p == null) continue;
                e.Values[a.Name] = ParseScalar(p.PropertyType, a.Value);
            }
            foreach (XmlElement c in el.ChildNodes.OfType<XmlElement>())
            {
                string key = c.Name;
                PropertyInfo p = Prop(type, key);
                if (p == null) continue;
                Type pt = p.PropertyType;
                if (pt == typeof(Dictionary<string, string>))
                {
                    var d = new Dictionary<string, string>();
                    foreach (XmlElement pe in c.ChildNodes.OfType<XmlElement>())
                        d[pe.GetAttribute("key")] = pe.HasAttribute("value") ? pe.GetAttribute("value") : null;
                    e.Values[key] = d;
                }
                else if (pt == typeof(KeyValuePair<string, string>[]))
                {
                    e.Values[key] = c.ChildNodes.OfType<XmlElement>().Select(pe => new KeyValuePair<string, string>(
                        pe.GetAttribute("key"), pe.HasAttribute("value") ? pe.GetAttribute("value") : null)).ToArray();
                }
                else if (pt.IsArray)
                {
                    var items = c.ChildNodes.OfType<XmlElement>().ToList();
                    Array arr = Array.CreateInstance(pt.GetElementType(), items.Count);
                    for (int i = 0; i < items.Count; i++)
                    {
                        XmlElement it = items[i];
                        int idx = i;
                        if (it.Name == "null") continue;
                        if (it.Name == "item") arr.SetValue(ParseScalar(pt.GetElementType(), it.GetAttribute("value")), i);
                        else if (it.HasAttribute("ref"))
                        {
                            int id = int.Parse(it.GetAttribute("ref"), CultureInfo.InvariantCulture);
                            fixups.Add(() => arr.SetValue(_resolve(id), idx));
                        }
                        else
                        {
                            ConfEntity o = NewEntity(it.Name);
                            ReadValues(it, o, fixups);
                            arr.SetValue(o, i);
                        }
                    }
                    e.Values[key] = arr;
                }
                else if (c.HasAttribute("ref"))
                {
                    int id = int.Parse(c.GetAttribute("ref"), CultureInfo.InvariantCulture);
                    fixups.Add(() => { ConfEntity r = _resolve(id); if (r != null) e.Values[key] = r; });
                }
                else if (c.HasAttribute("type"))
                {
                    ConfEntity o = NewEntity(c.GetAttribute("type"));
                    ReadValues(c, o, fixups);
                    e.Values[key] = o;
                }
            }
        }
    }
}
