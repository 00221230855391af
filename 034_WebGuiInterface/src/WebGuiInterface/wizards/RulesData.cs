/*
 * Holds a destination type and an untyped value for each of two cases, OffHours and OutOffHours,
 * as plain read/write properties over backing fields with no checks.
 */
using System.Windows.Forms;
using SOLLAVEX.Configuration;
using WebGuiInterface.Base_Controls;
using Gizmox.WebGUI.Forms;

namespace WebGuiInterface.wizards
{
	public class RulesData
	{
		DestinationType offHoursDest;
		DestinationType outOffHoursDest;
		object offHoursVal;
		object outOffHoursVal;
		public DestinationType OffHoursDest
		{
			get { return offHoursDest; }
			set { offHoursDest = value; }
		}
		public DestinationType OutOffHoursDest
		{
			get { return outOffHoursDest; }
			set { outOffHoursDest = value; }
		}
		public object OffHoursVal
		{
			get { return offHoursVal; }
			set { offHoursVal = value; }
		}
		public object OutOffHoursVal
		{
			get { return outOffHoursVal; }
			set { outOffHoursVal = value; }
		}
	}
}
