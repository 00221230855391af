/*
 * Plain option holders for LDAP lookups: LDapAdvOpt keeps connection settings and carries an
 * LdapOpt with the search filter, attribute names per contact field and a sort flag.
 */
namespace WebGuiInterface.LDAP
{
	public class LDapAdvOpt
	{
		public string userName;
		public string pass;
		public string servPort;
		public string port;
		public string root;
		public int protocol;
		public LdapOpt ldapOpt;
	}

	public class LdapOpt
	{
		public string domainName;
		public string searchedLdapFieled;
		public string searchedText;
		public string objClass;

		public string ldapName;
		public string ldapLastName;
		public string ldapTelNo;
		public string lDapMail;
		public string lDapMobile;
		public string lDapUUID;
		public string lDapExtNumber;
		
		public bool reverseSorting;
	}
}
