/*
 * Converts phone-system configuration objects into OP model objects: groups, DNs and their
 * subtypes, active connections, phone-book entries and notification events. FromDN picks a
 * converter by the DN's runtime type, and every converter starts with FillDN for the shared
 * fields. Events carrying an active connection also feed per-call state held in static
 * dictionaries, grouped by CallID, to follow legs across a transfer. Legs the tracker resends go
 * into InProgConns by record ID, and FromPhoneSystemEvent clears a record's entry before
 * reprocessing it. Most converters log exceptions and return null rather than throw.
 */
using System;
using System.Collections.Generic;
using SOLLAVEX.Configuration;

namespace sollavex.assistant.server
{
  /// <summary>
  /// Lets ActiveConnection objects key a dictionary using their == operator and their own
  /// GetHashCode, whatever Equals they define.
  /// </summary>
  public class ActivConnComparer : IEqualityComparer<ActiveConnection>
  {
    public bool Equals( ActiveConnection x, ActiveConnection y )
    {
      if( x == y )
        return true;
      return false;
    }

    public int GetHashCode( ActiveConnection obj )
    {
      return obj.GetHashCode();
    }
  }

  /// <summary>
  /// Per-call transfer state. CheckActiveConns is set while a transfer is being followed, and
  /// NoOfConnsAtTrnsfer is the leg count when that began. ActConnDict maps each leg to its record
  /// ID. SentConnsAfterTransfer maps a source number to a destination number and stays null until
  /// the first pair is cached.
  /// </summary>
  public class CallData
  {
    public bool CheckActiveConns;
    public ushort NoOfConnsAtTrnsfer;
    public Dictionary<ActiveConnection, Int32> ActConnDict;
    public Dictionary<String, String> SentConnsAfterTransfer;

    public CallData()
    {
      CheckActiveConns = false;
      NoOfConnsAtTrnsfer = 0;
      ActConnDict = new Dictionary<ActiveConnection, int>(new ActivConnComparer());
    }
  }

  public static class PS2OP
  {
    /// <summary>
    /// Keyed by CallID; an entry is created on the first connection event for a call and removed
    /// when its last leg is deleted.
    /// </summary>
    private static Dictionary<Int32, CallData> _activCallList
                = new Dictionary<Int32, CallData>();
    public static Dictionary<Int32, ActiveConnection> InProgConns
                    = new Dictionary<Int32, ActiveConnection>();


    public static OPGroup FromGroup( Group g )
    {
      OPGroup rv = new OPGroup();
      rv.Name = g.Name;
      foreach (DN dn in g.Members)
      {
        rv.AddMember(FromDN(dn));
      }
      foreach (GroupProperty gp in g.GetProperties())
      {
        rv.SetProperty(gp.Name, gp.Value);
      }
      return rv;
    }

    /// <summary>
    /// Copies the fields every OP DN shares. Hiden becomes true for any HIDEEXTENSION value other
    /// than "0", and a registered DN is reported unregistered while OPServer.Root.IgnoreUpdates is
    /// set.
    /// </summary>
    private static void FillDN( OPDN opdn, DN dn )
    {
      opdn.Number = dn.Number;
      DNProperty p = dn.GetPropertyByName("MOBILENUMBER");
      if(p != null)
      {
        opdn.Mobile = p.Value;
      }
      DNProperty hp = dn.GetPropertyByName("HIDEEXTENSION");
      if (hp != null)
      {
        opdn.Hiden = (hp.Value != "0");
      }
      if (dn.VoiceMailBox != null)
      {
          opdn.VoiceMailTotal = dn.VoiceMailBox.Total;
          opdn.VoiceMailNew = dn.VoiceMailBox.New;
      }
      if (dn.IsRegistered && OPServer.Root.IgnoreUpdates)
      {
        opdn.Registered = false;
      }
      else
      {
        opdn.Registered = dn.IsRegistered;
      }
    }

