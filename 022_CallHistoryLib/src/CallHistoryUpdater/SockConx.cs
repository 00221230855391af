using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Threading;
using CallHistoryLib;
using LoggerNet;

namespace CallHistoryUpdater
{
  /// <summary>
  /// The TCP connection of a socket CDR template: InitConnection(false) connects to the
  /// template's Host:Port, InitConnection(true) listens there and sends to the last client that
  /// connected. Text that could not be sent is cached and sent again by CheckCacheTransmit.
  /// </summary>
  public class SockConx
  {
    private XmlTemplate mTemplate;
    private Socket mListen;
    private List<string> mCache = new List<string>();
    public Socket mSockConnection;
    public bool bIsRunning;

    public SockConx(XmlTemplate template)
    {
      mTemplate = template;
    }

    public void InitConnection(bool bListen)
    {
      try
      {
        if (!bListen)
        {
          mSockConnection = ExtendedSock.Connect(mTemplate.mSockHost, mTemplate.mSockPort);
          return;
        }
        mListen = ExtendedSock.Listen(mTemplate.mSockHost, mTemplate.mSockPort);
        bIsRunning = true;
        Thread t = new Thread(AcceptLoop);
        t.IsBackground = true;
        t.Start();
      }
      catch (Exception e)
      {
        Log.Error("Template socket [" + mTemplate.mSockHost + ":" + mTemplate.mSockPort + "] failed");
        Log.Exception(e);
      }
    }

    private void AcceptLoop()
    {
      try
      {
        while (true)
        {
          mSockConnection = mListen.Accept();
          CheckCacheTransmit();
        }
      }
      catch (Exception)
      {
        bIsRunning = false;
      }
    }

    public void Cache(string str)
    {
      lock (mCache) mCache.Add(str);
    }

    /// <summary>
    /// Closes a connection that failed and keeps the text for the next try.
    /// </summary>
    public void Drop(string str)
    {
      try { mSockConnection.Close(); } catch { }
      mSockConnection = null;
      Cache(str);
    }

    public void CheckCacheTransmit()
    {
      if (mSockConnection == null) return;
      List<string> pending;
      lock (mCache)
      {
        pending = new List<string>(mCache);
        mCache.Clear();
      }
      foreach (string s in pending) mTemplate.SocketFeed(s);
    }
  }
}
