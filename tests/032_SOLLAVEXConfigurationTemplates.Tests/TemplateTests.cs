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
            Environment.SetEnvironmentVariable("PHONESYSTEM_STORE", Path.Combine(Dir, "PhoneSystem.xml"));
            Directory.CreateDirectory(Dir);
            ps = PhoneSystem.Root;
            new Codec { Name = "G.711 u-law", RFCName = "PCMU" }.Save();
            GatewayParameterValue host = new GatewayParameterValue { Name = "Host" };
            host.Save();
            new GatewayParameter { Name = "ContactHost", PossibleValuesAsSourceID = new[] { host }, PossibleValuesAsInbound = new GatewayParameterValue[0], PossibleValuesAsOutbound = new GatewayParameterValue[0] }.Save();
        }

        static void Write(string sub, string file, string body)
        {
            string folder = Path.Combine(Path.Combine(Dir, Template.TemplatesPath), sub);
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, file), "<template>" + body + "</template>");
        }

        [Fact]
        public void ProviderTemplateGivesValuesStatusesCodecsAndBindings()
        {
            Write("provider", "a.xml", "<name>Trunk A</name><description>D</description><data><device>" +
                "<field name='RegistrarHost'>sip.example.com</field><field name='RegistrarPort' status='readonly'>5070</field>" +
                "<field name='ProxyPort'>5080</field><field name='IsSupportReinvite'>1</field><field name='RequireAuthFor'>3</field>" +
                "<field name='Source' parameter='contacthost'>HOST</field><field name='Source' parameter='ContactHost'>Nothing</field>" +
                "<codecs><codec rfcname='pcmu'/><codec rfcname='G729'/></codecs></device></data>");
            VoipProviderTemplate t = Array.Find(Template.GetVoipProviderTemplates(ps, Dir), x => x.Name == "Trunk A");

            Assert.Equal("sip.example.com", t.Host);
            Assert.Equal(FieldStatusType.PreSet, t.HostFieldStatus);
            Assert.Equal(5070, t.Port);
            Assert.Equal(FieldStatusType.LockedPreset, t.PortFieldStatus);
            Assert.Equal(FieldStatusType.Fixed, t.PortFieldStatus);
            Assert.Equal((ushort)5080, t.ProxyPort);
            Assert.True(t.SupportReinvite);
            Assert.Equal(RequireRegistrationForType.AuthenticateByDDI, t.RequireRegistrationFor);
            // Not in the template: defaults with the status the wizard skips.
            Assert.Equal(600, t.TimeBetweenReg);
            Assert.Equal(FieldStatusType.NotUsed, t.TimeBetweenRegFieldStatus);
            Assert.Equal("PCMU", Assert.Single(t.Codecs).RFCName);
            GatewayTemplateParameterBinding b = Assert.Single(t.SourceIdentification);
            Assert.Equal("Host", b.Value.Name);
            Assert.Equal("a.xml", t.TemplateFilename);
        }

        [Fact]
        public void TemplatesOfAFolderAreSortedByNameAndBadFilesLeftOut()
        {
            string folder = Path.Combine(Dir, "gw");
            Directory.CreateDirectory(folder);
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
            Write("gateway", "fxo.xml", "<name>FXO</name><data><device><deviceconfig filename='fxo.cfg'>ip=%%IP%%/%%MASK%% pbx=%%HOST%%:%%PORT%% pw=%%PW%%</deviceconfig></device></data>");
            Write("gateway", "plain.xml", "<name>Plain</name>");
            Gateway gw = new Gateway { Name = "gw1", Host = "10.0.0.1", Port = 5060, TemplateFilename = "fxo.xml" };
            string gatewayDir = Path.Combine(Path.Combine(Dir, Template.TemplatesPath), "gateway");

            Assert.True(Template.HasConfiguraion(Path.Combine(gatewayDir, "fxo.xml"), gw));
            Assert.False(Template.HasConfiguraion(Path.Combine(gatewayDir, "plain.xml"), gw));
            string file = Template.ProcessConfiguration(Dir, gw, "255.255.255.0", "10.0.0.9", new Dictionary<string, string> { { "%%PW%%", "s3" } });
            Assert.Equal("ip=10.0.0.9/255.255.255.0 pbx=10.0.0.1:5060 pw=s3", File.ReadAllText(file));
            gw.TemplateFilename = "plain.xml";
            Assert.Equal("", Template.ProcessConfiguration(Dir, gw, "255.255.255.0", "10.0.0.9"));
        }

        [Fact]
        public void PhoneDeviceKeysAndCodecsAreSavedAndReadBackFromTheTemplatesChoices()
        {
            Write("phones", "p1.xml", "<name>Desk 1</name><codecs><priority no='1'><codec name='G.711u' rfcname='PCMU'/><codec name='G.722' rfcname='G722'/></priority></codecs>" +
                "<languages><language name='English'><variable name='lang'>en</variable></language></languages>");
            PhoneTemplate t = Array.Find(Template.GetPhoneTemplates(ps, Dir), x => x.Name == "Desk 1");
            Assert.Equal("G722", t.CodecPrToCodecs["1"][1].RFCName);
            Assert.Equal("en", Assert.Single(t.LangNameToVars["English"]).Value);

            SOLLAVEX.Configuration.Extension ext = ps.GetTenants()[0].CreateExtension();
            ext.Number = "7" + new Random().Next(100, 999);
            PhoneDevice.LocalPhoneDevice dev = PhoneDevice.LocalPhoneDevice.GetPhoneDevice(ext);
            dev.BLFS["1"] = new PhoneDevice.BLF { Type = PhoneDevice.BLFType.SpeedDial, BLFValue = "101" };
            dev.Codecs["1"] = t.CodecPrToCodecs["1"][1];
            dev.Save(ext, "001122334455");
            PhoneDevice.LocalPhoneDevice.DeleteFile("none.xml", -1);

            PhoneDevice.LocalPhoneDevice back = PhoneDevice.LocalPhoneDevice.GetPhoneDevice(ext);
            Assert.Equal(PhoneDevice.BLFType.SpeedDial, back.BLFS["1"].Type);
            Assert.Equal("101", back.BLFS["1"].BLFValue);
            Assert.Equal("G722", back.Codecs["1"].RFCName);
            PhoneDevice.LocalPhoneDevice.DeleteFile(back.FileName, ext.GetHashCode());
            Assert.Empty(PhoneDevice.LocalPhoneDevice.GetPhoneDevice(ext).BLFS);
        }
    }
}
