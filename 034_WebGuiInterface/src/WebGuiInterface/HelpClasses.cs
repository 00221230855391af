using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using SOLLAVEX.Configuration;
using System.ServiceProcess;

namespace WebGuiInterface
{
	/// <summary>
	/// Windows service names used with service control calls; the spelling must match the installed
	/// service names exactly.
	/// </summary>
	public static class ServicesNames
	{
		public static string ConfigurationService = "BRIVOLIACfgServ";
		public static string PhoneSystem = "BRIVOLIAPhoneSystem";
		public static string DataBaseServer = "BRIVOLIA PhoneSystem Database Server";
		public static string FaxServer = "3CXFAXSrv";
		public static string TunnelingProxy = "BRIVOLIATunnel";
	}

	#region Rule Exception

	/// <summary>
	/// Holds one routing exception: a caller ID, which hours it applies to, and where matching
	/// calls are sent.
	/// </summary>
	public class ExcRule
	{
		public string CallerID;
		public RuleHoursType HourType;
		public DestinationType DestType;
		/// <summary>
		/// Its meaning depends on DestType; the object is stored as given.
		/// </summary>
		public object DestValue;
		/// <summary>
		/// Left null by both constructors; callers must create the list before adding ranges.
		/// </summary>
		public List<HourRangeLocal> HourRange;

		public ExcRule()
		{}

		public ExcRule(string callerId, RuleHoursType hourType, DestinationType destType, object value)
		{
			this.CallerID = callerId;
			this.HourType = hourType;
			this.DestType = destType;
			this.DestValue = value;
		}
	}

	#endregion

	#region NodeTag
	/// <summary>
	/// Class for setting Tag for nodes in the treeview
	/// </summary>
	public class NodeTag
	{
		public NodeTag(NodeType nodeType, object val)
		{
			this._nodeType = nodeType;
			this._value = val;
		}

		private NodeType _nodeType;

		public NodeType TypeOfNode
		{
			get { return this._nodeType; }
			set { this._nodeType = value; }
		}

		private object _value;

		public object NodeValue
		{
			get { return this._value; }
			set { this._value = value; }
		}
	}
	#endregion

	#region ExternalLineRulesPair
	/// <summary>
	/// Used for combining(Pairing) one rule for call off and one rule for out of the office
	/// </summary>
	public class ExternalLineRulesPair
	{
		public ExternalLineRule OffRule;
		public ExternalLineRule OutOfOffRule;

		public ExternalLineRulesPair()
		{ }

		public ExternalLineRulesPair(ExternalLineRule offRule, ExternalLineRule outOffRule)
		{
			this.OffRule = offRule;
			this.OutOfOffRule = outOffRule;
		}
	}
	#endregion

	#region RuleToExternalLine
	/// <summary>
	/// Used for combining one External line with its two(One for Off another for out off) rules
	/// </summary>
	public class RuleToExternalLine
	{
		public ExternalLine ExtLine;
		public ExternalLineRule OffRule;
		/// <summary>
		/// Neither constructor sets this, so it stays null until assigned directly.
		/// </summary>
		public ExternalLineRule OutOfOffRule;

		public RuleToExternalLine(ExternalLine extLine)
		{
			this.ExtLine = extLine;
		}

		public RuleToExternalLine(ExternalLine extLine, ExternalLineRule extLineRule)
		{
			this.ExtLine = extLine;
			this.OffRule = extLineRule;
		}
	}
	#endregion

	#region HourRange
	/// <summary>
	/// Used to hold information about week day and hours
	/// </summary>
	public class HourRangeLocal
	{
		/// <summary>
		/// Only the time of day is meaningful alongside dayOfWeek; nothing here checks that EndTime
		/// is after StratTime.
		/// </summary>
		public DateTime StratTime;
		public DateTime EndTime;
		public DayOfWeek dayOfWeek;

		public HourRangeLocal(DateTime startTime, DateTime endTime, DayOfWeek dayOfWeek)
		{
			this.StratTime = startTime;
			this.EndTime = endTime;
			this.dayOfWeek = dayOfWeek;
		}

