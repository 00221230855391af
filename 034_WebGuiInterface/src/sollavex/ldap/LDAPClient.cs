/*
 * Connects to an LDAP server and reads directory entries into flat key/value records.
 * LDAPClientSettings holds the host, port, credentials, SSL options and the base the search starts
 * from, and LDAPMappingScheme maps LDAP attribute names to field names. LDAPClient is used in
 * order: construct it with settings, call Connect to bind, then call SearchUsers or SearchUser
 * against the DN built by GetDistinguishedName. Results come back as UserInfo objects keyed by
 * mapped names. Failures return false or null and leave their text in LastError, which is
 * overwritten by each failing call.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.DirectoryServices.Protocols;

namespace sollavex.ldap
{
    /// <summary>
    /// Holds connection and search settings. Each constructor rejects null or empty required text
    /// and a mapping scheme with no fields, so later code can read those values without checking
    /// them again.
    /// </summary>
    public class LDAPClientSettings
    {
        #region data members

        private LDAPMappingScheme m_mappingscheme;
        private string m_host = string.Empty;
        /// <summary>
        /// Defaults to 389, the standard plain LDAP port; it is not changed when UseSSL is set, so
        /// an SSL setup has to set Port as well.
        /// </summary>
        private int m_port = 389;
        private AuthType m_authenticationtype;
        private string m_authenticationuser = string.Empty;
        private string m_authenticationpassword = string.Empty;
        private string m_domain = string.Empty;
        private string m_searchroot = string.Empty;
        private string m_objectclass = string.Empty;
        private string m_overridedn = string.Empty;
        private bool m_usessl = false;
        private bool m_sslcertificatealwaystrust = false;
        private bool m_sslcertificateusecert = false;
        private string m_sslcertificatepath = string.Empty;

        #endregion

        /// <summary>
        /// Builds the base DN from a dotted domain and an optional dotted search root. The search
        /// root may be empty but not null, and OverrideDN stays empty.
        /// </summary>
        public LDAPClientSettings(string shost, LDAPMappingScheme ldapmappingscheme, string sdomain, string ssearchroot, string sobjectclass)
        {
            if (shost == null || sdomain == null || sobjectclass == null || ssearchroot == null || ldapmappingscheme == null) { throw new ArgumentNullException(); }
            if (shost == String.Empty || sdomain == String.Empty || sobjectclass == String.Empty) { throw new ArgumentException(); }
            if (ldapmappingscheme.Fields.Count <= 0) { throw new ArgumentException("Invalid mapping scheme. No fields assigned."); }

            m_host = shost;
            m_domain = sdomain;
            m_searchroot = ssearchroot;
            m_objectclass = sobjectclass;
            m_mappingscheme = ldapmappingscheme;
        }

        /// <summary>
        /// Uses a fixed base DN instead of a domain. Domain stays empty, which is harmless because
        /// GetDistinguishedName returns the override before it reads the domain.
        /// </summary>
        public LDAPClientSettings(string shost, LDAPMappingScheme ldapmappingscheme, string soverridedn, string sobjectclass)
        {
            if (shost == null || soverridedn == null || sobjectclass == null || ldapmappingscheme == null) { throw new ArgumentNullException(); }
            if (shost == String.Empty || soverridedn == String.Empty || sobjectclass == String.Empty) { throw new ArgumentException(); }
            if (ldapmappingscheme.Fields.Count <= 0) { throw new ArgumentException("Invalid mapping scheme. No fields assigned."); }

            m_host = shost;
            m_overridedn = soverridedn;
            m_objectclass = sobjectclass;
            m_mappingscheme = ldapmappingscheme;

        }

        #region getters/setters

        public LDAPMappingScheme MappingScheme { get { return m_mappingscheme; } }
        public string Host { get { return m_host; } }
        /// <summary>
        /// Accepts only 1 to 65535; any other value throws and leaves the port as it was.
        /// </summary>
        public int Port { get { return m_port; } set { if (value < 1 || value > 65535) { throw new ArgumentException("Port out of range"); } m_port = value; } }
        public AuthType AuthenticationType { get { return m_authenticationtype; } set { m_authenticationtype = value; } }
        public string AuthenticationUser { get { return m_authenticationuser; } set { if (value == null) { throw new ArgumentNullException(); } m_authenticationuser = value; } }
        public string AuthenticationPassword { get { return m_authenticationpassword; } set { if (value == null) { throw new ArgumentNullException(); } m_authenticationpassword = value; } }
        public string Domain { get { return m_domain; } }
        public string SearchRoot { get { return m_searchroot; } set { if (value == null) { throw new ArgumentNullException(); } m_searchroot = value; } }
        public string ObjectClass { get { return m_objectclass; } set { if (value == null) { throw new ArgumentNullException(); } m_objectclass = value; } }
        public string OverrideDN { get { return m_overridedn; } }
        public bool UseSSL { get { return m_usessl; } set { m_usessl = value; } }
        public bool SSLCertificateAlwaysTrust { get { return m_sslcertificatealwaystrust; } set { m_sslcertificatealwaystrust = value; } }
        public bool SSLCertificateUseCert { get { return m_sslcertificateusecert; } set { m_sslcertificateusecert = value; } }
        public string SSLCertificatePath { get { return m_sslcertificatepath; } set { if (value == null) { throw new ArgumentNullException(); } m_sslcertificatepath = value; } }

        #endregion

    }

    /// <summary>
    /// Maps LDAP attribute names (the keys) to field names (the values). Keys are kept sorted by
    /// the SortedList and compared case-sensitively.
    /// </summary>
    public class LDAPMappingScheme : System.Collections.IEnumerable
    {
        private SortedList<string, string> m_fields = new SortedList<string, string>();

        #region getters/setters

        public string this[string sldapfield]
        {
            get
            {
                string svalue = null;
                // A missing attribute gives null rather than an exception; SearchUsers relies on
                // that null to skip unmapped attributes.
                if (!m_fields.TryGetValue(sldapfield, out svalue))
                    return null;
                return svalue;
            }
            set
            {
                // Assigning null removes the mapping, so a mapping can never hold a null value.
                if (value == null)
                {
                    m_fields.Remove(sldapfield);
                }
                else
                {
                    m_fields[sldapfield] = value;
                }
            }
        }

        /// <summary>
        /// Returns the live key list of the SortedList, so its count is what the settings
        /// constructors check against zero.
        /// </summary>
        public IList<string> Fields
        {
            get { return m_fields.Keys; }
        }

        #endregion

        #region host specific methods

        public System.Collections.IEnumerator GetEnumerator()
        {
            return m_fields.GetEnumerator();
        }

        #endregion

    }

    /// <summary>
    /// One search result. Unlike LDAPMappingScheme, reading a missing key gives an empty string,
    /// not null, so a caller cannot tell a missing field from an empty one.
    /// </summary>
    public class UserInfo : System.Collections.IEnumerable
    {
        internal SOLLAVEX.Configuration.Extension ExtToUpdate = null;
        private SortedList<string, string> m_fields = new SortedList<string, string>();

        /// <summary>
        /// Seeds one empty-string entry for each key of the scheme before any values are set.
        /// </summary>
        internal UserInfo(LDAPMappingScheme lms)
        {
            foreach (string sfield in lms.Fields)
                m_fields[sfield] = String.Empty;
        }

        public string this[string smappedfieldname]
        {
            get
            {
                string svalue = null;
                if (!m_fields.TryGetValue(smappedfieldname, out svalue))
                    return String.Empty;
                return svalue;
            }
            set
            {
                if (value == null)
                {
                    m_fields.Remove(smappedfieldname);
                }
                else
                {
                    m_fields[smappedfieldname] = value;
                }
            }
        }

        public IList<string> Fields { get { return m_fields.Keys; } }

        public System.Collections.IEnumerator GetEnumerator() { return m_fields.GetEnumerator(); }

    }

    /// <summary>
    /// Owns at most one LdapConnection at a time, opened by Connect and released by Close or
    /// Dispose.
    /// </summary>
    public class LDAPClient : IDisposable
    {

        #region Data Members

        private LDAPClientSettings m_ldapsettings;
        private LdapConnection m_ldapcon;
        /// <summary>
        /// Written on each failure and also by a successful certificate match, so it may hold a
        /// message that is not an error.
        /// </summary>
        private string m_lasterror = "";

        #endregion

        #region IDisposable methods

        public LDAPClient(LDAPClientSettings ldapsettings)
        {
            m_ldapsettings = ldapsettings;
        }

        public void Dispose()
        {
            Close();
        }

        #endregion

        /// <summary>
        /// Can be called more than once: after the first call the field is null and later calls do
        /// nothing.
        /// </summary>
        public void Close()
        {
            if (m_ldapcon != null)
            {
                m_ldapcon.Dispose();
            }
            m_ldapcon = null;
        }

        #region Getters/Setters

        public string LastError { get { return m_lasterror; } }

        #endregion

        /// <summary>
        /// Called by the connection during the SSL handshake; returning false rejects the server.
        /// </summary>
        private bool VerifyServerCertificateCallbackHandler(LdapConnection connection, X509Certificate certificate)
        {
            if (m_ldapsettings.SSLCertificateAlwaysTrust)
                return true;

            // With a configured file, the server certificate is accepted only when Equals reports
            // it equal to the certificate loaded from that path. A load failure rejects the server
            // and keeps the exception text.
            if (m_ldapsettings.SSLCertificateUseCert)
            {
                string cert_path = m_ldapsettings.SSLCertificatePath;
                try
                {
                    X509Certificate servercert = X509Certificate.CreateFromCertFile(cert_path);
                    if (servercert.Equals(certificate))
                    {
                        m_lasterror = "Server certificate matched and trusted.";
                        return true;
                    }
                }
                catch (Exception e)
                {
                    m_lasterror = e.Message;
                    return false;
                }

            }

            m_lasterror = "Server not trusted.";
            return false;
        }

        /// <summary>
        /// Returns true only after Bind succeeds. Bind is the step that actually contacts the
        /// server, so a wrong host or bad credentials show up here as false with LastError set.
        /// </summary>
        public bool Connect()
        {
            string sserver = string.Format("{0}:{1}", m_ldapsettings.Host, m_ldapsettings.Port);

            try
            {
                // Disposes any earlier connection first, so calling Connect again does not leave
                // the old connection open.
                Close();

                m_ldapcon = new LdapConnection(sserver);
                AuthType at = m_ldapsettings.AuthenticationType;
                // Credentials are attached only for non-anonymous binds; an anonymous bind sends
                // none even if a user and password are set.
                if (at != AuthType.Anonymous)
                {
                    // attempt to authenticate
                    string suser = m_ldapsettings.AuthenticationUser;
                    string spass = m_ldapsettings.AuthenticationPassword;
                    m_ldapcon.Credential = new System.Net.NetworkCredential(suser, spass);
                }
                if (m_ldapsettings.UseSSL)
                {
                    m_ldapcon.SessionOptions.SecureSocketLayer = true;
                    // The callback goes through this instance, so certificate checks read the
                    // current settings and write to LastError.
                    m_ldapcon.SessionOptions.VerifyServerCertificate = new VerifyServerCertificateCallback(this.VerifyServerCertificateCallbackHandler);
                }
                else
                {
                    m_ldapcon.SessionOptions.SecureSocketLayer = false;
                }
                // AuthType is set last, just before Bind, so the bind uses the configured method
                // with the credentials set above.
                m_ldapcon.AuthType = at;
                m_ldapcon.Bind();
            }
            catch (LdapException e)
            {
                // LDAP errors are stored as "LDAP#:code:message"; any other exception keeps only
                // its message.
                m_lasterror = string.Format("LDAP#:{0}:{1}", e.ErrorCode.ToString(), e.Message);
                return false;
            }
            catch (Exception e)
            {
                m_lasterror = e.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Builds the search base. A non-empty OverrideDN wins. Otherwise the search root parts
        /// become CN components followed by the domain parts as DC components, and empty parts are
        /// skipped. Example: search root "Sales.Staff" with domain "corp.local" gives
        /// "CN=Sales,CN=Staff,DC=corp,DC=local". It returns null when no component is left.
        /// </summary>
        public string GetDistinguishedName()
        {
            string soverride = m_ldapsettings.OverrideDN;
            if (soverride != String.Empty)
                return soverride;

            string sdomain = m_ldapsettings.Domain;
            if (sdomain == String.Empty)
                return null;

            StringBuilder sb = new StringBuilder();
            string s;

            string ssearchroot = m_ldapsettings.SearchRoot;
            if (ssearchroot != String.Empty)
            {
                foreach (string s1 in ssearchroot.Split(new char[] { '.' }))
                {
                    s = s1.Trim();
                    if (s != String.Empty)
                    {
                        // The comma is added only between components, so the result never starts
                        // or ends with one.
                        if (sb.Length > 0)
                            sb.Append(',');
                        sb.AppendFormat("CN={0}", s);
                    }
                }
            }

            foreach (string s1 in sdomain.Split(new char[] { '.' }))
            {
                s = s1.Trim();
                if (s != String.Empty)
                {
                    if (sb.Length > 0)
                        sb.Append(',');
                    sb.AppendFormat("DC={0}", s);
                }
            }

            // Catches inputs such as "." or " . ", where every part trims to empty.
            if (sb.Length <= 0)
                return null;

            return sb.ToString();
        }

        /// <summary>
        /// Example: object class "person" gives "(objectClass=person)". The value is inserted
        /// without escaping.
        /// </summary>
        public string GetObjectClassFilter()
        {
            return string.Format("(objectClass={0})", m_ldapsettings.ObjectClass);
        }

        /// <summary>
        /// Runs a subtree search one page at a time and gathers every entry into one list. It
        /// returns null with LastError set when it is not connected, when sdn is null or when the
        /// server reports an error; no partial list is returned.
        /// </summary>
        private List<SearchResultEntry> DoPagingSearch(int isizelimit, string sdn, string sfilter, string ssortattribute, bool breversesortorder)
        {
            if (m_ldapcon == null)
            {
                m_lasterror = "Connect not called yet.";
                return null;
            }

            if (sdn == null)
            {
                m_lasterror = "Distinguished name is null.";
                return null;
            }

            // An empty attribute list asks the server for all user attributes of each entry.
            string[] attrsubset = new string[0];

            SearchRequest request = new SearchRequest(sdn, sfilter, SearchScope.Subtree, attrsubset);

            // Asks for pages of 500 entries. The same control object is reused, so updating its
            // cookie below asks for the next page.
            PageResultRequestControl prrc = new PageResultRequestControl(500);
            request.Controls.Add(prrc);

            // Adds server-side sorting only when an attribute is given; reverse selects descending
            // order.
            if (ssortattribute != null)
            {
                request.Controls.Add(new SortRequestControl(ssortattribute, breversesortorder));
            }

            // Zero or a negative value leaves the size limit unset.
            if (isizelimit > 0)
                request.SizeLimit = isizelimit;

            List<SearchResultEntry> lssre = null;
            try
            {
                SearchResponse response = null;
                lssre = new List<SearchResultEntry>();

                do
                {
                    response = m_ldapcon.SendRequest(request) as SearchResponse;
                    foreach (DirectoryControl dc in response.Controls)
                    {
                        if (dc is PageResultResponseControl)
                        {
                            // Sends back the cookie the server returned. An empty cookie ends the
                            // loop once the last page has been read.
                            prrc.Cookie = ((PageResultResponseControl)dc).Cookie;
                            break;
                        }
                    }
                    foreach (SearchResultEntry sre in response.Entries)
                        lssre.Add(sre);

                } while (prrc.Cookie.Length != 0);
            }
            catch (DirectoryOperationException doe)
            {
                m_lasterror = string.Format("LDAP:{0}:{1}", doe.Response.ResultCode.ToString(), doe.Message);
                return null;
            }
            catch (Exception e)
            {
                m_lasterror = e.Message;
                return null;
            }

            return lssre;
        }

        /// <summary>
        /// Turns search entries into UserInfo records. Each attribute with a mapping is stored
        /// under its mapped name, and unmapped ones are ignored. Entries with no mapped attribute
        /// are left out. It returns null if the search failed and an empty list if nothing matched.
        /// </summary>
        public List<UserInfo> SearchUsers(int isizelimit, string sdn, string sfilter, string ssortattribute, bool breversesortorder)
        {
            List<SearchResultEntry> lssre = DoPagingSearch(isizelimit, sdn, sfilter, ssortattribute, breversesortorder);
            if (lssre == null)
                return null;

            List<UserInfo> luserinfo = new List<UserInfo>();

            UserInfo ui = null;
            string smappedfield;
            string s;

            foreach (SearchResultEntry sre in lssre)
            {
                ui = null;
                foreach (DirectoryAttribute da in sre.Attributes.Values)
                {
                    if ((smappedfield = m_ldapsettings.MappingScheme[da.Name]) == null)
                        continue;

                    // Created lazily, so an entry becomes a record only once it has at least one
                    // mapped attribute.
                    if (ui == null)
                        ui = new UserInfo(m_ldapsettings.MappingScheme);

                    // Stores the entry's DN under the reserved key "__DN". It is rewritten with
                    // the same value for each mapped attribute.
                    ui["__DN"] = sre.DistinguishedName;
                    // A binary first value is stored as hex text. Example: bytes 0x0A,0xFF become
                    // "0AFF".
                    if (da.Count > 0 && da[0].GetType() == typeof(byte[]))
                    {
                        byte[] bytes = (byte[])da[0];
                        ui[smappedfield] = CreateUUIDFromByteArr(bytes);
                    }
                    else
                    {
                        // Only the first string value is kept; any further values of a
                        // multi-valued attribute are dropped by the break.
                        foreach (string s1 in da.GetValues(typeof(string)))
                        {
                            s = s1;
                            ui[smappedfield] = s;
                            break;
                        }
                    }
                }

                if (ui != null)
                    luserinfo.Add(ui);
            }

            return luserinfo;
        }

        /// <summary>
        /// Writes each byte as two uppercase hex digits in array order, with no separators; an
        /// empty array gives an empty string.
        /// </summary>
        private string CreateUUIDFromByteArr(byte[] byteArr)
        {
            System.Text.StringBuilder text = new System.Text.StringBuilder();
            foreach(byte b in byteArr)
            {
                text.Append(string.Format("{0:X2}", b));
            }
            return text.ToString();
        }

        /// <summary>
        /// Searches the given DN and its subtree with the configured object class filter and
        /// returns the first record. It returns null both when the search fails (LastError is set)
        /// and when nothing matches.
        /// </summary>
        public UserInfo SearchUser(string sdn)
        {
            // The size limit of 5 caps the request, and only the first record is used. A server
            // that hits the limit may report an error, which makes the search return null.
            List<UserInfo> lui = SearchUsers(5, sdn, GetObjectClassFilter(), null, false);
            if (lui == null)
                return null;

            if (lui.Count < 1)
                return null;

            return lui[0];
        }

    }

}
