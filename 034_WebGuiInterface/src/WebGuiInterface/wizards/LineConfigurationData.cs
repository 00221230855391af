/*
 * Plain holder of string properties for one provider line's account settings, which the
 * AccountDetails page reads and writes. Every field is null until it is set; AccountDetails treats
 * a null SeparateAuthID as never saved, and UseSeparateAuthID holds "1" or "0". Numeric values
 * such as MaxSimultCalls are kept as the text that was entered.
 */
namespace WebGuiInterface.wizards
{
    public class LineConfigurationData
    {
        private string _extNumber;
        public string ExtNumber
        {
            get { return _extNumber; }
            set { _extNumber = value; }
        }

        private string _authID;
        public string AuthID
        {
            get { return _authID; }
            set { _authID = value; }
        }

        private string _separateAuthID;
        public string SeparateAuthID
        {
            get { return _separateAuthID; }
            set { _separateAuthID = value; }
        }

        private string _useSeparateAuthID;
        public string UseSeparateAuthID
        {
            get { return _useSeparateAuthID; }
            set { _useSeparateAuthID = value; }
        }

        private string _authPass;
        public string AuthPass
        {
            get { return _authPass; }
            set { _authPass = value; }
        }

        private string _maxSimultCalls;
        public string MaxSimultCalls
        {
            get { return _maxSimultCalls; }
            set { _maxSimultCalls = value; }
        }
    }
}