		public HourRangeLocal()
		{ }
	}
	#endregion

	#region GenericComboItem
	/// <summary>
	/// Item used in dropdown control
	/// </summary>
	class GenericComboItem : IComparable
	{
		public string displayText;
		public object value;
		/// <summary>
		/// Always null after construction; set it separately when a second value is needed.
		/// </summary>
		public object ExtraValue;

		public GenericComboItem(string displText, object val)
		{
			this.displayText = displText;
			this.value = val;
			this.ExtraValue = null;
		}

		public override string ToString()
		{
			return displayText;
		}

		#region IComparable Members
		/// <summary>
		/// Composes items in lost alphabetically
		/// </summary>
		public int CompareTo(object obj)
		{
			// Ordering is by display text, so items with equal text compare as equal regardless of
			// their values.
			return ToString().CompareTo(obj.ToString());
		} 
		#endregion
	} 
	#endregion

	#region ActiveConnObj
	/// <summary>
	/// Used as wrapper for Active Connections <see cref="ActiveConnection"/> for filtering purposes
	/// </summary>
	public class ActiveConnObj : IEquatable<ActiveConnObj>
	{
		public Boolean Updated;
		public ActiveConnection Conn;

		public ActiveConnObj(ActiveConnection actCon, Boolean updated)
		{
			this.Conn = actCon;
			this.Updated = updated;
		}

		/// <summary>
		/// Equality implementation for Active Conn Obj
		/// </summary>
		public bool Equals(ActiveConnObj obj)
		{
			// Equality compares only the wrapped connection, so two wrappers with different
			// Updated flags are equal.
			if (!(obj.Conn == this.Conn))
				return false;

			return true;
		}
	}
	#endregion

	#region Hash Code Providers



	/// <summary>
	/// Used in Linq to provide HashSet withe coparer for DN
	/// </summary>
	public class IEqDNComparer : IEqualityComparer<DN>
	{
		public bool Equals(DN x, DN y)
		{
			// Equality uses the == operator for the type, and the hash comes from GetHashCode;
			// both must agree for HashSet and Distinct to work.
			if (x == y)
				return true;

			return false;
		}

		/// <summary>
		/// A null argument throws here, so sets built with this comparer cannot hold null.
		/// </summary>
		public int GetHashCode(DN obj)
		{
			return obj.GetHashCode();
		}
	}

	/// <summary>
	/// Used in Linq to provide HashSet withe coparer for ActiveConnection
	/// </summary>
	public class ActivConnComparer : IEqualityComparer<ActiveConnection>
	{
		public bool Equals(ActiveConnection x, ActiveConnection y)
		{
			if (x == y)
				return true;

			return false;
		}
		public int GetHashCode(ActiveConnection obj)
		{
			return obj.GetHashCode();
		}
	}

	/// <summary>
	/// Used in Linq to provide HashSet withe coparer for Group
	/// </summary>
	public class IEqGroupComparer : IEqualityComparer<Group>
	{
		public bool Equals(Group x, Group y)
		{
			if (x == y)
				return true;

			return false;
		}

		public int GetHashCode(Group obj)
		{
			return obj.GetHashCode();
		}
	}

	/// <summary>
	/// Used in Linq to provide HashSet withe coparer for Gateway
	/// </summary>
	public class IEqGatewayComparer : IEqualityComparer<Gateway>
	{
		public bool Equals(Gateway x, Gateway y)
		{
			if (x == y)
				return true;

			return false;
		}

		public int GetHashCode(Gateway obj)
		{
			return obj.GetHashCode();
		}
	}

	/// <summary>
	/// Used in Linq to provide HashSet withe coparer for OutboundRule
	/// </summary>
	public class IEqOutbRuleComparer : IEqualityComparer<OutboundRule>
	{
		public bool Equals(OutboundRule x, OutboundRule y)
		{
			if (x == y)
				return true;

			return false;
		}

		public int GetHashCode(OutboundRule obj)
		{
			return obj.GetHashCode();
		}
	}

