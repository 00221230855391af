/*
 * Small helper types with no shared state. A combo-box item shows its text and carries a value.
 * Equality comparers cover DN, ActiveConnection and Group, and sort comparers order DN by number
 * and tree nodes by text. Two plain data holders describe phone book entries and weekday hour
 * ranges. Each type is used on its own wherever a collection, sort or list control needs it.
 */
using System;
using System.Collections.Generic;
using SOLLAVEX.Configuration;

namespace myPhoneInterface
{
    /// <summary>
    /// ToString returns displayText, so a list control shows that text while value and ExtraValue
    /// travel with the item; ExtraValue starts as null.
    /// </summary>
    class GenericComboItem
    {
        public string displayText;
        public object value;
        public object ExtraValue;

        public GenericComboItem(string displText, object val)
        {
            displayText = displText;
            value = val;
            ExtraValue = null;
        }

        public override string ToString()
        {
            return displayText;
        }
    }

    #region other classes
    /// <summary>
    /// Equals relies on DN's == operator, so equality is reference identity unless DN overloads ==,
    /// and GetHashCode defers to the object's own hash; the ActiveConnection and Group comparers
    /// below follow the same pattern.
    /// </summary>
    public class IEqDNComparer : IEqualityComparer<DN>
    {
        public bool Equals(DN x, DN y)
        {
            if(x == y )
            {
                return true;
            }
            
             return false;

        }

        public int GetHashCode(DN obj)
        {
            return obj.GetHashCode();
        }
    }

    public class ActivConnComparer : IEqualityComparer<ActiveConnection>
    {
        public bool Equals(ActiveConnection x, ActiveConnection y)
        {
            if (x == y)
            {
                return true;
            }

            return false;

        }

        public int GetHashCode(ActiveConnection obj)
        {
            return obj.GetHashCode();
        }
    }
    
    public class IEqGroupComparer : IEqualityComparer<Group>
    {
        public bool Equals(Group x, Group y)
        {
            if (x == y)
            {
                return true;
            }

            return false;

        }

        public int GetHashCode(Group obj)
        {
            return obj.GetHashCode();
        }
    }
    public class DNComparer : IComparer<DN>
    {
        public int Compare(DN x, DN y)
        {
            return x.Number.CompareTo(y.Number);
        }
    }

    /// <summary>
    /// Both arguments must be TreeNodes: for anything else `as` yields null and reading Text
    /// throws. Nodes are ordered by string CompareTo on their Text, which is culture-sensitive.
    /// </summary>
    public class TreeComparer : System.Collections.IComparer
    {
        int System.Collections.IComparer.Compare(object x, object y)
        {
            return (x as Gizmox.WebGUI.Forms.TreeNode).Text.CompareTo((y as Gizmox.WebGUI.Forms.TreeNode).Text);
        }
    }

    #endregion

    public class PhoneBookObj
    {
        public string FName;
        public string LName;
        public string PhoneNo;
        public string FullName;
        public string Email;

        /// <summary>
        /// eMail must not be null because Trim is called on it. FullName puts a space between the
        /// names only when both are non-empty: "Ann" and "Lee" give "Ann Lee", while "" and "Lee"
        /// give "Lee".
        /// </summary>
        public PhoneBookObj(string fName, string lName, string phoneNo, string eMail)
        {
            FName = fName;
            LName = lName;
            PhoneNo = phoneNo;
            Email = eMail.Trim();

            if (FName != string.Empty && LName != string.Empty)
            {
                FullName = String.Format("{0} {1}", FName, LName);
            }
            else
            {
                FullName = String.Format("{0}{1}", FName, LName);
            }
        }
    }

    public class HourRangeLocal
    {
        public DateTime StratTime;
        public DateTime EndTime;
        public DayOfWeek dayOfWeek;

        public HourRangeLocal(DateTime startTime, DateTime endTime, DayOfWeek dayOfWeek)
        {
            StratTime = startTime;
            EndTime = endTime;
            this.dayOfWeek = dayOfWeek;
        }

        /// <summary>
        /// Leaves both times at DateTime.MinValue and dayOfWeek at its default value of 0, which is
        /// Sunday.
        /// </summary>
        public HourRangeLocal()
        {
            
        }
    }

}
