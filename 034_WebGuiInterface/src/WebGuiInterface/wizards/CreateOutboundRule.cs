/*
 * Edits one outbound call rule of the current tenant: a name, three comma-separated number fields
 * (prefixes, caller extensions, number lengths), a set of groups and three routes, each with a
 * gateway, a count of digits to strip and a text to prepend. The constructor fills the route
 * combos and calls LoadOutboundRule, which either copies an existing rule into the controls or
 * asks the tenant for a new one. SaveSettings checks each number field with CheckRanges, expands
 * ranges into the stored strings and DNRange objects, gives new rules a priority and saves. The
 * rule type picks between apply/cancel/OK buttons and a finish/skip wizard panel, and
 * UpdateMainTree decides which page follows the wizard.
 */
using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Common.Resources;
using Gizmox.WebGUI.Forms;
using Microsoft.VisualBasic;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Web.UI;
using SOLLAVEX.Configuration;
using WebGuiInterface;
using WebGuiInterface.Base_Controls;
using WebGuiInterface.ItemsView;
using WebGuiInterface.user_controls;

namespace WebGuiInterface.wizards
{
	public class CreateOutboundRule : BaseControl
	{
		/// <summary>
		/// Text of the first item in each route combo; choosing it saves that route with a null
		/// gateway, and a null gateway loads back as this item.
		/// </summary>
		private string _blockCallsString = Language.GetTranslation("outbndrles.grp2.blockcalls");
		private IContainer components;

		private PictureBox phonePictureBox;

		private Label label1;

		private GroupBox groupBox1;

		private TextBox ruleNameTextBox;

		private Label label2;

		private GroupBox groupBox2;

		private TextBox callsToNoLengthTextBox;

		private Label callNoWithLengthlabel;

		private Label label4;

		private TextBox callsToNoStartTextBox;

		private Label prefixLabel;

		private GroupBox groupBox3;

		private Label label9;

		private Label label10;

		private ComboBox stripDigitsCombo3;

		private TextBox prependTextBox3;

		private Label label13;

		private Label label12;

		private ComboBox routeComboBox2;

		private ComboBox stripDigitsCombo2;

		private TextBox prependTextBox2;

		private Label label8;

		private Label label7;

		private TextBox prependTextBox1;

		private ComboBox stripDigitsCombo1;

		private ComboBox routeComboBox1;

		private Label label11;

		private Label label15;

		private Label label14;

		private ComboBox routeComboBox3;

		private Button finishButton;

		private Button skipButton;

		private Panel wizardPanel;

		private Panel buttonsPanel;

		private Button applyButton;

		private Button cancelButton;

		private Button okButton;

		private Label dnRangesLabel;

		private TextBox callsFromExtTextBox;

		private PictureBox RuleNameIButton;

		private PictureBox CallsNumberIButton;

		private PictureBox CallsExtenIButton;

		private PictureBox CallsLengthIButton;

		private PictureBox Rount1IButton;

		private PictureBox Rount2IButton;

		private PictureBox Rount3IButton;

		private ToolTip toolTip1;

		private PictureBox PortIButton;

		private Label callsFromExtGrpLbel;

		private Label groupsLabel;

		private Button selExtGroupButton;

		/// <summary>
		/// Rule being edited: either the one passed in or a new tenant rule, and the object every
		/// save writes to.
		/// </summary>
		private OutboundRule _outBoundRule;

		/// <summary>
		/// Decides which button panel shows and where UpdateMainTree goes after finish or skip.
		/// </summary>
		private OutboundRuleType _outboundRuleType;

		/// <summary>
		/// When set, gives the default rule name and the gateway preselected for route 1;
		/// UpdateMainTree needs it for the Gateway type.
		/// </summary>
		private ExternalLine _extLine;

		/// <summary>
		/// True until the first successful Save of a rule created here; a priority is assigned only
		/// while it is true.
		/// </summary>
		private bool _createNew;

		/// <summary>
		/// Group picker dialog; an earlier one is disposed before a new one opens.
		/// </summary>
		private SelectOutboundGroups _selgroups;

		/// <summary>
		/// Groups shown in groupsLabel and written to DNGroups on save; replaced when the picker's
		/// OK fires.
		/// </summary>
		private Group[] _grpArr;

