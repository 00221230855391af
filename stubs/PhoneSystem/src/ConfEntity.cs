// Stand-in for the phone system's configuration server (SOLLAVEX.Configuration): the one mechanism behind every
// configuration object. Each object keeps its values in a dictionary keyed by property name; stored objects have an
// id and an owner (tenant, DN, ...), and the whole store is written to and read from one XML file (see Store.cs).
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace SOLLAVEX.Configuration
{
    public abstract partial class ConfEntity
    {
        internal readonly Dictionary<string, object> Values = new Dictionary<string, object>();
        internal int ID;
        internal ConfEntity Owner;

        /// <summary>The entity name sent with Inserted/Updated/Deleted.</summary>
        internal virtual string EntityName { get { return GetType().Name.ToUpperInvariant(); } }

        internal bool IsStored { get { return ID > 0 && PhoneSystem.Root.Find(ID) == this; } }

        protected T Get<T>([CallerMemberName] string name = null)
        {
            object v;
            if (Values.TryGetValue(name, out v) && v is T) return (T)v;
            if (typeof(T) == typeof(string)) return (T)(object)"";
            if (typeof(T).IsArray) return (T)(object)Array.CreateInstance(typeof(T).GetElementType(), 0);
            return default(T);
        }

        /// <summary>Value objects that always exist (Destination, RuleConditionGroup, ...): made on first read.</summary>
        protected T Own<T>([CallerMemberName] string name = null) where T : ConfEntity, new()
        {
            object v;
            if (Values.TryGetValue(name, out v) && v is T) return (T)v;
            T t = new T();
            Values[name] = t;
            return t;
        }

        protected void Set(object value, [CallerMemberName] string name = null)
        {
            if (value == null) Values.Remove(name); else Values[name] = value;
        }

        protected T[] Children<T>() where T : ConfEntity { return PhoneSystem.Root.Children<T>(this); }

        protected T Create<T>() where T : ConfEntity, new()
        {
            T t = new T();
            t.Owner = this;
            return t;
        }

        public virtual void Save() { PhoneSystem.Root.SaveEntity(this, null); }

        public virtual void Delete() { PhoneSystem.Root.DeleteEntity(this); }

        /// <summary>Reads this object's values again from the store file (what other programs saved).</summary>
        public virtual void Refresh() { PhoneSystem.Root.RefreshEntity(this); }
    }

    /// <summary>Named string value attached to a DN, tenant or group.</summary>
    public abstract partial class PropertyBase : ConfEntity
    {
        public string Name { get { return Get<string>(); } set { Set(value); } }
        public string Value { get { return Get<string>(); } set { Set(value); } }
        public string Description { get { return Get<string>(); } set { Set(value); } }
    }
}
