// Stand-in for the object transport of the operator-panel SIP framework (sollavex.sip.ITCXSerializable):
// objects of registered types travel as text of this stand-in's own format:
//   ~ null · "text" (\\ \" \n \r escaped) · b"base64" byte[] · (Type)text number, bool, enum (its number), DateTime (ticks)
//   · [v,v] list or array · {k:v,k:v} dictionary · Type{field=v;field=v} object (all its instance fields).
// "Type" is the registered short name (or the full name of a .NET type).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;

namespace sollavex.sip
{
    /// <summary>Marks an object the sessions can send (SendSerializableObject) and receive.</summary>
    public interface ITCXSerializable
    {
    }

    public static class TCXSerializer
    {
        static readonly Dictionary<string, Type> s_types = new Dictionary<string, Type>();

        /// <summary>Makes a type known by its short name, so received text can name it.</summary>
        public static void RegisterType(Type t)
        {
            lock (s_types) s_types[t.Name] = t;
        }

        static string NameOf(Type t)
        {
            lock (s_types) { Type r; if (s_types.TryGetValue(t.Name, out r) && r == t) return t.Name; }
            return t.FullName;
        }

        static Type Resolve(string name)
        {
            lock (s_types) { Type r; if (s_types.TryGetValue(name, out r)) return r; }
            Type t = Type.GetType(name);
            if (t == null) throw new SipException("Unknown type in object text: " + name);
            return t;
        }

        static IEnumerable<FieldInfo> Fields(Type t)
        {
            for (; t != null && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsNotSerialized && !typeof(Delegate).IsAssignableFrom(f.FieldType)) yield return f;
        }

        public static string Serialize(object o)
        {
            var sb = new StringBuilder();
            Write(sb, o);
            return sb.ToString();
        }

        static void Write(StringBuilder sb, object o)
        {
            if (o == null) { sb.Append('~'); return; }
            Type t = o.GetType();
            if (o is string)
            {
                sb.Append('"');
                foreach (char c in (string)o)
                {
                    if (c == '\\' || c == '"') sb.Append('\\').Append(c);
                    else if (c == '\n') sb.Append("\\n");
                    else if (c == '\r') sb.Append("\\r");
                    else sb.Append(c);
                }
                sb.Append('"');
            }
            else if (o is byte[]) sb.Append("b\"").Append(Convert.ToBase64String((byte[])o)).Append('"');
            else if (o is DateTime) sb.Append("(").Append(NameOf(t)).Append(')').Append(((DateTime)o).Ticks);
            else if (t.IsPrimitive || t.IsEnum || o is decimal)
                sb.Append('(').Append(NameOf(t)).Append(')').Append(Convert.ToString(t.IsEnum ? Convert.ChangeType(o, Enum.GetUnderlyingType(t)) : o, CultureInfo.InvariantCulture));
            else if (o is IDictionary)
            {
                sb.Append('{');
                bool first = true;
                foreach (DictionaryEntry de in (IDictionary)o)
                {
                    if (!first) sb.Append(',');
                    first = false;
                    Write(sb, de.Key); sb.Append(':'); Write(sb, de.Value);
                }
                sb.Append('}');
            }
            else if (o is IList)
            {
                sb.Append('[');
                bool first = true;
                foreach (object e in (IList)o)
                {
                    if (!first) sb.Append(',');
                    first = false;
                    Write(sb, e);
                }
                sb.Append(']');
            }
            else
            {
                sb.Append(NameOf(t)).Append('{');
                foreach (FieldInfo f in Fields(t))
                {
                    sb.Append(f.Name).Append('=');
                    Write(sb, f.GetValue(o));
                    sb.Append(';');
                }
                sb.Append('}');
            }
        }

        public static object Deserialize(string s)
        {
            int pos = 0;
            return Read(s, ref pos, typeof(object));
        }

        static void Expect(string s, ref int pos, char c)
        {
            if (pos >= s.Length || s[pos] != c) throw new SipException(string.Format("'{0}' expected at {1}", c, pos));
            pos++;
        }

