/*
 * Drives the IVR web pages through HTTP requests against one running copy of the site that the
 * whole class shares, and checks the VoiceXML each page answers. It also checks files the pages
 * write under the site's install folder and what they refuse to write. Since the Site fixture is
 * created once per class, files one test creates stay in place for the others. Form builds the
 * multipart fields for the POST pages. Wav is the byte payload uploaded as the recording and
 * compared back after saving.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using VBMutils;
using Xunit;

namespace dalvaTra.Tests
{
    /// <summary>The IVR engine's requests to the site (sample store: extensions 100 Smith and 101 Doe, queue 800,
    /// IVR 700, special menu 999, prompt set "en").</summary>
    public class IvrPagesTests : IClassFixture<Site>
    {
        readonly Site site;
        /// <summary>
        /// Only a header-like byte string; the save pages are checked to store it byte for byte,
        /// not to parse it.
        /// </summary>
        static readonly byte[] Wav = Encoding.ASCII.GetBytes("RIFF....WAVE");

        public IvrPagesTests(Site site) { this.site = site; }

        /// <summary>
        /// Takes alternating key and value strings; a repeated key keeps its last value, and an odd
        /// count throws when kv[i + 1] is read.
        /// </summary>
        static Dictionary<string, string> Form(params string[] kv)
        {
            var d = new Dictionary<string, string>();
            for (int i = 0; i < kv.Length; i += 2) d[kv[i]] = kv[i + 1];
            return d;
        }

        [Fact]
        public void CallEntryGivesMenuAndCallerTypes()
        {
            // From extension 100 to queue 800 gives the queue menu with an extension caller type
            // and that extension's PIN and playback settings.
            string ext = site.Get("Default.aspx?IVRHandlerFROM=100&IVRHandlerTO=800&IVRHandlerMENU=800");
            Assert.Contains("<var name=\"ivr_menu_type\" expr=\"'queue_menu'\" />", ext);
            Assert.Contains("<var name=\"from_type\" expr=\"'ext'\" />", ext);
            Assert.Contains("<var name=\"ext_pin\" expr=\"'askPinOnly'\" />", ext);   // VMPINREQUIRED=1
            Assert.Contains("<var name=\"ext_playdt\" expr=\"'2'\" />", ext);

            string ivr = site.Get("Default.aspx?IVRHandlerFROM=700&IVRHandlerTO=700&IVRHandlerMENU=700");
            Assert.Contains("<var name=\"ivr_menu_type\" expr=\"'dr_menu'\" />", ivr);
            Assert.Contains("<var name=\"from_type\" expr=\"'ivr'\" />", ivr);

            // A number that is not in the store's DNs is treated as an outside line, and then no
            // PIN mode is set.
            string line = site.Get("Default.aspx?IVRHandlerFROM=5551234&IVRHandlerTO=999&IVRHandlerMENU=999");
            Assert.Contains("<var name=\"ivr_menu_type\" expr=\"'vmail_menu'\" />", line);
            Assert.Contains("<var name=\"from_type\" expr=\"'line'\" />", line);
            Assert.Contains("<var name=\"ext_pin\" expr=\"''\" />", line);
            // root.vxml takes the operator and SIP port of the store
            Assert.Contains("<var name=\"rtOperator\" expr=\"'100'\" />", File.ReadAllText(Path.Combine(site.Dir, "site/root.vxml")));
        }

        [Fact]
        public void EndCallWithoutSubjectGivesEmptyPrompt()
        {
            string end = site.Get("Default.aspx?IVRHandlerFROM=100&IVRHandlerTO=100&IVRHandlerMENU=EndCall");
            Assert.Contains("<var name=\"ivr_menu_type\" expr=\"'end_call'\" />", end);
            Assert.Contains("<var name=\"ec_prompt\" expr=\"'EMPTY'\" />", end);
        }

        [Fact]
        public void ReceptionistMenuGivesKeyGrammarAndActions()
        {
            string dr = site.Get("DR.aspx?dr=700");
            // Keys 1, 2, 3, 8 and 9 are the menu's actions, and any three digits dial an extension
            // directly.
            Assert.Contains("<grammar>1|2|3|8|9|[0-9]{3}</grammar>", dr);
            Assert.Contains("<prompt timeout=\"5s\">", dr);
            // Key 2 forwards to the queue DN, and another key sends the caller to 101's voicemail
            // instead of ringing it.
            Assert.Contains("<block name=\"Action_2\">\n      <assign name=\"dn_fwd\" expr=\"800\" />\n      <goto nextitem=\"transfToDN\" />", dr);
            Assert.Contains("<assign name=\"dn_fwd\" expr=\"101\" />\n      <goto nextitem=\"transfToVM\" />", dr);
            Assert.Contains("<block name=\"Action_8\">\n      <submit next=\"#frmCBN\" />", dr);
            Assert.Contains("<block name=\"Action_9\">\n      <goto nextitem=\"blkExit\" />", dr);
        }

        [Fact]
        public void QueueMenuGivesAnnouncementsMusicAndForward()
        {
            string q = site.Get("QueueMenu.aspx?qdn=800");
            Assert.Contains("<var name=\"iterations\" expr=\"3\" />", q);   // 90 s in 30 s steps
            Assert.Contains("<prompt timeout=\"30s\" />", q);
            // The caller hears the queue's hold music while waiting; when the wait runs out the
            // call goes to 100's voicemail.
            Assert.Contains("<var name=\"q_music\" expr=\"'onhold.wav'\" />", q);
            Assert.Contains("<var name=\"transf_dn\" expr=\"'100'\" />", q);
            Assert.Contains("<var name=\"transf_param\" expr=\"'vmail'\" />", q);
        }

        [Fact]
        public void CallByNameAsksDigitsThenFindsExtension()
        {
            // The first request, with no input, asks for three digits, or # to leave.
            Assert.Contains("<grammar>#|[0-9]{3}</grammar>", site.Get("cbn.aspx"));
            string dir = Path.Combine(site.Dir, "install/Data/Ivr/Voicemail/Data/100");
            Directory.CreateDirectory(dir);
            // Extension 100 needs a recorded name in its voicemail data folder before the lookup
            // is made.
            File.WriteAllBytes(Path.Combine(dir, "Self_id_prompt.wav"), Wav);

            // 764 are the keypad digits for "Smi", so only Smith matches and the single-match form
            // forwards to 100. 222 ("ABC") matches no name and leads to the no-match form.
            string smith = site.Get("cbn.aspx?input=764");
            Assert.Contains("<goto next=\"#frmSingle\" />", smith);
            Assert.Contains("<var name=\"dn_fwd\" expr=\"100\" />", smith);
            Assert.Contains("<goto next=\"#frmNone\" />\n    </block>", site.Get("cbn.aspx?input=222"));
        }

        [Fact]
        public void GetPromptAnswersPathOfPrompt()
        {
            // The prompt id is lowercased into a file of the active prompt set "en". EMPTY maps to
            // empty.wav at the prompts root instead. The lowercase page name shows the page lookup
            // ignores case.
            Assert.Equal("x-path:" + Path.Combine("install/Data/Ivr/Prompts", "Sets", "en", "msgsvd.wav"), site.Get("GetPrompt.aspx?id=MSGSVD"));
            Assert.Equal("x-path:" + Path.Combine("install/Data/Ivr/Prompts", "empty.wav"), site.Get("getprompt.aspx?id=EMPTY"));
        }

        [Fact]
        public void SaveVmailStoresMessageForVoicemailStore()
        {
            // The saved message must then be readable through the voicemail library as a valid,
            // unheard message in 101's mailbox, keeping caller number, name and duration.
            string answer = site.Get("SaveVmail.aspx", Form("CallerNum", "5551234", "CallerName", "Bob", "msg_duration", "3000", "VMBox", "101"), Wav);
            Assert.Contains("GetPrompt.aspx?id=MSGSVD", answer);

            var list = new List<VoiceMailInfo>();
            Assert.True(new VoiceMailsMgr(Path.Combine(site.Dir, "install/Data/Ivr/Voicemail/Extensions")).Scan("101", list, true));
            VoiceMailInfo vm = list.Single();
            Assert.True(vm.IsValid && vm.IsWavPresent && !vm.IsHeard);
            Assert.Equal("5551234", vm.CallerId);
            Assert.Equal("Bob", vm.CallerName);
            Assert.Equal(3000u, vm.Duration);

            // A mailbox value that climbs out of the Extensions folder is refused, and the answer
            // points to the failure prompt.
            answer = site.Get("SaveVmail.aspx", Form("CallerNum", "5551234", "VMBox", "../../x"), Wav);
            Assert.Contains("GetPrompt.aspx?id=MSGSAVFAIL", answer);
        }

        [Fact]
        public void SaveRecordingStoresUnderVoicemailFolderOnly()
        {
            string vm = Path.Combine(site.Dir, "install/Data/Ivr/Voicemail");
            // The folder is taken relative to the Voicemail folder; a successful save answers with
            // no log element.
            Assert.DoesNotContain("<log>", site.Get("SaveRecording.aspx", Form("fname", "greeting.wav", "folder", "Data/101"), Wav));
            Assert.Equal(Wav, File.ReadAllBytes(Path.Combine(vm, "Data/101/greeting.wav")));

            // A folder that climbs above Voicemail is refused, and nothing is created outside the
            // install tree.
            Assert.Contains("<log>Invalid folder</log>", site.Get("SaveRecording.aspx", Form("fname", "x.wav", "folder", "../../../out"), Wav));
            Assert.False(Directory.Exists(Path.Combine(site.Dir, "out")));
        }

        [Fact]
        public void SaveAudioStoresVoicemailPath()
        {
            // A file path starting with /Ivr is placed under install/Data.
            string answer = site.Get("SaveAudio.aspx", Form("ext", "101", "file", "/Ivr/Voicemail/Data/101/name.wav"), Wav);
            Assert.Contains("<var name=\"saved\" expr=\"1\" />", answer);
            Assert.Equal(Wav, File.ReadAllBytes(Path.Combine(site.Dir, "install/Data/Ivr/Voicemail/Data/101/name.wav")));
            // a POST without the recording answers the VXML with saved=0
            Assert.Contains("<var name=\"saved\" expr=\"0\" />", site.Get("SaveAudio.aspx", Form("ext", "101", "file", "/Ivr/Voicemail/Data/101/none.wav")));
        }

        [Fact]
        public void SaveAudioWithoutExtensionStoresUnderDataFolder()
        {
            string path = Path.Combine(site.Dir, "install/Data/Ivr/Prompts/custom/hello.wav");
            // With an empty ext the file path is used as given, here an absolute path inside the
            // site folder.
            Assert.Contains("<var name=\"saved\" expr=\"1\" />", site.Get("SaveAudio.aspx", Form("ext", "", "file", path), Wav));
            Assert.Equal(Wav, File.ReadAllBytes(path));
        }

        [Fact]
        public void PbxApiStopsAtLicenceCheck()
        {
            // Both calls fail at the licence check before any store update, which the unchanged
            // store.xml below confirms.
            Assert.Equal("MakeCall failed. No License file found.", site.Get("pbx_api.aspx?func=make_call&from=100&to=101&pin=1234"));
            Assert.Equal("UpdateExt failed. No License file found.", site.Get("pbx_api.aspx?func=upd_ext&extnum=100&pwd=admin&disable=1"));
            Assert.DoesNotContain("ActiveConnection", File.ReadAllText(Path.Combine(site.Dir, "store.xml")));
            Assert.Equal("Function dial is not supported", site.Get("pbx_api.aspx?func=dial"));
        }

        [Fact]
        public void VxmlFileIsServedUncached()
        {
            // A static .vxml file is served as it is on disk, with Cache-Control no-store so the
            // IVR engine re-fetches it.
            var res = site.Send("QueueMenu.vxml");
            Assert.Equal(File.ReadAllText(Path.Combine(site.Dir, "site/QueueMenu.vxml")), res.Content.ReadAsStringAsync().Result);
            Assert.True(res.Headers.CacheControl.NoStore);
        }
    }
}
