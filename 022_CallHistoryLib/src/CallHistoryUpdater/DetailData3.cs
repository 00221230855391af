using System;
using CallHistoryLib;

namespace CallHistoryUpdater
{
	/// <summary>
	/// One leg of a call as built by OneCall3 and stored in CallDetails: DetailData with the end time and the
	/// count of parties on the leg. ExtType holds the char code OneCall3 gives: 'u' (117) unknown, 'e' (101)
	/// outside line, 'k' other.
	/// </summary>
	public class DetailData3 : DetailData
	{
		public DateTime EndTime;
		public int iPartyAdded;
	}
}
