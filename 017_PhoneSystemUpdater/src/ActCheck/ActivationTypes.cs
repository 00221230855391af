/*
 * Declares the activation service proxy's error codes, request type, completion delegates and
 * completion arguments. Every asynchronous call completes with an argument type derived from
 * LicenseKeyInfoCompletedEventArgs. That class keeps the raw result array. When Result is read, it
 * first rethrows a recorded error or cancellation and then casts the first element to
 * ResponseLicenseKeyInfo1.
 */
using System;
using System.ComponentModel;

namespace PhoneSystemUpdater.ActCheck
{
    // Types of the activation web service's proxy that WebActivationService.cs and ActivationService.cs use.

    /// <remarks/>
    [System.Xml.Serialization.XmlType(Namespace = "http://activation.example/")]
    public enum ErrorCode
    {
        /// <summary>
        /// XmlSerializer writes enum values by member name, so renaming a member changes what is
        /// read from or sent to the service.
        /// </summary>
        NoError,
        KeyNotFound,
    }

    /// <remarks/>
    [Serializable]
    [System.Xml.Serialization.XmlType(Namespace = "http://activation.example/")]
    public class RequestLicenseKeyInfo2 : RequestLicenseKeyInfo1
    {
    }

    public delegate void ActivateCompletedEventHandler(object sender, ActivateCompletedEventArgs e);
    public delegate void Activate2CompletedEventHandler(object sender, Activate2CompletedEventArgs e);
    public delegate void GetKeyInfoCompletedEventHandler(object sender, GetKeyInfoCompletedEventArgs e);
    public delegate void GetKeyInfo2CompletedEventHandler(object sender, GetKeyInfo2CompletedEventArgs e);

    /// <summary>
    /// The answer of an asynchronous call; Result rethrows the call's error.
    /// </summary>
    public class LicenseKeyInfoCompletedEventArgs : AsyncCompletedEventArgs
    {
        /// <summary>
        /// The values the call returned; Result reads only index 0.
        /// </summary>
        private object[] results;

        internal LicenseKeyInfoCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public ResponseLicenseKeyInfo1 Result
        {
            get
            {
                // Inherited from AsyncCompletedEventArgs, this throws a TargetInvocationException
                // wrapping Error if the call failed, or InvalidOperationException if it was
                // cancelled. Only a successful call reaches the cast.
                this.RaiseExceptionIfNecessary();
                return ((ResponseLicenseKeyInfo1)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// These four subclasses add only a constructor, so each completion delegate gets its own
    /// argument type with the same Result.
    /// </summary>
    public class ActivateCompletedEventArgs : LicenseKeyInfoCompletedEventArgs
    {
        internal ActivateCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(results, exception, cancelled, userState) { }
    }

    public class Activate2CompletedEventArgs : LicenseKeyInfoCompletedEventArgs
    {
        internal Activate2CompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(results, exception, cancelled, userState) { }
    }

    public class GetKeyInfoCompletedEventArgs : LicenseKeyInfoCompletedEventArgs
    {
        internal GetKeyInfoCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(results, exception, cancelled, userState) { }
    }

    public class GetKeyInfo2CompletedEventArgs : LicenseKeyInfoCompletedEventArgs
    {
        internal GetKeyInfo2CompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(results, exception, cancelled, userState) { }
    }
}