    /// <summary>
    /// Any exception during conversion is logged and turned into a null result. A DN of none of the
    /// listed types still gets a base OPDN with only the shared fields.
    /// </summary>
    public static OPDN FromDN( DN dn )
    {
      if(dn == null)
      {
        return null;
      }
      try
      {
        if (dn is Extension)
        {
          return FromExtension(dn as Extension);
        }
        else if (dn is ExternalLine)
        {
          return FromExternalLine(dn as ExternalLine);
        }
        else if (dn is Queue)
        {
          return FromQueue(dn as Queue);
        }
        else if (dn is RingGroup)
        {
          return FromRingGroup(dn as RingGroup);
        }
        else if (dn is IVR)
        {
          return FromIVR(dn as IVR);
        }
        else if (dn is ParkExtension)
        {
          return FromParkExtension(dn as ParkExtension);
        }
        else if(dn is SpecialMenu)
        {
          return FromSpecialMenu(dn as SpecialMenu);
        }
        else if(dn is ConferencePlaceExtension)
        {
          return FromConferencePlaceExtension(dn as ConferencePlaceExtension);
        }
        else if (dn is FaxExtension)
        {
          return FromFaxExtension(dn as FaxExtension);
        }
        else
        {
          OPDN r = new OPDN();
          FillDN(r, dn);
          return r;
        }
      }
      catch (Exception ex)
      {
        sollavex.sip.Log.E("FromDN Exception: {0} {1}", ex.Message, ex.StackTrace);
        return null;
      }
    }


    public static OPExtension FromExtension( Extension ext )
    {
      OPExtension rv = new OPExtension();
      FillDN(rv, ext);
      rv.Name = ext.FirstName;
      rv.LastName = ext.LastName;
      if (ext.CurrentProfile != null)
        rv.CurentProfileName = ext.CurrentProfile.Name;

      // Only the listed status values are mapped; any other value leaves the OPExtension's
      // default.
      switch (ext.QueueStatus)
      {
        case QueueStatusType.LoggedIn:
          rv.QueueStatus = OPQueueStatus.LoggedIn;
          break;
        case QueueStatusType.LoggedOutForAll:
          rv.QueueStatus = OPQueueStatus.LoggedOut;
          break;
      }

      switch (ext.UserStatus)
      {
        case UserStatusType.NotSet:
          rv.UserStatus = OPUserStatus.NotSet;
          break;
        case UserStatusType.Busy:
          rv.UserStatus = OPUserStatus.Busy;
          break;
      }
      return rv;
    }

    public static OPExternalLine FromExternalLine( ExternalLine extl )
    {
      OPExternalLine rv = new OPExternalLine();
      FillDN(rv, extl);
      rv.OutboundCallerID = extl.OutboundCallerID;
      rv.ExternalNumber = extl.ExternalNumber;

      switch( extl.Direction )
      {
        case DirectionType.Both:
          rv.Direction = OPConxDir.Both;
          break;
        case DirectionType.Dummy:
          rv.Direction = OPConxDir.Dummy;
          break;
        case DirectionType.Incoming:
          rv.Direction = OPConxDir.Incoming;
          break;
        case DirectionType.Outgoing:
          rv.Direction = OPConxDir.Outgoing;
          break;
      }
      return rv;
    }

    public static OPQueue FromQueue( Queue q )
    {
      OPQueue rv = new OPQueue();
      FillDN(rv, q);
      rv.Name = q.Name;
      rv.Members = new List<OPDN>();

      // OPServer._queueMembDict keeps, per queue number, the converted members by their number.
      // Here entries are only added or overwritten, never removed.
      if (!OPServer._queueMembDict.ContainsKey(q.Number))
      {
        OPServer._queueMembDict[q.Number] = new Dictionary<string, OPDN>();
      }

      OPDN tempDN;
      var membDict = OPServer._queueMembDict[q.Number];
      foreach (DN dn in q.Members)
      {
        tempDN = FromDN(dn);
        // Hidden members are left out of both the returned queue and the shared member dictionary.
        if (!tempDN.Hiden)
        {
          membDict[tempDN.Number] = tempDN;
          rv.Members.Add(tempDN);
        }
      }
      return rv;
    }

