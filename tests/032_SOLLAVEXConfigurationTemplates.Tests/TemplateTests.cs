/*
 * Checks how template XML files become provider and gateway template objects, and how a gateway's
 * configuration file is produced from a template. The static constructor points the store at a
 * fresh temporary folder. It then saves a PCMU codec and a ContactHost gateway parameter whose
 * only source-ID value is Host; the provider test's codec and binding lookups resolve against
 * these. Write places a template body under the templates path of that folder, while the sort test
 * passes its own folder straight to GetGatewayTemplates.
 */
using System;
using System.Collections.Generic;
using System.IO;
using SOLLAVEX.Configuration;
using SOLLAVEX.Configuration.Templates;
using Xunit;

namespace SOLLAVEX.Configuration.Templates.Tests
{
    public class TemplateTests
    {
        static readonly string Dir = Path.Combine(Path.GetTempPath(), "tmpl_" + Path.GetRandomFileName());
        static readonly PhoneSystem ps;

        static TemplateTests()
        {
            // The variable is set, and the folder created, before PhoneSystem.Root is first read,
            // so the store path points into this test's own folder.
            Environment.SetEnvironmentVariable("PHONESYSTEM_STORE", Path.Combine(Dir, "PhoneSystem.xml"));
            Directory.CreateDirectory(Dir);
            ps = PhoneSystem.Root;
            new Codec { Name = "G.711 u-law", RFCName = "PCMU" }.Save();
            GatewayParameterValue host = new GatewayParameterValue { Name = "Host" };
            host.Save();
            // Host is the only allowed source-ID value; the inbound and outbound lists are empty
            // arrays rather than null.
            new GatewayParameter { Name = "ContactHost", PossibleValuesAsSourceID = new[] { host }, PossibleValuesAsInbound = new GatewayParameterValue[0], PossibleValuesAsOutbound = new GatewayParameterValue[0] }.Save();
        }

        static void Write(string sub, string file, string body)
        {
            // For example, sub "provider" gives Dir/TemplatesPath/provider, and the body is
            // wrapped in a template root element.
            string folder = Path.Combine(Path.Combine(Dir, Template.TemplatesPath), sub);
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, file), "<template>" + body + "</template>");
        }

        [Fact]
        public void ProviderTemplateGivesValuesStatusesCodecsAndBindings()
        {
            // Names differ in case from the stored ones: rfcname pcmu must match PCMU, while G729
            // has no stored codec and is expected to be dropped. Of the two Source fields, only
            // the one whose value Host exists yields a binding.
            Write("provider", "a.xml", "<name>Trunk A</name><description>D</description><data><device>" +
                "<field name='RegistrarHost'>sip.example.com</field><field name='RegistrarPort' status='readonly'>5070</field>" +
                "<field name='ProxyPort'>5080</field><field name='IsSupportReinvite'>1</field><field name='RequireAuthFor'>3</field>" +
                "<field name='Source' parameter='contacthost'>HOST</field><field name='Source' parameter='ContactHost'>Nothing</field>" +
                "<codecs><codec rfcname='pcmu'/><codec rfcname='G729'/></codecs></device></data>");
            VoipProviderTemplate t = Array.Find(Template.GetVoipProviderTemplates(ps, Dir), x => x.Name == "Trunk A");

            // A plain field such as RegistrarHost gives PreSet; status='readonly' is what sets
            // RegistrarPort apart.
            Assert.Equal("sip.example.com", t.Host);
            Assert.Equal(FieldStatusType.PreSet, t.HostFieldStatus);
            Assert.Equal(5070, t.Port);
            Assert.Equal(FieldStatusType.LockedPreset, t.PortFieldStatus);
            Assert.Equal(FieldStatusType.Fixed, t.PortFieldStatus);
            Assert.Equal((ushort)5080, t.ProxyPort);
            Assert.True(t.SupportReinvite);
            // RequireAuthFor 3 is expected as AuthenticateByDDI, and IsSupportReinvite 1 as true.
            Assert.Equal(RequireRegistrationForType.AuthenticateByDDI, t.RequireRegistrationFor);
            // Not in the template: defaults with the status the wizard skips.
            Assert.Equal(600, t.TimeBetweenReg);
            Assert.Equal(FieldStatusType.NotUsed, t.TimeBetweenRegFieldStatus);
            Assert.Equal("PCMU", Assert.Single(t.Codecs).RFCName);
            GatewayTemplateParameterBinding b = Assert.Single(t.SourceIdentification);
            Assert.Equal("Host", b.Value.Name);
            // TemplateFilename holds only the file name, without the folder.
            Assert.Equal("a.xml", t.TemplateFilename);
        }

        [Fact]
        public void TemplatesOfAFolderAreSortedByNameAndBadFilesLeftOut()
        {
            string folder = Path.Combine(Dir, "gw");
            Directory.CreateDirectory(folder);
            // b.xml holds Zeta and c.xml holds Alpha, so the expected order comes from template
            // names, not file names. d.xml has a non-numeric RequireAuthFor and e.xml is not
            // well-formed XML; neither may appear.
            File.WriteAllText(Path.Combine(folder, "b.xml"), "<template><name>Zeta</name></template>");
            File.WriteAllText(Path.Combine(folder, "c.xml"), "<template><name>Alpha</name></template>");
            File.WriteAllText(Path.Combine(folder, "d.xml"), "<template><data><device><field name='RequireAuthFor'>x</field></device></data></template>");
            File.WriteAllText(Path.Combine(folder, "e.xml"), "<template>");

            GatewayTemplate[] all = Template.GetGatewayTemplates(ps, folder);

            Assert.Equal(new[] { "Alpha", "Zeta" }, Array.ConvertAll(all, x => x.Name));
        }

        [Fact]
        public void GatewayConfigurationIsWrittenFromTheDeviceConfigText()
        {
            // IP and MASK come from the call's arguments, HOST and PORT from the gateway, and PW
            // from the extra dictionary.
            Write("gateway", "fxo.xml", "<name>FXO</name><data><device><deviceconfig filename='fxo.cfg'>ip=%%IP%%/%%MASK%% pbx=%%HOST%%:%%PORT%% pw=%%PW%%</deviceconfig></device></data>");
            Write("gateway", "plain.xml", "<name>Plain</name>");
            Gateway gw = new Gateway { Name = "gw1", Host = "10.0.0.1", Port = 5060, TemplateFilename = "fxo.xml" };
            string gatewayDir = Path.Combine(Path.Combine(Dir, Template.TemplatesPath), "gateway");

            Assert.True(Template.HasConfiguraion(Path.Combine(gatewayDir, "fxo.xml"), gw));
            Assert.False(Template.HasConfiguraion(Path.Combine(gatewayDir, "plain.xml"), gw));
            string file = Template.ProcessConfiguration(Dir, gw, "255.255.255.0", "10.0.0.9", new Dictionary<string, string> { { "%%PW%%", "s3" } });
            Assert.Equal("ip=10.0.0.9/255.255.255.0 pbx=10.0.0.1:5060 pw=s3", File.ReadAllText(file));
            gw.TemplateFilename = "plain.xml";
            // A template without a deviceconfig element writes nothing and yields an empty string.
            Assert.Equal("", Template.ProcessConfiguration(Dir, gw, "255.255.255.0", "10.0.0.9"));
        }
    }
}
