/*
 * Exercises the CRM library's pieces on their own: INI-backed configuration with plain and
 * encrypted values, the Triple DES crypter, the localized string tables and the static
 * outbound-call event. The configuration tests each work in a fresh temp folder and delete it at
 * the end.
 */
using System;
using System.IO;
using System.Threading;
using SOLLAVEX.CRM;
using Xunit;

public class CrmLibraryTests
{
    [Fact]
    public void ConfigurationValuesAreWrittenAndReadBack()
    {
        string folder = Path.Combine(Path.GetTempPath(), "crm025-" + Guid.NewGuid().ToString("N"));
        var cm = new ConfigurationManager(folder, "test.ini");
        Assert.Equal("dflt", cm.GetValue("A", "Key", "dflt"));
        cm.SetValue("A", "Key", "one");
        cm.SetValue("B", "Key", "two");
        cm.SetValue("A", "Other", "three");
        // Section and key names match without regard to case, so this overwrites the first value;
        // a second manager on the same file reads the stored values back.
        cm.SetValue("a", "key", "four");
        var again = new ConfigurationManager(folder, "test.ini");
        Assert.Equal("four", again.GetValue("A", "Key", ""));
        Assert.Equal("two", again.GetValue("B", "Key", ""));
        Assert.Equal("three", again.GetValue("A", "Other", ""));
        // Values are cut to 1023 characters: 1500 are written, 1023 come back.
        Assert.Equal(new string('x', 1023), SetAndGet(again, new string('x', 1500)));
        Directory.Delete(folder, true);
    }

    private static string SetAndGet(ConfigurationManager cm, string value)
    {
        cm.SetValue("C", "Long", value);
        return cm.GetValue("C", "Long", "");
    }

    [Fact]
    public void CryptedValuesRoundTripThroughRsa()
    {
        string folder = Path.Combine(Path.GetTempPath(), "crm025-" + Guid.NewGuid().ToString("N"));
        var cm = new ConfigurationManager(folder, "crypt.ini");
        cm.SetCryptedValue("S", "Password", "secret");
        // The stored text differs from the plain value; only GetCryptedValue returns it decrypted,
        // and a missing key yields the given default.
        Assert.NotEqual("secret", cm.GetValue("S", "Password", ""));
        Assert.Equal("secret", cm.GetCryptedValue("S", "Password", ""));
        Assert.Equal("none", cm.GetCryptedValue("S", "Missing", "none"));
        Directory.Delete(folder, true);
    }

    [Fact]
    public void TripleDesRoundTripsAndChecksKeyLength()
    {
        var crypter = new TripleDesCrypter("0123456789abcdef01234567");
        string enc = crypter.Encrypt("call me at 555");
        Assert.NotEqual("call me at 555", enc);
        Assert.Equal("call me at 555", crypter.Decrypt(enc));
        // A 24-character key is accepted, while a five-character one throws ArgumentException.
        Assert.Throws<ArgumentException>(() => new TripleDesCrypter("short"));
    }

    [Fact]
    public void TripleDesDecryptsTextLongerThanOneHundredBytes()
    {
        var crypter = new TripleDesCrypter("0123456789abcdef01234567");
        // 14 + 150 + 4 = 168 characters, past the hundred-byte mark the test's name refers to.
        string text = "Contact note: " + new string('n', 150) + " end";
        Assert.Equal(text, crypter.Decrypt(crypter.Encrypt(text)));
    }

    [Fact]
    public void LocalizedStringsComeFromTheStringTables()
    {
        Assert.Equal("Cancel", LocalizedResourceManager.GetString("Microsoft Outlook Integration", "ContactFolderSelectionForm.cancelButton.Text"));
        // The one-argument overload looks a key up without naming a table; an unknown key gives
        // null rather than throwing.
        Assert.Contains("{0}", LocalizedResourceManager.GetString("ConfigurationManager.Error.AccessDenied"));
        Assert.Null(LocalizedResourceManager.GetString("Microsoft Outlook Integration", "No.Such.Key"));
    }

    [Fact]
    public void OutboundCallRequestReachesTheManagerEvent()
    {
        string received = null;
        var done = new ManualResetEvent(false);
        OutboundCallRequestManager.OutboundCallRequestHandler handler = d => { received = d; done.Set(); };
        OutboundCallRequestManager.OnOutboundCallRequest += handler;
        // The handler sits on a static event, so finally removes it even when an assertion fails;
        // the wait covers delivery on another thread.
        try
        {
            new OutboundCallRequestServiceProvider().NotifyOutboundCallRequest("+4930123456");
            Assert.True(done.WaitOne(5000));
            Assert.Equal("+4930123456", received);
        }
        finally { OutboundCallRequestManager.OnOutboundCallRequest -= handler; }
    }
}
