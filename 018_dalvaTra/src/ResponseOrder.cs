/*
 * Keeps one shared map from response name to order string, filled from the children of an
 * IVROrderSet root element. Inst creates the instance with an empty map on first read, Load
 * replaces the map's contents, and GetOrder reads one entry.
 */
using System.Collections.Generic;
using System.Xml;

/// <summary>
/// This class may be need in the future
/// </summary>
public class ResponseOrder
{
    private static ResponseOrder mInst;
    public Dictionary<string, string> mResponses;    
    

    public static ResponseOrder Inst
    {
        get
        {
            // Setting Inst to null makes the next read build a new, empty instance.
            if (mInst == null)
            {
                mInst = new ResponseOrder();
                mInst.mResponses = new Dictionary<string, string>();
            }
            return mInst;
        }
        set
        {
            mInst = value;
        }
    }

    public bool Load(string path)
    {
        try
        {
            // Clearing first means a failed load leaves only the entries added before the failure,
            // not the previous contents.
            mResponses.Clear();
            XmlDocument doc = new XmlDocument();
            doc.Load(path);
            XmlNode root = doc.SelectSingleNode("IVROrderSet");
            if (root == null)
            {
                return false;
            }
            foreach (XmlNode childNode in root.ChildNodes)
            {
                // Each child needs name and order attributes; a repeated name makes Add throw,
                // which the catch turns into false.
                mResponses.Add(childNode.Attributes["name"].InnerText, childNode.Attributes["order"].InnerText);
            }            
        }
        catch
        {
            return false;
        }
        return true;
    }

    public string GetOrder(string responseName)
    {
        string order = "";
        // An unknown name throws KeyNotFoundException rather than returning "".
        order = mResponses[responseName];        
        return order;
    }
}