        static object Read(string s, ref int pos, Type target)
        {
            if (pos >= s.Length) throw new SipException("Object text ends early");
            char c = s[pos];
            if (c == '~') { pos++; return null; }
            if (c == '"') return ReadString(s, ref pos);
            if (c == 'b' && pos + 1 < s.Length && s[pos + 1] == '"')
            {
                pos++;
                return Convert.FromBase64String(ReadString(s, ref pos));
            }
            if (c == '(')
            {
                int close = s.IndexOf(')', pos);
                Type t = Resolve(s.Substring(pos + 1, close - pos - 1));
                pos = close + 1;
                int end = pos;
                while (end < s.Length && ",;]}:".IndexOf(s[end]) < 0) end++;
                string text = s.Substring(pos, end - pos);
                pos = end;
                if (t == typeof(DateTime)) return new DateTime(long.Parse(text, CultureInfo.InvariantCulture));
                if (t.IsEnum) return Enum.ToObject(t, Convert.ChangeType(text, Enum.GetUnderlyingType(t), CultureInfo.InvariantCulture));
                return Convert.ChangeType(text, t, CultureInfo.InvariantCulture);
            }
            if (c == '[')
            {
                pos++;
                Type et = target.IsArray ? target.GetElementType()
                        : (target.IsGenericType && target.GetGenericArguments().Length == 1 ? target.GetGenericArguments()[0] : typeof(object));
                var items = new List<object>();
                while (s[pos] != ']')
                {
                    items.Add(Read(s, ref pos, et));
                    if (s[pos] == ',') pos++;
                }
                pos++;
                if (target.IsArray)
                {
                    Array a = Array.CreateInstance(et, items.Count);
                    for (int i = 0; i < items.Count; i++) a.SetValue(items[i], i);
                    return a;
                }
                IList l = (IList)Activator.CreateInstance(target == typeof(object) || target.IsInterface ? typeof(List<object>) : target);
                foreach (object o in items) l.Add(o);
                return l;
            }
            if (c == '{')
            {
                pos++;
                Type[] ga = target.IsGenericType ? target.GetGenericArguments() : null;
                Type kt = ga != null && ga.Length == 2 ? ga[0] : typeof(object);
                Type vt = ga != null && ga.Length == 2 ? ga[1] : typeof(object);
                IDictionary d = (IDictionary)Activator.CreateInstance(target == typeof(object) || target.IsInterface ? typeof(Dictionary<object, object>) : target);
                while (s[pos] != '}')
                {
                    object k = Read(s, ref pos, kt);
                    Expect(s, ref pos, ':');
                    d[k] = Read(s, ref pos, vt);
                    if (s[pos] == ',') pos++;
                }
                pos++;
                return d;
            }
            // Type{field=value;...}
            int brace = s.IndexOf('{', pos);
            if (brace < 0) throw new SipException("Object expected at " + pos);
            Type ot = Resolve(s.Substring(pos, brace - pos));
            pos = brace + 1;
            object obj = FormatterServices.GetUninitializedObject(ot);
            var fields = new Dictionary<string, FieldInfo>();
            foreach (FieldInfo f in Fields(ot)) if (!fields.ContainsKey(f.Name)) fields[f.Name] = f;
            while (s[pos] != '}')
            {
                int eq = s.IndexOf('=', pos);
                string fname = s.Substring(pos, eq - pos);
                pos = eq + 1;
                FieldInfo fi;
                fields.TryGetValue(fname, out fi);
                object v = Read(s, ref pos, fi != null ? fi.FieldType : typeof(object));
                if (fi != null) fi.SetValue(obj, v);
                Expect(s, ref pos, ';');
            }
            pos++;
            return obj;
        }

        static string ReadString(string s, ref int pos)
        {
            var sb = new StringBuilder();
            pos++;
            while (s[pos] != '"')
            {
                char c = s[pos++];
                if (c == '\\')
                {
                    char e = s[pos++];
                    sb.Append(e == 'n' ? '\n' : e == 'r' ? '\r' : e);
                }
                else sb.Append(c);
            }
            pos++;
            return sb.ToString();
        }
    }
}
