/*
 * Turns finished call records into text according to an XML template and writes that text to a
 * shared file, a per-call file or a socket. The constructor registers a fixed map from XML element
 * names to record field names, and Load reads the template. Load applies the root attributes as
 * options, then either passes a Script node to the scripting classes or builds ordered lists of
 * field bindings and format strings for the call and its details. OutputOneCall formats each
 * record, through the script or by reading the bound fields by reflection, and routes the text by
 * the template's Name. XTInst keeps one lazily created template per output kind.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Xml;
using System.IO;
using System.Reflection;
using System.Net.Sockets;
using System.Text;
using CallHistoryLib;
using ScriptGuy;
using LoggerNet;

namespace CallHistoryUpdater
{
  /// <summary>
  /// One entry of an output order: bind is the name of the record field to read and fmt is the
  /// composite format string its value is put through.
  /// </summary>
  public class baseFieldParser
  {
    public string bind;
    public string fmt; // format

    private string GetFmtStr()
    {
      return fmt;
    }
  }
  //---------------------------------------------------------------------------
  public class XmlTemplate
  {
    /// <summary>
    /// Keyed by XML element name, with each value's bind naming the record field. Filled by the
    /// fieldtag constructor, so registering the same name twice keeps the later binding.
    /// </summary>
    public Dictionary<string, fieldtag> mTags;

    /// <summary>
    /// Compared with the runtime type of each field value in RecToStr and RecToStrDetails to pick
    /// special formatting.
    /// </summary>
    System.Type tBoolean = System.Type.GetType("System.Boolean");
    System.Type tDateTime = System.Type.GetType("System.DateTime");
    System.Type tTimeSpan = System.Type.GetType("System.TimeSpan");
    ////////////////
    ArrayList order;
    /// <summary>
    /// Detail entries in template order, as order holds the call-level ones. Each stays null until
    /// its extract method runs, and while null the matching RecToStr method returns an empty
    /// string.
    /// </summary>
    ArrayList orderDetails;
    string mTemplateFileName;
    public string mFolder  ;
    public string mFileName;
    public string mSockHost;
    public int mSockPort;
    public bool mbOutboundOnly;
    public bool mbLoaded  ;
    /// <summary>
    /// Selects the output route in OutputOneCall ("Single", "PerCall", "Sock" or "ListenSock"; any
    /// other value writes nothing) and also names the script item.
    /// </summary>
    public string Name; // Called from XTInst.Single/PerCall/Sock
    /// <summary>
    /// Recreated and closed on every SingleFeed, so no file stays open between records.
    /// </summary>
    StreamWriter mFS;
    public SockConx mSockConx;
    ScriptItem mScript;
    // procedures ------------------------------------------
    public XmlTemplate(string template_name)
    {
      Name = template_name;
      mFS = null;
      mSockConx = new SockConx(this);
      mScript = null;
      mbLoaded = false;
      mbOutboundOnly = true;
      // Relative default; it becomes absolute only in ExtractOptions, which runs only when Load
      // finds a CallTemplate root.
      mFolder = @"..\Data\Logs\CallHistoryOutput";
      mFileName = "calls.txt";
      mTags = new Dictionary<string, fieldtag>();

      // Each fieldtag registers itself in mTags from its constructor, so the struct value is
      // discarded. Names are case-sensitive: "starttime" binds tmCallStart while "StartTime"
      // further down binds StartTime.
      new fieldtag(this, "idcallhistory3", "nHistoryID");
      new fieldtag(this, "callid", "sRecCallID");
      new fieldtag(this, "duration", "tmDuration");
      new fieldtag(this, "starttime", "tmCallStart");
      new fieldtag(this, "answertime", "tmCallAnswered");
      new fieldtag(this, "endtime", "tmCallEnded");
      new fieldtag(this, "from_no", "sCallFrom");
      new fieldtag(this, "to_no", "sCallTo");
      new fieldtag(this, "group_no", "sGroupNum");
      new fieldtag(this, "line_no", "sLineNum");
      new fieldtag(this, "is_answ", "bIsAnswered");
      new fieldtag(this, "is_fail", "bIsFailed");
      new fieldtag(this, "is_compl", "bIsCompleted");
      new fieldtag(this, "is_fromoutside", "bCallFromOutside");
      new fieldtag(this, "CallerID", "sCallerID");
      new fieldtag(this, "DialedNumber", "sDialedNumber");
      new fieldtag(this, "lastCallerID", "sLastCallerID");
      new fieldtag(this, "lastDialedNumber", "sLastDialedNumber");
      new fieldtag(this, "mediaType", "iMediaType");
      new fieldtag(this, "Rate", "fRate");
      new fieldtag(this, "TotalCost", "fTotalCost");
      new fieldtag(this, "BillPrefix", "sBillPrefix");
      new fieldtag(this, "BillRateName", "sBillRateName");
      new fieldtag(this, "NumDetails", "iNumDetails");
      new fieldtag(this, "GrpAnswDetail", "iGrpAnswer");
      new fieldtag(this, "IdCallHistory2", "iIdCallHist");
      //
      new fieldtag(this, "DetailNum", "iNDetail");
      // Both extract methods look names up in this same map, so any name can appear in either
      // section; it only yields output if the bound field exists on the class that is read.
      new fieldtag(this, "ParentDetailNum", "ParentIdx");
      new fieldtag(this, "dest_num", "DestNum");
      new fieldtag(this, "StartTime", "StartTime");
      new fieldtag(this, "Dur", "Dur");
      new fieldtag(this, "AnswerTime", "AnswerTime");
      new fieldtag(this, "Status", "Status");
      new fieldtag(this, "Is_Compl", "IsCompl");
      new fieldtag(this, "SpecDstType", "SpecType");
      new fieldtag(this, "dest_dn", "DestDN");
      new fieldtag(this, "is_tooutside", "bCallToOutside");
    }

    // loads the template from the specified XML file
    public bool Load(string fname)
    {
      bool ret = false;
      XmlDocument Doc = new XmlDocument();
      // With no resolver, external DTDs and entities referenced by the template are not fetched.
      Doc.XmlResolver = null;
      try
      {
        if (!Path.IsPathRooted(fname))
        {
          // since it is not an absolute path, it is resolved against the application folder.
          mTemplateFileName = Path.Combine(Params.inst().mAppFolder, fname);
        }
        else
        {
          mTemplateFileName = fname;  // absolute path
        }
        Doc.Load(mTemplateFileName);
        // Returns null unless the document element is named CallTemplate; root_e.Name then throws,
        // the catch logs it, and the load fails.
        XmlNode root_e = Doc.SelectSingleNode("CallTemplate");

        if (root_e.Name == "CallTemplate")
        {
          ExtractOptions(root_e);
          // A Script child takes the place of the field lists, so order and orderDetails are not
          // built here.
          XmlNode scr = Doc.SelectSingleNode("CallTemplate/Script");
          if (scr != null && scr.Name == "Script")
          {
            ExtractScript(scr);
          }
          else
          {
            ExtractCallTemplate(root_e);
          }
          // True even when an extract method logged an error, because those methods catch their
          // own exceptions.
          ret = true;
        }
      }
      catch (Exception e)
      {
        Log.Info("Error loading CallTemplate");
        Log.Exception(e);
      }

      // OutputOneCall writes nothing unless this is set.
      mbLoaded = ret;
      if (mbLoaded)
      {
        Log.Info("Loaded Template: " + fname);
      }
      else
      {
        Log.Info("Failed Loading Template: " + fname);
      }
      return ret;
    }

    // Get all field specifications from the <CallTemplate> node of XML file
    public void ExtractCallTemplate(XmlNode ct)
    {
      XmlNode n;
      baseFieldParser bfp;
      fieldtag fi;
      try
      {
        // Rebuilt on every call, so reloading discards the previous order.
        order = new ArrayList();

        n = ct.FirstChild;
        while (n != null)
        {
          // The DetailsTemplate element itself is not in mTags, so after its children are
          // extracted it adds nothing to order.
          if (n.Name == "DetailsTemplate")
          {
            ExtractDetailsTemplate(n);
          }

          bfp = null;
          if (mTags.TryGetValue(n.Name, out fi))
          {
            bfp = new baseFieldParser();
            // A known element without a fmt attribute makes GetNamedItem return null and this line
            // throw; the general catch logs it, the loop stops and order keeps only the entries
            // added before it.
            bfp.fmt = n.Attributes.GetNamedItem("fmt").InnerText;
            bfp.bind = fi.bind;
            order.Add(bfp);
          }

          n = n.NextSibling;
        }
      }
      catch (XmlException ex)
      {
        Log.Error("Error extracting from <CallTemplate> node");
        Log.Exception(ex);
      }
      catch
      {
        Log.Error("Error in ExtractCallTemplate");
      }
    }

    // Get all field specifications from the <DetailsTemplate> node of XML file
    public void ExtractDetailsTemplate(XmlNode ct)
    {
      XmlNode n;
      baseFieldParser bfp;
      fieldtag fi;
      try
      {
        // Replaced on each call, so if several DetailsTemplate elements exist only the last one's
        // fields survive.
        orderDetails = new ArrayList();

        n = ct.FirstChild;
        while (n != null)
        {
          bfp = null;
          if (mTags.TryGetValue(n.Name, out fi))
          {
            bfp = new baseFieldParser();
            bfp.fmt = n.Attributes.GetNamedItem("fmt").InnerText;
            bfp.bind = fi.bind;
            orderDetails.Add(bfp);
          }
          n = n.NextSibling;
        }
      }
      catch (XmlException ex)
      {
        Log.Error("Error extracting from <DetailsTemplate> node");
        Log.Exception(ex);
      }
      catch
      {
        Log.Error("Error in ExtractDetailsTemplate");
      }
    }

    // Applies the option attributes of the <CallTemplate> node of XML file
    private void ExtractOptions(XmlNode Sett)
    {
      try
      {
        XmlNode n = Sett.Attributes.GetNamedItem("Folder");
        if (n != null)
        {
          mFolder = n.InnerText;
        }

        // Applied even when the attribute is absent, so the default becomes the app folder
        // combined with the relative default path.
        if (!Path.IsPathRooted(mFolder))
        {
          mFolder = Path.Combine(Params.inst().mAppFolder, mFolder);
        }

        Params.makeFolder(mFolder);

        n = Sett.Attributes.GetNamedItem("FileName");
        if (n != null)
        {
          mFileName = n.InnerText;
        }

        n = Sett.Attributes.GetNamedItem("OutboundOnly");
        if (n != null)
        {
          // Case-insensitive, so "True" or "TRUE" sets it; any other text, such as "yes", clears
          // it.
          mbOutboundOnly = (n.InnerText.ToLower().CompareTo("true") == 0);
        }

        n = Sett.Attributes.GetNamedItem("Host");
        if (n != null)
        {
          mSockHost = n.InnerText;
        }

        n = Sett.Attributes.GetNamedItem("Port");
        if (n != null)
        {
          // Non-numeric text throws here; the catch logs it, and attributes read before this one
          // stay applied.
          mSockPort = Convert.ToInt32(n.InnerText);
        }
      }
      catch
      {
        Log.Error("Error extracting from <Options> node");
      }
    }

    // Opens script from <Script> node of XML file
    public void ExtractScript(XmlNode scr)
    {
      ScriptItem[] scri;
      try
      {
        mScript = new ScriptItem(Name, scr.InnerText);
        scri = new ScriptItem[] { mScript };
        // The constructed object is not kept; OutputOneCall uses the script only if
        // mScript._Instance is non-null afterwards.
        new ScriptClass(scri);

      }
      catch (XmlException ex)
      {
        Log.Error("Error extracting from <Script> node");
        Log.Exception(ex);
      }
      catch
      {
        Log.Error("Error in ExtractScript");
      }
    }

    // Formats the record's fields in the extracted order.
    // The type named by "classname" is used to read the bound fields.

    public string RecToStr(object ob, string classname)
    {
      string s = "";
      if (order == null)
        return s;

      // If the name does not resolve, type is null and every field's InvokeMember throws inside
      // the try, so each field logs an error and the result is empty.
      Type type = Type.GetType(classname);
      foreach (baseFieldParser b in order)
      {
        object tmp = null;
        try
        {
          // Reads the field named by bind from ob. A null value makes tmp.GetType() throw, so that
          // field is left out of the output.
          tmp = type.InvokeMember(b.bind, BindingFlags.GetField, null, ob, null);
          if (tmp.GetType() == tBoolean)
          {
            // A bool's hash code is 1 for true and 0 for false, so with fmt "{0};" a true value
            // prints as "1;".
            s += string.Format(b.fmt, tmp.GetHashCode());
          }
          else if ((tmp.GetType() == tDateTime) && ((DateTime)tmp).Ticks == 0 ||
                   (tmp.GetType() == tTimeSpan) && ((TimeSpan)tmp).Ticks == 0)
          {
            // A zero-tick DateTime or TimeSpan counts as unset and prints as an empty string; with
            // fmt "{0:HH:mm};" the result is just ";", since a string ignores the format
            // specifier.
            s += string.Format(b.fmt, "");
          }
          else
          {
            s += string.Format(b.fmt, tmp);
          }
        }
        catch
        {
          // Only the failing field is dropped; the loop goes on with the remaining entries.
          Log.Error("Error while formating object to string");
        }
      }
      return s;
    }
    // Formats the string used for call detail display ------------
    public string RecToStrDetails(object ob, string classname)
    {
      string s = "";
      if (orderDetails == null)
        return s;

      Type type = Type.GetType(classname);
      foreach (baseFieldParser b in orderDetails)
      {
        object tmp = null;
        try
        {
          tmp = type.InvokeMember(b.bind, BindingFlags.GetField, null, ob, null);
          // Unlike RecToStr, booleans get no special case here and print as True or False.
          if ((tmp.GetType() == tDateTime) && ((DateTime)tmp).Ticks == 0 ||
               (tmp.GetType() == tTimeSpan) && ((TimeSpan)tmp).Ticks == 0)
          {
            s += string.Format(b.fmt, "");
          }
          else
          {
            s += string.Format(b.fmt, tmp);
          }
        }
        catch
        {
          Log.Error("Error while formating object to string");
        }
      }
      return s;
    }

    /// <summary>
    /// fmt is always set empty here, because the template's format strings live in baseFieldParser.
    /// A non-null parent gets the tag added to its mTags.
    /// </summary>
    public struct fieldtag
    {
      public string name, bind, fmt;
      public fieldtag(XmlTemplate parent, string name, string bind)
      {
        this.name = name;
        this.bind = bind;
        this.fmt = "";
        if (parent != null)
          parent.mTags[name] = this;
      }
    }

    public void OutputOneCall(OneCall3 oc3)
    {
      if (mbLoaded)
      {
        // RecToStr reads oc3.mDI through the first name; RecToStrDetails reads each detail record
        // through the second.
        string cls = "CallHistoryUpdater.DerivedInfo3";
        string cls2 = "CallHistoryUpdater.DetailData3";
        string fmtStr = "";

        if (mScript != null && mScript._Instance != null)
        {
          // Script output replaces field formatting, and the check below then skips the detail
          // records entirely.
          fmtStr = mScript.Execute(oc3);
        }
        else
        {
          fmtStr = RecToStr(oc3.mDI, cls);
        }

        if (Name == "Single")
        {
          SingleFeed(fmtStr);
        }
        else if (Name == "PerCall")
        {
          // Each call is appended to its own file named after its sRecCallID.
          PerCallFeed(oc3.mDI.sRecCallID, fmtStr);
        }
        else if (Name == "Sock" || Name == "ListenSock")
        {
          SocketFeed(fmtStr);
        }


        if (mScript == null || mScript._Instance == null)
        {
          // Without a script, each detail is written as a separate feed after the call text, in
          // the order of mDetails.
          foreach (DetailData3 dd in oc3.mDetails)
          {
            fmtStr = RecToStrDetails(dd, cls2);
            if (Name == "Single")
            {
              SingleFeed(fmtStr);
            }
            else if (Name == "PerCall")
            {
              PerCallFeed(oc3.mDI.sRecCallID, fmtStr);
            }
            else if (Name == "Sock" || Name == "ListenSock")
            {
              SocketFeed(fmtStr);
            }
          }
        }
      }
    }

    /*** various outputs for the data ***/
    public void PerCallFeed(string callid, string str)
    {
      // file name is the call unique ID + .txt extension
      mFileName = callid + ".txt";

      // proceed with File
      SingleFeed(str);
    }

    // Appends the string, generated in OutputOneCall, to the output file
    public void SingleFeed(string str)
    {
      try
      {
        // Opened in append mode, so repeated calls for the same file add to it rather than
        // overwrite it.
        mFS = new StreamWriter(Path.Combine(mFolder, mFileName), true);
        mFS.Write(str);
        mFS.Close();
      }
      catch (Exception)
      {
        Log.Error("Failed while writing TemplateFileOutput file for: " + mFolder + mFileName);
      }
    }

    /// <summary>
    /// Sends the text over the socket held by mSockConx, or hands it to mSockConx.Cache while no
    /// socket exists yet.
    /// </summary>
    public void SocketFeed(string str)
    {
      // Until InitConnection has set up the socket the text is kept for CheckCacheTransmit.
      Socket mSockConnection = mSockConx.mSockConnection;
      if (mSockConnection == null)
      {
        mSockConx.Cache(str);
      }
      else
      {
        // Pending incoming bytes are read and thrown away before each send, so only outgoing text
        // matters on this connection.
        int nAvail = mSockConnection.Available;
        if (nAvail > 0)
        {
          // greedy receive (flushes receive buffer)
          byte[] recv = new byte[nAvail]; // for buffering greedy reception
          ExtendedSock.Receive(mSockConnection, recv, 0, nAvail, 500);
        }
        try
        {
          byte[] data = Encoding.UTF8.GetBytes(str);
          ExtendedSock.Send(mSockConnection, data, 0, data.Length, 1500);
        }
        catch (Exception e)
        {
          Log.Error("Error writing to template socket [" + mSockHost + ":" + mSockPort.ToString() + "].");
          Log.Exception(e);
          // The unsent text is handed to mSockConx.Drop after the failure has been logged.
          mSockConx.Drop(str);
        }
      }
    }

    public void InitConnection()
    {
      // Delegates to the SockConx made in the constructor, which was given this template.
      mSockConx.InitConnection(false);
    }

  }

}