		/// <summary>
		/// The block-calls item is added before LoadOutboundRule adds the gateways, so it sits at
		/// index 0, the index used as fallback when a stored gateway has no match. For an existing
		/// rule the default "Rule for" name is overwritten by the stored name. Any exception is
		/// shown in a message box and may leave the control partly filled.
		/// </summary>
		public CreateOutboundRule(OutboundRule outboundRule, ExternalLine extLine, OutboundRuleType ruleType)
		{
			this.InitializeComponent();
			base.Tag = this.toolTip1;
			try
			{
				this._outboundRuleType = ruleType;
				this._outBoundRule = outboundRule;
				this._extLine = extLine;
				PhoneSystem root = PhoneSystem.Root;
				if (this._extLine != null)
				{
					this.ruleNameTextBox.Text = string.Concat(Language.GetTranslation("Rule for"), " ", extLine.Gateway.Name);
				}
				// Only the Outbound type gets apply, cancel and OK; every other type runs as a
				// wizard step with finish and skip.
				if (ruleType != OutboundRuleType.Outbound)
				{
					this.wizardPanel.Show();
					this.buttonsPanel.Hide();
				}
				else
				{
					this.wizardPanel.Hide();
					this.buttonsPanel.Show();
				}
				this.routeComboBox1.Items.Add(this._blockCallsString);
				this.routeComboBox2.Items.Add(this._blockCallsString);
				this.routeComboBox3.Items.Add(this._blockCallsString);
				this.LoadOutboundRule(false);
			}
			catch (Exception exception)
			{
				MessageBox.Show(string.Concat(new string[] { Language.GetTranslation("An exception occurred "), base.GetType().Name, " Error: ", exception.Message }), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// Saves and stays on this page; SaveSettings has already reported any failure.
		/// </summary>
		private void applyButton_Click(object sender, EventArgs e)
		{
			this.SaveSettings();
		}

		/// <summary>
		/// Leaves without saving; when Utilities.ChangeTreeSel returns false, the parent panel gets
		/// a new OutboundRuleView instead.
		/// </summary>
		private void cancelButton_Click(object sender, EventArgs e)
		{
			if (!Utilities.ChangeTreeSel(this, NodeType.OutBoundRules))
			{
				OutboundRuleView outboundRuleView = new OutboundRuleView();
				Utilities.ControlToPanel(base.Parent as Panel, outboundRuleView);
			}
		}

		/// <summary>
		/// Checks a list of numbers and ranges separated by commas or semicolons, such as
		/// "100,105-107", and appends one Pair per entry to rangeList: (value, null) for a single
		/// number and (from, to) for a range. errMess maps the keys invalid_numbers, duplicate and,
		/// when the box has an int Tag, invalidENL to translation keys. On the first bad entry it
		/// marks the box and label, shows a message and returns false, leaving rangeList partly
		/// filled.
		/// </summary>
		private bool CheckRanges(TextBox checkedText, Label label, List<Pair> rangeList, Dictionary<string, string> errMess)
		{
			// Semicolons count as commas; an empty entry, as in "1,,2", fails the numeric check.
			string[] entries = checkedText.Text.Replace(";", ",").Split(new char[] { ',' });
			List<string> dnNumbers = new List<string>();
			int num = 0;
			while (num < entries.Length)
			{
				string str = entries[num];
				if (str.Contains("-"))
				{
					string[] bounds = str.Split(new char[] { '-' });
					// Start value of the expansion below, read before the bounds are checked.
					int num1 = Utilities.StringToInt(bounds[0]);
					if (bounds.Length > 1)
					{
						if (!this.isNumberValid(bounds[0], checkedText, label, errMess["invalid_numbers"]))
						{
							return false;
						}
						else if (!this.isNumberValid(bounds[1], checkedText, label, errMess["invalid_numbers"]))
						{
							return false;
						}
						else
						{
							// A Tag, set by SaveSettings only on callsFromExtTextBox, holds the
							// required digit count; both trimmed bounds must have exactly that
							// many digits.
							if (checkedText.Tag != null && (bounds[0].Trim().Length != (int)checkedText.Tag || bounds[1].Trim().Length != (int)checkedText.Tag))
							{
								Utilities.SetError(checkedText, label);
								MessageBox.Show(Language.GetTranslation(errMess["invalidENL"]), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
								return false;
							}
							int length;
							// A shorter upper bound stands for the last digits of the lower one:
							// for "1200-15" the last two digits "00" give 15 - 0 = 15, so 1200 to
							// 1215 are checked. For "200-210" the lengths match and the count is
							// 210 - 200 = 10.
							if (bounds[0].Length >= bounds[1].Length)
							{
								length = Utilities.StringToInt(bounds[1]) - Utilities.StringToInt(bounds[0].Substring(bounds[0].Length - bounds[1].Length, bounds[1].Length));
							}
							else
							{
								length = Utilities.StringToInt(bounds[1]) - Utilities.StringToInt(bounds[0]);
							}
							// An upper bound below the lower, such as "210-200", gives a negative
							// count and is rejected as invalid.
							if (length < 0)
							{
								Utilities.SetError(checkedText, label);
								MessageBox.Show(Language.GetTranslation(errMess["invalid_numbers"]), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
								return false;
							}
							else
							{
								// Each number in the range, padded with zeros to the lower bound's
								// width ("007-009" yields 007, 008, 009), must not repeat a number
								// already seen in this field, whether from a single entry or
								// another range.
								int num2 = 0;
								while (num2 <= length)
								{
									string str1 = Convert.ToString((num1 + num2)).PadLeft(bounds[0].Length, '0');
									if (this.InvalidDid(str1, dnNumbers, checkedText, label, errMess["duplicate"]))
									{
										return false;
									}
									else
									{
										dnNumbers.Add(str1);
										num2 = num2 + 1;
									}
								}
								// The range is stored as written, so a short upper bound stays
								// short.
								rangeList.Add(new Pair(bounds[0].Trim(), bounds[1].Trim()));
							}
						}
					}
				}
				else if (!this.isNumberValid(str, checkedText, label, errMess["invalid_numbers"]))
				{
					return false;
				}
				else if (this.InvalidDid(str, dnNumbers, checkedText, label, errMess["duplicate"]))
				{
					return false;
				}
				else if (checkedText.Tag != null && str.Trim().Length != (int)checkedText.Tag)
				{
					Utilities.SetError(checkedText, label);
					MessageBox.Show(Language.GetTranslation(errMess["invalidENL"]), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return false;
				}
				else
				{
					// A single entry is kept only after the numeric, duplicate and digit-count
					// checks, in that order; it is stored trimmed, with Second left null to mark a
					// single value.
					dnNumbers.Add(str.Trim());
					rangeList.Add(new Pair(str.Trim(), null));
				}
				num = num + 1;
			}
			return true;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Moves on to the next page only when the save succeeds.
		/// </summary>
		private void finishButton_Click(object sender, EventArgs e)
		{
			if (this.SaveSettings())
			{
				this.UpdateMainTree(false);
			}
		}

		/// <summary>
		/// Builds the layout: the rule name box; the match box with the prefix, extension and
		/// number-length fields and the group button; and the route box with three rows of gateway,
		/// strip-digits and prepend controls. Both button panels are added here, and the
		/// constructor shows one of them.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			IconResourceHandle iconResourceHandle = new IconResourceHandle();
			IconResourceHandle iconResourceHandle1 = new IconResourceHandle();
			IconResourceHandle iconResourceHandle2 = new IconResourceHandle();
			IconResourceHandle iconResourceHandle3 = new IconResourceHandle();
			IconResourceHandle iconResourceHandle4 = new IconResourceHandle();
			IconResourceHandle iconResourceHandle5 = new IconResourceHandle();
			IconResourceHandle iconResourceHandle6 = new IconResourceHandle();
			IconResourceHandle iconResourceHandle7 = new IconResourceHandle();
			IconResourceHandle iconResourceHandle8 = new IconResourceHandle();
			this.phonePictureBox = new PictureBox();
			this.label1 = new Label();
			this.groupBox1 = new GroupBox();
			this.RuleNameIButton = new PictureBox();
			this.ruleNameTextBox = new TextBox();
			this.label2 = new Label();
			this.groupBox2 = new GroupBox();
			this.groupsLabel = new Label();
			this.selExtGroupButton = new Button();
			this.PortIButton = new PictureBox();
			this.callsFromExtGrpLbel = new Label();
			this.CallsLengthIButton = new PictureBox();
			this.CallsExtenIButton = new PictureBox();
			this.CallsNumberIButton = new PictureBox();
			this.dnRangesLabel = new Label();
			this.callsFromExtTextBox = new TextBox();
			this.callsToNoLengthTextBox = new TextBox();
			this.callNoWithLengthlabel = new Label();
			this.label4 = new Label();
			this.callsToNoStartTextBox = new TextBox();
			this.prefixLabel = new Label();
			this.groupBox3 = new GroupBox();
			this.Rount3IButton = new PictureBox();
			this.Rount2IButton = new PictureBox();
			this.Rount1IButton = new PictureBox();
			this.label15 = new Label();
			this.label14 = new Label();
			this.routeComboBox3 = new ComboBox();
			this.stripDigitsCombo3 = new ComboBox();
			this.prependTextBox3 = new TextBox();
			this.label13 = new Label();
			this.label12 = new Label();
			this.routeComboBox2 = new ComboBox();
			this.stripDigitsCombo2 = new ComboBox();
			this.prependTextBox2 = new TextBox();
			this.label8 = new Label();
			this.label7 = new Label();
			this.prependTextBox1 = new TextBox();
			this.stripDigitsCombo1 = new ComboBox();
			this.routeComboBox1 = new ComboBox();
			this.label11 = new Label();
			this.label9 = new Label();
			this.label10 = new Label();
			this.finishButton = new Button();
			this.skipButton = new Button();
			this.wizardPanel = new Panel();
			this.buttonsPanel = new Panel();
			this.applyButton = new Button();
			this.cancelButton = new Button();
			this.okButton = new Button();
			this.toolTip1 = new ToolTip(this.components);
			base.SuspendLayout();
			iconResourceHandle.File = "DIDnumber_16x16.png";
			this.phonePictureBox.Image = (System.Drawing.Image)iconResourceHandle;
			this.phonePictureBox.Location = new Point(5, 5);
			this.phonePictureBox.Name = "phonePictureBox";
			this.phonePictureBox.Size = new System.Drawing.Size(16, 16);
			this.phonePictureBox.SizeMode = PictureBoxSizeMode.Normal;
			this.phonePictureBox.TabIndex = 0;
			this.label1.Font = new System.Drawing.Font("Tahoma", 8.25f);
			this.label1.Location = new Point(27, 6);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(914, 18);
			this.label1.TabIndex = 1;
			this.label1.Text = "outbndrles.title";
			this.groupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.groupBox1.Controls.Add(this.RuleNameIButton);
			this.groupBox1.Controls.Add(this.ruleNameTextBox);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.FlatStyle = FlatStyle.Flat;
			this.groupBox1.Location = new Point(5, 33);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(932, 46);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.Text = "outbndrles.grp1.title";
			iconResourceHandle1.File = "help3.png";
			this.RuleNameIButton.Image = (System.Drawing.Image)iconResourceHandle1;
			this.RuleNameIButton.Location = new Point(535, 18);
			this.RuleNameIButton.Name = "RuleNameIButton";
			this.RuleNameIButton.Size = new System.Drawing.Size(22, 17);
			this.RuleNameIButton.SizeMode = PictureBoxSizeMode.Normal;
			this.RuleNameIButton.TabIndex = 4;
			this.RuleNameIButton.Text = "Outbnd.RuleNameIButton";
			this.ruleNameTextBox.Location = new Point(364, 18);
			this.ruleNameTextBox.Name = "ruleNameTextBox";
			this.ruleNameTextBox.Size = new System.Drawing.Size(165, 20);
			this.ruleNameTextBox.TabIndex = 1;
			this.label2.Location = new Point(26, 19);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(332, 18);
			this.label2.TabIndex = 1;
			this.label2.Text = "outbndrles.grp1.rlenm";
			this.groupBox2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.groupBox2.Controls.Add(this.groupsLabel);
			this.groupBox2.Controls.Add(this.selExtGroupButton);
			this.groupBox2.Controls.Add(this.PortIButton);
			this.groupBox2.Controls.Add(this.callsFromExtGrpLbel);
			this.groupBox2.Controls.Add(this.CallsLengthIButton);
			this.groupBox2.Controls.Add(this.CallsExtenIButton);
			this.groupBox2.Controls.Add(this.CallsNumberIButton);
			this.groupBox2.Controls.Add(this.dnRangesLabel);
			this.groupBox2.Controls.Add(this.callsFromExtTextBox);
			this.groupBox2.Controls.Add(this.callsToNoLengthTextBox);
			this.groupBox2.Controls.Add(this.callNoWithLengthlabel);
			this.groupBox2.Controls.Add(this.label4);
			this.groupBox2.Controls.Add(this.callsToNoStartTextBox);
			this.groupBox2.Controls.Add(this.prefixLabel);
			this.groupBox2.FlatStyle = FlatStyle.Flat;
			this.groupBox2.Location = new Point(5, 85);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(932, 161);
			this.groupBox2.TabIndex = 2;
			this.groupBox2.Text = "outbndrles.grp2.title";
			this.groupsLabel.Location = new Point(501, 134);
			this.groupsLabel.Name = "groupsLabel";
			this.groupsLabel.Size = new System.Drawing.Size(322, 16);
			this.groupsLabel.TabIndex = 6;
			this.groupsLabel.Text = "...";
			this.selExtGroupButton.Location = new Point(364, 131);
			this.selExtGroupButton.Name = "selExtGroupButton";
			this.selExtGroupButton.Size = new System.Drawing.Size(107, 23);
			this.selExtGroupButton.TabIndex = 6;
			this.selExtGroupButton.Text = "outbndrles.grp2.selextgroup";
			this.selExtGroupButton.Click += new EventHandler(this.selExtGroupButton_Click);
			iconResourceHandle2.File = "help3.png";
			this.PortIButton.Image = (System.Drawing.Image)iconResourceHandle2;
			this.PortIButton.Location = new Point(477, 132);
			this.PortIButton.Name = "PortIButton";
			this.PortIButton.Size = new System.Drawing.Size(22, 17);
			this.PortIButton.SizeMode = PictureBoxSizeMode.Normal;
			this.PortIButton.TabIndex = 4;
			this.PortIButton.Text = "outbndrles.grp2.callfromIButton";
			this.callsFromExtGrpLbel.Location = new Point(26, 131);
			this.callsFromExtGrpLbel.Name = "callsFromExtGrpLbel";
			this.callsFromExtGrpLbel.Size = new System.Drawing.Size(332, 18);
			this.callsFromExtGrpLbel.TabIndex = 4;
			this.callsFromExtGrpLbel.Text = "outbndrles.grp2.callfromextGrp";
			this.callsFromExtGrpLbel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			iconResourceHandle3.File = "help3.png";
			this.CallsLengthIButton.Image = (System.Drawing.Image)iconResourceHandle3;
			this.CallsLengthIButton.Location = new Point(535, 108);
			this.CallsLengthIButton.Name = "CallsLengthIButton";
			this.CallsLengthIButton.Size = new System.Drawing.Size(22, 17);
			this.CallsLengthIButton.SizeMode = PictureBoxSizeMode.Normal;
			this.CallsLengthIButton.TabIndex = 4;
			this.CallsLengthIButton.Text = "Outbnd.CallsLengthIButton";
			iconResourceHandle4.File = "help3.png";
			this.CallsExtenIButton.Image = (System.Drawing.Image)iconResourceHandle4;
			this.CallsExtenIButton.Location = new Point(535, 85);
			this.CallsExtenIButton.Name = "CallsExtenIButton";
			this.CallsExtenIButton.Size = new System.Drawing.Size(22, 17);
			this.CallsExtenIButton.SizeMode = PictureBoxSizeMode.Normal;
			this.CallsExtenIButton.TabIndex = 4;
			this.CallsExtenIButton.Text = "Outbnd.CallsExtenIButton";
			iconResourceHandle5.File = "help3.png";
			this.CallsNumberIButton.Image = (System.Drawing.Image)iconResourceHandle5;
			this.CallsNumberIButton.Location = new Point(535, 62);
			this.CallsNumberIButton.Name = "CallsNumberIButton";
			this.CallsNumberIButton.Size = new System.Drawing.Size(22, 17);
			this.CallsNumberIButton.SizeMode = PictureBoxSizeMode.Normal;
			this.CallsNumberIButton.TabIndex = 4;
			this.CallsNumberIButton.Text = "Outbnd.CallsNumberIButton";
			this.dnRangesLabel.Location = new Point(26, 85);
			this.dnRangesLabel.Name = "dnRangesLabel";
			this.dnRangesLabel.Size = new System.Drawing.Size(332, 20);
			this.dnRangesLabel.TabIndex = 1;
			this.dnRangesLabel.Text = "outbndrles.grp2.cllsfrext";
			this.callsFromExtTextBox.Location = new Point(364, 85);
			this.callsFromExtTextBox.Name = "callsFromExtTextBox";
			this.callsFromExtTextBox.Size = new System.Drawing.Size(165, 20);
			this.callsFromExtTextBox.TabIndex = 4;
			this.callsToNoLengthTextBox.Location = new Point(364, 108);
			this.callsToNoLengthTextBox.Name = "callsToNoLengthTextBox";
			this.callsToNoLengthTextBox.Size = new System.Drawing.Size(165, 20);
			this.callsToNoLengthTextBox.TabIndex = 5;
			this.callNoWithLengthlabel.Location = new Point(26, 108);
			this.callNoWithLengthlabel.Name = "callNoWithLengthlabel";
			this.callNoWithLengthlabel.Size = new System.Drawing.Size(292, 20);
			this.callNoWithLengthlabel.TabIndex = 1;
			this.callNoWithLengthlabel.Text = "outbndrles.grp2.cllstonumlth";
			this.label4.Location = new Point(6, 26);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(839, 24);
			this.label4.TabIndex = 1;
			this.label4.Text = "outbndrles.grp2.title2";
			this.callsToNoStartTextBox.Location = new Point(364, 62);
			this.callsToNoStartTextBox.Name = "callsToNoStartTextBox";
			this.callsToNoStartTextBox.Size = new System.Drawing.Size(165, 20);
			this.callsToNoStartTextBox.TabIndex = 3;
			this.prefixLabel.Location = new Point(26, 62);
			this.prefixLabel.Name = "prefixLabel";
			this.prefixLabel.Size = new System.Drawing.Size(332, 20);
			this.prefixLabel.TabIndex = 1;
			this.prefixLabel.Text = "outbndrles.grp2.cllnumstrtprfx";
			this.groupBox3.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.groupBox3.Controls.Add(this.Rount3IButton);
			this.groupBox3.Controls.Add(this.Rount2IButton);
			this.groupBox3.Controls.Add(this.Rount1IButton);
			this.groupBox3.Controls.Add(this.label15);
			this.groupBox3.Controls.Add(this.label14);
			this.groupBox3.Controls.Add(this.routeComboBox3);
			this.groupBox3.Controls.Add(this.stripDigitsCombo3);
			this.groupBox3.Controls.Add(this.prependTextBox3);
			this.groupBox3.Controls.Add(this.label13);
			this.groupBox3.Controls.Add(this.label12);
			this.groupBox3.Controls.Add(this.routeComboBox2);
			this.groupBox3.Controls.Add(this.stripDigitsCombo2);
			this.groupBox3.Controls.Add(this.prependTextBox2);
			this.groupBox3.Controls.Add(this.label8);
			this.groupBox3.Controls.Add(this.label7);
			this.groupBox3.Controls.Add(this.prependTextBox1);
			this.groupBox3.Controls.Add(this.stripDigitsCombo1);
			this.groupBox3.Controls.Add(this.routeComboBox1);
			this.groupBox3.Controls.Add(this.label11);
			this.groupBox3.Controls.Add(this.label9);
			this.groupBox3.Controls.Add(this.label10);
			this.groupBox3.FlatStyle = FlatStyle.Flat;
			this.groupBox3.Location = new Point(5, 252);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(932, 150);
			this.groupBox3.TabIndex = 7;
			this.groupBox3.Text = "outbndrles.grp3.title";
			iconResourceHandle6.File = "help3.png";
			this.Rount3IButton.Image = (System.Drawing.Image)iconResourceHandle6;
			this.Rount3IButton.Location = new Point(608, 118);
			this.Rount3IButton.Name = "Rount3IButton";
			this.Rount3IButton.Size = new System.Drawing.Size(22, 17);
			this.Rount3IButton.SizeMode = PictureBoxSizeMode.Normal;
			this.Rount3IButton.TabIndex = 4;
			this.Rount3IButton.Text = "outbndrles.route.hlplb";
			iconResourceHandle7.File = "help3.png";
			this.Rount2IButton.Image = (System.Drawing.Image)iconResourceHandle7;
			this.Rount2IButton.Location = new Point(608, 95);
			this.Rount2IButton.Name = "Rount2IButton";
			this.Rount2IButton.Size = new System.Drawing.Size(22, 17);
			this.Rount2IButton.SizeMode = PictureBoxSizeMode.Normal;
			this.Rount2IButton.TabIndex = 4;
			this.Rount2IButton.Text = "outbndrles.route.hlplb";
			iconResourceHandle8.File = "help3.png";
			this.Rount1IButton.Image = (System.Drawing.Image)iconResourceHandle8;
			this.Rount1IButton.Location = new Point(608, 73);
			this.Rount1IButton.Name = "Rount1IButton";
			this.Rount1IButton.Size = new System.Drawing.Size(22, 17);
			this.Rount1IButton.SizeMode = PictureBoxSizeMode.Normal;
			this.Rount1IButton.TabIndex = 4;
			this.Rount1IButton.Text = "outbndrles.route.hlplb";
			this.label15.Location = new Point(26, 123);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(66, 19);
			this.label15.TabIndex = 1;
			this.label15.Text = "outbndrles.grp3.route";
			this.label14.Location = new Point(144, 123);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(25, 16);
			this.label14.TabIndex = 1;
			this.label14.Text = "3";
			this.routeComboBox3.DropDownStyle = ComboBoxStyle.DropDownList;
			this.routeComboBox3.DropDownWidth = 183;
			this.routeComboBox3.Location = new Point(175, 121);
			this.routeComboBox3.Name = "routeComboBox3";
			this.routeComboBox3.Size = new System.Drawing.Size(183, 21);
			this.routeComboBox3.TabIndex = 14;
			this.stripDigitsCombo3.DropDownStyle = ComboBoxStyle.DropDownList;
			this.stripDigitsCombo3.DropDownWidth = 48;
			this.stripDigitsCombo3.Location = new Point(385, 120);
			this.stripDigitsCombo3.Name = "stripDigitsCombo3";
			this.stripDigitsCombo3.Size = new System.Drawing.Size(48, 21);
			this.stripDigitsCombo3.TabIndex = 15;
			this.prependTextBox3.Location = new Point(459, 120);
			this.prependTextBox3.Name = "prependTextBox3";
			this.prependTextBox3.Size = new System.Drawing.Size(143, 20);
			this.prependTextBox3.TabIndex = 16;
			this.label13.Location = new Point(26, 96);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(66, 17);
			this.label13.TabIndex = 1;
			this.label13.Text = "outbndrles.grp3.route";
			this.label12.Location = new Point(144, 97);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(25, 16);
			this.label12.TabIndex = 1;
			this.label12.Text = "2";
			this.routeComboBox2.DropDownStyle = ComboBoxStyle.DropDownList;
			this.routeComboBox2.DropDownWidth = 183;
			this.routeComboBox2.Location = new Point(175, 97);
			this.routeComboBox2.Name = "routeComboBox2";
			this.routeComboBox2.Size = new System.Drawing.Size(183, 21);
			this.routeComboBox2.TabIndex = 11;
			this.stripDigitsCombo2.DropDownStyle = ComboBoxStyle.DropDownList;
			this.stripDigitsCombo2.DropDownWidth = 48;
			this.stripDigitsCombo2.Location = new Point(385, 96);
			this.stripDigitsCombo2.Name = "stripDigitsCombo2";
			this.stripDigitsCombo2.Size = new System.Drawing.Size(48, 21);
			this.stripDigitsCombo2.TabIndex = 12;
			this.prependTextBox2.Location = new Point(459, 97);
			this.prependTextBox2.Name = "prependTextBox2";
			this.prependTextBox2.Size = new System.Drawing.Size(143, 20);
			this.prependTextBox2.TabIndex = 13;
			this.label8.Location = new Point(364, 55);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(91, 16);
			this.label8.TabIndex = 1;
			this.label8.Text = "outbndrles.grp3.strpdgts";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.label7.Location = new Point(457, 54);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(146, 16);
			this.label7.TabIndex = 1;
			this.label7.Text = "outbndrles.grp3.prpnd";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.prependTextBox1.Location = new Point(459, 74);
			this.prependTextBox1.Name = "prependTextBox1";
			this.prependTextBox1.Size = new System.Drawing.Size(143, 20);
			this.prependTextBox1.TabIndex = 10;
			this.stripDigitsCombo1.DropDownStyle = ComboBoxStyle.DropDownList;
			this.stripDigitsCombo1.DropDownWidth = 48;
			this.stripDigitsCombo1.Location = new Point(385, 72);
			this.stripDigitsCombo1.Name = "stripDigitsCombo1";
			this.stripDigitsCombo1.Size = new System.Drawing.Size(48, 21);
			this.stripDigitsCombo1.TabIndex = 9;
			this.routeComboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
			this.routeComboBox1.DropDownWidth = 183;
			this.routeComboBox1.Location = new Point(175, 73);
			this.routeComboBox1.Name = "routeComboBox1";
			this.routeComboBox1.Size = new System.Drawing.Size(183, 21);
			this.routeComboBox1.TabIndex = 8;
			this.label11.Location = new Point(144, 73);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(25, 16);
			this.label11.TabIndex = 1;
			this.label11.Text = "1";
			this.label9.Location = new Point(6, 27);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(852, 24);
			this.label9.TabIndex = 1;
			this.label9.Text = "outbndrles.grp2.hlplb";
			this.label10.Location = new Point(26, 70);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(76, 19);
			this.label10.TabIndex = 1;
			this.label10.Text = "outbndrles.grp3.route";
			this.finishButton.Location = new Point(3, 4);
			this.finishButton.Name = "finishButton";
			this.finishButton.Size = new System.Drawing.Size(75, 23);
			this.finishButton.TabIndex = 22;
			this.finishButton.Text = "addbridg.finbtn";
			this.finishButton.Click += new EventHandler(this.finishButton_Click);
			this.skipButton.Location = new Point(83, 4);
			this.skipButton.Name = "skipButton";
			this.skipButton.Size = new System.Drawing.Size(75, 23);
			this.skipButton.TabIndex = 23;
			this.skipButton.Text = "skipbtn";
			this.skipButton.Click += new EventHandler(this.skipButton_Click);
			this.wizardPanel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.wizardPanel.Controls.Add(this.finishButton);
			this.wizardPanel.Controls.Add(this.skipButton);
			this.wizardPanel.Location = new Point(781, 410);
			this.wizardPanel.Name = "wizardPanel";
			this.wizardPanel.Size = new System.Drawing.Size(160, 32);
			this.wizardPanel.TabIndex = 17;
			this.wizardPanel.Text = "S";
			this.buttonsPanel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.buttonsPanel.Controls.Add(this.applyButton);
			this.buttonsPanel.Controls.Add(this.cancelButton);
			this.buttonsPanel.Controls.Add(this.okButton);
			this.buttonsPanel.Location = new Point(698, 409);
			this.buttonsPanel.Name = "buttonsPanel";
			this.buttonsPanel.Size = new System.Drawing.Size(249, 33);
			this.buttonsPanel.TabIndex = 18;
			this.buttonsPanel.Text = "S";
			this.applyButton.Location = new Point(166, 4);
			this.applyButton.Name = "applyButton";
			this.applyButton.Size = new System.Drawing.Size(75, 23);
			this.applyButton.TabIndex = 21;
			this.applyButton.Text = "appbtn";
			this.applyButton.Click += new EventHandler(this.applyButton_Click);
			this.cancelButton.Location = new Point(85, 4);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.TabIndex = 20;
			this.cancelButton.Text = "cncbtn";
			this.cancelButton.Click += new EventHandler(this.cancelButton_Click);
			this.okButton.Location = new Point(4, 4);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.TabIndex = 19;
			this.okButton.Text = "okbtn";
			this.okButton.Click += new EventHandler(this.okButton_Click);
			base.AutoScroll = true;
			base.Controls.Add(this.buttonsPanel);
			base.Controls.Add(this.wizardPanel);
			base.Controls.Add(this.groupBox3);
			base.Controls.Add(this.groupBox2);
			base.Controls.Add(this.groupBox1);
			base.Controls.Add(this.label1);
			base.Controls.Add(this.phonePictureBox);
			base.Location = new Point(15, 15);
			base.Size = new System.Drawing.Size(953, 457);
			base.Text = "CreateOutboundRule";
			base.ResumeLayout(false);
		}

		/// <summary>
		/// Shows the group names in groupsLabel as one comma-separated line, with the group named
		/// __MANAGEMENT__ shown as MANAGEMENT. A line of 45 or more characters is cut to its first
		/// 40 and ends with "...", so 50 characters become 43; an empty array shows just "...".
		/// </summary>
		private void LoadGroups(Group[] grpArr)
		{
			string str = string.Empty;
			string name = string.Empty;
			Group[] groupArray = grpArr;
			for (int i = 0; i < groupArray.Length; i++)
			{
				Group group = groupArray[i];
				name = group.Name;
				if (name.Equals("__MANAGEMENT__"))
				{
					name = group.Name.Replace("__MANAGEMENT__", "MANAGEMENT");
				}
				str = string.Concat(str, name, ", ");
			}
			// Drops the trailing ", " left by the loop.
			if (str.Trim() != string.Empty)
			{
				str = str.TrimEnd(new char[] { ' ', ',' });
			}
			if (str.Length >= 45)
			{
				str = str.Remove(40, str.Length - 40);
				str = string.Concat(str, "...");
			}
			this.groupsLabel.Text = (str.Length > 0 ? str : "...");
		}

		/// <summary>
		/// Returns true, after marking the box and showing errMess, when the trimmed number is
		/// already in dnNumbers; the caller adds new numbers itself.
		/// </summary>
		private bool InvalidDid(string dn, List<string> dnNumbers, TextBox text, Label label, string errMess)
		{
			bool flag;
			if (dnNumbers.Contains(dn.Trim()))
			{
				Utilities.SetError(text, label);
				MessageBox.Show(Language.GetTranslation(errMess), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				flag = true;
			}
			else
			{
				flag = false;
			}
			return flag;
		}

		/// <summary>
		/// Uses the Visual Basic Information.IsNumeric test and marks the box on failure; it
		/// returns true for a valid number, the opposite sense to InvalidDid.
		/// </summary>
		private bool isNumberValid(string number, TextBox textBox, Label label, string errMess)
		{
			bool flag;
			if (!Information.IsNumeric(number))
			{
				Utilities.SetError(textBox, label);
				MessageBox.Show(Language.GetTranslation(errMess), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				flag = false;
			}
			else
			{
				flag = true;
			}
			return flag;
		}

		/// <summary>
		/// Adds each gateway of the phone system to all three route combos after the block-calls
		/// item, and fills the strip-digit combos with 0 to 9, with 1 selected by default. For an
		/// existing rule it then copies the stored fields into the controls; for a new one it asks
		/// the current tenant to create a rule. Either way the rule's groups become _grpArr. It
		/// expects routes 0 to 2 to exist in OutboundRoutes. With reload true, the rule is taken
		/// from Tag as an OutboundRule.
		/// </summary>
		private void LoadOutboundRule(bool reload)
		{
			int num;
			string text;
			try
			{
				if (reload)
				{
					this._outBoundRule = base.Tag as OutboundRule;
				}
				PhoneSystem root = PhoneSystem.Root;
				Gateway[] gateways = root.GetGateways();
				for (int i = 0; i < gateways.Length; i++)
				{
					GenericComboItem genericComboItem = new GenericComboItem(gateways[i].Name, gateways[i]);
					this.routeComboBox1.Items.Add(genericComboItem);
					// With an external line, route 1 preselects the gateway whose name matches the
					// line's gateway; for an existing rule, a stored gateway that is found below
					// replaces this choice.
					if (this._extLine != null && gateways[i].Name.Equals(this._extLine.Gateway.Name))
					{
						this.routeComboBox1.SelectedIndex = this.routeComboBox1.Items.Count - 1;
					}
					this.routeComboBox2.Items.Add(genericComboItem);
					this.routeComboBox3.Items.Add(genericComboItem);
				}
				for (num = 0; num < 10; num++)
				{
					this.stripDigitsCombo1.Items.Add(num);
					this.stripDigitsCombo2.Items.Add(num);
					this.stripDigitsCombo3.Items.Add(num);
				}
				// Item n holds the number n, so the index equals the digit count; this also lets a
				// stored StripDigits value be used as an index below.
				this.stripDigitsCombo1.SelectedIndex = 1;
				this.stripDigitsCombo2.SelectedIndex = 1;
				this.stripDigitsCombo3.SelectedIndex = 1;
				// The tenant is picked by using Utilities.CurrentTenant as an index into the
				// tenant list.
				Tenant item = root.GetTenants()[Utilities.CurrentTenant];
				this._createNew = this._outBoundRule == null;
				if (!this._createNew)
				{
					text = string.Empty;
					DNRange[] dNRanges = this._outBoundRule.DNRanges;
					// Rebuilds the text in the form CheckRanges reads: a DNRange whose From equals
					// To shows as one number and any other as "From-To", joined by commas; the
					// trailing comma is dropped only when there is at least one range.
					for (int j = 0; j < dNRanges.Length; j++)
					{
						DNRange dNRange = dNRanges[j];
						if (dNRange.From.Equals(dNRange.To))
						{
							text = string.Concat(text, dNRange.From, ",");
						}
						else
						{
							text = string.Concat(new string[] { text, dNRange.From, "-", dNRange.To, "," });
						}
					}
					if (this._outBoundRule.DNRanges.Length > 0)
					{
						this.callsFromExtTextBox.Text = text.Remove(text.Length - 1, 1);
					}
					this.ruleNameTextBox.Text = this._outBoundRule.Name;
					this.callsToNoLengthTextBox.Text = this._outBoundRule.NumberLengthRanges;
					this.callsToNoStartTextBox.Text = this._outBoundRule.Prefix;
					this.prependTextBox1.Text = this._outBoundRule.OutboundRoutes[0].Prepend;
					this.prependTextBox2.Text = this._outBoundRule.OutboundRoutes[1].Prepend;
					this.prependTextBox3.Text = this._outBoundRule.OutboundRoutes[2].Prepend;
					this.stripDigitsCombo1.SelectedIndex = this._outBoundRule.OutboundRoutes[0].StripDigits;
					this.stripDigitsCombo2.SelectedIndex = this._outBoundRule.OutboundRoutes[1].StripDigits;
					this.stripDigitsCombo3.SelectedIndex = this._outBoundRule.OutboundRoutes[2].StripDigits;
					// Only GenericComboItem entries carry a gateway, so the block-calls string is
					// skipped; each route's stored gateway is compared with == to each item's
					// value.
					foreach (object item1 in this.routeComboBox1.Items)
					{
						if (!(item1 is GenericComboItem))
						{
							continue;
						}
						if (this._outBoundRule.OutboundRoutes[0].Gateway != null && this._outBoundRule.OutboundRoutes[0].Gateway == ((GenericComboItem)item1).value as Gateway)
						{
							this.routeComboBox1.SelectedItem = item1;
						}
						if (this._outBoundRule.OutboundRoutes[1].Gateway != null && this._outBoundRule.OutboundRoutes[1].Gateway == ((GenericComboItem)item1).value as Gateway)
						{
							this.routeComboBox2.SelectedItem = item1;
						}
						if (this._outBoundRule.OutboundRoutes[2].Gateway == null || !(this._outBoundRule.OutboundRoutes[2].Gateway == ((GenericComboItem)item1).value as Gateway))
						{
							continue;
						}
						this.routeComboBox3.SelectedItem = item1;
					}
					// A route whose combo still has no selection falls back to index 0, the
					// block-calls entry.
					if (this.routeComboBox1.SelectedItem == null)
					{
						this.routeComboBox1.SelectedIndex = 0;
					}
					if (this.routeComboBox2.SelectedItem == null)
					{
						this.routeComboBox2.SelectedIndex = 0;
					}
					if (this.routeComboBox3.SelectedItem == null)
					{
						this.routeComboBox3.SelectedIndex = 0;
					}
				}
				else
				{
					// The tenant creates the new rule, but it is saved only in SaveSettings.
					this._outBoundRule = item.CreateOutboundRule();
				}
				this._grpArr = this._outBoundRule.DNGroups;
				this.LoadGroups(this._grpArr);
			}
			catch (Exception exception)
			{
				MessageBox.Show(string.Concat(new string[] { Language.GetTranslation("An exception occurred "), base.GetType().Name, " Error: ", exception.Message }), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// Saves, and leaves only if the save succeeded; like cancel, it falls back to a new
		/// OutboundRuleView when Utilities.ChangeTreeSel returns false.
		/// </summary>
		private void okButton_Click(object sender, EventArgs e)
		{
			if (this.SaveSettings() && !Utilities.ChangeTreeSel(this, NodeType.OutBoundRules))
			{
				OutboundRuleView outboundRuleView = new OutboundRuleView();
				Utilities.ControlToPanel(base.Parent as Panel, outboundRuleView);
			}
		}

		/// <summary>
		/// Reacts only to notices about the same rule object this control edits. When updated is
		/// false, the rule is reported as deleted and the control moves to the default page;
		/// otherwise the reference is kept and the controls are not reloaded.
		/// </summary>
		public override void RefreshUserControl(object obj, bool updated, string EntryName)
		{
			if (!(obj is OutboundRule))
			{
				return;
			}
			if (obj as OutboundRule == this._outBoundRule)
			{
				try
				{
					if (!updated)
					{
						MessageBox.Show(Language.GetTranslation("callqueue.async_delete"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						Utilities.GoToTheDefPage(this);
					}
					else
					{
						this._outBoundRule = obj as OutboundRule;
					}
				}
				catch (Exception exception)
				{
					MessageBox.Show(string.Concat(new string[] { Language.GetTranslation("An exception occurred "), base.GetType().Name, " Error: ", exception.Message }), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
			}
		}

		/// <summary>
		/// Opens the group picker with the current groups; the choice reaches the rule only at the
		/// next save.
		/// </summary>
		private void selExtGroupButton_Click(object sender, EventArgs e)
		{
			try
			{
				if (this._selgroups != null)
				{
					this._selgroups.Dispose();
				}
				this._selgroups = new SelectOutboundGroups(this._grpArr);
				this._selgroups.OkPressed += new OkBtnPressedDlg(this.selgroups_OkPressed);
				this._selgroups.ShowDialog();
			}
			catch (Exception exception)
			{
				MessageBox.Show(string.Concat(new string[] { Language.GetTranslation("An exception occurred "), base.GetType().Name, " Error: ", exception.Message, "   ", exception.StackTrace }), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// Takes the picked groups and refreshes the label.
		/// </summary>
		private void selgroups_OkPressed(Group[] grpArr)
		{
			try
			{
				this._grpArr = grpArr;
				this.LoadGroups(grpArr);
			}
			catch (Exception exception)
			{
				MessageBox.Show(string.Concat(new string[] { Language.GetTranslation("An exception occurred "), base.GetType().Name, " Error: ", exception.Message, "   ", exception.StackTrace }), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// Moves to the next page without saving.
		/// </summary>
		private void skipButton_Click(object sender, EventArgs e)
		{
			this.UpdateMainTree(true);
		}

		/// <summary>
		/// Checks the form, copies it into _outBoundRule and saves, returning true on success. The
		/// checks run in order: rule name, prefix field, extension field, number-length field. A
		/// failed CheckRanges or an oversized expanded prefix returns false at once; other failures
		/// set flag to false and skip the rest. Nothing is written to the rule until every check
		/// passes. An exception is shown in a message box, and the flag is returned as it stood.
		/// </summary>
		private bool SaveSettings()
		{
			bool flag = true;
			string str;
			int num;
			int num1;
			int count;
			int num2;
			try
			{
				Utilities.ClearError(this.ruleNameTextBox, this.label2);
				PhoneSystem root = PhoneSystem.Root;
				Tenant item = root.GetTenants()[Utilities.CurrentTenant];
				Parameter parameterByName = root.GetParameterByName("ENL");
				// Required digit count for extension entries, read from the ENL parameter; 3 when
				// that parameter does not exist.
				int num3 = (parameterByName != null ? Utilities.StringToInt(parameterByName.Value) : 3);
				if (this.ruleNameTextBox.Text == string.Empty)
				{
					MessageBox.Show(Language.GetTranslation("Please enter a name for this rule"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					Utilities.SetError(this.ruleNameTextBox, this.label2);
					flag = false;
				}
				else
				{
					if (this.ruleNameTextBox.Text.Length > OutboundRule.MaxFieldLengthName)
					{
						MessageBox.Show(Language.GetTranslation("addpstn.longname"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						Utilities.SetError(this.ruleNameTextBox, this.label2);
						flag = false;
					}
					else
					{
						if (this.callsToNoStartTextBox.Text != string.Empty && this.callsToNoStartTextBox.Text.Length > 255)
						{
							MessageBox.Show(Language.GetTranslation("outboundrule.invalidprefix"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
							Utilities.SetError(this.callsToNoStartTextBox, this.prefixLabel);
							flag = false;
						}
						else
						{
							// A red border left by an earlier failed save is cleared once this
							// field passes its length check.
							if (this.callsToNoStartTextBox.BorderColor == System.Drawing.Color.Red)
							{
								Utilities.ClearError(this.callsToNoStartTextBox, this.prefixLabel);
							}
							List<Pair> pairs = new List<Pair>();
							Dictionary<string, string> strs = new Dictionary<string, string>();
							// No invalidENL key is given here; this box gets no Tag in this class,
							// so CheckRanges never reads that key for it.
							if (this.callsToNoStartTextBox.Text != string.Empty)
							{
								strs.Add("invalid_numbers", "outboundrule.invalidprefix");
								strs.Add("duplicate", "outboundrule.duplicateprefix");
								if (!this.CheckRanges(this.callsToNoStartTextBox, this.prefixLabel, pairs, strs))
								{
									return false;
								}
							}
							// The raw extension text is limited to 255 characters before its
							// entries are checked.
							if (this.callsFromExtTextBox.Text != string.Empty && this.callsFromExtTextBox.Text.Length > 255)
							{
								Utilities.SetError(this.callsFromExtTextBox, this.dnRangesLabel);
								MessageBox.Show(Language.GetTranslation("outboundrule.invalidlength"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
								flag = false;
							}
							else
							{
								if (this.callsFromExtTextBox.BorderColor == System.Drawing.Color.Red)
								{
									Utilities.ClearError(this.callsFromExtTextBox, this.dnRangesLabel);
								}
								List<Pair> pairs1 = new List<Pair>();
								strs.Clear();
								if (this.callsFromExtTextBox.Text != string.Empty)
								{
									// Setting Tag turns on the digit-count check in CheckRanges,
									// so with a value of 3, "100-105" passes and "10" does not.
									this.callsFromExtTextBox.Tag = num3;
									strs.Add("invalidENL", "outboundrule.invalidenl");
									strs.Add("invalid_numbers", "outboundrule.invalidrange");
									strs.Add("duplicate", "outboundrule.duplicate");
									if (!this.CheckRanges(this.callsFromExtTextBox, this.dnRangesLabel, pairs1, strs))
									{
										return false;
									}
								}
								// The raw number-length text gets the same 255-character limit.
								if (this.callsToNoLengthTextBox.Text != string.Empty && this.callsToNoLengthTextBox.Text.Length > 255)
								{
									Utilities.SetError(this.callsToNoLengthTextBox, this.callNoWithLengthlabel);
									MessageBox.Show(Language.GetTranslation("outboundrule.nolengthtolong"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
									flag = false;
								}
								else
								{
									if (this.callsToNoLengthTextBox.BorderColor == System.Drawing.Color.Red)
									{
										Utilities.ClearError(this.callsToNoLengthTextBox, this.callNoWithLengthlabel);
									}
									List<Pair> pairs2 = new List<Pair>();
									if (this.callsToNoLengthTextBox.Text != string.Empty)
									{
										strs.Clear();
										strs.Add("invalid_numbers", "outboundrule.invalidnolength");
										strs.Add("duplicate", "outboundrule.duplicatenolength");
										if (!this.CheckRanges(this.callsToNoLengthTextBox, this.callNoWithLengthlabel, pairs2, strs))
										{
											return false;
										}
									}
									string str1 = string.Empty;
									// Expands prefix ranges into single values padded to the width
									// of the range start, so "07-09,5" becomes "07,08,09,5".
									foreach (Pair pair in pairs)
									{
										if (pair.Second == null)
										{
											str1 = string.Concat(new object[] { str1, pair.First, "," });
										}
										else
										{
											str = pair.First.ToString();
											num = Utilities.StringToInt(pair.First.ToString());
											count = Utilities.StringToInt(pair.Second.ToString());
											for (int i = num; i <= count; i++)
											{
												str1 = string.Concat(str1, i.ToString().PadLeft(str.Length, '0'), ",");
											}
										}
									}
									if (str1 != string.Empty)
									{
										// The expanded list, with its trailing comma, must fit in
										// 255 characters.
										if (str1.Length > 255)
										{
											Utilities.SetError(this.callsFromExtTextBox, this.dnRangesLabel);
											MessageBox.Show(Language.GetTranslation("outboundrule.invalidlength"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
											return false;
										}
										else
										{
											str1 = str1.Remove(str1.Length - 1, 1);
										}
									}
									this._outBoundRule.Prefix = str1;
									this._outBoundRule.Name = this.ruleNameTextBox.Text;
									this._outBoundRule.OutboundRoutes[0].Prepend = this.prependTextBox1.Text;
									if (this.stripDigitsCombo1.SelectedItem != null)
									{
										this._outBoundRule.OutboundRoutes[0].StripDigits = Convert.ToByte(this.stripDigitsCombo1.SelectedItem);
									}
									this._outBoundRule.OutboundRoutes[1].Prepend = this.prependTextBox2.Text;
									if (this.stripDigitsCombo2.SelectedItem != null)
									{
										this._outBoundRule.OutboundRoutes[1].StripDigits = Convert.ToByte(this.stripDigitsCombo2.SelectedItem);
									}
									this._outBoundRule.OutboundRoutes[2].Prepend = this.prependTextBox3.Text;
									if (this.stripDigitsCombo3.SelectedItem != null)
									{
										this._outBoundRule.OutboundRoutes[2].StripDigits = Convert.ToByte(this.stripDigitsCombo3.SelectedItem);
									}
									// A gateway item sets the route's gateway and the block-calls
									// string sets it to null; with no selection the stored gateway
									// stays unchanged.
									if (this.routeComboBox1.SelectedItem != null && this.routeComboBox1.SelectedItem is GenericComboItem)
									{
										this._outBoundRule.OutboundRoutes[0].Gateway = ((GenericComboItem)this.routeComboBox1.SelectedItem).value as Gateway;
									}
									else if (this.routeComboBox1.SelectedItem != null && !(this.routeComboBox1.SelectedItem is GenericComboItem))
									{
										this._outBoundRule.OutboundRoutes[0].Gateway = null;
									}
									if (this.routeComboBox2.SelectedItem != null && this.routeComboBox2.SelectedItem is GenericComboItem)
									{
										this._outBoundRule.OutboundRoutes[1].Gateway = ((GenericComboItem)this.routeComboBox2.SelectedItem).value as Gateway;
									}
									else if (this.routeComboBox2.SelectedItem != null && !(this.routeComboBox2.SelectedItem is GenericComboItem))
									{
										this._outBoundRule.OutboundRoutes[1].Gateway = null;
									}
									if (this.routeComboBox3.SelectedItem != null && this.routeComboBox3.SelectedItem is GenericComboItem)
									{
										this._outBoundRule.OutboundRoutes[2].Gateway = ((GenericComboItem)this.routeComboBox3.SelectedItem).value as Gateway;
									}
									else if (this.routeComboBox3.SelectedItem != null && !(this.routeComboBox3.SelectedItem is GenericComboItem))
									{
										this._outBoundRule.OutboundRoutes[2].Gateway = null;
									}
									string str2 = string.Empty;
									// Number-length ranges are expanded without padding, so
									// "7-9,11" is saved as "7,8,9,11".
									for (int j = 0; j < pairs2.Count; j++)
									{
										if (pairs2[j].Second == null)
										{
											str2 = string.Concat(new object[] { str2, pairs2[j].First.ToString(), "," });
										}
										else
										{
											num1 = Utilities.StringToInt(pairs2[j].First.ToString());
											num2 = Utilities.StringToInt(pairs2[j].Second.ToString());
											for (int k = num1; k <= num2; k++)
											{
												str2 = string.Concat(str2, k.ToString(), ",");
											}
										}
									}
									if (str2.Length > 0)
									{
										str2 = str2.Remove(str2.Length - 1, 1);
									}
									this._outBoundRule.NumberLengthRanges = str2;
									// Each extension entry becomes a DNRange; a single number gets
									// To equal to From, which LoadOutboundRule turns back into one
									// number.
									DNRange[] dNRangeArray = new DNRange[pairs1.Count];
									for (int l = 0; l < dNRangeArray.Length; l++)
									{
										dNRangeArray[l] = this._outBoundRule.CreateDNRange();
										dNRangeArray[l].From = pairs1[l].First.ToString();
										if (pairs1[l].Second != null)
										{
											dNRangeArray[l].To = pairs1[l].Second.ToString();
										}
										else
										{
											dNRangeArray[l].To = pairs1[l].First.ToString();
										}
									}
									this._outBoundRule.DNRanges = dNRangeArray;
									// A new rule is placed after the rule at the end of the array
									// sorted by OutboundComparer: a multiple of 5 gets 5 added and
									// any other value gets 4, so 15 becomes 20 and 12 becomes 16.
									// With no rules, the starting value -5 gives 0.
									if (this._createNew)
									{
										OutboundRule[] outboundRules = item.GetOutboundRules();
										int newPriority = -5;
										if (outboundRules.Length > 0)
										{
											Array.Sort(outboundRules, new OutboundComparer());
											newPriority = outboundRules[outboundRules.Length - 1].Priority;
										}
										newPriority = (newPriority % 5 != 0 ? newPriority + 4 : newPriority + 5);
										this._outBoundRule.Priority = newPriority;
									}
									this._outBoundRule.DNGroups = this._grpArr;
									this._outBoundRule.Save();
									// Clearing the flag makes later applies save the same object
									// again without a new priority.
									if (this._createNew)
									{
										this._createNew = false;
									}
								}
							}
						}
					}
				}
			}
			catch (Exception exception)
			{
				MessageBox.Show(string.Concat(new string[] { Language.GetTranslation("An exception occurred "), base.GetType().Name, " Error: ", exception.Message }), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			return flag;
		}

		/// <summary>
		/// Picks the page after a wizard step from the rule type: the Outbound type stays here,
		/// Bridge opens BridgeView, VoipProvider opens GatewayView, and Gateway opens the info page
		/// of the external line's gateway, which needs _extLine to be set.
		/// </summary>
		private void UpdateMainTree(bool skip)
		{
			switch (this._outboundRuleType)
			{
				case OutboundRuleType.Outbound:
				{
					return;
				}
				case OutboundRuleType.Bridge:
				{
					BridgeView bridgeView = new BridgeView(0);
					Utilities.ControlToPanel(base.Parent as Panel, bridgeView);
					return;
				}
				case OutboundRuleType.Gateway:
				{
					GatewayInfoPage gatewayInfoPage = new GatewayInfoPage(this._extLine.Gateway);
					Utilities.ControlToPanel(base.Parent as Panel, gatewayInfoPage);
					return;
				}
				case OutboundRuleType.VoipProvider:
				{
					GatewayView gatewayView = new GatewayView(0, true);
					Utilities.ControlToPanel(base.Parent as Panel, gatewayView);
					return;
				}
				default:
				{
					return;
				}
			}
		}
	}
}