	/// <summary>
	/// Used in Linq to provide HashSet withe coparer for RegistrarRecord
	/// </summary>
	public class IEqregRecComparer : IEqualityComparer<RegistrarRecord>
	{
		public bool Equals(RegistrarRecord x, RegistrarRecord y)
		{
			if (x == y)
				return true;

			return false;
		}

		public int GetHashCode(RegistrarRecord obj)
		{
			return obj.GetHashCode();
		}
	} 
	#endregion
	#region Compares

	/// <summary>
	/// Compares Extension with Extension, Extension with Group and Group with Group
	/// </summary>
	public class DNComparer : IComparer
	{
		int IComparer.Compare(Object x, Object y)
		{
			// Both arguments must be DN instances; the cast yields null for anything else, and the
			// Number access then throws.
			return (x as DN).Number.CompareTo((y as DN).Number);
		}
	}

	/// <summary>
	/// Sorting algorythem for sorting the treeview itens in alphabetical order.
	/// </summary>
	public class TreeComparer : IComparer
	{
		int IComparer.Compare(Object x, Object y)
		{
			TreeNode tx = x as TreeNode;
			TreeNode ty = y as TreeNode;

			// A node with no tag or no tag value compares as equal to anything, so its position is
			// left to the sort. Both x and y are checked.
			if (tx.Tag == null || ((NodeTag)tx.Tag).NodeValue == null)
				return 0;
			if (ty.Tag == null || ((NodeTag)ty.Tag).NodeValue == null)
				return 0;

			#region If X is a Group and Y is an Extension, X comes first
			//if X is a Group and Y is an Extension, X comes first
			if (((NodeTag)tx.Tag).TypeOfNode == NodeType.GrpNode && ((NodeTag)ty.Tag).TypeOfNode != NodeType.GrpNode)
				return -1;
			#endregion

			#region If Y is a Group and X is an Extension, Y comes first
			//if Y is a Group and X is an Extension, Y comes first
			if (((NodeTag)tx.Tag).TypeOfNode == NodeType.ExtNode && ((NodeTag)ty.Tag).TypeOfNode == NodeType.GrpNode)
				return 1;
			#endregion

			#region If Tag is a DDI Object
			if (((NodeTag)tx.Tag).TypeOfNode == NodeType.DdiNumber && ((NodeTag)ty.Tag).TypeOfNode == NodeType.DdiNumber)
			{
				var txText = tx.Text;
				var tyText = ty.Text;

				// The "..." node always sorts after every other DDI node, whichever side it
				// appears on.
				if (txText.Equals("..."))
					return 1;
				if (tyText.Equals("..."))
					return -1;

				#region For action options shorten comes first
				// Shorter DDI text sorts first, so "12" comes before "100"; text is compared only
				// when lengths are equal.
				if (txText.Length < tyText.Length)
				{
					return -1;
				}
				if (txText.Length > tyText.Length)
				{
					return 1;
				}
				#endregion

				// For DDI nodes of equal length, a trailing "*" is stripped and ")" is prefixed
				// before comparing, so wildcard entries sort against plain numbers by that altered
				// text rather than by the asterisk.
				return (txText.EndsWith("*") ? txText.Replace("*", string.Empty).Insert(0, ")") : txText).CompareTo(
					(tyText.EndsWith("*") ? tyText.Replace("*", string.Empty).Insert(0, ")") : tyText));
			}
			#endregion

			#region if both X and Y is External Lines
			//if both X and Y is External Lines
			if (((NodeTag)tx.Tag).TypeOfNode == NodeType.ExternalLine && ((NodeTag)ty.Tag).TypeOfNode == NodeType.ExternalLine)
			{
				#region For action options shorten comes first
				// External lines are ordered by text length first, then by text, so "9" precedes
				// "10".
				if (tx.Text.Length < ty.Text.Length)
				{
					return -1;
				}
				if (tx.Text.Length > ty.Text.Length)
				{
					return 1;
				}
				#endregion

				return tx.Text.CompareTo(ty.Text);
			}
			#endregion

			// Nodes of any other type pairing fall back to plain text order.
			return tx.Text.CompareTo(ty.Text);
		}
	} 
	#endregion
}
