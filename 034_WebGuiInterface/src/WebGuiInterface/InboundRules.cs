/*
 * Edits inbound routing rules for one tenant: a list of called numbers or a caller pattern, the
 * external lines they apply to, and where calls go in office hours and outside them. Loading fills
 * the destination combos from the tenant's extensions, groups, queues, IVRs and fax devices. It
 * then builds a gateway and line tree, and when editing it reads the first checked line's rule
 * pair back into the controls. On OK or Apply, SaveSettings validates the numbers and destinations
 * and hands them to SaveDid. SaveDid either creates fresh rule pairs per number and line or
 * rewrites the existing pairs in place. The radio handlers keep _destOffHours and _destOutOffHours
 * in step with the choices, and those fields plus _hoursRangeList are the state shared by loading,
 * validation and saving.
 */
using System;
using SOLLAVEX.Configuration;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Gizmox.WebGUI.Forms;
using Gizmox.WebGUI.Common;
using System.Drawing;
using WebGuiInterface.Base_Controls;
using Queue = SOLLAVEX.Configuration.Queue;

namespace WebGuiInterface
{
    /// <summary>
    /// A user control. The owner passes a tenant index and either a map from each external line to
    /// its existing rule pairs (edit) or null (create). OK and Cancel both navigate back to the
    /// inbound rule list.
    /// </summary>
    public class InboundRules : Base_Controls.BaseControl
    {
        #region Private members

        // Controls
        private GroupBox didInfoGroupBox;
        private Label label25;
        private Button cancelButton;
        private Button okButton;
        private Label didLabel;
        private Button applyButton;
        private PictureBox phonePictureBox;
        private GroupBox outOffHoursGroupBox;
        private RadioButton extNoOutOffRadioButton;
        private TextBox extNoOutOffTextBox;
        private RadioButton ivrOutOffRadioButton;
        private ComboBox ivrOutOffComboBox;
        private ComboBox voiceMOutOffComboBox;
        private RadioButton voiceMailOutOffRadioButton;
        private RadioButton ringGqOutOffRadioButton;
        private ComboBox rngGrqOutOffComboBox;
        private ComboBox extOutOffComboBox;
        private RadioButton extOutOffRadioButton;
        private RadioButton endCallOutOffRadioButton;
        private Label label7;
        private GroupBox offHoursGroupBox;
        private RadioButton endCallOffRadioButton;
        private RadioButton extOffRadioButton;
        private ComboBox extOffComboBox;
        private ComboBox ringGrqOffComboBox;
        private RadioButton ringGQOffRadioButton;
        private RadioButton voiceMOffRadioButton;
        private ComboBox voiceMOffComboBox;
        private ComboBox ivrOffComboBox;
        private RadioButton ivrOffRadioButton;
        private TextBox extNoOffTextBox;
        private RadioButton extNoOffRadioButton;
        private Label label5;
        /// <summary>
        /// When checked, a single all-hours rule is saved per number and line instead of an office
        /// and out-of-office pair; see SetHoursType and SaveDid.
        /// </summary>
        private CheckBox sameAsOffCheckBox;
        private Panel buttonsPanel;
        private TextBox didTextBox;
        private Label portLabel;
        private ComboBox routeToFaxOffComboBox;
        private RadioButton sendFaxOffRadioButton;
        private RadioButton sendFaxOutOffRadioButton;
        private ComboBox routeToFaxOutOffComboBox;
        private PictureBox PortIButton;
        private PictureBox DIDIButton;
        private PictureBox ExtensionIButton;
        private PictureBox QueueIButton;
        private PictureBox IVRIButton;
        private PictureBox VoiceMailIButton;
        private PictureBox ForwardIButton;
        private PictureBox EmailExtIButton;
        private PictureBox Forward2IButton;
        private PictureBox VoiceMail2IButton;
        private PictureBox IVR2IButton;
        private PictureBox Queue2IButton;
        private PictureBox Extension2IButton;
        private PictureBox Email2IButton;
        private ToolTip toolTip1;
        private Label label1;
        private Label label3;
        private PictureBox pictureBox1;
        private TextBox didNameTextBox;
        private Label didNameLabel;
        private Button specificHoursButton;
        private GroupBox maskGroupBox;
        private Label maskHlpLabel;
        private GroupBox portsGroupBox;
        private Label portsHlpLabel;
        /// <summary>
        /// Switches the rule pair from office hours to the custom ranges held in _hoursRangeList.
        /// It is forced off and disabled while sameAsOffCheckBox is checked.
        /// </summary>
        private CheckBox setHoursCheckBox;
        private System.ComponentModel.IContainer components;


        /// <summary>
        /// Two levels: gateway nodes, each holding its external line nodes. Every node's Tag is a
        /// NodeTag wrapping the Gateway or ExternalLine, and only the line level is read back by
        /// GetCheckedLines.
        /// </summary>
        private TreeView gwPortsTree;
        /// <summary>
        /// Index into the tenant array of PhoneSystem.Root. It is also handed to the
        /// InboundRuleView shown after OK or Cancel.
        /// </summary>
        private int _tenantIndex;
        /// <summary>
        /// Designer X position of buttonsPanel, kept so sameAsOffCheckBox_CheckedChanged can move
        /// the panel vertically without shifting it sideways.
        /// </summary>
        private int _btnPanelXPos;
        // The designer checks "connect to extension" in both groups before it wires their events.
        private DestinationType _destOffHours = DestinationType.Extension;
        /// <summary>
        /// Destination kind for the out-of-office rule. It is set by outOffHours_CheckedChanged and
        /// LoadRuleData, and ValidateAndGetDest replaces it with _destOffHours when the same-as box
        /// is checked. ValidateAndGetDest also promotes Extension to AutoAttendantExtension for
        /// extensions with deflect support.
        /// </summary>
        private DestinationType _destOutOffHours = DestinationType.Extension;
        /// <summary>
        /// True when the constructor got no rule map. It decides between the add and edit paths in
        /// LoadInboundRules, the page title in OnLoad, and the final rewrite of unchecked lines in
        /// SaveDid.
        /// </summary>
        private bool _createNew;
        /// <summary>
        /// False when the edited rules carry differing numbers. In that case the number box and
        /// tree are locked, the box shows a per-number line summary, and SaveDid updates the
        /// existing rules in place instead of recreating them.
        /// </summary>
        private bool _sameDidNos;
        /// <summary>
        /// The constructor sets this to true, so LoadInboundRules takes the edit branch whenever a
        /// rule map was given.
        /// </summary>
        private bool _allowBulkEdit;
        private PictureBox didMaskIButton;
        private Label ruleTypeLabel;
        private ComboBox inbRuleTypeComboBox;
        /// <summary>
        /// Rule pairs being edited, keyed by external line. Each pair's OffRule receives the
        /// office, all-hours or specific-hours type, and OutOfOffRule is the optional out-of-office
        /// rule.
        /// </summary>
        private Dictionary<DN, List<ExternalLineRulesPair>> _extLineRulesDict;
        /// <summary>
        /// Covers every line in the tree and holds that line's routing rules whose number is not
        /// one being edited. Saved rule arrays are rebuilt from these, so other numbers on a line
        /// survive. In create mode SaveDid fills it with each checked line's full rule list
        /// instead.
        /// </summary>
        private Dictionary<DN, List<ExternalLineRule>> _oldExtLineRuleDict;//This is used in bulk edit  
        /// <summary>
        /// Custom hour ranges. A trailing null entry means the ranges exclude holidays:
        /// LoadRuleData adds it, and SetHoursType and ValidateData test for it.
        /// </summary>
        private List<HourRangeLocal> _hoursRangeList;
        /// <summary>
        /// The latest hours dialog. specificHoursButton_Click disposes the previous one before
        /// opening another.
        /// </summary>
        private SetUpSpecificHours _setHrsDlg;
        /// <summary>
        /// Set by SaveSettings from the rule type combo before the save runs. CreateDid and
        /// SaveEditedDidRules copy it onto newly created rules.
        /// </summary>
        private RuleCondition _ruleCondition;
        /// <summary>
        /// Hours types chosen by SetHoursType at the start of every save, then assigned to the
        /// office and out-of-office rules.
        /// </summary>
        private RuleHours _offHoursRule;
        private RuleHours _outOffHoursRule;
        /// <summary>
        /// Always the inbound-and-outbound call type, fetched in SaveDid and copied onto new rules.
        /// </summary>
        private RuleCallType _ruleCallType;

        /// <summary>
        /// Label prefixes for the fax combos. Plain fax devices get defaultFaxExt. The fax device
        /// matching the fax-over-email gateway parameter, and every extension entry, get
        /// emailOfExt.
        /// </summary>
        private string defaultFaxExt = Language.GetTranslation("inbndrle.grp1.faxdevice");
        private string emailOfExt = Language.GetTranslation("inbndrle.grp1.emailofext");
        
        #endregion

        #region Constructors
        
        /// <summary>
        /// sameDidName false locks the name box. sameDidNos false locks the number box and the line
        /// tree, because SaveEditedDidRules keeps each rule's own number and lines. All data is
        /// loaded here, before OnLoad runs.
        /// </summary>
        public InboundRules(int tenantIndex, Dictionary<DN, List<ExternalLineRulesPair>> extLineRulesDict,
             bool sameDidName, bool sameDidNos)
        {
            _tenantIndex = tenantIndex;
            _extLineRulesDict = extLineRulesDict;
            _sameDidNos = sameDidNos;
            _allowBulkEdit = true;
            _hoursRangeList = new List<HourRangeLocal>();

            //Init controls
            InitRule();

            // With differing names the box is locked, yet saving still writes its text, the first
            // rule's name, to every edited rule.
            if (!sameDidName)
            {
                didNameTextBox.ReadOnly = true;
            }
            if (!sameDidNos)
            {
                didTextBox.ReadOnly = true;
                gwPortsTree.Enabled = false;
            }
        }
        
        #endregion

        #region Init Data

        /// <summary>
        /// The designer controls must exist before LoadInboundRules fills them. _btnPanelXPos is
        /// read from the designer layout before anything moves the panel.
        /// </summary>
        private void InitRule()
        {
            InitializeComponent();
            this.Tag = toolTip1;
            _createNew = false;

            _btnPanelXPos = buttonsPanel.Location.X;

            //Fill data
            LoadInboundRules();
        }

