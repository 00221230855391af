using System;

namespace SOLLAVEX.CRM
{
    public enum PhoneTypes { Company, Home, Cellular, Other }

    public enum CallTypes { Inbound, Outbound }

    public enum CallStates { Answered, NotAnswered }

    /// <summary>A phone number of a contact and the kind of line it is.</summary>
    [Serializable]
    public class Phone
    {
        public Phone(string number, PhoneTypes type)
        {
            Number = number;
            Type = type;
        }

        public string Number { get; private set; }
        public PhoneTypes Type { get; private set; }
    }

    /// <summary>A CRM contact as the plug-ins and the Outlook add-ins pass it (by value).</summary>
    [Serializable]
    public class Contact
    {
        /// <summary>A contact known only by its number (no CRM record found).</summary>
        public Contact(string number)
            : this(string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, new Phone(number, PhoneTypes.Other), string.Empty)
        {
        }

        public Contact(string firstName, string lastName, string company, string jobTitle, string email, string address, Phone phone, string base64EncodedPicture)
        {
            FirstName = firstName;
            LastName = lastName;
            Company = company;
            JobTitle = jobTitle;
            Email = email;
            Address = address;
            Phone = phone;
            Base64EncodedPicture = base64EncodedPicture;
        }

        public string FirstName { get; private set; }
        public string LastName { get; private set; }
        public string Company { get; private set; }
        public string JobTitle { get; private set; }
        public string Email { get; private set; }
        public string Address { get; private set; }
        public Phone Phone { get; private set; }
        public string Base64EncodedPicture { get; private set; }
    }

    /// <summary>One call with a contact, as the program asks the plug-in to store it.</summary>
    [Serializable]
    public class CallInformation
    {
        public CallInformation(Contact contact, DateTime start, DateTime end, CallTypes callType, CallStates callState)
        {
            Contact = contact;
            Start = start;
            End = end;
            CallType = callType;
            CallState = callState;
        }

        public Contact Contact { get; private set; }
        public DateTime Start { get; private set; }
        public DateTime End { get; private set; }
        public CallTypes CallType { get; private set; }
        public CallStates CallState { get; private set; }
    }
}
