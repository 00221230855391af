/*
 * Declares the controls of a WebGUI settings control and releases its component container on
 * disposal. The class derives from BaseControl and holds references to tab pages, group boxes,
 * radio buttons, combo boxes, text boxes, check boxes, picture boxes and labels, plus fields for
 * an Extension, a list of ExtensionRule values, ExceptionRules, five FwdProfile objects and a
 * dictionary from names to ExtensionRule arrays. None of these fields has an initializer except
 * two booleans, so each reference is null until assigned. The only behavior in the class is the
 * Dispose override.
 */
using System.ComponentModel;
using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Forms;
using SOLLAVEX.Configuration;
using System.Collections.Generic;

namespace WebGuiInterface
{
    public partial class AdvancedFwRules : WebGuiInterface.Base_Controls.BaseControl
    {
        /// <summary>
        /// Holds an IContainer that Dispose releases when disposing is true; no initializer assigns
        /// it, so it starts null and Dispose checks for that before calling into it.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// One TabControl field and six TabPage fields follow; the controls declared after them use
        /// the same name prefixes as the pages, but declaration order alone does not place a
        /// control on a page or in a group box, since in WebGUI, as in Windows Forms, that comes
        /// from adding it to a parent's Controls collection.
        /// </summary>
        private TabControl advFwRulesTabControl;
        private TabPage availableTabPage;
        private TabPage awayTabPage;
        private TabPage custom1TabPage;
        private TabPage custom2TabPage;
        private TabPage outOfficeTabPage;
        private TabPage exceptionsTabPage;
        /// <summary>
        /// Each GroupBox here is declared next to the RadioButtons, ComboBoxes, TextBoxes and
        /// PictureBoxes that share its name prefix; RadioButtons are mutually exclusive only with
        /// siblings in the same parent container, so two sets of options exclude each other only if
        /// they sit in different group boxes.
        /// </summary>
        private GroupBox noAnswerGroupBox;
        private PictureBox ifNotAnswIButton;
        private PictureBox sendToExtIButton;
        private ComboBox extensionsNoAnswComboBox;
        private TextBox noAnswTimeout;
        private Label secThenHlplabel;
        private Label ifHlpLabel;
        private RadioButton disconnectRadioButton;
        private RadioButton toExtensNoAnswRadioButton;
        private RadioButton voiceMaillNoAnswRadioButton;
        private Label availableHlpLabel;
        private GroupBox diffBehavNoAnswGroupBox;
        private PictureBox sendToExtDiffBehavIButton;
        private ComboBox extNoAnswDiffBehavComboBox;
        private RadioButton disconnNoAnswDiffBehavRadioButton;
        private RadioButton toExtNoAnswDiffBehRadioButton;
        private RadioButton toVMNoAnswDiffBehRadioButton;
        private GroupBox phoneBusyGroupBox;
        private PictureBox giveBusyIButton;
        private CheckBox usePhoneCheckBox;
        private ComboBox extensionsPhoneBsyComboBox;
        private RadioButton voiceMailPhoneBsyRadioButton;
        private RadioButton extensionPhoneBsyRadioButton;
        private RadioButton giveBusyRadioButton;
        private Label hlpLabel;
        private GroupBox diffBehavPhBusyGroupBox;
        private GroupBox fwrdInternalCallsGroupBox;
        private PictureBox ExtOrSkypeIButton;
        private PictureBox sendToExtensIButton;
        private CheckBox dontFwrdAwayIntCheckBox;
        private CheckBox boomerangAwayIntCheckBox;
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
        /// These two CheckBoxes and the RadioButton, ComboBox and PictureBox fields after them
        /// repeat the pattern of the groups above under new names, so each set has to be kept apart
        /// from the similar set on another tab.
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
        private ToolTip toolTip1;
        private CheckBox dontFwrOutOffIntCheckBox;
        private CheckBox dontFwrOutOffExtCheckBox;
        private SplitContainer splitContainer1;
        /// <summary>
        /// Fourteen RadioButton fields whose names start with mobile follow, one per rule group;
        /// like the other radio buttons they exclude only siblings that share their parent
        /// container.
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
        /// Three sets of a RadioButton, a TextBox and a PictureBox follow, with the deflect names
        /// keyed to the away, out-of-office and custom prefixes.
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
        /// Eight sets of four controls follow, each a RadioButton, a TextBox, a CheckBox and a
        /// PictureBox, though the order within a set varies; in the last set the CheckBox is
        /// declared after the following set.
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
        /// Five GroupBox and CheckBox pairs follow, one pair for each prefix of the available,
        /// away, out-of-office, custom1 and custom2 tab pages.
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
        /// Holds an Extension that starts null; any member access on it before assignment throws a
        /// NullReferenceException.
        /// </summary>
        Extension _extension;
        /// <summary>
        /// Explicitly initialized to false, the same value a bool field gets by default, so a new
        /// instance always starts with both flags cleared.
        /// </summary>
        bool _newExt = false;
        /// <summary>
        /// Also starts false; like the flag above it is a plain field, with no locking or change
        /// notification attached to it.
        /// </summary>
        bool _loaded = false;
        /// <summary>
        /// Starts null rather than as an empty list, so calling Add or Count on it before
        /// assignment throws instead of acting on an empty collection.
        /// </summary>
        List<ExtensionRule> _avProfileRules;
        /// <summary>
        /// Holds an ExceptionRules object and starts null like the other reference fields.
        /// </summary>
        ExceptionRules _excRules;

        /// <summary>
        /// Maps a string key to an array of ExtensionRule; a default Dictionary with string keys
        /// compares them case-sensitively and ordinally, Add throws on a duplicate key while the
        /// indexer replaces the existing value, and it starts null until assigned.
        /// </summary>
        Dictionary<string, ExtensionRule[]> _profNameToFwRules;
        /// <summary>
        /// Five FwdProfile fields, one per tab prefix (available, away, out-of-office, custom2 and
        /// custom1); each starts null.
        /// </summary>
        FwdProfile _avDummyProf;
        FwdProfile _awayDummyProf;
        FwdProfile _outOffDummyProf;
        FwdProfile _cust2DummyProf;
        FwdProfile _cust1DummyProf;

        /// <summary>
        /// Follows the standard dispose pattern: disposing is true when called through Dispose()
        /// and false when called from a finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {

            // Managed objects are touched only when disposing is true, because during finalization
            // they may already have been finalized; the null check covers an instance whose
            // container was never assigned.
            if (disposing && components != null)
            {
                // Releases the container and, through it, every component that was added to it.
                components.Dispose();
            }
            // Runs last and in every case, so BaseControl releases its own resources whether or
            // not the container existed and whatever value disposing has.
            base.Dispose(disposing);
        }
    }
}