        /// <summary>
        /// Fills every control, then takes the add or edit path. In edit mode it gathers the
        /// distinct numbers from the OffRule of every pair and sets the rule type from the first
        /// such rule. It then checks the matching lines in the tree and writes the numbers into the
        /// box. Any failure is shown in a message box, and the page stays open with whatever was
        /// filled so far.
        /// </summary>
        private void LoadInboundRules()
        {
            // Session["selectAll"] is cleared while loading and set to 0 in the finally block, on
            // success or failure alike.
            Session["selectAll"] = null;
            try{
                PhoneSystem ps = PhoneSystem.Root;
                Tenant tenant = ps.GetTenants()[_tenantIndex];
                // Item 0 is the number-mask type and item 1 the caller-ID type. ValidateData,
                // SaveSettings and the edit branch below rely on these indexes.
                inbRuleTypeComboBox.Items.Add(Language.GetTranslation("inbndrle.grp1.didnummask"));
                // The free version still lists the caller-ID type but labels it unavailable and
                // widens the drop-down. ValidateData rejects choosing it.
                if (Utilities.IsFreeVersion)
                {
                    inbRuleTypeComboBox.DropDownWidth = 300;
                    inbRuleTypeComboBox.Items.Add(string.Format("{0} - {1}", Language.GetTranslation("inbndrle.grp1.callerimask"), Language.GetTranslation("notavilablefreevers")));
                }
                else
                {
                    inbRuleTypeComboBox.Items.Add(Language.GetTranslation("inbndrle.grp1.callerimask"));
                }

                if (!_createNew)
                {
                    _createNew = _extLineRulesDict == null;
                }

                // Order matters. The combos must be filled before SetComboDefValues picks
                // defaults, and the tree images added before AddNodesToTree assigns image indexes
                // 0 to 2.
                LoadComboItems(tenant, ps);
                SetComboDefValues();
                DisableFaxExts();
                PopulateTree(ps);

                IList tenExtLines = tenant.GetExternalLines();

                // New rule: no line is checked and the mask type is selected. The operator
                // extension may already have been selected by LoadComboItems.
                if (_createNew)
                {
                    AddNodesToTree(ps, null, false);
                    inbRuleTypeComboBox.SelectedIndex = 0;
                }
                else if (_allowBulkEdit)
                {
                    List<string> DIDList = new List<string>();
                    bool firstLine = false;
                    // Keyed with IEqDNComparer, like every line dictionary in this class.
                    _oldExtLineRuleDict = new Dictionary<DN, List<ExternalLineRule>>(new IEqDNComparer()); ;
                    foreach (var entry in _extLineRulesDict)
                    {
                        foreach (ExternalLineRulesPair pair in entry.Value)
                        {
                            // Pairs without an OffRule are skipped, and a number shared by several
                            // lines is listed once. Example: lines A and B both routing 100, with
                            // A also routing 200, give the list 100 and 200.
                            if (pair.OffRule != null && !DIDList.Contains(pair.OffRule.Data))
                            {
                                DIDList.Add(pair.OffRule.Data);

                                // Only the first collected rule sets the type combo: a
                                // called-number prefix condition gives index 0, any other
                                // condition gives 1. Later rules do not change it.
                                if (!firstLine)
                                {
                                    if (pair.OffRule.Conditions.Condition.Type == RuleConditionType.CalledDnPrefix)
                                    {
                                        inbRuleTypeComboBox.SelectedIndex = 0;
                                    }
                                    else
                                    {
                                        inbRuleTypeComboBox.SelectedIndex = 1;
                                    }
                                    firstLine = true;
                                }
                            }
                        }
                    }

                    // AddNodesToTree needs the number list to split each line's rules into edited
                    // and kept ones. It also loads the first checked line's rule pair into the
                    // form.
                    AddNodesToTree(ps, DIDList, true);
                    LoadDidNumbers(DIDList);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(Language.GetTranslation("An exception occurred ") + GetType().Name + " Error: " + ex.Message, Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Session["selectAll"] = 0;
            }
        }

        /// <summary>
        /// Fills the destination combos. The fax combos get the sorted fax devices first, then
        /// every extension labelled with emailOfExt. The extension, voicemail and fax lists
        /// otherwise follow tenant order. The extension combos also receive special menus and one
        /// gateway conference place, and the group combos hold ring groups followed by queues.
        /// </summary>
        private void LoadComboItems(Tenant tenant, PhoneSystem ps)
        {
            Parameter param = ps.GetParameterByName(ParameterDefinitions.FaxOverEmailGateway.Name);
            FaxExtension[] faxExtensions = tenant.GetFaxExtensions();

            List<GenericComboItem> compFaxList = new List<GenericComboItem>();
            foreach (FaxExtension fax in faxExtensions)
            {
                // A fax device whose number equals the fax-over-email gateway parameter value is
                // labelled with emailOfExt. Without that parameter, all devices get defaultFaxExt.
                if (param != null && param.Value.Equals(fax.Number))
                {
                    compFaxList.Add(new GenericComboItem(emailOfExt + " " + fax.Number, fax));
                }
                else
                {
                    compFaxList.Add(new GenericComboItem(defaultFaxExt + " " + fax.Number, fax));
                }
            }

            compFaxList.Sort(new Comparison<GenericComboItem>(Utilities.CompareComboItems<GenericComboItem>));
            routeToFaxOffComboBox.Items.AddRange(compFaxList.ToArray());
            routeToFaxOutOffComboBox.Items.AddRange(compFaxList.ToArray());
            Extension[] extensions = tenant.GetExtensions();
            string details;
            string detailsEMail;
            // Used only in create mode, to preselect the operator extension.
            string operatorExtNumber = Utilities.GetOperatorExtension();
            foreach (Extension ex in extensions)
            {
                details = ex.Number + " " + ex.FirstName + " " + ex.LastName;
                detailsEMail = emailOfExt + " " + ex.Number + " " + ex.FirstName + " " + ex.LastName;
                extOffComboBox.Items.Add(new GenericComboItem(details, ex));
                extOutOffComboBox.Items.Add(new GenericComboItem(details, ex));
                voiceMOutOffComboBox.Items.Add(new GenericComboItem(details, ex));
                voiceMOffComboBox.Items.Add(new GenericComboItem(details, ex));                    
                routeToFaxOffComboBox.Items.Add(new GenericComboItem(detailsEMail, ex));
                routeToFaxOutOffComboBox.Items.Add(new GenericComboItem(detailsEMail, ex));
                

                // In create mode, the first extension whose number matches the operator number is
                // selected in both extension combos. Count - 1 points at that extension because it
                // was just added. SetComboDefValues later keeps this choice, since the combo
                // already has a selection.
                if (_createNew && extOffComboBox.SelectedItem == null && operatorExtNumber.Equals(ex.Number))
                {
                    _destOffHours = DestinationType.Extension;
                    _destOutOffHours = DestinationType.Extension;
                    extOffComboBox.SelectedIndex = extOffComboBox.Items.Count - 1;
                    extOutOffComboBox.SelectedIndex = extOutOffComboBox.Items.Count - 1;
                }
            }
            SpecialMenu[] specialMenus = tenant.GetSpecialMenus();
            foreach (SpecialMenu sp in specialMenus)
            {
                extOffComboBox.Items.Add(new GenericComboItem(sp.Number, sp));
                extOutOffComboBox.Items.Add(new GenericComboItem(sp.Number, sp));

            }

            //Add feature phones(Conference Place) in the "Ring Extension" combo
            ConferencePlaceExtension[] confExt = tenant.GetConferencePlaceExtensions();
            // Only the first conference place flagged as a gateway is offered, because of the
            // break.
            foreach(ConferencePlaceExtension cp in confExt)
            {
                if (cp.IsGateway)
                {
                    extOffComboBox.Items.Add(new GenericComboItem(cp.Number,cp));
                    extOutOffComboBox.Items.Add(new GenericComboItem(cp.Number,cp));
                    break;
                }
            }

            // Ring groups and queues share one combo per group. ValidateAndGetDest handles both
            // under the shared RingGroup and Queue case.
            RingGroup[] ringGroup = tenant.GetRingGroups();
            foreach (RingGroup rng in ringGroup)
            {
                details = rng.Number + " " + rng.Name;
                rngGrqOutOffComboBox.Items.Add(new GenericComboItem(details, rng));
                ringGrqOffComboBox.Items.Add(new GenericComboItem(details, rng));
            }

            Queue[] queue = tenant.GetQueues();
            foreach (Queue q in queue)
            {
                details = q.Number + " " + q.Name;
                rngGrqOutOffComboBox.Items.Add(new GenericComboItem(details, q));
                ringGrqOffComboBox.Items.Add(new GenericComboItem(details, q));
            }

            IVR[] miscs = tenant.GetIVRs();
            foreach (IVR misc in miscs)
            {
                details = misc.Number + " " + misc.Name;
                ivrOffComboBox.Items.Add(new GenericComboItem(details, misc));
                ivrOutOffComboBox.Items.Add(new GenericComboItem(details, misc));
            }
        }

        /// <summary>
        /// Pairs each combo with its radio button through the combo's Tag. ComboBox_Click casts
        /// that Tag, so this must run before the user can click a combo.
        /// </summary>
        private void SetComboDefValues()
        {
            SetComboDefValue(extOffComboBox, extOffRadioButton);
            SetComboDefValue(ringGrqOffComboBox, ringGQOffRadioButton);
            SetComboDefValue(ivrOffComboBox, ivrOffRadioButton);
            SetComboDefValue(voiceMOffComboBox, voiceMOffRadioButton);
            SetComboDefValue(extOutOffComboBox, extOutOffRadioButton);
            SetComboDefValue(rngGrqOutOffComboBox, ringGqOutOffRadioButton);
            SetComboDefValue(ivrOutOffComboBox, this.ivrOutOffRadioButton);
            SetComboDefValue(voiceMOutOffComboBox, voiceMailOutOffRadioButton);
            SetComboDefValue(routeToFaxOffComboBox, sendFaxOffRadioButton);
            SetComboDefValue(routeToFaxOutOffComboBox, sendFaxOutOffRadioButton);
        }

        /// <summary>
        /// In the free version the fax option is disabled in both groups.
        /// </summary>
        private void DisableFaxExts()
        {
            if (Utilities.IsFreeVersion)
            {
                Utilities.DisableControl(sendFaxOffRadioButton, true);
                Utilities.DisableControl(routeToFaxOffComboBox, true);
                Utilities.DisableControl(sendFaxOutOffRadioButton, true);
                Utilities.DisableControl(routeToFaxOutOffComboBox, true);
            }
        }

        /// <summary>
        /// Adds the images in a fixed order, matching the indexes set in AddNodesToTree: 0 for
        /// external lines, 1 for gateways, 2 for VoIP providers.
        /// </summary>
        private void PopulateTree(PhoneSystem ps)
        {
            gwPortsTree.ImageList.Images.Add(Utilities.ImgDict["BRIVOLIA.png"]);
            gwPortsTree.ImageList.Images.Add(Utilities.ImgDict["VOIP_Gateway-16x16.png"]);
            gwPortsTree.ImageList.Images.Add(Utilities.ImgDict["VOIP_Provider-16x16.png"]);
        }

        /// <summary>
        /// Builds one node per gateway, skipping the three virtual gateway types, with one child
        /// per external line. In edit mode a line is checked when it is a key of _extLineRulesDict.
        /// For every line, checked or not, _oldExtLineRuleDict keeps the rules whose number is not
        /// in didList. The first checked line's first pair is loaded into the form.
        /// </summary>
        private void AddNodesToTree(PhoneSystem ps, List<string> didList, bool editMode)
        {            
            try
            {
                Gateway[] gates = ps.GetGateways();
                TreeNode gwNode, extLineNode;
                bool checkAll;

                // Ensures LoadRuleData runs for the first checked line only.
                bool firstCheck = false;
                bool gwCheck;
                foreach (Gateway gw in gates)
                {
                   
                    if (gw.Type != GatewayType.VIRTUALGW && gw.Type != GatewayType.FXOVIRTUALGW && gw.Type != GatewayType.PISDNVIRTUALGW)
                    {                        
                        // checkAll starts true for each gateway, so a gateway is checked when all
                        // its lines are, which includes a gateway with no lines.
                        checkAll = true;
                        gwCheck = false;
                        gwNode = new TreeNode();
                        gwNode.Tag = new NodeTag(NodeType.Gateway, gw);
                        gwNode.Text = gw.Name;

                        if (gw is VoipProvider)
                        {
                            gwNode.ImageIndex = 2;
                        }
                        else
                        {
                            gwNode.ImageIndex = 1;
                        }
                        
                        foreach (ExternalLine line in gw.GetExternalLines())
                        {
                            extLineNode = new TreeNode();
                            extLineNode.Tag = new NodeTag(NodeType.ExternalLine, line);
                            extLineNode.Text = line.Number + (line.ExternalNumber != string.Empty ? string.Format("[{0}]", line.ExternalNumber) : "");
                            extLineNode.ImageIndex = 0;

                            if (editMode)
                            {
                                if (_extLineRulesDict.ContainsKey(line))
                                {
                                    extLineNode.Checked = true;
                                    gwCheck = true;
                                    if (!firstCheck)
                                    {
                                        firstCheck = true;
                                        LoadRuleData(_extLineRulesDict[line][0].OffRule,
                                            _extLineRulesDict[line][0].OutOfOffRule);
                                    }
                                }

                                // Every line gets an entry here, so in edit mode SaveDid later
                                // rewrites all tree lines, not only the checked ones.
                                _oldExtLineRuleDict[line] = new List<ExternalLineRule>();
                                foreach (ExternalLineRule rule in line.RoutingRules)
                                {
                                    // didList holds the numbers being edited. Rules for those
                                    // numbers are left out here and rebuilt at save time.
                                    if (!didList.Contains(rule.Data))
                                    {
                                        _oldExtLineRuleDict[line].Add(rule);
                                    }                                    
                                }
                            }

                            if (!extLineNode.Checked)
                                checkAll = false;

                            gwNode.Nodes.Add(extLineNode);
                        }

                        if (checkAll)
                        {                            
                            gwNode.Checked = true;
                        }

                        // A partly checked gateway is expanded so its checked lines are visible.
                        // Fully checked or unchecked gateways are collapsed.
                        if (gwCheck && !gwNode.Checked)
                        {
                            gwNode.Expand();
                        }
                        else
                        {
                            gwNode.Collapse();
                        }

                        gwPortsTree.Nodes.Add(gwNode);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // The AfterCheck handler is attached only after the nodes are built, so the
                // Checked values set above do not cascade. The finally block attaches it even when
                // building failed.
                gwPortsTree.AfterCheck += new TreeViewEventHandler(TreeNode_AfterCheck);
            }
        }

        private void LoadDidNumbers(List<string> didList)
        {
            if (!_sameDidNos)
            {
                string allTxt = Language.GetTranslation("inbndrle.grp1.alltxt");

                StringBuilder strBuilder = new StringBuilder();
                StringBuilder innerLoop = new StringBuilder();
                bool didCheck;
                bool extAll;
                foreach (string did in didList)
                {
                    extAll = true;
                    strBuilder.AppendFormat("{0}[", did);
                    // The line list is emptied for each number. Remove returns the same builder.
                    innerLoop = innerLoop.Remove(0, innerLoop.Length);
                    foreach (var entry in _extLineRulesDict)
                    {
                        didCheck = false;
                        foreach (ExternalLineRulesPair pair in entry.Value)
                        {
                            // The match trims both sides, while the number list itself was built
                            // from untrimmed Data.
                            if (pair.OffRule != null && pair.OffRule.Data.Trim() == did.Trim())
                            {
                                didCheck = true;
                                break;
                            }
                        }

                        if (extAll && !didCheck)
                        {
                            extAll = false;
                        }

                        if (didCheck)
                        {
                            innerLoop.AppendFormat("{0}, ", entry.Key.Number);
                        }
                    }

                    if (extAll)
                    {
                        strBuilder.AppendFormat("{0}], ", allTxt);
                    }
                    else
                    {
                        // The trailing ", " is cut from the line list here, and later from the
                        // whole text.
                        strBuilder = strBuilder.AppendFormat("{0}], ", innerLoop.Remove(innerLoop.Length - 2, 2).ToString());
                    }
                }

                didTextBox.Text = strBuilder.Remove(strBuilder.Length - 2, 2).ToString();
            }
            else
            {
                didTextBox.Text = String.Join(", ", didList.ToArray());
            }
        }

        /// <summary>
        /// Shows one rule pair: name, office destination, hours mode and out-of-office destination.
        /// Checking a radio here can also raise the group's CheckedChanged handler, which rewrites
        /// the matching destination field from a radio Tag.
        /// </summary>
        private void LoadRuleData(ExternalLineRule lineRuleOff, ExternalLineRule lineRuleOutOff)
        {
            try
            {
                didNameTextBox.Text = lineRuleOff.RuleName;

                // Extension and auto-attendant extension share one radio and combo. Ring group and
                // queue share another.
                _destOffHours = lineRuleOff.Forward.To;
                switch (_destOffHours)
                {
                    case DestinationType.EmuServiceNoAction:
                        endCallOffRadioButton.Checked = true;
                        break;
                    case DestinationType.Extension:
                    case DestinationType.AutoAttendantExtension:
                        extOffRadioButton.Checked = true;
                        SetComboIndex(extOffComboBox, lineRuleOff);
                        break;
                    case DestinationType.RingGroup:
                    case DestinationType.Queue:
                        ringGQOffRadioButton.Checked = true;
                        SetComboIndex(ringGrqOffComboBox, lineRuleOff);
                        break;
                    case DestinationType.IVR:
                        ivrOffRadioButton.Checked = true;
                        SetComboIndex(ivrOffComboBox, lineRuleOff);
                        break;
                    case DestinationType.Voicemail:
                        voiceMOffRadioButton.Checked = true;
                        SetComboIndex(voiceMOffComboBox, lineRuleOff);
                        break;
                    case DestinationType.ExternalNumber:
                        extNoOffRadioButton.Checked = true;
                        extNoOffTextBox.Text = lineRuleOff.Forward.External;
                        break;
                    case DestinationType.FaxToEmailForwarding:
                        sendFaxOffRadioButton.Checked = true;
                        SetComboIndex(routeToFaxOffComboBox, lineRuleOff);
                        break;
                }

                // An all-hours office rule means no separate out-of-office rule is in use. The
                // office rule is reused for the second group, so the same-as test below compares
                // the rule with itself.
                if (lineRuleOff.Conditions.Hours.Type == RuleHoursType.AllHours)
                {
                    lineRuleOutOff = lineRuleOff;
                }
                else if (lineRuleOff.Conditions.Hours.Type != RuleHoursType.OfficeHours)
                {
                    // Any type other than office hours here is a specific-hours type. Its ranges
                    // are loaded, and for the excluding-holidays type a trailing null marks that
                    // variant.
                    setHoursCheckBox.Checked = true;
                    _hoursRangeList = Utilities.GetHoursRangeLocal(lineRuleOff.HoursRanges);
                    if (lineRuleOff.Conditions.Hours.Type == RuleHoursType.SpecificHoursExcludingHolidays)
                    {
                        _hoursRangeList.Add(null);
                    }
                }

                // lineRuleOutOff is null when the pair has no out-of-office rule and the office
                // rule is not all-hours. The second group then keeps its defaults.
                if (lineRuleOutOff != null)
                {
                    _destOutOffHours = lineRuleOutOff.Forward.To;
                    switch (_destOutOffHours)
                    {
                        case DestinationType.EmuServiceNoAction:
                            endCallOutOffRadioButton.Checked = true;
                            break;
                        case DestinationType.Extension:
                        case DestinationType.AutoAttendantExtension:
                            extOutOffRadioButton.Checked = true;
                            SetComboIndex(extOutOffComboBox, lineRuleOutOff);
                            break;
                        case DestinationType.RingGroup:
                        case DestinationType.Queue:
                            ringGqOutOffRadioButton.Checked = true;
                            SetComboIndex(rngGrqOutOffComboBox, lineRuleOutOff);
                            break;
                        case DestinationType.IVR:
                            ivrOutOffRadioButton.Checked = true;
                            SetComboIndex(ivrOutOffComboBox, lineRuleOutOff);
                            break;
                        case DestinationType.Voicemail:
                            voiceMailOutOffRadioButton.Checked = true;
                            SetComboIndex(voiceMOutOffComboBox, lineRuleOutOff);
                            break;
                        case DestinationType.ExternalNumber:
                            extNoOutOffRadioButton.Checked = true;
                            extNoOutOffTextBox.Text = lineRuleOutOff.Forward.External;
                            break;
                        case DestinationType.FaxToEmailForwarding:
                            sendFaxOutOffRadioButton.Checked = true;
                            SetComboIndex(routeToFaxOutOffComboBox, lineRuleOutOff);
                            break;
                    }
                }

                // Checked only when both rules have the same destination kind and the same target.
                // That means both end the call, both forward to equal external number text, or
                // both point to the same internal destination by ==.
                sameAsOffCheckBox.Checked = (_destOffHours == _destOutOffHours) &&
                                            ((_destOffHours == DestinationType.EmuServiceNoAction) ||
                                             ((_destOffHours == DestinationType.ExternalNumber &&
                                              lineRuleOff.Forward.External.ToString().
                                                  Equals(lineRuleOutOff.Forward.External.ToString())) ||
                                             ((_destOffHours != DestinationType.EmuServiceNoAction) &&
                                              (_destOffHours != DestinationType.ExternalNumber) &&
                                              lineRuleOff.Forward.Internal == lineRuleOutOff.Forward.Internal)));

                // Called directly because assigning a value Checked already has may not raise the
                // event. It lays out the panels and, when checked, clears and disables
                // setHoursCheckBox. The next call then syncs the hours button with the final
                // checkbox state.
                sameAsOffCheckBox_CheckedChanged(sameAsOffCheckBox, EventArgs.Empty);
                setHoursCheckBox_CheckedChanged(null, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region Event handlers

        /// <summary>
        /// Checking or unchecking a gateway applies the same state to all its lines. Changing one
        /// line does not touch its gateway.
        /// </summary>
        private void TreeNode_AfterCheck(object sender, TreeViewEventArgs e)
        {
            CheckTreeNodes((TreeNode)e.Node, e.Node.Checked);
        }

        /// <summary>
        /// Each child assignment raises AfterCheck again. The recursion ends at the line level
        /// because line nodes have no children.
        /// </summary>
        private void CheckTreeNodes(TreeNode parentNode, Boolean checkNode)
        {
            foreach (TreeNode childNode in parentNode.Nodes)
            {
                childNode.Checked = checkNode;

                if (childNode.Nodes.Count > 0)
                {
                    CheckTreeNodes(childNode, checkNode);
                }
            }
        }

        /// <summary>
        /// Expects to sit five parents below the MainForm. The header reads add or edit according
        /// to _createNew.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            MainForm mainForm = Parent.Parent.Parent.Parent.Parent as MainForm;
            if (_createNew)
                mainForm.MainTitleLabel.Text = Language.GetTranslation("did.toolbar.adddid");
            else
                mainForm.MainTitleLabel.Text = Language.GetTranslation("did.toolbar.editdid");
        }

        /// <summary>
        /// Copies the raising radio's Tag, a DestinationType, into _destOutOffHours. This happens
        /// whether the radio was just checked or just unchecked.
        /// </summary>
        private void outOffHours_CheckedChanged(object sender, EventArgs e)
        {
            if (sender is RadioButton)
                _destOutOffHours = (DestinationType)((RadioButton)sender).Tag;
        }

        /// <summary>
        /// Same as outOffHours_CheckedChanged, for the office group and _destOffHours.
        /// </summary>
        private void offHours_CheckedChanged(object sender, EventArgs e)
        {
            if (sender is RadioButton)
                _destOffHours = (DestinationType)((RadioButton)sender).Tag;
        }

        /// <summary>
        /// Selects the first item whose value is the rule's internal destination. A rule with no
        /// internal destination, or one missing from the list, leaves the current selection.
        /// </summary>
        private void SetComboIndex(ComboBox combo, ExternalLineRule extLineRule)
        {
            foreach (object item in combo.Items)
            {
                if (extLineRule.Forward.Internal != null && ((GenericComboItem)item).value as DN == extLineRule.Forward.Internal)
                {
                    combo.SelectedItem = item;
                    break;
                }
            }
        }

        /// <summary>
        /// Leaves the page only when SaveSettings returns true. If Utilities.ChangeTreeSel does not
        /// move the navigation tree to the number list, the parent panel gets a new InboundRuleView
        /// instead.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {

            if (SaveSettings())
            {
                if (!Utilities.ChangeTreeSel(this, NodeType.DdiNumber))
                {
                    ItemsView.InboundRuleView inboundRuleView = new ItemsView.InboundRuleView(_tenantIndex);
                    Utilities.ControlToPanel(this.Parent as Panel, inboundRuleView);
                }
            }
        }

        /// <summary>
        /// Same navigation as OK, without saving.
        /// </summary>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            if (!Utilities.ChangeTreeSel(this, NodeType.DdiNumber))
            {
                ItemsView.InboundRuleView inboundRuleView = new ItemsView.InboundRuleView(_tenantIndex);
                Utilities.ControlToPanel(this.Parent as Panel, inboundRuleView);
            }
        }

        /// <summary>
        /// Saves and stays on the page. SaveSettings already shows any error itself.
        /// </summary>
        private void applyButton_Click(object sender, EventArgs e)
        {
            SaveSettings();
        }

        #endregion        
               
        #region Saving stuff

        /// <summary>
        /// Collects the checked lines and runs ValidateData, which also builds the new number list.
        /// It then runs ValidateAndGetDest and passes the office target, the out-of-office target
        /// and the number list to SaveDid through AsyncOp. It returns false on a validation failure
        /// or exception, and true otherwise.
        /// </summary>
        private bool SaveSettings()
        {
            try
            {
                PhoneSystem ps = PhoneSystem.Root;
                object destOff = null;
                object destOutOff = null;
                List<string> newDidList = new List<string>();
                Dictionary<DN, ExternalLine> checkedLinesDict = GetCheckedLines();

                if (!ValidateData(newDidList, checkedLinesDict))
                {
                    return false;
                }

                if (!ValidateAndGetDest(ref destOff, ref destOutOff))
                {
                    return false;
                }

                // SaveDid reads these three entries by position, so the order must match.
                ArrayList list = new ArrayList();
                list.Add(destOff);
                list.Add(destOutOff);                
                list.Add(newDidList);
                // Set before AsyncOp because CreateDid and SaveEditedDidRules read it. Index 0
                // gives a called-number prefix condition and index 1 a caller-ID pattern.
                _ruleCondition = ps.GetRuleConditionByType(inbRuleTypeComboBox.SelectedIndex == 0 ?
                    RuleConditionType.CalledDnPrefix : RuleConditionType.CallerIdPattern);
                AsyncOp(list, SaveDid, Language.GetTranslation("saving"), false, false);
            }
            catch (Exception ex)
            {
                MessageBox.Show(Language.GetTranslation("An exception occurred ") + GetType().Name + " Error: " + ex.Message, Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Checks run in order and stop at the first failure, marking the control with
        /// Utilities.SetError and showing a message. The order is: caller-ID type in the free
        /// version, no checked line, specific hours with no range, then the number text if
        /// editable. For a mask every entry is expanded into newDidList and checked for duplicates
        /// and the system limit. For a caller-ID pattern the whole text is one entry, and a
        /// read-only box leaves newDidList empty.
        /// </summary>
        private bool ValidateData(List<string> newDidList, Dictionary<DN, ExternalLine> checkedLinesDict)
        {
            if (Utilities.IsFreeVersion && inbRuleTypeComboBox.SelectedIndex == 1)
            {
                Utilities.SetError(inbRuleTypeComboBox, ruleTypeLabel);
                MessageBox.Show(Language.GetTranslation("inbndrle.free.error"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            Utilities.ClearError(inbRuleTypeComboBox, ruleTypeLabel);

            if (checkedLinesDict.Count == 0)
            {
                Utilities.SetError(gwPortsTree, portLabel);
                MessageBox.Show(Language.GetTranslation("inboundrules.portsUnck"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            Utilities.ClearError(gwPortsTree, portLabel);

            if (setHoursCheckBox.Enabled && setHoursCheckBox.Checked)
            {
                // A list holding only the null holiday marker counts as having no ranges.
                if (_hoursRangeList.Count == 0 || (_hoursRangeList.Count == 1 && _hoursRangeList[_hoursRangeList.Count - 1] == null))
                {
                    Utilities.SetError(setHoursCheckBox, specificHoursButton);
                    MessageBox.Show(Language.GetTranslation("inboundrules.offhrserr"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            Utilities.ClearError(setHoursCheckBox, specificHoursButton);

            if (!didTextBox.ReadOnly)
            {
                int availableDids = 0;
                if (didTextBox.Text == string.Empty)
                {
                    Utilities.SetError(didTextBox, didLabel);
                    MessageBox.Show(Language.GetTranslation("didnotvalid"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                else if (didTextBox.BorderColor == Color.Red)
                {
                    // A red border left by an earlier failure is cleared once the text is not
                    // empty.
                    Utilities.ClearError(didTextBox, didLabel);
                }

                // Gathers the numbers already routed on the checked lines, so new numbers can be
                // tested against them.
                List<string> allDidList = new List<string>();

                ExternalLine[] linesArray = new ExternalLine[checkedLinesDict.Values.Count];
                int i = 0;
                foreach (ExternalLine line in checkedLinesDict.Values)
                {
                    linesArray[i++] = line;
                    List<Pair<ExternalLineRule, ExternalLineRule>> ruleList = null;

                    // Edit mode: only rules for other numbers with a number or caller-ID condition
                    // count. A number seen again on another line raises availableDids, which is
                    // added to the total further down.
                    if (_oldExtLineRuleDict != null && _oldExtLineRuleDict.ContainsKey(line))
                    {
                        foreach (var rule in _oldExtLineRuleDict[line])
                        {
                            if (rule.Conditions.Condition.Type == RuleConditionType.CalledDnPrefix ||
                                rule.Conditions.Condition.Type == RuleConditionType.CallerIdPattern)
                            {
                                if (!allDidList.Contains(rule.Data))
                                {
                                    allDidList.Add(rule.Data);
                                }
                                else
                                {
                                    availableDids++;
                                }
                            }
                        }
                        continue;
                    }
                    else if (ruleList == null)
                    {
                        // For lines without an edit-mode entry, GetInboundRules pairs give one
                        // number each: the first rule's if present and not yet listed, otherwise
                        // the second rule's.
                        ruleList = Utilities.GetInboundRules(line);
                    }

                    foreach (Pair<ExternalLineRule, ExternalLineRule> pair in ruleList)
                    {
                        if (pair.First != null && !allDidList.Contains(pair.First.Data))
                        {
                            allDidList.Add(pair.First.Data);
                        }
                        else if (pair.Second != null && !allDidList.Contains(pair.Second.Data))
                        {
                            allDidList.Add(pair.Second.Data);
                        }
                    }
                }

                if (inbRuleTypeComboBox.SelectedIndex == 0)
                {                    
                    int maxDidsPerSystem = Utilities.MaxDidsPerSystem;
                    // Semicolons act as separators like commas. Example: "100; 200-202" gives the
                    // entries "100" and "200-202" after trimming.
                    string[] dids = didTextBox.Text.Replace(";", ",").Split(new[] { ',' });
                    foreach (string did in dids)
                    {
                        string tmpstr = did.Trim();

                        if (tmpstr.Contains("-"))
                        {
                            // A range has the form start-end, and only the first two parts of the
                            // split are read.
                            string[] sirDid = tmpstr.Split('-');
                            if (sirDid.Length > 1)
                            {
                                sirDid[0] = sirDid[0].Trim();
                                sirDid[1] = sirDid[1].Trim();

                                // Both ends must agree on a leading asterisk and on a trailing
                                // asterisk. Example: "*100-*105" passes and "*100-105" fails.
                                if (sirDid[0].StartsWith("*") != sirDid[1].StartsWith("*") ||
                                    sirDid[0].EndsWith("*") != sirDid[1].EndsWith("*"))
                                {
                                    Utilities.SetError(didTextBox, didLabel);
                                    MessageBox.Show(Language.GetTranslation("didnotvalid"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    return false;
                                }

                                // The asterisk position is taken from the start value, stripped
                                // before the numeric checks, and put back on each generated
                                // number.
                                bool hasAst = sirDid[0].Contains("*");
                                bool astAtStart = sirDid[0].StartsWith("*");
                                sirDid[0] = sirDid[0].Replace("*", string.Empty).Trim();
                                sirDid[1] = sirDid[1].Replace("*", string.Empty).Trim();

                                long from = Utilities.StringToLong(sirDid[0]);

                                if (!isNumberValid(sirDid[0]))
                                {
                                    return false;
                                }
                                if (!isNumberValid(sirDid[1]))
                                {
                                    return false;
                                }

                                // Generated numbers are zero-padded to the start value's length,
                                // keeping leading zeros. Example: "0100-0102" gives 0100, 0101 and
                                // 0102.
                                int zerosNo = sirDid[0].Length;
                                int numDids;
                                // A shorter end value is read as the trailing digits of the start.
                                // Example: for "5551200-210" the last three digits, 200, are
                                // compared with 210, so numDids is 10. Otherwise the full values
                                // are subtracted.
                                if (sirDid[0].Length >= sirDid[1].Length)
                                {
                                    numDids = (int)(Utilities.StringToLong(sirDid[1]) -
                                                    Utilities.StringToLong(sirDid[0].Substring(sirDid[0].Length - sirDid[1].Length, sirDid[1].Length)));
                                }
                                else
                                {
                                    numDids = (int)(Utilities.StringToLong(sirDid[1]) - Utilities.StringToLong(sirDid[0]));
                                }

                                // numDids is the difference between the ends, so the loop below
                                // adds numDids + 1 numbers. A reversed range gives a negative
                                // value and is rejected.
                                if (numDids > maxDidsPerSystem)
                                {
                                    Utilities.SetError(didTextBox, didLabel);
                                    MessageBox.Show(Language.GetTranslation("didoverflow").Replace("%%maxDidNo%%", maxDidsPerSystem.ToString()), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    return false;
                                }
                                if (numDids < 0)
                                {
                                    Utilities.SetError(didTextBox, didLabel);
                                    MessageBox.Show(Language.GetTranslation("didrangenotvalid"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    return false;
                                }
                                
                                // add dids to list
                                for (int diddif = 0; diddif <= numDids; diddif++)
                                {
                                    // Each number is start plus offset, padded and re-marked.
                                    // Example: "*100-*102" yields *100, *101 and *102, each tested
                                    // by InvalidDid against allDidList first.
                                    string tmpDid = (from + diddif).ToString();
                                    tmpDid = tmpDid.PadLeft(zerosNo, '0');
                                    tmpDid = hasAst ? astAtStart ? string.Format("*{0}", tmpDid) : string.Format("{0}*", tmpDid) : tmpDid;
                                    if (InvalidDid(tmpDid, allDidList))
                                    {
                                        return false;
                                    }
                                    allDidList.Add(tmpDid);
                                    newDidList.Add(tmpDid);
                                }
                                continue;
                            }

                            MessageBox.Show(Language.GetTranslation("Invalid did"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }

                        // normal DID without from-to one
                        if (InvalidDid(tmpstr, allDidList))
                        {
                            return false;
                        }
                        // Adding the entry to allDidList as well means a repeat later in the same
                        // text counts as a duplicate.
                        allDidList.Add(tmpstr);
                        newDidList.Add(tmpstr);
                    }

                    //check if the total no. of dids / lines is ok
                    availableDids += newDidList.Count * linesArray.Length;
                    // The total counted against the limit is the existing count for the checked
                    // lines plus every new number times the line count. Example: 3 numbers
                    // on 2 lines with 10 existing gives 10 + 6.
                    if (Utilities.GetDidCount(linesArray) + availableDids > maxDidsPerSystem)
                    {
                        Utilities.SetError(didTextBox, didLabel);
                        MessageBox.Show(Language.GetTranslation("didoverflow").Replace("%%maxDidNo%%", maxDidsPerSystem.ToString()), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
                else
                {
                    // Caller-ID type: the trimmed text is taken whole, commas included, as a
                    // single pattern.
                    newDidList.Add(didTextBox.Text.Trim());
                }
            }

            return true;
        }

        /// <summary>
        /// Clears old error marks on all twelve destination controls, then reads the chosen target
        /// for each group: a DN from the matching combo, or the external number text. End-call sets
        /// no target and leaves it null. When the same-as box is checked, the out-of-office kind
        /// and target are copied from the office ones.
        /// </summary>
        private bool ValidateAndGetDest(ref object destOff, ref object destOutOff)
        {
            Utilities.ClearError(extOffComboBox, extOffRadioButton);
            Utilities.ClearError(ringGrqOffComboBox, ringGQOffRadioButton);
            Utilities.ClearError(ivrOffComboBox, ivrOffRadioButton);
            Utilities.ClearError(voiceMOffComboBox, voiceMOffRadioButton);
            Utilities.ClearError(routeToFaxOffComboBox, sendFaxOffRadioButton);
            Utilities.ClearError(extNoOffTextBox, extNoOffRadioButton);

            Utilities.ClearError(extOutOffComboBox, extOutOffRadioButton);
            Utilities.ClearError(rngGrqOutOffComboBox, ringGqOutOffRadioButton);
            Utilities.ClearError(ivrOutOffComboBox, ivrOutOffRadioButton);
            Utilities.ClearError(voiceMOutOffComboBox, voiceMailOutOffRadioButton);
            Utilities.ClearError(routeToFaxOutOffComboBox, sendFaxOutOffRadioButton);
            Utilities.ClearError(extNoOutOffTextBox, extNoOutOffRadioButton);

            switch (_destOffHours)
            {
                case DestinationType.Extension:
                case DestinationType.AutoAttendantExtension:
                    if (extOffComboBox.SelectedItem == null)
                    {
                        MessageBox.Show(Language.GetTranslation("ringgr.createext"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        Utilities.SetError(extOffComboBox, extOffRadioButton);
                        return false;
                    }
                    DN tmpExt = (((GenericComboItem)extOffComboBox.SelectedItem).value as DN);
                    // An extension with deflect support is saved with the auto-attendant extension
                    // kind, which also changes the shared destination field.
                    if (_destOffHours != DestinationType.AutoAttendantExtension && Utilities.HasDeflectSupport(tmpExt as Extension))
                    {
                        _destOffHours = DestinationType.AutoAttendantExtension;
                    }
                    destOff = tmpExt;
                    break;
                case DestinationType.RingGroup:
                case DestinationType.Queue:
                    if (ringGrqOffComboBox.SelectedItem == null)
                    {
                        MessageBox.Show(Language.GetTranslation("ringgr.ringgrqueue"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        Utilities.SetError(ringGrqOffComboBox, ringGQOffRadioButton);
                        return false;
                    }
                    destOff = (((GenericComboItem)ringGrqOffComboBox.SelectedItem).value as DN);
                    break;
                case DestinationType.IVR:
                    if (ivrOffComboBox.SelectedItem == null)
                    {
                        MessageBox.Show(Language.GetTranslation("ringgr.ivr"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        Utilities.SetError(ivrOffComboBox, ivrOffRadioButton);
                        return false;
                    }
                    destOff = (((GenericComboItem)ivrOffComboBox.SelectedItem).value as DN);
                    break;
                case DestinationType.Voicemail:
                    if (voiceMOffComboBox.SelectedItem == null)
                    {
                        MessageBox.Show(Language.GetTranslation("ringgr.createext"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        Utilities.SetError(voiceMOffComboBox, voiceMOffRadioButton);
                        return false;
                    }
                    destOff = (((GenericComboItem)voiceMOffComboBox.SelectedItem).value as DN);
                    break;
                case DestinationType.ExternalNumber:
                    if (extNoOffTextBox.Text.Trim() == string.Empty)
                    {
                        MessageBox.Show(Language.GetTranslation("create_extline_rule"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        Utilities.SetError(extNoOffTextBox, extNoOffRadioButton);
                        return false;
                    }
                    // The raw text is kept as typed, without trimming.
                    destOff = extNoOffTextBox.Text;
                    break;
                case DestinationType.FaxToEmailForwarding:
                    if (routeToFaxOffComboBox.SelectedItem == null)
                    {
                        MessageBox.Show(Language.GetTranslation("create_fax"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        Utilities.SetError(routeToFaxOffComboBox, sendFaxOffRadioButton);
                        return false;
                    }
                    destOff = (((GenericComboItem)routeToFaxOffComboBox.SelectedItem).value as DN);
                    break;
            }

            // The out-of-office controls are validated only while their group is visible, that is,
            // while the same-as box is unchecked.
            if (!sameAsOffCheckBox.Checked)
            {
                switch (_destOutOffHours)
                {
                    case DestinationType.Extension:
                    case DestinationType.AutoAttendantExtension:
                        if (extOutOffComboBox.SelectedItem == null)
                        {
                            MessageBox.Show(Language.GetTranslation("ringgr.createext"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            Utilities.SetError(extOutOffComboBox, extOutOffRadioButton);
                            return false;
                        }
                        DN tmpExt = (((GenericComboItem)extOutOffComboBox.SelectedItem).value as DN);
                        if (_destOutOffHours != DestinationType.AutoAttendantExtension && Utilities.HasDeflectSupport(tmpExt as Extension))
                        {
                            _destOutOffHours = DestinationType.AutoAttendantExtension;
                        }
                        destOutOff = tmpExt;
                        break;
                    case DestinationType.RingGroup:
                    case DestinationType.Queue:
                        if (rngGrqOutOffComboBox.SelectedItem == null)
                        {
                            MessageBox.Show(Language.GetTranslation("ringgr.ringgrqueue"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            Utilities.SetError(rngGrqOutOffComboBox, ringGqOutOffRadioButton);
                            return false;
                        }
                        destOutOff = (((GenericComboItem)rngGrqOutOffComboBox.SelectedItem).value as DN);
                        break;
                    case DestinationType.IVR:
                        if (ivrOutOffComboBox.SelectedItem == null)
                        {
                            MessageBox.Show(Language.GetTranslation("ringgr.ivr"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            Utilities.SetError(ivrOutOffComboBox, ivrOutOffRadioButton);
                            return false;
                        }
                        destOutOff = (((GenericComboItem)ivrOutOffComboBox.SelectedItem).value as DN);
                        break;
                    case DestinationType.Voicemail:
                        if (voiceMOutOffComboBox.SelectedItem == null)
                        {
                            MessageBox.Show(Language.GetTranslation("ringgr.createext"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            Utilities.SetError(voiceMOutOffComboBox, voiceMailOutOffRadioButton);
                            return false;
                        }
                        destOutOff = (((GenericComboItem)voiceMOutOffComboBox.SelectedItem).value as DN);
                        break;
                    case DestinationType.ExternalNumber:
                        if (extNoOutOffTextBox.Text.Trim() == string.Empty)
                        {
                            MessageBox.Show(Language.GetTranslation("create_extline_rule"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            Utilities.SetError(extNoOutOffTextBox, extNoOutOffRadioButton);
                            return false;
                        }
                        destOutOff = extNoOutOffTextBox.Text;
                        break;
                    case DestinationType.FaxToEmailForwarding:
                        if (routeToFaxOutOffComboBox.SelectedItem == null)
                        {
                            MessageBox.Show(Language.GetTranslation("create_fax"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            Utilities.SetError(routeToFaxOutOffComboBox, sendFaxOutOffRadioButton);
                            return false;
                        }
                        destOutOff = (((GenericComboItem)routeToFaxOutOffComboBox.SelectedItem).value as DN);
                        break;
                }
            }
            else
            {
                _destOutOffHours = _destOffHours;
                destOutOff = destOff;
            }

            return true;
        }

        /// <summary>
        /// Unpacks what SaveSettings passed. When all edited rules share the same numbers, or a
        /// rule is being created, new rules are built with CreateDid and written by SaveDidRules.
        /// Otherwise SaveEditedDidRules changes the existing rule objects.
        /// </summary>
        private void SaveDid(object args)
        {
            try
            {
                ArrayList list = args as ArrayList;
                PhoneSystem ps = PhoneSystem.Root;
                bool createOutOffRule;
                Dictionary<DN, List<ExternalLineRule>> extLineRuleList = null;

                object destOff = list[0];
                object destOutOff = list[1];
                List<string> newDidList = list[2] as List<string>;

                // The checked lines are read again from the tree rather than passed in.
                Dictionary<DN, ExternalLine> checkedLinesDict = GetCheckedLines();

                // Targets are compared as object references. So equal external numbers typed
                // separately in both groups still count as different and produce an out-of-office
                // rule.
                createOutOffRule = !sameAsOffCheckBox.Checked &&
                    (_destOffHours != _destOutOffHours || destOff != destOutOff);

                // Must precede CreateDid, which copies _offHoursRule and _outOffHoursRule onto the
                // new rules.
                SetHoursType(ps, createOutOffRule);

                _ruleCallType = ps.GetRuleCallTypeByType(RuleCallTypeType.OutboundAndInbound);

                if (_sameDidNos)
                {
                    extLineRuleList = new Dictionary<DN, List<ExternalLineRule>>(new IEqDNComparer()); ;
                    // Each number gets one or two new rules on each line, office rule first, so
                    // SaveDidRules can pair them by index. Example: 2 numbers on 3 lines with an
                    // out-of-office rule give 4 rules per line.
                    foreach (string did in newDidList)
                    {
                        foreach (ExternalLine line in checkedLinesDict.Values)
                        {
                            CreateDid(line, extLineRuleList, did, createOutOffRule);
                        }
                    }

                    List<DN> lines = null;

                    // Create mode: each checked line's full rule list is stored so SaveDidRules
                    // appends it after the new rules. lines stays null, so no other line is
                    // rewritten.
                    if (_oldExtLineRuleDict == null)
                    {
                        _oldExtLineRuleDict = new Dictionary<DN, List<ExternalLineRule>>(new IEqDNComparer());
                        foreach (ExternalLine line in checkedLinesDict.Values)
                        {
                            _oldExtLineRuleDict[line] = new List<ExternalLineRule>(line.RoutingRules);
                        }

                    }
                    else
                    {
                        // Edit mode: every tree line starts as a candidate. SaveDidRules removes
                        // the lines it saves, leaving those that were unchecked.
                        lines = new List<DN>(_oldExtLineRuleDict.Keys);
                    }

                    SaveDidRules(extLineRuleList, destOff, destOutOff, lines, createOutOffRule);

                    // This branch runs only in edit mode when the line list exists.
                    if (!_createNew && lines != null)
                    {
                        // Each remaining line keeps only its rules for other numbers, which
                        // removes the edited numbers from lines no longer checked.
                        foreach (DN line in lines)
                        {
                            ((line as ExternalLine)).RoutingRules = _oldExtLineRuleDict[line].ToArray();
                            (line as ExternalLine).Save();
                        }
                    }
                }
                else
                {
                    // Here rules keep their own numbers and lines; only destinations, hours,
                    // ranges and name change.
                    SaveEditedDidRules(destOff, destOutOff, checkedLinesDict, createOutOffRule);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// For each line, sets the destination kind, target and name on the new rules in order. The
        /// line's kept rules are then appended, the array replaces RoutingRules, and the line is
        /// saved. Every saved line is taken out of removedDids.
        /// </summary>
        private void SaveDidRules(Dictionary<DN, List<ExternalLineRule>> extLineRuleList,
            object destOff, object destOutOff, List<DN> removedDids, bool createOutOffRule)
        {
            ExternalLineRule extLineRuleOffHours;
            ExternalLineRule extLineRuleOutOffHours;

            foreach (KeyValuePair<DN, List<ExternalLineRule>> entry in extLineRuleList)
            {
                for (int index = 0; index < extLineRuleList[entry.Key].Count; index++)
                {
                    extLineRuleOffHours = extLineRuleList[entry.Key][index];
                    extLineRuleOffHours.Forward.To = _destOffHours;
                    extLineRuleOffHours.RuleName = didNameTextBox.Text;
                    Utilities.SetDestForRule(extLineRuleOffHours, destOff);

                    if (createOutOffRule)
                    {
                        // Relies on the order CreateDid produces: each out-of-office rule sits
                        // right after its office rule, so ++index moves to it.
                        extLineRuleOutOffHours = extLineRuleList[entry.Key][++index];
                        extLineRuleOutOffHours.Forward.To = _destOutOffHours;
                        Utilities.SetDestForRule(extLineRuleOutOffHours, destOutOff);
                        extLineRuleOutOffHours.RuleName = didNameTextBox.Text;
                    }
                }

                // The line must be a key of _oldExtLineRuleDict. SaveDid fills it in create mode,
                // and AddNodesToTree adds every tree line in edit mode.
                extLineRuleList[entry.Key].AddRange(_oldExtLineRuleDict[entry.Key]);

                (entry.Key as ExternalLine).RoutingRules = extLineRuleList[entry.Key].ToArray();
                (entry.Key as ExternalLine).Save();

                // Afterwards removedDids holds only the tree lines that received no new rules.
                if (removedDids != null && removedDids.Contains(entry.Key))
                {
                    removedDids.Remove(entry.Key);
                }
            }
        }

        /// <summary>
        /// Edits the rule objects from _extLineRulesDict directly. Each pair with an office rule
        /// gets the new hours type, kind, target and name. If no out-of-office rule is wanted, any
        /// existing one is removed from a copy of the line's rules. If one is wanted, a missing one
        /// is created with the same number and an existing one is updated, and both rules get the
        /// custom ranges when setHoursCheckBox is checked.
        /// </summary>
        private void SaveEditedDidRules(object destOff, object destOutOff,
            Dictionary<DN, ExternalLine> checkedLinesDict, bool createOutOffRule)
        {
            ExternalLineRule extLineRuleOffHours;
            ExternalLineRule extLineRuleOutOffHours;
            List<ExternalLineRule> routeRulesList;
            ExternalLine line;

            foreach (KeyValuePair<DN, List<ExternalLineRulesPair>> entry in _extLineRulesDict)
            {
                routeRulesList = null;
                line = entry.Key as ExternalLine;
                for (int index = 0; index < _extLineRulesDict[entry.Key].Count; index++)
                {
                    if (_extLineRulesDict[entry.Key][index].OffRule != null)
                    {
                        extLineRuleOffHours = _extLineRulesDict[entry.Key][index].OffRule;
                        extLineRuleOffHours.Conditions.Hours = _offHoursRule;
                        extLineRuleOffHours.Forward.To = _destOffHours;
                        extLineRuleOffHours.RuleName = didNameTextBox.Text;
                        Utilities.SetDestForRule(extLineRuleOffHours, destOff);

                        if (!createOutOffRule)
                        {
                            if (_extLineRulesDict[entry.Key][index].OutOfOffRule != null)
                            {
                                if (routeRulesList == null)
                                {
                                    // A copy of the line's rules, created once per line, from
                                    // which the out-of-office rules are removed.
                                    routeRulesList = new List<ExternalLineRule>(line.RoutingRules);
                                }

                                if (routeRulesList.Contains(_extLineRulesDict[entry.Key][index].OutOfOffRule))
                                {
                                    routeRulesList.Remove(_extLineRulesDict[entry.Key][index].OutOfOffRule);
                                }
                            }
                        }
                        else
                        {
                            if (_extLineRulesDict[entry.Key][index].OutOfOffRule == null)
                            {
                                if (routeRulesList == null)
                                {
                                    // Here the list holds only newly created rules; the line's
                                    // existing rules are appended to it before saving.
                                    routeRulesList = new List<ExternalLineRule>();
                                }

                                extLineRuleOutOffHours = line.CreateRoutingRule();
                                extLineRuleOutOffHours.Conditions.Condition = _ruleCondition;
                                extLineRuleOutOffHours.Conditions.CallType = _ruleCallType;
                                extLineRuleOutOffHours.Data = extLineRuleOffHours.Data;
                                routeRulesList.Add(extLineRuleOutOffHours);
                            }
                            else
                            {
                                extLineRuleOutOffHours = _extLineRulesDict[entry.Key][index].OutOfOffRule;
                            }

                            extLineRuleOutOffHours.Conditions.Hours = _outOffHoursRule;
                            extLineRuleOutOffHours.Forward.To = _destOutOffHours;
                            Utilities.SetDestForRule(extLineRuleOutOffHours, destOutOff);
                            extLineRuleOutOffHours.RuleName = didNameTextBox.Text;

                            if (setHoursCheckBox.Checked)
                            {
                                extLineRuleOffHours.HoursRanges = Utilities.CreateHoursRange(_hoursRangeList, extLineRuleOffHours);
                                extLineRuleOutOffHours.HoursRanges = Utilities.CreateHoursRange(_hoursRangeList, extLineRuleOutOffHours);
                            }
                        }
                    }
                }

                // Lines unchecked in the tree are not saved, so the changes made above to their
                // rule objects are not stored.
                if (checkedLinesDict.ContainsKey(entry.Key))
                {
                    if (routeRulesList != null && routeRulesList.Count > 0)
                    {
                        if (createOutOffRule)
                        {
                            // New out-of-office rules come first, followed by the line's current
                            // rules.
                            routeRulesList.AddRange(line.RoutingRules);
                        }
                        line.RoutingRules = routeRulesList.ToArray();
                    }
                    line.Save();
                }
            }
        }

        /// <summary>
        /// Without an out-of-office rule the office rule covers all hours. With one, the pair
        /// defaults to office and out-of-office hours. When setHoursCheckBox is checked it uses
        /// specific hours instead, or the excluding-holidays variant when the list ends with the
        /// null marker. The out-of-office type is fetched in every case.
        /// </summary>
        private void SetHoursType(PhoneSystem ps, bool createOutOffRule)
        {
            RuleHoursType offHoursType = RuleHoursType.OfficeHours;
            RuleHoursType outOffHoursType = RuleHoursType.OutOfOfficeHours;

            if (!createOutOffRule)
            {
                offHoursType = RuleHoursType.AllHours;
            }
            else if (setHoursCheckBox.Checked)
            {
                if (_hoursRangeList.Count > 0 && _hoursRangeList[_hoursRangeList.Count - 1] == null)
                {
                    offHoursType = RuleHoursType.SpecificHoursExcludingHolidays;
                    outOffHoursType = RuleHoursType.OutOfSpecificHoursIncludingHolidays;
                }
                else
                {
                    offHoursType = RuleHoursType.SpecificHours;
                    outOffHoursType = RuleHoursType.OutOfSpecificHours;
                }
            }

            _offHoursRule = ps.GetRuleHourTypeByType(offHoursType);
            _outOffHoursRule = ps.GetRuleHourTypeByType(outOffHoursType);
        }

        /// <summary>
        /// Reads only the line level of the tree and maps each checked line to itself. Lines equal
        /// under IEqDNComparer collapse into one entry.
        /// </summary>
        private Dictionary<DN, ExternalLine> GetCheckedLines()
        {
            Dictionary<DN, ExternalLine> lines = new Dictionary<DN, ExternalLine>(new IEqDNComparer());
            ExternalLine line;
            foreach (TreeNode gwNode in gwPortsTree.Nodes)
            {
                foreach (TreeNode extLineNode in gwNode.Nodes)
                {
                    if (extLineNode.Checked)
                    {
                        line = (extLineNode.Tag as NodeTag).NodeValue as ExternalLine;
                        lines[line] = line;
                    }
                }
            }

            return lines;
        }
        #endregion

        #region Utility Methods

        /// <summary>
        /// Selects the first item when nothing is selected yet, disables a combo with no items, and
        /// always stores the paired radio in Tag.
        /// </summary>
        private void SetComboDefValue(ComboBox combo, RadioButton button)
        {
            if (combo.SelectedItem == null && combo.Items.Count > 0)
            {
                combo.SelectedIndex = 0;
            }
            else if (combo.Items.Count == 0)
            {
                Utilities.DisableControl(combo, true);
            }

            combo.Tag = button;
        }

        #endregion

        /// <summary>
        /// With the designer layout, checking places the panel at 429 + 242 plus
        /// Utilities.DistBtCtrls, under the office group. Unchecking places it at 702 + 220 plus
        /// the same gap. Specific hours need a separate out-of-office rule, so setHoursCheckBox is
        /// cleared and disabled while this box is checked.
        /// </summary>
        private void sameAsOffCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (sameAsOffCheckBox.Checked)
            {
                outOffHoursGroupBox.Hide();
                buttonsPanel.Location = new Point(_btnPanelXPos, offHoursGroupBox.Location.Y + offHoursGroupBox.Height +
                                                                     Utilities.DistBtCtrls);

                setHoursCheckBox.Checked = false;
                Utilities.DisableControl(setHoursCheckBox, true);
            }
            else
            {
                outOffHoursGroupBox.Show();
                buttonsPanel.Location = new Point(_btnPanelXPos, outOffHoursGroupBox.Location.Y + outOffHoursGroupBox.Height +
                                                                     Utilities.DistBtCtrls);

                Utilities.DisableControl(setHoursCheckBox, false);
            }
        }

        /// <summary>
        /// Clicking a combo selects its radio through the Tag set by SetComboDefValue.
        /// </summary>
        private void ComboBox_Click(object sender, EventArgs e)
        {
            ((RadioButton)((ComboBox)sender).Tag).Checked = true;
        }

        /// <summary>
        /// Clicking the external number field selects its radio, as ComboBox_Click does for combos.
        /// </summary>
        private void extNoOffTextBox_Click(object sender, EventArgs e)
        {
            extNoOffRadioButton.Checked = true;
        }

        private void extNoOutOffTextBox_Click(object sender, EventArgs e)
        {
            extNoOutOffRadioButton.Checked = true;
        }

        /// <summary>
        /// Applies Visual Basic's IsNumeric to a range end after its asterisks are removed. On
        /// failure it marks the number box and shows the invalid-number message.
        /// </summary>
        private bool isNumberValid(string number)
        {
            if (!Microsoft.VisualBasic.Information.IsNumeric(number))
            {
                Utilities.SetError(didTextBox, didLabel);
                MessageBox.Show(Language.GetTranslation("didnotvalid"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns true, after marking the box and showing a message, when the number is already in
        /// the list or uses asterisks wrongly. An asterisk not at the start may not be followed by
        /// a digit, even after spaces, and only one asterisk is allowed. Example: "100*" and "*100"
        /// pass, while "10*5" and "*10*" fail.
        /// </summary>
        private bool InvalidDid(string did, List<string> list)
        {
            if (list.Contains(did))
            {
                Utilities.SetError(didTextBox, didLabel);
                MessageBox.Show(Language.GetTranslation("didexitsmulttimes"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return true;
            }

            int indexAst = did.IndexOf('*', 0);
            if (indexAst != -1)
            {
                if (did.Length > indexAst + 1 && !did.StartsWith("*"))
                {
                    if (Char.IsDigit(did[indexAst + 1]) ||
                        (did.Substring(indexAst + 1).Trim().Length > 0 && Char.IsDigit(did.Substring(indexAst + 1).Trim()[0])))
                    {
                        Utilities.SetError(didTextBox, didLabel);
                        MessageBox.Show(Language.GetTranslation("didnotvalid"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return true;
                    }
                }

                indexAst = did.IndexOf('*', indexAst + 1);
                if (indexAst != -1)
                {
                    Utilities.SetError(didTextBox, didLabel);
                    MessageBox.Show(Language.GetTranslation("didnotvalid"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);                    
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Appends to extLineRules[extLine] a new office rule for the trimmed number and, when
        /// createOutOffRule is set, an out-of-office rule right after it. Custom ranges go on
        /// either rule only when setHoursCheckBox is checked and an out-of-office rule is made. A
        /// failure shows a message and is not rethrown, so the caller moves on to the next line.
        /// </summary>
        private void CreateDid(ExternalLine extLine, Dictionary<DN, List<ExternalLineRule>> extLineRules, string didNumber, bool createOutOffRule)
        {
            try
            {
                ExternalLineRule extLineRuleOffHours = extLine.CreateRoutingRule();
                extLineRuleOffHours.Conditions.Condition = _ruleCondition;
                extLineRuleOffHours.Conditions.Hours = _offHoursRule;
                extLineRuleOffHours.Conditions.CallType = _ruleCallType;
                extLineRuleOffHours.Data = didNumber.Trim();

                if (setHoursCheckBox.Checked)
                {
                    if (createOutOffRule)
                    {
                        extLineRuleOffHours.HoursRanges = Utilities.CreateHoursRange(_hoursRangeList, extLineRuleOffHours);
                    }
                }

                if (!extLineRules.ContainsKey(extLine))
                {
                    extLineRules[extLine] = new List<ExternalLineRule>();
                }

                extLineRules[extLine].Add(extLineRuleOffHours);

                if (!createOutOffRule)
                {
                    return;
                }

                ExternalLineRule extLineRuleOutOffHours = extLine.CreateRoutingRule();
                extLineRuleOutOffHours.Conditions.Condition = _ruleCondition;
                extLineRuleOutOffHours.Conditions.Hours = _outOffHoursRule;
                extLineRuleOutOffHours.Conditions.CallType = _ruleCallType;
                extLineRuleOutOffHours.Data = didNumber.Trim();

                if (setHoursCheckBox.Checked)
                {
                    extLineRuleOutOffHours.HoursRanges = Utilities.CreateHoursRange(_hoursRangeList, extLineRuleOutOffHours);
                }

                extLineRules[extLine].Add(extLineRuleOutOffHours);
            }
            catch (Exception ex)
            {
                MessageBox.Show(Language.GetTranslation("An exception occurred ") + GetType().Name + " Error: " + ex.Message, Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens a fresh dialog each time with the shared _hoursRangeList, the same list that
        /// ValidateData, SetHoursType and CreateHoursRange read later.
        /// </summary>
        private void specificHoursButton_Click(object sender, EventArgs e)
        {
            if (_setHrsDlg != null)
            {
                _setHrsDlg.Dispose();
            }

            _setHrsDlg = new SetUpSpecificHours(_hoursRangeList, specificHoursButton.Text, false);
            _setHrsDlg.ShowDialog();
        }

        /// <summary>
        /// The hours button is usable only while the box is checked. LoadRuleData calls this
        /// directly after its own changes.
        /// </summary>
        private void setHoursCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            specificHoursButton.Enabled = setHoursCheckBox.Checked;
        }

        /// <summary>
        /// Drops both rule maps before the designer components are disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            _extLineRulesDict = null;
            _oldExtLineRuleDict = null;
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Web Forms Designer generated code

        /// <summary>
        /// Designer layout. Each destination radio carries its DestinationType in Tag for the
        /// CheckedChanged handlers. The group box positions and heights feed the layout in
        /// sameAsOffCheckBox_CheckedChanged.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle resources = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle resources1 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle resources2 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle resources3 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle resources4 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle resources5 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle resources6 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle resources7 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle resources8 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle resources9 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle resources10 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle resources11 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle resources12 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle resources13 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle resources14 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle resources15 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle resources16 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            this.didInfoGroupBox = new Gizmox.WebGUI.Forms.GroupBox();
            this.pictureBox1 = new Gizmox.WebGUI.Forms.PictureBox();
            this.didNameTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.didNameLabel = new Gizmox.WebGUI.Forms.Label();
            this.label25 = new Gizmox.WebGUI.Forms.Label();
            this.gwPortsTree = new Gizmox.WebGUI.Forms.TreeView();
            this.portLabel = new Gizmox.WebGUI.Forms.Label();
            this.PortIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.DIDIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.didTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.didLabel = new Gizmox.WebGUI.Forms.Label();
            this.cancelButton = new Gizmox.WebGUI.Forms.Button();
            this.okButton = new Gizmox.WebGUI.Forms.Button();
            this.applyButton = new Gizmox.WebGUI.Forms.Button();
            this.phonePictureBox = new Gizmox.WebGUI.Forms.PictureBox();
            this.outOffHoursGroupBox = new Gizmox.WebGUI.Forms.GroupBox();
            this.Email2IButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.Extension2IButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.Queue2IButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.IVR2IButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.VoiceMail2IButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.Forward2IButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.sendFaxOutOffRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.routeToFaxOutOffComboBox = new Gizmox.WebGUI.Forms.ComboBox();
            this.extNoOutOffRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.extNoOutOffTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.ivrOutOffRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.ivrOutOffComboBox = new Gizmox.WebGUI.Forms.ComboBox();
            this.voiceMOutOffComboBox = new Gizmox.WebGUI.Forms.ComboBox();
            this.voiceMailOutOffRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.ringGqOutOffRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.rngGrqOutOffComboBox = new Gizmox.WebGUI.Forms.ComboBox();
            this.extOutOffComboBox = new Gizmox.WebGUI.Forms.ComboBox();
            this.extOutOffRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.endCallOutOffRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.label7 = new Gizmox.WebGUI.Forms.Label();
            this.offHoursGroupBox = new Gizmox.WebGUI.Forms.GroupBox();
            this.setHoursCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.specificHoursButton = new Gizmox.WebGUI.Forms.Button();
            this.EmailExtIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.ForwardIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.VoiceMailIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.IVRIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.QueueIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.ExtensionIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.routeToFaxOffComboBox = new Gizmox.WebGUI.Forms.ComboBox();
            this.sendFaxOffRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.endCallOffRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.extOffRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.extOffComboBox = new Gizmox.WebGUI.Forms.ComboBox();
            this.ringGrqOffComboBox = new Gizmox.WebGUI.Forms.ComboBox();
            this.ringGQOffRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.voiceMOffRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.voiceMOffComboBox = new Gizmox.WebGUI.Forms.ComboBox();
            this.ivrOffComboBox = new Gizmox.WebGUI.Forms.ComboBox();
            this.ivrOffRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.extNoOffTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.extNoOffRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.label5 = new Gizmox.WebGUI.Forms.Label();
            this.sameAsOffCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.buttonsPanel = new Gizmox.WebGUI.Forms.Panel();
            this.toolTip1 = new Gizmox.WebGUI.Forms.ToolTip(this.components);
            this.label1 = new Gizmox.WebGUI.Forms.Label();
            this.label3 = new Gizmox.WebGUI.Forms.Label();
            this.maskGroupBox = new Gizmox.WebGUI.Forms.GroupBox();
            this.inbRuleTypeComboBox = new Gizmox.WebGUI.Forms.ComboBox();
            this.ruleTypeLabel = new Gizmox.WebGUI.Forms.Label();
            this.didMaskIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.maskHlpLabel = new Gizmox.WebGUI.Forms.Label();
            this.portsGroupBox = new Gizmox.WebGUI.Forms.GroupBox();
            this.portsHlpLabel = new Gizmox.WebGUI.Forms.Label();
            this.SuspendLayout();
            // 
            // didInfoGroupBox
            // 
            this.didInfoGroupBox.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.didInfoGroupBox.Controls.Add(this.pictureBox1);
            this.didInfoGroupBox.Controls.Add(this.didNameTextBox);
            this.didInfoGroupBox.Controls.Add(this.didNameLabel);
            this.didInfoGroupBox.Controls.Add(this.label25);
            this.didInfoGroupBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
            this.didInfoGroupBox.Location = new System.Drawing.Point(5, 37);
            this.didInfoGroupBox.Name = "didInfoGroupBox";
            this.didInfoGroupBox.Size = new System.Drawing.Size(910, 79);
            this.didInfoGroupBox.TabIndex = 0;
            this.didInfoGroupBox.Text = "inbndrle.namegrp.grouptitle";
            // 
            // pictureBox1
            // 
            resources.File = "help3.png";
            this.pictureBox1.Image = resources;
            this.pictureBox1.Location = new System.Drawing.Point(536, 52);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(22, 17);
            this.pictureBox1.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.pictureBox1.TabIndex = 4;
            this.pictureBox1.Text = "inboundrules.DIDNameIButton";
            // 
            // didNameTextBox
            // 
            this.didNameTextBox.Location = new System.Drawing.Point(347, 52);
            this.didNameTextBox.Name = "didNameTextBox";
            this.didNameTextBox.Size = new System.Drawing.Size(183, 20);
            this.didNameTextBox.TabIndex = 1;
            // 
            // didNameLabel
            // 
            this.didNameLabel.Location = new System.Drawing.Point(24, 53);
            this.didNameLabel.Name = "didNameLabel";
            this.didNameLabel.Size = new System.Drawing.Size(315, 16);
            this.didNameLabel.TabIndex = 0;
            this.didNameLabel.Text = "inbndrle.grp1.didname";
            this.didNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label25
            // 
            this.label25.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.label25.Location = new System.Drawing.Point(7, 21);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(866, 26);
            this.label25.TabIndex = 0;
            this.label25.Text = "inbndrle.namegrp.hlplb";
            // 
            // gwPortsTree
            // 
            this.gwPortsTree.CheckBoxes = true;
            this.gwPortsTree.Location = new System.Drawing.Point(346, 56);
            this.gwPortsTree.Name = "gwPortsTree";
            this.gwPortsTree.Size = new System.Drawing.Size(230, 131);
            this.gwPortsTree.TabIndex = 5;
            // 
            // portLabel
            // 
            this.portLabel.Location = new System.Drawing.Point(24, 56);
            this.portLabel.Name = "portLabel";
            this.portLabel.Size = new System.Drawing.Size(315, 18);
            this.portLabel.TabIndex = 4;
            this.portLabel.Text = "inbndrle.grp1.portslb";
            this.portLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // PortIButton
            // 
            resources1.File = "help3.png";
            this.PortIButton.Image = resources1;
            this.PortIButton.Location = new System.Drawing.Point(582, 56);
            this.PortIButton.Name = "PortIButton";
            this.PortIButton.Size = new System.Drawing.Size(22, 17);
            this.PortIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.PortIButton.TabIndex = 4;
            this.PortIButton.Text = "inboundrules.PortIButton";
            // 
            // DIDIButton
            // 
            resources2.File = "help3.png";
            this.DIDIButton.Image = resources2;
            this.DIDIButton.Location = new System.Drawing.Point(536, 74);
            this.DIDIButton.Name = "DIDIButton";
            this.DIDIButton.Size = new System.Drawing.Size(22, 17);
            this.DIDIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.DIDIButton.TabIndex = 4;
            this.DIDIButton.Text = "inboundrules.DIDIButton";
            // 
            // didTextBox
            // 
            this.didTextBox.Location = new System.Drawing.Point(346, 74);
            this.didTextBox.Name = "didTextBox";
            this.didTextBox.Size = new System.Drawing.Size(184, 20);
            this.didTextBox.TabIndex = 2;
            // 
            // didLabel
            // 
            this.didLabel.Location = new System.Drawing.Point(26, 75);
            this.didLabel.Name = "didLabel";
            this.didLabel.Size = new System.Drawing.Size(315, 16);
            this.didLabel.TabIndex = 0;
            this.didLabel.Text = "inbndrle.grp1.didnummask";
            this.didLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(87, 3);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 35;
            this.cancelButton.Text = "cncbtn";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(6, 3);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 34;
            this.okButton.Text = "okbtn";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // applyButton
            // 
            this.applyButton.Location = new System.Drawing.Point(168, 3);
            this.applyButton.Name = "applyButton";
            this.applyButton.Size = new System.Drawing.Size(75, 23);
            this.applyButton.TabIndex = 36;
            this.applyButton.Text = "appbtn";
            this.applyButton.Click += new System.EventHandler(this.applyButton_Click);
            // 
            // phonePictureBox
            // 
            resources3.File = "DIDnumber_16x16.png";
            this.phonePictureBox.Image = resources3;
            this.phonePictureBox.Location = new System.Drawing.Point(5, 5);
            this.phonePictureBox.Name = "phonePictureBox";
            this.phonePictureBox.Size = new System.Drawing.Size(16, 16);
            this.phonePictureBox.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.phonePictureBox.TabIndex = 0;
            // 
            // outOffHoursGroupBox
            // 
            this.outOffHoursGroupBox.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.outOffHoursGroupBox.Controls.Add(this.Email2IButton);
            this.outOffHoursGroupBox.Controls.Add(this.Extension2IButton);
            this.outOffHoursGroupBox.Controls.Add(this.Queue2IButton);
            this.outOffHoursGroupBox.Controls.Add(this.IVR2IButton);
            this.outOffHoursGroupBox.Controls.Add(this.VoiceMail2IButton);
            this.outOffHoursGroupBox.Controls.Add(this.Forward2IButton);
            this.outOffHoursGroupBox.Controls.Add(this.sendFaxOutOffRadioButton);
            this.outOffHoursGroupBox.Controls.Add(this.routeToFaxOutOffComboBox);
            this.outOffHoursGroupBox.Controls.Add(this.extNoOutOffRadioButton);
            this.outOffHoursGroupBox.Controls.Add(this.extNoOutOffTextBox);
            this.outOffHoursGroupBox.Controls.Add(this.ivrOutOffRadioButton);
            this.outOffHoursGroupBox.Controls.Add(this.ivrOutOffComboBox);
            this.outOffHoursGroupBox.Controls.Add(this.voiceMOutOffComboBox);
            this.outOffHoursGroupBox.Controls.Add(this.voiceMailOutOffRadioButton);
            this.outOffHoursGroupBox.Controls.Add(this.ringGqOutOffRadioButton);
            this.outOffHoursGroupBox.Controls.Add(this.rngGrqOutOffComboBox);
            this.outOffHoursGroupBox.Controls.Add(this.extOutOffComboBox);
            this.outOffHoursGroupBox.Controls.Add(this.extOutOffRadioButton);
            this.outOffHoursGroupBox.Controls.Add(this.endCallOutOffRadioButton);
            this.outOffHoursGroupBox.Controls.Add(this.label7);
            this.outOffHoursGroupBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
            this.outOffHoursGroupBox.Location = new System.Drawing.Point(5, 702);
            this.outOffHoursGroupBox.Name = "outOffHoursGroupBox";
            this.outOffHoursGroupBox.Size = new System.Drawing.Size(910, 220);
            this.outOffHoursGroupBox.TabIndex = 19;
            this.outOffHoursGroupBox.Text = "inbndrle.grp3.title";
            // 
            // Email2IButton
            // 
            resources4.File = "help3.png";
            this.Email2IButton.Image = resources4;
            this.Email2IButton.Location = new System.Drawing.Point(582, 192);
            this.Email2IButton.Name = "Email2IButton";
            this.Email2IButton.Size = new System.Drawing.Size(22, 17);
            this.Email2IButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.Email2IButton.TabIndex = 4;
            this.Email2IButton.Text = "inboundrules.EmailExtIButton";
            // 
            // Extension2IButton
            // 
            resources5.File = "help3.png";
            this.Extension2IButton.Image = resources5;
            this.Extension2IButton.Location = new System.Drawing.Point(582, 72);
            this.Extension2IButton.Name = "Extension2IButton";
            this.Extension2IButton.Size = new System.Drawing.Size(22, 17);
            this.Extension2IButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.Extension2IButton.TabIndex = 4;
            this.Extension2IButton.Text = "inboundrules.ExtensionIButton";
            // 
            // Queue2IButton
            // 
            resources6.File = "help3.png";
            this.Queue2IButton.Image = resources6;
            this.Queue2IButton.Location = new System.Drawing.Point(582, 97);
            this.Queue2IButton.Name = "Queue2IButton";
            this.Queue2IButton.Size = new System.Drawing.Size(22, 17);
            this.Queue2IButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.Queue2IButton.TabIndex = 4;
            this.Queue2IButton.Text = "inboundrules.QueusIButton";
            // 
            // IVR2IButton
            // 
            resources7.File = "help3.png";
            this.IVR2IButton.Image = resources7;
            this.IVR2IButton.Location = new System.Drawing.Point(582, 121);
            this.IVR2IButton.Name = "IVR2IButton";
            this.IVR2IButton.Size = new System.Drawing.Size(22, 17);
            this.IVR2IButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.IVR2IButton.TabIndex = 4;
            this.IVR2IButton.Text = "inboundrules.IVRIButton";
            // 
            // VoiceMail2IButton
            // 
            resources8.File = "help3.png";
            this.VoiceMail2IButton.Image = resources8;
            this.VoiceMail2IButton.Location = new System.Drawing.Point(582, 145);
            this.VoiceMail2IButton.Name = "VoiceMail2IButton";
            this.VoiceMail2IButton.Size = new System.Drawing.Size(22, 17);
            this.VoiceMail2IButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.VoiceMail2IButton.TabIndex = 4;
            this.VoiceMail2IButton.Text = "inboundrules.VoiceMailIButton";
            // 
            // Forward2IButton
            // 
            resources9.File = "help3.png";
            this.Forward2IButton.Image = resources9;
            this.Forward2IButton.Location = new System.Drawing.Point(582, 169);
            this.Forward2IButton.Name = "Forward2IButton";
            this.Forward2IButton.Size = new System.Drawing.Size(22, 17);
            this.Forward2IButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.Forward2IButton.TabIndex = 4;
            this.Forward2IButton.Text = "inboundrules.ForwardIButton";
            // 
            // sendFaxOutOffRadioButton
            // 
            this.sendFaxOutOffRadioButton.Location = new System.Drawing.Point(24, 193);
            this.sendFaxOutOffRadioButton.Name = "sendFaxOutOffRadioButton";
            this.sendFaxOutOffRadioButton.Size = new System.Drawing.Size(315, 17);
            this.sendFaxOutOffRadioButton.TabIndex = 31;
            this.sendFaxOutOffRadioButton.Tag = SOLLAVEX.Configuration.DestinationType.FaxToEmailForwarding;
            this.sendFaxOutOffRadioButton.Text = "sdfxemailext";
            this.sendFaxOutOffRadioButton.CheckedChanged += new System.EventHandler(this.outOffHours_CheckedChanged);
            // 
            // routeToFaxOutOffComboBox
            // 
            this.routeToFaxOutOffComboBox.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.routeToFaxOutOffComboBox.DropDownWidth = 231;
            this.routeToFaxOutOffComboBox.Location = new System.Drawing.Point(345, 191);
            this.routeToFaxOutOffComboBox.Name = "routeToFaxOutOffComboBox";
            this.routeToFaxOutOffComboBox.Size = new System.Drawing.Size(231, 21);
            this.routeToFaxOutOffComboBox.TabIndex = 32;
            this.routeToFaxOutOffComboBox.Click += new System.EventHandler(this.ComboBox_Click);
            // 
            // extNoOutOffRadioButton
            // 
            this.extNoOutOffRadioButton.Location = new System.Drawing.Point(24, 169);
            this.extNoOutOffRadioButton.Name = "extNoOutOffRadioButton";
            this.extNoOutOffRadioButton.Size = new System.Drawing.Size(315, 17);
            this.extNoOutOffRadioButton.TabIndex = 29;
            this.extNoOutOffRadioButton.Tag = SOLLAVEX.Configuration.DestinationType.ExternalNumber;
            this.extNoOutOffRadioButton.Text = "fwoutnum";
            this.extNoOutOffRadioButton.CheckedChanged += new System.EventHandler(this.outOffHours_CheckedChanged);
            // 
            // extNoOutOffTextBox
            // 
            this.extNoOutOffTextBox.Location = new System.Drawing.Point(345, 168);
            this.extNoOutOffTextBox.Name = "extNoOutOffTextBox";
            this.extNoOutOffTextBox.Size = new System.Drawing.Size(231, 20);
            this.extNoOutOffTextBox.TabIndex = 30;
            this.extNoOutOffTextBox.Click += new System.EventHandler(this.extNoOutOffTextBox_Click);
            // 
            // ivrOutOffRadioButton
            // 
            this.ivrOutOffRadioButton.Location = new System.Drawing.Point(24, 121);
            this.ivrOutOffRadioButton.Name = "ivrOutOffRadioButton";
            this.ivrOutOffRadioButton.Size = new System.Drawing.Size(315, 17);
            this.ivrOutOffRadioButton.TabIndex = 25;
            this.ivrOutOffRadioButton.Tag = SOLLAVEX.Configuration.DestinationType.IVR;
            this.ivrOutOffRadioButton.Text = "cnntodr";
            this.ivrOutOffRadioButton.CheckedChanged += new System.EventHandler(this.outOffHours_CheckedChanged);
            // 
            // ivrOutOffComboBox
            // 
            this.ivrOutOffComboBox.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.ivrOutOffComboBox.DropDownWidth = 231;
            this.ivrOutOffComboBox.Location = new System.Drawing.Point(345, 120);
            this.ivrOutOffComboBox.Name = "ivrOutOffComboBox";
            this.ivrOutOffComboBox.Size = new System.Drawing.Size(231, 21);
            this.ivrOutOffComboBox.TabIndex = 26;
            this.ivrOutOffComboBox.Click += new System.EventHandler(this.ComboBox_Click);
            // 
            // voiceMOutOffComboBox
            // 
            this.voiceMOutOffComboBox.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.voiceMOutOffComboBox.DropDownWidth = 231;
            this.voiceMOutOffComboBox.Location = new System.Drawing.Point(345, 144);
            this.voiceMOutOffComboBox.Name = "voiceMOutOffComboBox";
            this.voiceMOutOffComboBox.Size = new System.Drawing.Size(231, 21);
            this.voiceMOutOffComboBox.TabIndex = 28;
            this.voiceMOutOffComboBox.Click += new System.EventHandler(this.ComboBox_Click);
            // 
            // voiceMailOutOffRadioButton
            // 
            this.voiceMailOutOffRadioButton.Location = new System.Drawing.Point(24, 145);
            this.voiceMailOutOffRadioButton.Name = "voiceMailOutOffRadioButton";
            this.voiceMailOutOffRadioButton.Size = new System.Drawing.Size(315, 17);
            this.voiceMailOutOffRadioButton.TabIndex = 27;
            this.voiceMailOutOffRadioButton.Tag = SOLLAVEX.Configuration.DestinationType.Voicemail;
            this.voiceMailOutOffRadioButton.Text = "vmbxext";
            this.voiceMailOutOffRadioButton.CheckedChanged += new System.EventHandler(this.outOffHours_CheckedChanged);
            // 
            // ringGqOutOffRadioButton
            // 
            this.ringGqOutOffRadioButton.Location = new System.Drawing.Point(24, 97);
            this.ringGqOutOffRadioButton.Name = "ringGqOutOffRadioButton";
            this.ringGqOutOffRadioButton.Size = new System.Drawing.Size(315, 17);
            this.ringGqOutOffRadioButton.TabIndex = 23;
            this.ringGqOutOffRadioButton.Tag = SOLLAVEX.Configuration.DestinationType.RingGroup;
            this.ringGqOutOffRadioButton.Text = "cnntoqueue";
            this.ringGqOutOffRadioButton.CheckedChanged += new System.EventHandler(this.outOffHours_CheckedChanged);
            // 
            // rngGrqOutOffComboBox
            // 
            this.rngGrqOutOffComboBox.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.rngGrqOutOffComboBox.DropDownWidth = 231;
            this.rngGrqOutOffComboBox.Location = new System.Drawing.Point(345, 96);
            this.rngGrqOutOffComboBox.Name = "rngGrqOutOffComboBox";
            this.rngGrqOutOffComboBox.Size = new System.Drawing.Size(231, 21);
            this.rngGrqOutOffComboBox.TabIndex = 24;
            this.rngGrqOutOffComboBox.Click += new System.EventHandler(this.ComboBox_Click);
            // 
            // extOutOffComboBox
            // 
            this.extOutOffComboBox.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.extOutOffComboBox.DropDownWidth = 231;
            this.extOutOffComboBox.Location = new System.Drawing.Point(345, 72);
            this.extOutOffComboBox.Name = "extOutOffComboBox";
            this.extOutOffComboBox.Size = new System.Drawing.Size(231, 21);
            this.extOutOffComboBox.TabIndex = 22;
            this.extOutOffComboBox.Click += new System.EventHandler(this.ComboBox_Click);
            // 
            // extOutOffRadioButton
            // 
            this.extOutOffRadioButton.Checked = true;
            this.extOutOffRadioButton.Location = new System.Drawing.Point(24, 73);
            this.extOutOffRadioButton.Name = "extOutOffRadioButton";
            this.extOutOffRadioButton.Size = new System.Drawing.Size(315, 17);
            this.extOutOffRadioButton.TabIndex = 21;
            this.extOutOffRadioButton.Tag = SOLLAVEX.Configuration.DestinationType.Extension;
            this.extOutOffRadioButton.Text = "cnntoext";
            this.extOutOffRadioButton.CheckedChanged += new System.EventHandler(this.outOffHours_CheckedChanged);
            // 
            // endCallOutOffRadioButton
            // 
            this.endCallOutOffRadioButton.Location = new System.Drawing.Point(24, 49);
            this.endCallOutOffRadioButton.Name = "endCallOutOffRadioButton";
            this.endCallOutOffRadioButton.Size = new System.Drawing.Size(317, 17);
            this.endCallOutOffRadioButton.TabIndex = 20;
            this.endCallOutOffRadioButton.Tag = SOLLAVEX.Configuration.DestinationType.EmuServiceNoAction;
            this.endCallOutOffRadioButton.Text = "endcll";
            this.endCallOutOffRadioButton.CheckedChanged += new System.EventHandler(this.outOffHours_CheckedChanged);
            // 
            // label7
            // 
            this.label7.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.label7.Location = new System.Drawing.Point(7, 21);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(888, 18);
            this.label7.TabIndex = 0;
            this.label7.Text = "inbndrle.grp3.hlplb";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // offHoursGroupBox
            // 
            this.offHoursGroupBox.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.offHoursGroupBox.Controls.Add(this.setHoursCheckBox);
            this.offHoursGroupBox.Controls.Add(this.specificHoursButton);
            this.offHoursGroupBox.Controls.Add(this.EmailExtIButton);
            this.offHoursGroupBox.Controls.Add(this.ForwardIButton);
            this.offHoursGroupBox.Controls.Add(this.VoiceMailIButton);
            this.offHoursGroupBox.Controls.Add(this.IVRIButton);
            this.offHoursGroupBox.Controls.Add(this.QueueIButton);
            this.offHoursGroupBox.Controls.Add(this.ExtensionIButton);
            this.offHoursGroupBox.Controls.Add(this.routeToFaxOffComboBox);
            this.offHoursGroupBox.Controls.Add(this.sendFaxOffRadioButton);
            this.offHoursGroupBox.Controls.Add(this.endCallOffRadioButton);
            this.offHoursGroupBox.Controls.Add(this.extOffRadioButton);
            this.offHoursGroupBox.Controls.Add(this.extOffComboBox);
            this.offHoursGroupBox.Controls.Add(this.ringGrqOffComboBox);
            this.offHoursGroupBox.Controls.Add(this.ringGQOffRadioButton);
            this.offHoursGroupBox.Controls.Add(this.voiceMOffRadioButton);
            this.offHoursGroupBox.Controls.Add(this.voiceMOffComboBox);
            this.offHoursGroupBox.Controls.Add(this.ivrOffComboBox);
            this.offHoursGroupBox.Controls.Add(this.ivrOffRadioButton);
            this.offHoursGroupBox.Controls.Add(this.extNoOffTextBox);
            this.offHoursGroupBox.Controls.Add(this.extNoOffRadioButton);
            this.offHoursGroupBox.Controls.Add(this.label5);
            this.offHoursGroupBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
            this.offHoursGroupBox.Location = new System.Drawing.Point(5, 429);
            this.offHoursGroupBox.Name = "offHoursGroupBox";
            this.offHoursGroupBox.Size = new System.Drawing.Size(910, 242);
            this.offHoursGroupBox.TabIndex = 4;
            this.offHoursGroupBox.Text = "inbndrle.grp2.title";
            // 
            // setHoursCheckBox
            // 
            this.setHoursCheckBox.Checked = false;
            this.setHoursCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
            this.setHoursCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.setHoursCheckBox.Location = new System.Drawing.Point(24, 216);
            this.setHoursCheckBox.Name = "setHoursCheckBox";
            this.setHoursCheckBox.Size = new System.Drawing.Size(314, 16);
            this.setHoursCheckBox.TabIndex = 21;
            this.setHoursCheckBox.Text = "inboundrules.sethours";
            this.setHoursCheckBox.ThreeState = false;
            this.setHoursCheckBox.CheckedChanged += new System.EventHandler(this.setHoursCheckBox_CheckedChanged);
            // 
            // specificHoursButton
            // 
            this.specificHoursButton.Enabled = false;
            this.specificHoursButton.Location = new System.Drawing.Point(344, 212);
            this.specificHoursButton.Name = "specificHoursButton";
            this.specificHoursButton.Size = new System.Drawing.Size(232, 23);
            this.specificHoursButton.TabIndex = 20;
            this.specificHoursButton.Text = "inboundrules.sethoursbtn";
            this.specificHoursButton.Click += new System.EventHandler(this.specificHoursButton_Click);
            // 
            // EmailExtIButton
            // 
            resources10.File = "help3.png";
            this.EmailExtIButton.Image = resources10;
            this.EmailExtIButton.Location = new System.Drawing.Point(582, 188);
            this.EmailExtIButton.Name = "EmailExtIButton";
            this.EmailExtIButton.Size = new System.Drawing.Size(22, 17);
            this.EmailExtIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.EmailExtIButton.TabIndex = 4;
            this.EmailExtIButton.Text = "inboundrules.EmailExtIButton";
            // 
            // ForwardIButton
            // 
            resources11.File = "help3.png";
            this.ForwardIButton.Image = resources11;
            this.ForwardIButton.Location = new System.Drawing.Point(582, 165);
            this.ForwardIButton.Name = "ForwardIButton";
            this.ForwardIButton.Size = new System.Drawing.Size(22, 17);
            this.ForwardIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.ForwardIButton.TabIndex = 4;
            this.ForwardIButton.Text = "inboundrules.ForwardIButton";
            // 
            // VoiceMailIButton
            // 
            resources12.File = "help3.png";
            this.VoiceMailIButton.Image = resources12;
            this.VoiceMailIButton.Location = new System.Drawing.Point(582, 141);
            this.VoiceMailIButton.Name = "VoiceMailIButton";
            this.VoiceMailIButton.Size = new System.Drawing.Size(22, 17);
            this.VoiceMailIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.VoiceMailIButton.TabIndex = 4;
            this.VoiceMailIButton.Text = "inboundrules.VoiceMailIButton";
            // 
            // IVRIButton
            // 
            resources13.File = "help3.png";
            this.IVRIButton.Image = resources13;
            this.IVRIButton.Location = new System.Drawing.Point(582, 117);
            this.IVRIButton.Name = "IVRIButton";
            this.IVRIButton.Size = new System.Drawing.Size(22, 17);
            this.IVRIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.IVRIButton.TabIndex = 4;
            this.IVRIButton.Text = "inboundrules.IVRIButton";
            // 
            // QueueIButton
            // 
            resources14.File = "help3.png";
            this.QueueIButton.Image = resources14;
            this.QueueIButton.Location = new System.Drawing.Point(582, 94);
            this.QueueIButton.Name = "QueueIButton";
            this.QueueIButton.Size = new System.Drawing.Size(22, 17);
            this.QueueIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.QueueIButton.TabIndex = 4;
            this.QueueIButton.Text = "inboundrules.QueusIButton";
            // 
            // ExtensionIButton
            // 
            resources15.File = "help3.png";
            this.ExtensionIButton.Image = resources15;
            this.ExtensionIButton.Location = new System.Drawing.Point(582, 69);
            this.ExtensionIButton.Name = "ExtensionIButton";
            this.ExtensionIButton.Size = new System.Drawing.Size(22, 17);
            this.ExtensionIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.ExtensionIButton.TabIndex = 4;
            this.ExtensionIButton.Text = "inboundrules.ExtensionIButton";
            // 
            // routeToFaxOffComboBox
            // 
            this.routeToFaxOffComboBox.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.routeToFaxOffComboBox.DropDownWidth = 231;
            this.routeToFaxOffComboBox.Location = new System.Drawing.Point(345, 188);
            this.routeToFaxOffComboBox.Name = "routeToFaxOffComboBox";
            this.routeToFaxOffComboBox.Size = new System.Drawing.Size(231, 21);
            this.routeToFaxOffComboBox.TabIndex = 17;
            this.routeToFaxOffComboBox.Click += new System.EventHandler(this.ComboBox_Click);
            // 
            // sendFaxOffRadioButton
            // 
            this.sendFaxOffRadioButton.Location = new System.Drawing.Point(24, 192);
            this.sendFaxOffRadioButton.Name = "sendFaxOffRadioButton";
            this.sendFaxOffRadioButton.Size = new System.Drawing.Size(317, 17);
            this.sendFaxOffRadioButton.TabIndex = 16;
            this.sendFaxOffRadioButton.Tag = SOLLAVEX.Configuration.DestinationType.FaxToEmailForwarding;
            this.sendFaxOffRadioButton.Text = "sdfxemailext";
            this.sendFaxOffRadioButton.CheckedChanged += new System.EventHandler(this.offHours_CheckedChanged);
            // 
            // endCallOffRadioButton
            // 
            this.endCallOffRadioButton.Location = new System.Drawing.Point(24, 49);
            this.endCallOffRadioButton.Name = "endCallOffRadioButton";
            this.endCallOffRadioButton.Size = new System.Drawing.Size(317, 17);
            this.endCallOffRadioButton.TabIndex = 5;
            this.endCallOffRadioButton.Tag = SOLLAVEX.Configuration.DestinationType.EmuServiceNoAction;
            this.endCallOffRadioButton.Text = "endcll";
            this.endCallOffRadioButton.CheckedChanged += new System.EventHandler(this.offHours_CheckedChanged);
            // 
            // extOffRadioButton
            // 
            this.extOffRadioButton.Checked = true;
            this.extOffRadioButton.Location = new System.Drawing.Point(24, 73);
            this.extOffRadioButton.Name = "extOffRadioButton";
            this.extOffRadioButton.Size = new System.Drawing.Size(317, 17);
            this.extOffRadioButton.TabIndex = 6;
            this.extOffRadioButton.Tag = SOLLAVEX.Configuration.DestinationType.Extension;
            this.extOffRadioButton.Text = "cnntoext";
            this.extOffRadioButton.CheckedChanged += new System.EventHandler(this.offHours_CheckedChanged);
            // 
            // extOffComboBox
            // 
            this.extOffComboBox.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.extOffComboBox.DropDownWidth = 231;
            this.extOffComboBox.Location = new System.Drawing.Point(345, 69);
            this.extOffComboBox.Name = "extOffComboBox";
            this.extOffComboBox.Size = new System.Drawing.Size(231, 21);
            this.extOffComboBox.TabIndex = 7;
            this.extOffComboBox.Click += new System.EventHandler(this.ComboBox_Click);
            // 
            // ringGrqOffComboBox
            // 
            this.ringGrqOffComboBox.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.ringGrqOffComboBox.DropDownWidth = 231;
            this.ringGrqOffComboBox.Location = new System.Drawing.Point(345, 93);
            this.ringGrqOffComboBox.Name = "ringGrqOffComboBox";
            this.ringGrqOffComboBox.Size = new System.Drawing.Size(231, 21);
            this.ringGrqOffComboBox.TabIndex = 9;
            this.ringGrqOffComboBox.Click += new System.EventHandler(this.ComboBox_Click);
            // 
            // ringGQOffRadioButton
            // 
            this.ringGQOffRadioButton.Location = new System.Drawing.Point(24, 97);
            this.ringGQOffRadioButton.Name = "ringGQOffRadioButton";
            this.ringGQOffRadioButton.Size = new System.Drawing.Size(317, 17);
            this.ringGQOffRadioButton.TabIndex = 8;
            this.ringGQOffRadioButton.Tag = SOLLAVEX.Configuration.DestinationType.RingGroup;
            this.ringGQOffRadioButton.Text = "cnntoqueue";
            this.ringGQOffRadioButton.CheckedChanged += new System.EventHandler(this.offHours_CheckedChanged);
            // 
            // voiceMOffRadioButton
            // 
            this.voiceMOffRadioButton.Location = new System.Drawing.Point(24, 145);
            this.voiceMOffRadioButton.Name = "voiceMOffRadioButton";
            this.voiceMOffRadioButton.Size = new System.Drawing.Size(317, 17);
            this.voiceMOffRadioButton.TabIndex = 12;
            this.voiceMOffRadioButton.Tag = SOLLAVEX.Configuration.DestinationType.Voicemail;
            this.voiceMOffRadioButton.Text = "vmbxext";
            this.voiceMOffRadioButton.CheckedChanged += new System.EventHandler(this.offHours_CheckedChanged);
            // 
            // voiceMOffComboBox
            // 
            this.voiceMOffComboBox.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.voiceMOffComboBox.DropDownWidth = 231;
            this.voiceMOffComboBox.Location = new System.Drawing.Point(345, 141);
            this.voiceMOffComboBox.Name = "voiceMOffComboBox";
            this.voiceMOffComboBox.Size = new System.Drawing.Size(231, 21);
            this.voiceMOffComboBox.TabIndex = 13;
            this.voiceMOffComboBox.Click += new System.EventHandler(this.ComboBox_Click);
            // 
            // ivrOffComboBox
            // 
            this.ivrOffComboBox.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.ivrOffComboBox.DropDownWidth = 231;
            this.ivrOffComboBox.Location = new System.Drawing.Point(345, 117);
            this.ivrOffComboBox.Name = "ivrOffComboBox";
            this.ivrOffComboBox.Size = new System.Drawing.Size(231, 21);
            this.ivrOffComboBox.TabIndex = 11;
            this.ivrOffComboBox.Click += new System.EventHandler(this.ComboBox_Click);
            // 
            // ivrOffRadioButton
            // 
            this.ivrOffRadioButton.Location = new System.Drawing.Point(24, 121);
            this.ivrOffRadioButton.Name = "ivrOffRadioButton";
            this.ivrOffRadioButton.Size = new System.Drawing.Size(317, 17);
            this.ivrOffRadioButton.TabIndex = 10;
            this.ivrOffRadioButton.Tag = SOLLAVEX.Configuration.DestinationType.IVR;
            this.ivrOffRadioButton.Text = "cnntodr";
            this.ivrOffRadioButton.CheckedChanged += new System.EventHandler(this.offHours_CheckedChanged);
            // 
            // extNoOffTextBox
            // 
            this.extNoOffTextBox.Location = new System.Drawing.Point(345, 165);
            this.extNoOffTextBox.Name = "extNoOffTextBox";
            this.extNoOffTextBox.Size = new System.Drawing.Size(231, 20);
            this.extNoOffTextBox.TabIndex = 15;
            this.extNoOffTextBox.Click += new System.EventHandler(this.extNoOffTextBox_Click);
            // 
            // extNoOffRadioButton
            // 
            this.extNoOffRadioButton.Location = new System.Drawing.Point(24, 169);
            this.extNoOffRadioButton.Name = "extNoOffRadioButton";
            this.extNoOffRadioButton.Size = new System.Drawing.Size(317, 17);
            this.extNoOffRadioButton.TabIndex = 14;
            this.extNoOffRadioButton.Tag = SOLLAVEX.Configuration.DestinationType.ExternalNumber;
            this.extNoOffRadioButton.Text = "fwoutnum";
            this.extNoOffRadioButton.CheckedChanged += new System.EventHandler(this.offHours_CheckedChanged);
            // 
            // label5
            // 
            this.label5.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.label5.Location = new System.Drawing.Point(7, 21);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(880, 16);
            this.label5.TabIndex = 0;
            this.label5.Text = "inbndrle.grp2.hlplb";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // sameAsOffCheckBox
            // 
            this.sameAsOffCheckBox.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.sameAsOffCheckBox.Checked = false;
            this.sameAsOffCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
            this.sameAsOffCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.sameAsOffCheckBox.Location = new System.Drawing.Point(5, 680);
            this.sameAsOffCheckBox.Name = "sameAsOffCheckBox";
            this.sameAsOffCheckBox.Size = new System.Drawing.Size(390, 19);
            this.sameAsOffCheckBox.TabIndex = 18;
            this.sameAsOffCheckBox.Text = "inbndrle.smoutoffhrs";
            this.sameAsOffCheckBox.ThreeState = false;
            this.sameAsOffCheckBox.CheckedChanged += new System.EventHandler(this.sameAsOffCheckBox_CheckedChanged);
            // 
            // buttonsPanel
            // 
            this.buttonsPanel.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.buttonsPanel.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Clear;
            this.buttonsPanel.Controls.Add(this.applyButton);
            this.buttonsPanel.Controls.Add(this.cancelButton);
            this.buttonsPanel.Controls.Add(this.okButton);
            this.buttonsPanel.Location = new System.Drawing.Point(673, 928);
            this.buttonsPanel.Name = "buttonsPanel";
            this.buttonsPanel.Size = new System.Drawing.Size(248, 30);
            this.buttonsPanel.TabIndex = 33;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(27, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(836, 29);
            this.label1.TabIndex = 1;
            this.label1.Text = "inbndrle.subtitle";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(27, 5);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(657, 19);
            this.label3.TabIndex = 19;
            this.label3.Text = "inbndrle.subtitle";
            // 
            // maskGroupBox
            // 
            this.maskGroupBox.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.maskGroupBox.Controls.Add(this.inbRuleTypeComboBox);
            this.maskGroupBox.Controls.Add(this.ruleTypeLabel);
            this.maskGroupBox.Controls.Add(this.didMaskIButton);
            this.maskGroupBox.Controls.Add(this.maskHlpLabel);
            this.maskGroupBox.Controls.Add(this.didLabel);
            this.maskGroupBox.Controls.Add(this.DIDIButton);
            this.maskGroupBox.Controls.Add(this.didTextBox);
            this.maskGroupBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
            this.maskGroupBox.Location = new System.Drawing.Point(5, 122);
            this.maskGroupBox.Name = "maskGroupBox";
            this.maskGroupBox.Size = new System.Drawing.Size(910, 100);
            this.maskGroupBox.TabIndex = 34;
            this.maskGroupBox.Text = "inbndrle.maskgrp.grouptitle";
            // 
            // inbRuleTypeComboBox
            // 
            this.inbRuleTypeComboBox.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
            this.inbRuleTypeComboBox.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.inbRuleTypeComboBox.Location = new System.Drawing.Point(346, 50);
            this.inbRuleTypeComboBox.Name = "inbRuleTypeComboBox";
            this.inbRuleTypeComboBox.Size = new System.Drawing.Size(184, 21);
            this.inbRuleTypeComboBox.TabIndex = 8;
            // 
            // ruleTypeLabel
            // 
            this.ruleTypeLabel.Location = new System.Drawing.Point(24, 53);
            this.ruleTypeLabel.Name = "ruleTypeLabel";
            this.ruleTypeLabel.Size = new System.Drawing.Size(317, 15);
            this.ruleTypeLabel.TabIndex = 7;
            this.ruleTypeLabel.Text = "inbndrle.maskgrp.ruletype";
            // 
            // didMaskIButton
            // 
            resources16.File = "help3.png";
            this.didMaskIButton.Image = resources16;
            this.didMaskIButton.Location = new System.Drawing.Point(536, 50);
            this.didMaskIButton.Name = "didMaskIButton";
            this.didMaskIButton.Size = new System.Drawing.Size(22, 17);
            this.didMaskIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.didMaskIButton.TabIndex = 4;
            this.didMaskIButton.Text = "inbndrle.grp1.routingIButton";
            // 
            // maskHlpLabel
            // 
            this.maskHlpLabel.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.maskHlpLabel.Location = new System.Drawing.Point(7, 21);
            this.maskHlpLabel.Name = "maskHlpLabel";
            this.maskHlpLabel.Size = new System.Drawing.Size(860, 27);
            this.maskHlpLabel.TabIndex = 0;
            this.maskHlpLabel.Text = "inbndrle.maskgrp.hlplbl";
            // 
            // portsGroupBox
            // 
            this.portsGroupBox.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.portsGroupBox.Controls.Add(this.gwPortsTree);
            this.portsGroupBox.Controls.Add(this.portLabel);
            this.portsGroupBox.Controls.Add(this.PortIButton);
            this.portsGroupBox.Controls.Add(this.portsHlpLabel);
            this.portsGroupBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
            this.portsGroupBox.Location = new System.Drawing.Point(5, 228);
            this.portsGroupBox.Name = "portsGroupBox";
            this.portsGroupBox.Size = new System.Drawing.Size(910, 195);
            this.portsGroupBox.TabIndex = 35;
            this.portsGroupBox.Text = "inbndrle.portsgrp.grouptitle";
            // 
            // portsHlpLabel
            // 
            this.portsHlpLabel.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.portsHlpLabel.Location = new System.Drawing.Point(7, 21);
            this.portsHlpLabel.Name = "portsHlpLabel";
            this.portsHlpLabel.Size = new System.Drawing.Size(860, 30);
            this.portsHlpLabel.TabIndex = 0;
            this.portsHlpLabel.Text = "inbndrle.portsgrphlplabel";
            // 
            // InboundRules
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.portsGroupBox);
            this.Controls.Add(this.maskGroupBox);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.buttonsPanel);
            this.Controls.Add(this.sameAsOffCheckBox);
            this.Controls.Add(this.offHoursGroupBox);
            this.Controls.Add(this.outOffHoursGroupBox);
            this.Controls.Add(this.phonePictureBox);
            this.Controls.Add(this.didInfoGroupBox);
            this.Location = new System.Drawing.Point(15, -397);
            this.Size = new System.Drawing.Size(931, 970);
            this.Text = "didPage";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