    public static OPRingGroup FromRingGroup( RingGroup rg )
    {
      OPRingGroup rv = new OPRingGroup();
      FillDN(rv, rg);
      rv.Name = rg.Name;
      rv.Members = new List<OPDN>();

      foreach (DN dn in rg.Members)
      {
        rv.Members.Add(FromDN(dn));
      }
      return rv;
    }


    public static OPIVR FromIVR( IVR i )
    {
      OPIVR rv = new OPIVR();
      FillDN(rv, i);
      rv.Name = i.Name;
      return rv;
    }

    public static OPParkExtension FromParkExtension( ParkExtension pe )
    {
      OPParkExtension rv = new OPParkExtension();
      FillDN(rv, pe);
      return rv;
    }

    public static OPSpecialMenu FromSpecialMenu( SpecialMenu sm )
    {
      OPSpecialMenu rv = new OPSpecialMenu();
      FillDN(rv, sm);
      return rv;
    }

    public static OPConferencePlaceExtension FromConferencePlaceExtension( ConferencePlaceExtension cpe )
    {
      OPConferencePlaceExtension rv = new OPConferencePlaceExtension();
      FillDN(rv, cpe);
      return rv;
    }

    public static OPFaxExtension FromFaxExtension( FaxExtension fe )
    {
      OPFaxExtension rv = new OPFaxExtension();
      FillDN(rv, fe);
      return rv;
    }

    public static OPActiveConnection FromActiveConnection( ActiveConnection ac, DN parentDN )
    {
      OPActiveConnection rv = new OPActiveConnection();
      rv.CallID = ac.CallID;
      try
      {
        // A connection flagged both inbound and outbound maps to Both, and one flagged neither
        // maps to Dummy.
        if (ac.IsInbound && ac.IsOutbound)
          rv.Direction = OPConxDir.Both;
        else if (ac.IsInbound)
          rv.Direction = OPConxDir.Incoming;
        else if (ac.IsOutbound)
          rv.Direction = OPConxDir.Outgoing;
        else
          rv.Direction = OPConxDir.Dummy;

        rv.ExternalParty = ac.ExternalParty;
        rv.LastChangeTime = ac.LastChangeStatus;

        // Connection states other than the four listed keep the OPActiveConnection's default
        // Status.
        switch (ac.Status)
        {
          case ConnectionStatus.Connected:
            rv.Status = OPConStat.Talking;
            break;
          case ConnectionStatus.Dialing:
            rv.Status = OPConStat.Dialing;
            break;
          case ConnectionStatus.Dialtone:
            rv.Status = OPConStat.Dialtone;
            break;
          case ConnectionStatus.Ringing:
            rv.Status = OPConStat.Ringing;
            break;
        }

        if (ac.DN != null)
        {
          rv.SourceDN = FromDN(ac.DN);
        }

        if (ac.InternalParty != null)
        {
          rv.ConnectedDN = FromDN(ac.InternalParty);
        }

        // parentDN is optional; FromPhoneSystemEvent passes null, so ParentDN stays unset there.
        if (parentDN != null)
        {
          rv.ParentDN = FromDN(parentDN);
        }

        if (ac.AttachedData != null)
        {
          foreach (KeyValuePair<String, String> kvp in ac.AttachedData)
          {
            rv.SetAttachedDataParameter(kvp.Key, kvp.Value);
          }
        }
      }
      catch (Exception ex)
      {
        sollavex.sip.Log.E("FromActiveConnection {0}: {1} {2}",
                                ex.GetType().Name, ex.Message, ex.StackTrace);
        // Any failure after CallID is set yields null, not a partly filled connection.
        return null;
      }
      return rv;
    }

    #region CallTransfer handling

