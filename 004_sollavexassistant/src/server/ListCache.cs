/*
 * Keeps named lists in one sorted store. The first request for a name creates an empty list, and
 * later requests hand back that same list, so callers fill it in place.
 */
using System;
using System.Collections.Generic;

namespace sollavex.assistant.server
{
  public class ListCache<DEFT>
  {

    public bool Exists( string sname )
    {
      return m_cachelist.ContainsKey(sname);
    }

    public List<DEFT> GetCacheObject( string sname )
    {
      bool ri;
      return GetCacheObject<DEFT>(sname, out ri);
    }

    public List<T> GetCacheObject<T>( string sname )
    {
      bool ri;
      return GetCacheObject<T>(sname, out ri);
    }

    public List<DEFT> GetCacheObject( string sname, out bool bcreated )
    {
      return GetCacheObject<DEFT>(sname, out bcreated);
    }
    /// <summary>
    /// Returns the stored list, or stores and returns a new empty one. bcreated is true in both the
    /// new case and when an existing list has no elements, so an empty list reads as not yet
    /// filled.
    /// </summary>
    public List<T> GetCacheObject<T>( string sname, out bool bcreated )
    {
      object tmp;
      List<T> rv = null;
      if( !m_cachelist.TryGetValue(sname, out tmp) )
      {
        rv = new List<T>();
        m_cachelist[sname] = rv;
        bcreated = true;
      }
      else
      {
        rv = tmp as List<T>;
        bcreated = rv.Count <= 0;
      }
      return rv;
    }


    public void ClearCache( string sname )
    {
      if(m_cachelist.ContainsKey(sname))
      {
        m_cachelist.Remove(sname);
      }
    }


    public void ClearAllCache()
    {
      m_cachelist.Clear();
    }

    /// <summary>
    /// Values are held as object so one store can keep lists of different element types under
    /// different names.
    /// </summary>
    private SortedList<string, Object> m_cachelist = new SortedList<string, object>();
  }
}
