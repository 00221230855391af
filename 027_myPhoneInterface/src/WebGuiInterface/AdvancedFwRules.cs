/*
 * Holds the controls and working state of a panel that edits call-forwarding rules for one
 * extension, split into tabs for the available, away, out-of-office, two custom and exceptions
 * cases, and releases its component container on disposal. Each case tab repeats the same set of
 * choices (voicemail, another extension, disconnect or busy, mobile, Skype, deflect) under
 * separately named controls, so a change to one case usually has to be mirrored in the matching
 * controls of the others. The rule data sits beside the controls: an `Extension`, a list of
 * `ExtensionRule` objects for the available profile, a name-to-rules map and one `FwdProfile` per
 * case tab.
 */
using System.Collections.Generic;
using Gizmox.WebGUI.Forms;
using System.Drawing;
using myPhoneInterface.Base_Controls;
using SOLLAVEX.Configuration;
using SystemIcons = Gizmox.WebGUI.Common.Icons.SystemIcons;
using SystemImages = Gizmox.WebGUI.Common.Resources.SystemImages;
using myPhoneInterface.Utils;
using myPhoneInterface.Managers;

namespace WebGuiInterface
{
    public partial class AdvancedFwRules : BaseControl
    {
        /// <summary>
        /// Container for designer-created components; it can be null when none were created, which
        /// is why `Dispose` checks it before use.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The only public control field, so code outside this class can reach the tab control
        /// directly, for example to select a tab.
        /// </summary>
        public TabControl advFwRulesTabControl;
        /// <summary>
        /// One tab page per forwarding case; the exceptions page is served by the `ExceptionRules`
        /// field rather than by the rule controls declared below.
        /// </summary>
        private TabPage availableTabPage;
        private TabPage awayTabPage;
        private TabPage custom1TabPage;
        private TabPage custom2TabPage;
        private TabPage outOfficeTabPage;
        private TabPage exceptionsTabPage;
        /// <summary>
        /// No-answer rules for the available tab. In the WinForms-style model these controls
        /// follow, radio buttons that share a parent act as one choice, so each group box here
        /// forms one independent choice.
        /// </summary>
        private GroupBox noAnswerGroupBox;
        private PictureBox ifNotAnswIButton;
        private PictureBox sendToExtIButton;
        private ComboBox extensionsNoAnswComboBox;
        /// <summary>
        /// The no-answer timeout is held as text, so any numeric value has to be parsed from the
        /// string, and empty or non-numeric input is possible.
        /// </summary>
        private TextBox noAnswTimeout;
        private Label secThenHlplabel;
        private Label ifHlpLabel;
        private RadioButton disconnectRadioButton;
        private RadioButton toExtensNoAnswRadioButton;
        private RadioButton voiceMaillNoAnswRadioButton;
        private Label availableHlpLabel;
        /// <summary>
        /// Second no-answer block, for a behaviour that differs from the main one, with its own
        /// extension list and action choice.
        /// </summary>
        private GroupBox diffBehavNoAnswGroupBox;
        private PictureBox sendToExtDiffBehavIButton;
        private ComboBox extNoAnswDiffBehavComboBox;
        private RadioButton disconnNoAnswDiffBehavRadioButton;
        private RadioButton toExtNoAnswDiffBehRadioButton;
        private RadioButton toVMNoAnswDiffBehRadioButton;
        /// <summary>
        /// Phone-busy rules for the available tab; the checkbox and radio buttons inside it are
        /// separate controls, so the checkbox state does not by itself clear the radio choice.
        /// </summary>
        private GroupBox phoneBusyGroupBox;
        private PictureBox giveBusyIButton;
        private CheckBox usePhoneCheckBox;
        private ComboBox extensionsPhoneBsyComboBox;
        private RadioButton voiceMailPhoneBsyRadioButton;
        private RadioButton extensionPhoneBsyRadioButton;
        private RadioButton giveBusyRadioButton;
        private Label hlpLabel;
        private GroupBox diffBehavPhBusyGroupBox;
        /// <summary>
        /// Away-tab blocks follow: one for internal calls and one for external calls, each with
        /// voicemail, extension, free-text extension-or-Skype target and two checkboxes.
        /// </summary>
        private GroupBox fwrdInternalCallsGroupBox;
        private PictureBox ExtOrSkypeIButton;
        private PictureBox sendToExtensIButton;
        private CheckBox dontFwrdAwayIntCheckBox;
        private CheckBox boomerangAwayIntCheckBox;
        /// <summary>
        /// Free-text target next to the extension combo box; unlike the combo box it accepts any
        /// string, including an empty one.
        /// </summary>
        private TextBox extOrSkypeAwayIntTextBox;
        private ComboBox extensionsAwayIntComboBox;
        private RadioButton voiceMailAwayIntRadioButton;
        private RadioButton extensionAwayIntlRadioButton;
        private RadioButton extSkypeAwayIntRadioButton;
        private Label fwrdAllToLabel;
        private GroupBox fwExternalCallsGroupBox;
        private PictureBox pictureBox4;
        private PictureBox pictureBox5;
        private CheckBox dontFwrAwayExtCheckBox;
        private CheckBox boomerangAwayExtCheckBox;
        private TextBox extOrSkypeAwayExtTextBox;
        private ComboBox extensionsAwayExtComboBox;
        private RadioButton voiceMailAwayExtRadioButton;
        private RadioButton extAwayExtRadioButton;
        private RadioButton skypeAwayExtRadioButton;
        private Label label5;
        private Label awayHlpLabel;
        /// <summary>
        /// Out-of-office tab blocks, split into internal and external calls in the same pattern as
        /// the away tab.
        /// </summary>
        private GroupBox fwrdIntOutOffGroupBox;
        private PictureBox skypeOutOffIButton;
        private PictureBox extOutOffIButton;
        private CheckBox boomerangOutOffIntCheckBox;
        private TextBox skypeOutOffTextBox;
        private ComboBox extensionsOutComboBox;
        private RadioButton voiceMailOutOffIntRadioButton;
        private RadioButton extensionsOutOffIntRadioButton;
        private RadioButton skypeOutOffIntRadioButton;
        private Label label9;
        private GroupBox fwrdExtOutOffGroupBox;
        private PictureBox skypeOutOffExternIButton;
        private PictureBox extExternIButton;
        private CheckBox boomerangOutOffExtCheckBox;
        private TextBox extOrSkypeExternalTextBox;
        private ComboBox extOutOffExternalComboBox;
        private RadioButton voiceMailOutOffExtRadioButton;
        private RadioButton extensionsOutOffExtRadioButton;
        private RadioButton skypeOutOffExtRadioButton;
        private Label externalHlpLabel;
        private Label outOfficeHlpLabel;
        /// <summary>
        /// Custom 1 tab blocks, covering no answer and phone busy in the same pattern as the
        /// available tab.
        /// </summary>
        private GroupBox noAnswCust1GroupBox;
        private GroupBox noAnswDiffBehavGroupBox;
        private PictureBox extensionsDiffBehIButton;
        private ComboBox extNoAnswDiffBehcomboBox;
        private RadioButton disconnNoAnswDiffBehRadioButton;
        private RadioButton extNoAnswDiffBehRadioButton;
        private RadioButton voiceMailNoAnswDiffBehRadioButton;
        private PictureBox noAnswIButton;
        private PictureBox extensionsIButton;
        private ComboBox extNoAnswComboBox;
        private TextBox timeoutNoAnswTextBox;
        private Label label12;
        private Label timeoutLabel;
        private RadioButton disconnNoAnswRadioButton;
        private RadioButton extensionsNoAnswRadioButton;
        private RadioButton voiceMailNoAnswRadioButton;
        private Label custom1HlpLabel;
        private GroupBox phBsyCustom1GroupBox;
        private GroupBox phBsyDiffBehavGroupBox;
        private PictureBox extPhBsyButton;
        private CheckBox usePbxPhBsyCheckBox;
        private ComboBox extPhBsyComboBox;
        private RadioButton voiceMailPhBsyRadioButton;
        private RadioButton extensionsPhBsyRadioButton;
        private RadioButton giveBsyPhBsyRadioButton;
        private Label label2;
        private Label custom2HlpLabel;
        /// <summary>
        /// Custom 2 tab blocks, split into external and internal calls in the same pattern as the
        /// away tab.
        /// </summary>
        private GroupBox fwrdExtCust2GroupBox;
        private PictureBox extSkypeExtIButton;
        private PictureBox extensionsExtIButton;
        private CheckBox dontFwrdExtCheckBox;
        private CheckBox boomerangExtCheckBox;
        private TextBox extOrSkypeExtTextBox;
        private ComboBox extensionsExtComboBox;
        private RadioButton voiceMailExtRadioButton;
        private RadioButton extensionsExtRadioButton;
        private RadioButton extOrSkypeExtRadioButton;
        private Label custom2ExternalHlpLlabel;
        private GroupBox fwrdIntCust1GroupBox;
        private PictureBox extSkypeIntIButton;
        private PictureBox extensionsIntIButton;
        private CheckBox dontFwrdIntCheckBox;
        private CheckBox boomerangIntCheckBox;
        private TextBox extOrSkypeIntTextBox;
        private ComboBox extensionsIntComboBox;
        private RadioButton voiceMailIntRadioButton;
        private RadioButton extensionsIntRadioButton;
        private RadioButton extOrSkypeIntRadioButton;
        private Label custom2InternalHlpLabel;
        /// <summary>
        /// Checkboxes that switch on the "different behaviour" blocks, paired with their own action
        /// radio buttons and extension lists.
        /// </summary>
        private CheckBox phBsyDiffBehavCheckBox;
        private CheckBox noAnswDiffBehavCheckBox;
        private RadioButton vmPhBsyDiffBehRadioButton;
        private RadioButton extPhBusyDiffBehRadioButton;
        private RadioButton disconnectPhBsyRadioButton;
        private ComboBox extPhBsyDiffBehComboBox;
        private PictureBox extIButton;
        private RadioButton vmPhBsyCust1RadioButton;
        private RadioButton extPhBsyDiffBehRadioButton;
        private RadioButton disconnPhBsyDiffBehRadioButton;
        private ComboBox extensionsPhBsyDiffBComboBox;
        private PictureBox pictureBox2;
        private CheckBox diffBehavIntPhBsyCheckBox;
        private CheckBox diffBehIntNoAnwCheckBox;
        /// <summary>
        /// Shared tooltip component that any control on the panel can register text with.
        /// </summary>
        private ToolTip toolTip1;
        private CheckBox dontFwrOutOffIntCheckBox;
        private CheckBox dontFwrOutOffExtCheckBox;
        private SplitContainer splitContainer1;
        /// <summary>
        /// Mobile-number options added to each rule block; they are named per tab and per block,
        /// one button for each group they belong to.
        /// </summary>
        private RadioButton mobileNoAnswDiffBehAvRadioButton;
        private RadioButton mobileNoAnswAvRadioButton;
        private RadioButton mobilePhBsyAvRadioButton;
        private RadioButton mobilePhBsyDiffBehAvRadioButton;
        private RadioButton mobileNoAnswCust1RadioButton;
        private RadioButton mobileNoAnswDiffBehCust1IntRadioButton;
        private RadioButton mobilePhBsyCust1radioButton;
        private RadioButton mobilePhBsyCust1DiffBehRadioButton;
        private RadioButton mobileAwayExternalRadioButton;
        private RadioButton mobileAwayInternalRadioButton;
        private RadioButton mobileOutOffIntRadioButton;
        private RadioButton mobileOutOffExtRadioButton;
        private RadioButton mobileCust2ExtRadioButton;
        private RadioButton mobileCust2IntRadioButton;
        /// <summary>
        /// Deflect options with a free-text target, one set each for the away, out-of-office and
        /// custom cases.
        /// </summary>
        private RadioButton deflectAwayRadioButton;
        private TextBox deflAwayTextBox;
        private PictureBox pictureBox1;
        private RadioButton deflOutOffRadioButton;
        private TextBox deflOutOffTextBox;
        private PictureBox pictureBox3;
        private RadioButton deflCustRadioButton;
        private TextBox deflCustTextBox;
        private PictureBox pictureBox6;
        /// <summary>
        /// Skype options for the available and custom 1 blocks; each set has a radio button, a text
        /// target, a checkbox and a picture box.
        /// </summary>
        private RadioButton skypeAvNoAnswRadioButton;
        private TextBox skypeAvNoAnswTextBox;
        private CheckBox skypeAvNoAnswCheckBox;
        private PictureBox avNoAnswPictureBox;
        private CheckBox skypeAvNoAnswDiffCheckBox;
        private PictureBox skypeAvDiffPictureBox;
        private TextBox skypeAvNoAnswDiffTextBox;
        private RadioButton skypeAvNoAnswDiffRadioButton;
        private RadioButton skypeAvPhBsyRadioButton;
        private TextBox skypeAvPhBsyTextBox;
        private PictureBox skypePhBsyPictureBox;
        private CheckBox skypeAvPhBsyCheckBox;
        private CheckBox skypeAvPhBsyDiffCheckBox;
        private PictureBox skypePhBsyDiffPictureBox;
        private TextBox skypeAvPhBsyDiffTextBox;
        private RadioButton skypeAvPhBsyDiffRadioButton;
        private CheckBox skypeCNoAnswCheckBox;
        private PictureBox skypeCNoAnswPictureBox;
        private TextBox skypeCNoAnswTextBox;
        private RadioButton skypeCNoAnswRadioButton;
        private PictureBox skypeCNoAnswDiffPictureBox;
        private TextBox skypeCNoAnswDiffTextBox;
        private RadioButton skypeCNoAnswDiffRadioButton;
        private CheckBox skypeCPhBsyCheckBox;
        private PictureBox skypeCPhBsyPictureBox;
        private TextBox skypeCPhBsyTextBox;
        private RadioButton skypeCPhBsyRadioButton;
        private PictureBox skypeCPhBsyDiffPictureBox;
        private TextBox skypeCPhBsyDiffTextBox;
        private RadioButton skypeCPhBsyDiffRadioButton;
        private CheckBox skypeCPhBsyDiffCheckBox;
        private CheckBox skypeCNoAnswDiffCheckBox;
        /// <summary>
        /// Ring-mobile group and checkbox, one pair for each of the five non-exception tabs.
        /// </summary>
        private GroupBox ringMobileGroupBox;
        private CheckBox ringMobileCheckBox;
        private GroupBox ringMobileAwayGroupBox;
        private CheckBox ringMobileAwayCheckBox;
        private GroupBox ringMobileOutOffGroupBox;
        private CheckBox ringMobileOutOffCheckBox;
        private GroupBox ringMobileCust1GroupBox;
        private CheckBox ringMobileCust1CheckBox;
        private GroupBox ringMobileCust2GroupBox;
        private CheckBox ringMobileCust2CheckBox;