    /// <summary>
    /// Call transfer handling
    /// </summary>
    internal static void ChacheUpdateConnLeg( ActiveConnection con, Int32 recordID,
                                                            OPNotificationType notType  )
    {
      // First event for a CallID: a new CallData is created holding just this leg. Later events:
      // an Update while any known leg is connected starts transfer tracking and snapshots the leg
      // count. A known leg is removed, then re-added on Add or left out on Update/Delete, and
      // HandleCallTransfer runs when a transfer is tracked or at least two legs are connected.
      try
      {
        if (_activCallList.ContainsKey(con.CallID))
        {
          CallData callData = _activCallList[con.CallID];
          var callInfoDict = callData.ActConnDict;

          // Example: two connected legs, then an Update arrives; CheckActiveConns becomes true and
          // NoOfConnsAtTrnsfer becomes 2.
          if( (notType == OPNotificationType.Update) && IsCallConnected(callInfoDict) )
          {
            callData.CheckActiveConns = true;
            callData.NoOfConnsAtTrnsfer = (UInt16)callInfoDict.Count;
          }

          if (notType != OPNotificationType.Delete && callData.CheckActiveConns &&
                            (con.Status == ConnectionStatus.Connected))
          {
            // While a transfer is tracked, each connected leg reported by Add or Update caches its
            // source-to-destination pair, so HandleCallTransfer can tell it was already seen.
            CacheConnInfoAfterTrnsfr( con.DN, con.InternalParty, callData);
          }

          if (!callInfoDict.ContainsKey(con))
          {
            callInfoDict[con] = recordID;
          }
          else
          {
            callInfoDict.Remove(con);
            if (notType == OPNotificationType.Add)
            {
              callInfoDict[con] = recordID;
              // if this is the last messg for transfer - ignore it
              if( callData.CheckActiveConns && 
                  (callData.NoOfConnsAtTrnsfer == callInfoDict.Count) &&
                  (con.Status == ConnectionStatus.Connected) )
              {
                callData.CheckActiveConns = false;
              }
              if (callData.CheckActiveConns)
              {
                HandleCallTransfer(callData, callInfoDict);
              }
            }
            else if (callInfoDict.Count >= 2)
            {
                if (callData.CheckActiveConns ||
                    NoOfConnectedLegs(callInfoDict) >= 2 )
                {
                    HandleCallTransfer(callData, callInfoDict);
                }
            }
          }

          // Once a Delete removes the last leg, the call's state is released and its CallID entry
          // dropped, so a later event for that CallID starts fresh.
          if (notType == OPNotificationType.Delete && callInfoDict.Count == 0)
          {
            callData.ActConnDict = null;
            callData.SentConnsAfterTransfer = null;
            _activCallList[con.CallID] = null;
            _activCallList.Remove(con.CallID);
          }
        }
        else
        {
          _activCallList.Add(con.CallID, new CallData());
          _activCallList[con.CallID].ActConnDict[con] = recordID;
        }
      }
      catch (Exception ex)
      {
        sollavex.sip.Log.E("ChacheUpdateConnLeg {0}: {1} {2}",
                                ex.GetType().Name, ex.Message, ex.StackTrace);
      }
    }

    /// <summary>
    /// For each leg, a source/destination pair already cached is consumed and the leg skipped.
    /// Otherwise the pair is cached and the leg is placed in InProgConns under its record ID.
    /// Tracking stops once the leg count equals the snapshot taken when it started.
    /// </summary>
    private static void HandleCallTransfer( CallData callData,
                          Dictionary<ActiveConnection, Int32> callInfoDict)
    {
      foreach( KeyValuePair<ActiveConnection, Int32> kvp in callInfoDict )
      {              
        var srcDn = kvp.Key.DN;
        var dstDn = kvp.Key.InternalParty;

        if (callData.SentConnsAfterTransfer != null && srcDn != null && dstDn != null &&
            callData.SentConnsAfterTransfer.ContainsKey(srcDn.Number) &&
            callData.SentConnsAfterTransfer[srcDn.Number] == dstDn.Number )
        {
          callData.SentConnsAfterTransfer.Remove(srcDn.Number); 
        }
        else
        {
          CacheConnInfoAfterTrnsfr(kvp.Key.DN, kvp.Key.InternalParty, callData);
          InProgConns[kvp.Value] = kvp.Key;
        }
      }
      if (callData.NoOfConnsAtTrnsfer == callInfoDict.Count)
      {
        callData.CheckActiveConns = false;
      }
    }