namespace CallHistoryLib
{
  using global::CallHistoryUpdater;

  /// <summary>
  /// Holds one template per output kind, each created on first access. Setting a property to null
  /// makes the next get create a fresh, unloaded template.
  /// </summary>
  public class XTInst
  {
    // by default (no call to Single nor PerCall) no file streaming occurs.
    private static XmlTemplate mSingle = null;
    private static XmlTemplate mPerCall = null;
    private static XmlTemplate mSock = null;
    private static XmlTemplate mListenSock = null;

    public static XmlTemplate Single
    {
      get
      {
        // The name passed here becomes Name, which is what OutputOneCall matches to choose the
        // route.
        if (mSingle == null)
          mSingle = new XmlTemplate("Single");
        return mSingle;
      }
      set
      {
        mSingle = value;
      }
    }
    public static XmlTemplate PerCall
    {
      get
      {
        if (mPerCall == null)
          mPerCall = new XmlTemplate("PerCall");
        return mPerCall;
      }
      set
      {
        mPerCall = value;
      }
    }
    public static XmlTemplate Sock
    {
      get
      {
        if (mSock == null)
          mSock = new XmlTemplate("Sock");
        return mSock;
      }
      set
      {
        mSock = value;
      }
    }
    public static XmlTemplate ListenSock
    {
      get
      {
        if (mListenSock == null)
          mListenSock = new XmlTemplate("ListenSock");
        return mListenSock;
      }
      set
      {
        mListenSock = value;
      }
    }
  }
}