        /// <summary>
        /// Extension whose forwarding rules the panel edits; it is not assigned here, so it stays
        /// null until other code sets it.
        /// </summary>
        private SOLLAVEX.Configuration.Extension _extension;
        /// <summary>
        /// Flag for whether the edited extension is new; it defaults to false.
        /// </summary>
        private bool _newExt;
        /// <summary>
        /// Load-state flag that defaults to false, which lets code tell the initial fill of the
        /// controls apart from later user edits.
        /// </summary>
        private bool _loaded;

        /// <summary>
        /// Rule list for the available profile, kept as a mutable list rather than an array so
        /// rules can be added or removed; it is null until assigned.
        /// </summary>
        private List<SOLLAVEX.Configuration.ExtensionRule> _avProfileRules;


        /// <summary>
        /// State for the exceptions tab, which has no rule controls declared in this class.
        /// </summary>
        ExceptionRules _excRules;


        /// <summary>
        /// Created together with the instance, so it is never null. Its string keys use the default
        /// comparer, which is case-sensitive: "Away" and "away" are two entries. Adding an existing
        /// key with `Add` throws, while the indexer replaces the stored array.
        /// </summary>
        private Dictionary<string, SOLLAVEX.Configuration.ExtensionRule[]> _profNameToFwRules = new Dictionary<string, SOLLAVEX.Configuration.ExtensionRule[]>();
        
        /// <summary>
        /// One profile object per non-exception tab, five in all; none is created here, so each
        /// stays null until assigned.
        /// </summary>
        private SOLLAVEX.Configuration.FwdProfile _avDummyProf;
        private SOLLAVEX.Configuration.FwdProfile _awayDummyProf;
        private SOLLAVEX.Configuration.FwdProfile _outOffDummyProf;
        private SOLLAVEX.Configuration.FwdProfile _cust2DummyProf;
        private SOLLAVEX.Configuration.FwdProfile _cust1DummyProf;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">Is true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // `disposing` is true only on an explicit `Dispose` call. On the finalizer path
            // managed objects must not be touched, and `components` is null when the designer
            // created no components.
            if (disposing && (components != null))
            {
                // Disposing the container also disposes every component registered in it, such as
                // the tooltip when it was added to it.
                components.Dispose();
            }
            // Runs on both paths and whether or not `components` was null, so the base control
            // always releases its own resources.
            base.Dispose(disposing);
        }
    }
}