    /// <summary>
    /// Legs missing either end are not cached. The dictionary is created on first use, and a later
    /// pair with the same source number replaces the earlier destination.
    /// </summary>
    private static void CacheConnInfoAfterTrnsfr(DN srcDn, DN dstDn, CallData callData)
    {
      if (srcDn == null || dstDn == null) return;

      if (callData.SentConnsAfterTransfer == null)
      {
        callData.SentConnsAfterTransfer = new Dictionary<string, string>();
      }

      callData.SentConnsAfterTransfer[srcDn.Number] = dstDn.Number;
    }

    private static bool IsCallConnected(Dictionary<ActiveConnection, Int32> callInfo)
    {
      foreach (ActiveConnection conn in callInfo.Keys)
      {
        if (conn.Status == ConnectionStatus.Connected)
          return true;
      }
      return false;
    }

    private static int NoOfConnectedLegs(Dictionary<ActiveConnection, Int32> callInfo)
    {
      int connectedLegs = 0;
      foreach (ActiveConnection conn in callInfo.Keys)
      {
        if (conn.Status == ConnectionStatus.Connected)
        {
          connectedLegs++;
        }
      }
      return connectedLegs;
    }

    #endregion

    public static OPPhoneSystemEvent FromPhoneSystemEvent( OPNotificationType opnt,
      SOLLAVEX.Configuration.NotificationEventArgs e )
    {
      OPPhoneSystemEvent rv = new OPPhoneSystemEvent();
      rv.NotifyType = opnt;
      rv.RecID = e.RecID;
      rv.EntityName = e.EntityName;

        try
        {
          if (e.ConfObject == null)
            {
                rv.ConfObject = null;
            }
          else if (e.ConfObject is ActiveConnection)
          {
            // The record's pending entry is cleared before ChacheUpdateConnLeg runs, because
            // HandleCallTransfer may put it back while handling this event.
            if (InProgConns.ContainsKey(rv.RecID))
            {
              InProgConns.Remove(rv.RecID);
            }

            ChacheUpdateConnLeg(e.ConfObject as ActiveConnection, e.RecID, opnt);
            // A ConfObject of any other type leaves rv.ConfObject unset, and an exception is only
            // logged, so the event is returned either way.
            rv.ConfObject = FromActiveConnection(e.ConfObject as ActiveConnection, null);
          }

          else if (e.ConfObject is DN)
          {
            rv.ConfObject = FromDN(e.ConfObject as DN);
          }
        }
        catch (Exception ex)
        {
          sollavex.sip.Log.E("FromPhoneSystemEvent {0}: {1} {2}",
                                ex.GetType().Name, ex.Message, ex.StackTrace);
        }
        return rv;
    }

    /// <summary>
    /// Builds a connection event around a bare OPActiveConnection whose only field is the DN's
    /// conversion; RecID is not set. Returns null when the DN cannot be converted.
    /// </summary>
    public static OPPhoneSystemEvent OPPhoneSystemEventFromDN(DN dn, OPNotificationType opnt)
    {
      OPPhoneSystemEvent rv = new OPPhoneSystemEvent();
      rv.NotifyType = opnt;
      OPActiveConnection opConn = new OPActiveConnection();
      // create OPConnection object and set it's properties
      var tempDN = FromDN(dn);
      if (tempDN == null)
      {
        return null;
      }
      opConn.SourceDN = tempDN;
      rv.ConfObject = opConn;
      rv.EntityName = "CONNECTION";
      return rv;
    }

    public static OPPhoneBookEntry FromPhoneBookEntry( PhoneBookEntry pbe )
    {
      return new OPPhoneBookEntry(pbe.FirstName, pbe.LastName, pbe.PhoneNumber);
    }
  }
}
