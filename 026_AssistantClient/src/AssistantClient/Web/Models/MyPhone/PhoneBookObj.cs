/*
 * Holds one contact as plain public fields; the constructor trims Email and builds FullName from
 * the two name parts.
 */
using System;
using System.ServiceModel.DomainServices.Hosting;
using System.ServiceModel.DomainServices.Server;
using System.ComponentModel.DataAnnotations;

namespace AssistantClient.Web.Models.MyPhone
{
    public class PhoneBookObj
    {
        public string FName;
        public string LName;
        public string  PhoneNo;
        /// <summary>
        /// Full Name
        /// </summary>
        public string FullName;
        public string Email;

        public PhoneBookObj(string fName, string lName, string phoneNo, string eMail)
        {
            FName = fName;
            LName = lName;
            PhoneNo = phoneNo;
            Email = eMail.Trim();
            // A space is inserted only when both names are non-empty, so "Ann" and "" give "Ann",
            // while "Ann" and "Lee" give "Ann Lee".
            if (FName != String.Empty && LName != string.Empty)
                this.FullName = String.Format("{0} {1}", FName, LName);
            else
                this.FullName = String.Format("{0}{1}", FName, LName);
        }
    }

}
