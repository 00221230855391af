/*
 * Provides a fixed dialog for editing weekly hour ranges: the caller passes in a list of
 * HourRangeLocal entries, the constructor sorts them into seven per-day list boxes, and the user
 * adds or removes ranges for each day using a from/to time picker pair. Each add and remove button
 * carries its day's list box in Tag, and each list box carries its DayOfWeek in Tag, so the shared
 * handlers and AddHoursToList can find the right day. The caller's list is shared by reference: OK
 * clears and refills it in place from the list boxes, Monday through Sunday, then closes, while
 * Cancel closes without changing it. A null entry in the list is tied to includeHolidaysCheckBox:
 * it leaves the box unchecked on load, and OK appends one when the box is enabled and unchecked.
 */
using System;
using System.Collections.Generic;
using Gizmox.WebGUI.Forms;
using Gizmox.WebGUI.Common;
using SOLLAVEX.Configuration;
namespace WebGuiInterface {
    public class SetUpSpecificHours   : BaseForm
    {
        private System.ComponentModel.IContainer components;
        private Gizmox.WebGUI.Forms.Button okButton;
        private Gizmox.WebGUI.Forms.Button cancelButton;
        private Gizmox.WebGUI.Forms.GroupBox hoursGroupBox;
        private Gizmox.WebGUI.Forms.Label label2;
        private Gizmox.WebGUI.Forms.Label label1;
        private Gizmox.WebGUI.Forms.Button addMButton;
        private Gizmox.WebGUI.Forms.Label label3;
        private Gizmox.WebGUI.Forms.ListBox mondayListBox;
        private Gizmox.WebGUI.Forms.Button remMButton;
        private Gizmox.WebGUI.Forms.Button remFridayButton;
        private Gizmox.WebGUI.Forms.Button addFridayButton;
        private Gizmox.WebGUI.Forms.ListBox fridayListBox;
        private Gizmox.WebGUI.Forms.ListBox sundayListBox;
        private Gizmox.WebGUI.Forms.Button addSundayButton;
        private Gizmox.WebGUI.Forms.Button remSundayButton;
        private Gizmox.WebGUI.Forms.Button remSaturdayButton;
        private Gizmox.WebGUI.Forms.Button addSaturdayButton;
        private Gizmox.WebGUI.Forms.ListBox saturdayListBox;
        private Gizmox.WebGUI.Forms.ListBox wednesdayListBox;
        private Gizmox.WebGUI.Forms.Button addWednesdayButton;
        private Gizmox.WebGUI.Forms.Button remWednesdayButton;
        private Gizmox.WebGUI.Forms.Button remThursdayButton;
        private Gizmox.WebGUI.Forms.Button addThursdayButton;
        private Gizmox.WebGUI.Forms.ListBox thursdayListBox;
        private Gizmox.WebGUI.Forms.DateTimePicker toMTimePicker;
        private Gizmox.WebGUI.Forms.DateTimePicker fromMTimePicker;
        private Gizmox.WebGUI.Forms.DateTimePicker toFridayTimePicker;
        private Gizmox.WebGUI.Forms.DateTimePicker fromFridayTimePicker;
        private Gizmox.WebGUI.Forms.DateTimePicker fromSundayTimePicker;
        private Gizmox.WebGUI.Forms.DateTimePicker toSundayTimePicker;
        private Gizmox.WebGUI.Forms.DateTimePicker toSaturdayTimePicker;
        private Gizmox.WebGUI.Forms.DateTimePicker fromSaturdayTimePicker;
        private Gizmox.WebGUI.Forms.DateTimePicker fromWednesdayTimePicker;
        private Gizmox.WebGUI.Forms.DateTimePicker toWednesdayTimePicker;
        private Gizmox.WebGUI.Forms.DateTimePicker toThursdayTimePicker;
        private Gizmox.WebGUI.Forms.DateTimePicker fromThursdayTimePicker;
        private Gizmox.WebGUI.Forms.DateTimePicker fromTuesdayTimePicker;
        private Gizmox.WebGUI.Forms.DateTimePicker toTuesdayTimePicker;
        private Gizmox.WebGUI.Forms.ListBox tuesdayListBox;
        private Gizmox.WebGUI.Forms.Button addTuesdayButton;
        private Gizmox.WebGUI.Forms.Button remTuesdayButton;
        private Gizmox.WebGUI.Forms.Label monLabel;
        private Gizmox.WebGUI.Forms.Label tuesLabel;
        private Gizmox.WebGUI.Forms.Label wenLabel;
        private Gizmox.WebGUI.Forms.Label sundLabel;
        private Gizmox.WebGUI.Forms.Label fridLabel;
        private Gizmox.WebGUI.Forms.Label thusLabel;
        private Gizmox.WebGUI.Forms.Label satLabel;
        private Gizmox.WebGUI.Forms.Panel buttonsPanel;
        private CheckBox includeHolidaysCheckBox;   
        
        #region Private

        /// <summary>
        /// The caller owns this list. It is read in the constructor and rebuilt in place in
        /// okButton_Click, so the caller sees the edited ranges through its own reference after the
        /// dialog closes.
        /// </summary>
        private List<HourRangeLocal> calendarList;
        private Tenant _tenant;
        /// <summary>
        /// The title is held until OnLoad, where it becomes both the form caption and the group box
        /// heading.
        /// </summary>
        private string _title;
        #endregion


        /// <summary>
        /// Disposes the component container only on an explicit Dispose, where disposing is true,
        /// and only when one exists, then defers to the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Every control is created first and configured afterwards. The add and remove buttons
        /// store their day's list box in Tag, and that reference would be null if the list box were
        /// created after the button was configured. Each day row has from and to pickers showing
        /// HH:mm with up/down spinners, add and remove buttons wired to the shared handlers, and a
        /// multi-select list box tagged with its DayOfWeek.
        /// </summary>
        private void InitializeComponent()
        {
            this.okButton = new Gizmox.WebGUI.Forms.Button();
            this.cancelButton = new Gizmox.WebGUI.Forms.Button();
            this.hoursGroupBox = new Gizmox.WebGUI.Forms.GroupBox();
            this.includeHolidaysCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.sundLabel = new Gizmox.WebGUI.Forms.Label();
            this.satLabel = new Gizmox.WebGUI.Forms.Label();
            this.thusLabel = new Gizmox.WebGUI.Forms.Label();
            this.fridLabel = new Gizmox.WebGUI.Forms.Label();
            this.monLabel = new Gizmox.WebGUI.Forms.Label();
            this.wenLabel = new Gizmox.WebGUI.Forms.Label();
            this.tuesLabel = new Gizmox.WebGUI.Forms.Label();
            this.remFridayButton = new Gizmox.WebGUI.Forms.Button();
            this.fridayListBox = new Gizmox.WebGUI.Forms.ListBox();
            this.addFridayButton = new Gizmox.WebGUI.Forms.Button();
            this.sundayListBox = new Gizmox.WebGUI.Forms.ListBox();
            this.addSundayButton = new Gizmox.WebGUI.Forms.Button();
            this.remSundayButton = new Gizmox.WebGUI.Forms.Button();
            this.remSaturdayButton = new Gizmox.WebGUI.Forms.Button();
            this.saturdayListBox = new Gizmox.WebGUI.Forms.ListBox();
            this.addSaturdayButton = new Gizmox.WebGUI.Forms.Button();
            this.wednesdayListBox = new Gizmox.WebGUI.Forms.ListBox();
            this.addWednesdayButton = new Gizmox.WebGUI.Forms.Button();
            this.remWednesdayButton = new Gizmox.WebGUI.Forms.Button();
            this.remThursdayButton = new Gizmox.WebGUI.Forms.Button();
            this.thursdayListBox = new Gizmox.WebGUI.Forms.ListBox();
            this.addThursdayButton = new Gizmox.WebGUI.Forms.Button();
            this.tuesdayListBox = new Gizmox.WebGUI.Forms.ListBox();
            this.addTuesdayButton = new Gizmox.WebGUI.Forms.Button();
            this.remTuesdayButton = new Gizmox.WebGUI.Forms.Button();
            this.remMButton = new Gizmox.WebGUI.Forms.Button();
            this.mondayListBox = new Gizmox.WebGUI.Forms.ListBox();
            this.addMButton = new Gizmox.WebGUI.Forms.Button();
            this.label3 = new Gizmox.WebGUI.Forms.Label();
            this.label2 = new Gizmox.WebGUI.Forms.Label();
            this.label1 = new Gizmox.WebGUI.Forms.Label();
            this.toMTimePicker = new Gizmox.WebGUI.Forms.DateTimePicker();
            this.fromMTimePicker = new Gizmox.WebGUI.Forms.DateTimePicker();
            this.toFridayTimePicker = new Gizmox.WebGUI.Forms.DateTimePicker();
            this.fromFridayTimePicker = new Gizmox.WebGUI.Forms.DateTimePicker();
            this.fromSundayTimePicker = new Gizmox.WebGUI.Forms.DateTimePicker();
            this.toSundayTimePicker = new Gizmox.WebGUI.Forms.DateTimePicker();
            this.toSaturdayTimePicker = new Gizmox.WebGUI.Forms.DateTimePicker();
            this.fromSaturdayTimePicker = new Gizmox.WebGUI.Forms.DateTimePicker();
            this.fromWednesdayTimePicker = new Gizmox.WebGUI.Forms.DateTimePicker();
            this.toWednesdayTimePicker = new Gizmox.WebGUI.Forms.DateTimePicker();
            this.toThursdayTimePicker = new Gizmox.WebGUI.Forms.DateTimePicker();
            this.fromThursdayTimePicker = new Gizmox.WebGUI.Forms.DateTimePicker();
            this.fromTuesdayTimePicker = new Gizmox.WebGUI.Forms.DateTimePicker();
            this.toTuesdayTimePicker = new Gizmox.WebGUI.Forms.DateTimePicker();
            this.buttonsPanel = new Gizmox.WebGUI.Forms.Panel();            
            this.SuspendLayout();
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(3, 2);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 41;
            this.okButton.Text = "okbtn";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(84, 2);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 42;
            this.cancelButton.Text = "cncbtn";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // hoursGroupBox
            // 
            this.hoursGroupBox.Controls.Add(this.includeHolidaysCheckBox);
            this.hoursGroupBox.Controls.Add(this.sundLabel);
            this.hoursGroupBox.Controls.Add(this.satLabel);
            this.hoursGroupBox.Controls.Add(this.thusLabel);
            this.hoursGroupBox.Controls.Add(this.fridLabel);
            this.hoursGroupBox.Controls.Add(this.monLabel);
            this.hoursGroupBox.Controls.Add(this.wenLabel);
            this.hoursGroupBox.Controls.Add(this.tuesLabel);
            this.hoursGroupBox.Controls.Add(this.remFridayButton);
            this.hoursGroupBox.Controls.Add(this.addFridayButton);
            this.hoursGroupBox.Controls.Add(this.fridayListBox);
            this.hoursGroupBox.Controls.Add(this.sundayListBox);
            this.hoursGroupBox.Controls.Add(this.addSundayButton);
            this.hoursGroupBox.Controls.Add(this.remSundayButton);
            this.hoursGroupBox.Controls.Add(this.remSaturdayButton);
            this.hoursGroupBox.Controls.Add(this.addSaturdayButton);
            this.hoursGroupBox.Controls.Add(this.saturdayListBox);
            this.hoursGroupBox.Controls.Add(this.wednesdayListBox);
            this.hoursGroupBox.Controls.Add(this.addWednesdayButton);
            this.hoursGroupBox.Controls.Add(this.remWednesdayButton);
            this.hoursGroupBox.Controls.Add(this.remThursdayButton);
            this.hoursGroupBox.Controls.Add(this.addThursdayButton);
            this.hoursGroupBox.Controls.Add(this.thursdayListBox);
            this.hoursGroupBox.Controls.Add(this.tuesdayListBox);
            this.hoursGroupBox.Controls.Add(this.addTuesdayButton);
            this.hoursGroupBox.Controls.Add(this.remTuesdayButton);
            this.hoursGroupBox.Controls.Add(this.remMButton);
            this.hoursGroupBox.Controls.Add(this.addMButton);
            this.hoursGroupBox.Controls.Add(this.label3);
            this.hoursGroupBox.Controls.Add(this.mondayListBox);
            this.hoursGroupBox.Controls.Add(this.label2);
            this.hoursGroupBox.Controls.Add(this.label1);
            this.hoursGroupBox.Controls.Add(this.toMTimePicker);
            this.hoursGroupBox.Controls.Add(this.fromMTimePicker);
            this.hoursGroupBox.Controls.Add(this.toFridayTimePicker);
            this.hoursGroupBox.Controls.Add(this.fromFridayTimePicker);
            this.hoursGroupBox.Controls.Add(this.fromSundayTimePicker);
            this.hoursGroupBox.Controls.Add(this.toSundayTimePicker);
            this.hoursGroupBox.Controls.Add(this.toSaturdayTimePicker);
            this.hoursGroupBox.Controls.Add(this.fromSaturdayTimePicker);
            this.hoursGroupBox.Controls.Add(this.fromWednesdayTimePicker);
            this.hoursGroupBox.Controls.Add(this.toWednesdayTimePicker);
            this.hoursGroupBox.Controls.Add(this.toThursdayTimePicker);
            this.hoursGroupBox.Controls.Add(this.fromThursdayTimePicker);
            this.hoursGroupBox.Controls.Add(this.fromTuesdayTimePicker);
            this.hoursGroupBox.Controls.Add(this.toTuesdayTimePicker);
            this.hoursGroupBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
            this.hoursGroupBox.Location = new System.Drawing.Point(12, 12);
            this.hoursGroupBox.Name = "hoursGroupBox";
            this.hoursGroupBox.Size = new System.Drawing.Size(612, 494);
            this.hoursGroupBox.TabIndex = 6;
            this.hoursGroupBox.Text = "offhoursgroup.title";
            // 
            // includeHolidaysCheckBox
            // 
            this.includeHolidaysCheckBox.Checked = false;
            this.includeHolidaysCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
            this.includeHolidaysCheckBox.FlatStyle = FlatStyle.Standard;
            this.includeHolidaysCheckBox.Location = new System.Drawing.Point(6, 18);
            this.includeHolidaysCheckBox.Name = "includeHolidaysCheckBox";
            this.includeHolidaysCheckBox.Size = new System.Drawing.Size(283, 17);
            this.includeHolidaysCheckBox.TabIndex = 41;
            this.includeHolidaysCheckBox.Text = "offhours.checkbox.excludeholidays";
            this.includeHolidaysCheckBox.ThreeState = false;
            // 
            // sundLabel
            // 
            this.sundLabel.Location = new System.Drawing.Point(6, 429);
            this.sundLabel.Name = "sundLabel";
            this.sundLabel.Size = new System.Drawing.Size(125, 20);
            this.sundLabel.TabIndex = 7;
            this.sundLabel.Text = "offhoursgroup.sunday";
            // 
            // satLabel
            // 
            this.satLabel.Location = new System.Drawing.Point(6, 367);
            this.satLabel.Name = "satLabel";
            this.satLabel.Size = new System.Drawing.Size(125, 20);
            this.satLabel.TabIndex = 7;
            this.satLabel.Text = "offhoursgroup.saturday";
            // 
            // thusLabel
            // 
            this.thusLabel.Location = new System.Drawing.Point(6, 243);
            this.thusLabel.Name = "thusLabel";
            this.thusLabel.Size = new System.Drawing.Size(125, 20);
            this.thusLabel.TabIndex = 7;
            this.thusLabel.Text = "offhoursgroup.thursday";
            // 
            // fridLabel
            // 
            this.fridLabel.Location = new System.Drawing.Point(6, 305);
            this.fridLabel.Name = "fridLabel";
            this.fridLabel.Size = new System.Drawing.Size(125, 20);
            this.fridLabel.TabIndex = 7;
            this.fridLabel.Text = "offhoursgroup.friday";
            // 
            // monLabel
            // 
            this.monLabel.Location = new System.Drawing.Point(6, 57);
            this.monLabel.Name = "monLabel";
            this.monLabel.Size = new System.Drawing.Size(125, 20);
            this.monLabel.TabIndex = 7;
            this.monLabel.Text = "offhoursgroup.moday";
            // 
            // wenLabel
            // 
            this.wenLabel.Location = new System.Drawing.Point(6, 181);
            this.wenLabel.Name = "wenLabel";
            this.wenLabel.Size = new System.Drawing.Size(125, 20);
            this.wenLabel.TabIndex = 7;
            this.wenLabel.Text = "offhoursgroup.wednesday";
            // 
            // tuesLabel
            // 
            this.tuesLabel.Location = new System.Drawing.Point(6, 119);
            this.tuesLabel.Name = "tuesLabel";
            this.tuesLabel.Size = new System.Drawing.Size(125, 20);
            this.tuesLabel.TabIndex = 7;
            this.tuesLabel.Text = "offhoursgroup.tuesday";
            // 
            // remFridayButton
            // 
            this.remFridayButton.Location = new System.Drawing.Point(312, 334);
            this.remFridayButton.Name = "remFridayButton";
            this.remFridayButton.Size = new System.Drawing.Size(75, 23);
            this.remFridayButton.TabIndex = 29;
            this.remFridayButton.Tag = this.fridayListBox;
            this.remFridayButton.Text = "offhoursgroup.rembtn";
            this.remFridayButton.Click += new System.EventHandler(this.removeButton_Click);
            // 
            // fridayListBox
            // 
            this.fridayListBox.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.FixedSingle;
            this.fridayListBox.Location = new System.Drawing.Point(393, 305);
            this.fridayListBox.Name = "fridayListBox";
            this.fridayListBox.SelectionMode = Gizmox.WebGUI.Forms.SelectionMode.MultiExtended;
            this.fridayListBox.Size = new System.Drawing.Size(208, 56);
            this.fridayListBox.TabIndex = 30;
            this.fridayListBox.Tag = DayOfWeek.Friday;
            this.fridayListBox.Click += new System.EventHandler(this.fridayListBox_Click);
            // 
            // addFridayButton
            // 
            this.addFridayButton.Location = new System.Drawing.Point(312, 305);
            this.addFridayButton.Name = "addFridayButton";
            this.addFridayButton.Size = new System.Drawing.Size(75, 23);
            this.addFridayButton.TabIndex = 28;
            this.addFridayButton.Tag = this.fridayListBox;
            this.addFridayButton.Text = "offhoursgroup.addbtn";
            this.addFridayButton.Click += new System.EventHandler(this.addButton_Click);
            // 
            // sundayListBox
            // 
            this.sundayListBox.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.FixedSingle;
            this.sundayListBox.Location = new System.Drawing.Point(393, 429);
            this.sundayListBox.Name = "sundayListBox";
            this.sundayListBox.SelectionMode = Gizmox.WebGUI.Forms.SelectionMode.MultiExtended;
            this.sundayListBox.Size = new System.Drawing.Size(208, 56);
            this.sundayListBox.TabIndex = 40;
            this.sundayListBox.Tag = DayOfWeek.Sunday;
            this.sundayListBox.Click += new System.EventHandler(this.sundayListBox_Click);
            // 
            // addSundayButton
            // 
            this.addSundayButton.Location = new System.Drawing.Point(312, 429);
            this.addSundayButton.Name = "addSundayButton";
            this.addSundayButton.Size = new System.Drawing.Size(75, 23);
            this.addSundayButton.TabIndex = 38;
            this.addSundayButton.Tag = this.sundayListBox;
            this.addSundayButton.Text = "offhoursgroup.addbtn";
            this.addSundayButton.Click += new System.EventHandler(this.addButton_Click);
            // 
            // remSundayButton
            // 
            this.remSundayButton.Location = new System.Drawing.Point(312, 458);
            this.remSundayButton.Name = "remSundayButton";
            this.remSundayButton.Size = new System.Drawing.Size(75, 23);
            this.remSundayButton.TabIndex = 39;
            this.remSundayButton.Tag = this.sundayListBox;
            this.remSundayButton.Text = "offhoursgroup.rembtn";
            this.remSundayButton.Click += new System.EventHandler(this.removeButton_Click);
            // 
            // remSaturdayButton
            // 
            this.remSaturdayButton.Location = new System.Drawing.Point(312, 396);
            this.remSaturdayButton.Name = "remSaturdayButton";
            this.remSaturdayButton.Size = new System.Drawing.Size(75, 23);
            this.remSaturdayButton.TabIndex = 34;
            this.remSaturdayButton.Tag = this.saturdayListBox;
            this.remSaturdayButton.Text = "offhoursgroup.rembtn";
            this.remSaturdayButton.Click += new System.EventHandler(this.removeButton_Click);
            // 
            // saturdayListBox
            // 
            this.saturdayListBox.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.FixedSingle;
            this.saturdayListBox.Location = new System.Drawing.Point(393, 367);
            this.saturdayListBox.Name = "saturdayListBox";
            this.saturdayListBox.SelectionMode = Gizmox.WebGUI.Forms.SelectionMode.MultiExtended;
            this.saturdayListBox.Size = new System.Drawing.Size(208, 56);
            this.saturdayListBox.TabIndex = 35;
            this.saturdayListBox.Tag = DayOfWeek.Saturday;
            this.saturdayListBox.Click += new System.EventHandler(this.saturdayListBox_Click);
            // 
            // addSaturdayButton
            // 
            this.addSaturdayButton.Location = new System.Drawing.Point(312, 367);
            this.addSaturdayButton.Name = "addSaturdayButton";
            this.addSaturdayButton.Size = new System.Drawing.Size(75, 23);
            this.addSaturdayButton.TabIndex = 33;
            this.addSaturdayButton.Tag = this.saturdayListBox;
            this.addSaturdayButton.Text = "offhoursgroup.addbtn";
            this.addSaturdayButton.Click += new System.EventHandler(this.addButton_Click);
            // 
            // wednesdayListBox
            // 
            this.wednesdayListBox.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.FixedSingle;
            this.wednesdayListBox.Location = new System.Drawing.Point(393, 181);
            this.wednesdayListBox.Name = "wednesdayListBox";
            this.wednesdayListBox.SelectionMode = Gizmox.WebGUI.Forms.SelectionMode.MultiExtended;
            this.wednesdayListBox.Size = new System.Drawing.Size(208, 56);
            this.wednesdayListBox.TabIndex = 20;
            this.wednesdayListBox.Tag = DayOfWeek.Wednesday;
            this.wednesdayListBox.Click += new System.EventHandler(this.wednesdayListBox_Click);
            // 
            // addWednesdayButton
            // 
            this.addWednesdayButton.Location = new System.Drawing.Point(312, 181);
            this.addWednesdayButton.Name = "addWednesdayButton";
            this.addWednesdayButton.Size = new System.Drawing.Size(75, 23);
            this.addWednesdayButton.TabIndex = 18;
            this.addWednesdayButton.Tag = this.wednesdayListBox;
            this.addWednesdayButton.Text = "offhoursgroup.addbtn";
            this.addWednesdayButton.Click += new System.EventHandler(this.addButton_Click);
            // 
            // remWednesdayButton
            // 
            this.remWednesdayButton.Location = new System.Drawing.Point(312, 210);
            this.remWednesdayButton.Name = "remWednesdayButton";
            this.remWednesdayButton.Size = new System.Drawing.Size(75, 23);
            this.remWednesdayButton.TabIndex = 19;
            this.remWednesdayButton.Tag = this.wednesdayListBox;
            this.remWednesdayButton.Text = "offhoursgroup.rembtn";
            this.remWednesdayButton.Click += new System.EventHandler(this.removeButton_Click);
            // 
            // remThursdayButton
            // 
            this.remThursdayButton.Location = new System.Drawing.Point(312, 272);
            this.remThursdayButton.Name = "remThursdayButton";
            this.remThursdayButton.Size = new System.Drawing.Size(75, 23);
            this.remThursdayButton.TabIndex = 24;
            this.remThursdayButton.Tag = this.thursdayListBox;
            this.remThursdayButton.Text = "offhoursgroup.rembtn";
            this.remThursdayButton.Click += new System.EventHandler(this.removeButton_Click);
            // 
            // thursdayListBox
            // 
            this.thursdayListBox.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.FixedSingle;
            this.thursdayListBox.Location = new System.Drawing.Point(393, 243);
            this.thursdayListBox.Name = "thursdayListBox";
            this.thursdayListBox.SelectionMode = Gizmox.WebGUI.Forms.SelectionMode.MultiExtended;
            this.thursdayListBox.Size = new System.Drawing.Size(208, 56);
            this.thursdayListBox.TabIndex = 25;
            this.thursdayListBox.Tag = DayOfWeek.Thursday;
            this.thursdayListBox.Click += new System.EventHandler(this.thursdayListBox_Click);
            // 
            // addThursdayButton
            // 
            this.addThursdayButton.Location = new System.Drawing.Point(312, 243);
            this.addThursdayButton.Name = "addThursdayButton";
            this.addThursdayButton.Size = new System.Drawing.Size(75, 23);
            this.addThursdayButton.TabIndex = 23;
            this.addThursdayButton.Tag = this.thursdayListBox;
            this.addThursdayButton.Text = "offhoursgroup.addbtn";
            this.addThursdayButton.Click += new System.EventHandler(this.addButton_Click);
            // 
            // tuesdayListBox
            // 
            this.tuesdayListBox.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.FixedSingle;
            this.tuesdayListBox.Location = new System.Drawing.Point(393, 119);
            this.tuesdayListBox.Name = "tuesdayListBox";
            this.tuesdayListBox.SelectionMode = Gizmox.WebGUI.Forms.SelectionMode.MultiExtended;
            this.tuesdayListBox.Size = new System.Drawing.Size(208, 56);
            this.tuesdayListBox.TabIndex = 15;
            this.tuesdayListBox.Tag = DayOfWeek.Tuesday;
            this.tuesdayListBox.Click += new System.EventHandler(this.tuesdayListBox_Click);
            // 
            // addTuesdayButton
            // 
            this.addTuesdayButton.Location = new System.Drawing.Point(312, 119);
            this.addTuesdayButton.Name = "addTuesdayButton";
            this.addTuesdayButton.Size = new System.Drawing.Size(75, 23);
            this.addTuesdayButton.TabIndex = 13;
            this.addTuesdayButton.Tag = this.tuesdayListBox;
            this.addTuesdayButton.Text = "offhoursgroup.addbtn";
            this.addTuesdayButton.Click += new System.EventHandler(this.addButton_Click);
            // 
            // remTuesdayButton
            // 
            this.remTuesdayButton.Location = new System.Drawing.Point(312, 148);
            this.remTuesdayButton.Name = "remTuesdayButton";
            this.remTuesdayButton.Size = new System.Drawing.Size(75, 23);
            this.remTuesdayButton.TabIndex = 14;
            this.remTuesdayButton.Tag = this.tuesdayListBox;
            this.remTuesdayButton.Text = "offhoursgroup.rembtn";
            this.remTuesdayButton.Click += new System.EventHandler(this.removeButton_Click);
            // 
            // remMButton
            // 
            this.remMButton.Location = new System.Drawing.Point(312, 86);
            this.remMButton.Name = "remMButton";
            this.remMButton.Size = new System.Drawing.Size(75, 23);
            this.remMButton.TabIndex = 9;
            this.remMButton.Tag = this.mondayListBox;
            this.remMButton.Text = "offhoursgroup.rembtn";
            this.remMButton.Click += new System.EventHandler(this.removeButton_Click);
            // 
            // mondayListBox
            // 
            this.mondayListBox.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.FixedSingle;
            this.mondayListBox.Location = new System.Drawing.Point(393, 57);
            this.mondayListBox.Name = "mondayListBox";
            this.mondayListBox.SelectionMode = Gizmox.WebGUI.Forms.SelectionMode.MultiExtended;
            this.mondayListBox.Size = new System.Drawing.Size(208, 56);
            this.mondayListBox.TabIndex = 10;
            this.mondayListBox.Tag = DayOfWeek.Monday;
            this.mondayListBox.Click += new System.EventHandler(this.mondayListBox_Click);
            // 
            // addMButton
            // 
            this.addMButton.Location = new System.Drawing.Point(312, 57);
            this.addMButton.Name = "addMButton";
            this.addMButton.Size = new System.Drawing.Size(75, 23);
            this.addMButton.TabIndex = 8;
            this.addMButton.Tag = this.mondayListBox;
            this.addMButton.Text = "offhoursgroup.addbtn";
            this.addMButton.Click += new System.EventHandler(this.addButton_Click);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(393, 38);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(208, 17);
            this.label3.TabIndex = 6;
            this.label3.Text = "offhoursgroup.offhourslabel";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(221, 38);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(78, 17);
            this.label2.TabIndex = 6;
            this.label2.Text = "offhoursgroup.to";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(137, 38);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(78, 17);
            this.label1.TabIndex = 6;
            this.label1.Text = "offhoursgroup.from";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // toMTimePicker
            // 
            this.toMTimePicker.CalendarFirstDayOfWeek = Gizmox.WebGUI.Forms.Day.Default;
            this.toMTimePicker.CustomFormat = "HH:mm";
            this.toMTimePicker.Format = Gizmox.WebGUI.Forms.DateTimePickerFormat.Custom;
            this.toMTimePicker.Location = new System.Drawing.Point(221, 57);
            this.toMTimePicker.Name = "toMTimePicker";
            this.toMTimePicker.ShowUpDown = true;
            this.toMTimePicker.Size = new System.Drawing.Size(78, 20);
            this.toMTimePicker.TabIndex = 7;
            // 
            // fromMTimePicker
            // 
            this.fromMTimePicker.CalendarFirstDayOfWeek = Gizmox.WebGUI.Forms.Day.Default;
            this.fromMTimePicker.CustomFormat = "HH:mm";
            this.fromMTimePicker.Format = Gizmox.WebGUI.Forms.DateTimePickerFormat.Custom;
            this.fromMTimePicker.Location = new System.Drawing.Point(137, 57);
            this.fromMTimePicker.Name = "fromMTimePicker";
            this.fromMTimePicker.ShowUpDown = true;
            this.fromMTimePicker.Size = new System.Drawing.Size(78, 20);
            this.fromMTimePicker.TabIndex = 6;
            // 
            // toFridayTimePicker
            // 
            this.toFridayTimePicker.CalendarFirstDayOfWeek = Gizmox.WebGUI.Forms.Day.Default;
            this.toFridayTimePicker.CustomFormat = "HH:mm";
            this.toFridayTimePicker.Format = Gizmox.WebGUI.Forms.DateTimePickerFormat.Custom;
            this.toFridayTimePicker.Location = new System.Drawing.Point(221, 305);
            this.toFridayTimePicker.Name = "toFridayTimePicker";
            this.toFridayTimePicker.ShowUpDown = true;
            this.toFridayTimePicker.Size = new System.Drawing.Size(78, 20);
            this.toFridayTimePicker.TabIndex = 27;
            // 
            // fromFridayTimePicker
            // 
            this.fromFridayTimePicker.CalendarFirstDayOfWeek = Gizmox.WebGUI.Forms.Day.Default;
            this.fromFridayTimePicker.CustomFormat = "HH:mm";
            this.fromFridayTimePicker.Format = Gizmox.WebGUI.Forms.DateTimePickerFormat.Custom;
            this.fromFridayTimePicker.Location = new System.Drawing.Point(137, 305);
            this.fromFridayTimePicker.Name = "fromFridayTimePicker";
            this.fromFridayTimePicker.ShowUpDown = true;
            this.fromFridayTimePicker.Size = new System.Drawing.Size(78, 20);
            this.fromFridayTimePicker.TabIndex = 26;
            // 
            // fromSundayTimePicker
            // 
            this.fromSundayTimePicker.CalendarFirstDayOfWeek = Gizmox.WebGUI.Forms.Day.Default;
            this.fromSundayTimePicker.CustomFormat = "HH:mm";
            this.fromSundayTimePicker.Format = Gizmox.WebGUI.Forms.DateTimePickerFormat.Custom;
            this.fromSundayTimePicker.Location = new System.Drawing.Point(137, 429);
            this.fromSundayTimePicker.Name = "fromSundayTimePicker";
            this.fromSundayTimePicker.ShowUpDown = true;
            this.fromSundayTimePicker.Size = new System.Drawing.Size(78, 20);
            this.fromSundayTimePicker.TabIndex = 36;
            // 
            // toSundayTimePicker
            // 
            this.toSundayTimePicker.CalendarFirstDayOfWeek = Gizmox.WebGUI.Forms.Day.Default;
            this.toSundayTimePicker.CustomFormat = "HH:mm";
            this.toSundayTimePicker.Format = Gizmox.WebGUI.Forms.DateTimePickerFormat.Custom;
            this.toSundayTimePicker.Location = new System.Drawing.Point(221, 429);
            this.toSundayTimePicker.Name = "toSundayTimePicker";
            this.toSundayTimePicker.ShowUpDown = true;
            this.toSundayTimePicker.Size = new System.Drawing.Size(78, 20);
            this.toSundayTimePicker.TabIndex = 37;
            // 
            // toSaturdayTimePicker
            // 
            this.toSaturdayTimePicker.CalendarFirstDayOfWeek = Gizmox.WebGUI.Forms.Day.Default;
            this.toSaturdayTimePicker.CustomFormat = "HH:mm";
            this.toSaturdayTimePicker.Format = Gizmox.WebGUI.Forms.DateTimePickerFormat.Custom;
            this.toSaturdayTimePicker.Location = new System.Drawing.Point(221, 367);
            this.toSaturdayTimePicker.MaxDate = new System.DateTime(9997, 12, 31, 23, 59, 0, 0);
            this.toSaturdayTimePicker.Name = "toSaturdayTimePicker";
            this.toSaturdayTimePicker.ShowUpDown = true;
            this.toSaturdayTimePicker.Size = new System.Drawing.Size(78, 20);
            this.toSaturdayTimePicker.TabIndex = 32;
            // 
            // fromSaturdayTimePicker
            // 
            this.fromSaturdayTimePicker.CalendarFirstDayOfWeek = Gizmox.WebGUI.Forms.Day.Default;
            this.fromSaturdayTimePicker.CustomFormat = "HH:mm";
            this.fromSaturdayTimePicker.Format = Gizmox.WebGUI.Forms.DateTimePickerFormat.Custom;
            this.fromSaturdayTimePicker.Location = new System.Drawing.Point(137, 367);
            this.fromSaturdayTimePicker.Name = "fromSaturdayTimePicker";
            this.fromSaturdayTimePicker.ShowUpDown = true;
            this.fromSaturdayTimePicker.Size = new System.Drawing.Size(78, 20);
            this.fromSaturdayTimePicker.TabIndex = 31;
            // 
            // fromWednesdayTimePicker
            // 
            this.fromWednesdayTimePicker.CalendarFirstDayOfWeek = Gizmox.WebGUI.Forms.Day.Default;
            this.fromWednesdayTimePicker.CustomFormat = "HH:mm";
            this.fromWednesdayTimePicker.Format = Gizmox.WebGUI.Forms.DateTimePickerFormat.Custom;
            this.fromWednesdayTimePicker.Location = new System.Drawing.Point(137, 181);
            this.fromWednesdayTimePicker.Name = "fromWednesdayTimePicker";
            this.fromWednesdayTimePicker.ShowUpDown = true;
            this.fromWednesdayTimePicker.Size = new System.Drawing.Size(78, 20);
            this.fromWednesdayTimePicker.TabIndex = 16;
            // 
            // toWednesdayTimePicker
            // 
            this.toWednesdayTimePicker.CalendarFirstDayOfWeek = Gizmox.WebGUI.Forms.Day.Default;
            this.toWednesdayTimePicker.CustomFormat = "HH:mm";
            this.toWednesdayTimePicker.Format = Gizmox.WebGUI.Forms.DateTimePickerFormat.Custom;
            this.toWednesdayTimePicker.Location = new System.Drawing.Point(221, 181);
            this.toWednesdayTimePicker.Name = "toWednesdayTimePicker";
            this.toWednesdayTimePicker.ShowUpDown = true;
            this.toWednesdayTimePicker.Size = new System.Drawing.Size(78, 20);
            this.toWednesdayTimePicker.TabIndex = 17;
            // 
            // toThursdayTimePicker
            // 
            this.toThursdayTimePicker.CalendarFirstDayOfWeek = Gizmox.WebGUI.Forms.Day.Default;
            this.toThursdayTimePicker.CustomFormat = "HH:mm";
            this.toThursdayTimePicker.Format = Gizmox.WebGUI.Forms.DateTimePickerFormat.Custom;
            this.toThursdayTimePicker.Location = new System.Drawing.Point(221, 243);
            this.toThursdayTimePicker.Name = "toThursdayTimePicker";
            this.toThursdayTimePicker.ShowUpDown = true;
            this.toThursdayTimePicker.Size = new System.Drawing.Size(78, 20);
            this.toThursdayTimePicker.TabIndex = 22;
            // 
            // fromThursdayTimePicker
            // 
            this.fromThursdayTimePicker.CalendarFirstDayOfWeek = Gizmox.WebGUI.Forms.Day.Default;
            this.fromThursdayTimePicker.CustomFormat = "HH:mm";
            this.fromThursdayTimePicker.Format = Gizmox.WebGUI.Forms.DateTimePickerFormat.Custom;
            this.fromThursdayTimePicker.Location = new System.Drawing.Point(137, 243);
            this.fromThursdayTimePicker.Name = "fromThursdayTimePicker";
            this.fromThursdayTimePicker.ShowUpDown = true;
            this.fromThursdayTimePicker.Size = new System.Drawing.Size(78, 20);
            this.fromThursdayTimePicker.TabIndex = 21;
            // 
            // fromTuesdayTimePicker
            // 
            this.fromTuesdayTimePicker.CalendarFirstDayOfWeek = Gizmox.WebGUI.Forms.Day.Default;
            this.fromTuesdayTimePicker.CustomFormat = "HH:mm";
            this.fromTuesdayTimePicker.Format = Gizmox.WebGUI.Forms.DateTimePickerFormat.Custom;
            this.fromTuesdayTimePicker.Location = new System.Drawing.Point(137, 119);
            this.fromTuesdayTimePicker.Name = "fromTuesdayTimePicker";
            this.fromTuesdayTimePicker.ShowUpDown = true;
            this.fromTuesdayTimePicker.Size = new System.Drawing.Size(78, 20);
            this.fromTuesdayTimePicker.TabIndex = 11;
            // 
            // toTuesdayTimePicker
            // 
            this.toTuesdayTimePicker.CalendarFirstDayOfWeek = Gizmox.WebGUI.Forms.Day.Default;
            this.toTuesdayTimePicker.CustomFormat = "HH:mm";
            this.toTuesdayTimePicker.Format = Gizmox.WebGUI.Forms.DateTimePickerFormat.Custom;
            this.toTuesdayTimePicker.Location = new System.Drawing.Point(221, 119);
            this.toTuesdayTimePicker.Name = "toTuesdayTimePicker";
            this.toTuesdayTimePicker.ShowUpDown = true;
            this.toTuesdayTimePicker.Size = new System.Drawing.Size(78, 20);
            this.toTuesdayTimePicker.TabIndex = 12;
            // 
            // buttonsPanel
            // 
            this.buttonsPanel.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.None;
            this.buttonsPanel.Controls.Add(this.okButton);
            this.buttonsPanel.Controls.Add(this.cancelButton);
            this.buttonsPanel.Location = new System.Drawing.Point(461, 512);
            this.buttonsPanel.Name = "buttonsPanel";
            this.buttonsPanel.Size = new System.Drawing.Size(163, 29);
            this.buttonsPanel.TabIndex = 44;
            // 
            // SetUpSpecificHours
            // 
            this.AcceptButton = this.okButton;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.buttonsPanel);
            this.Controls.Add(this.hoursGroupBox);
            this.FormBorderStyle = Gizmox.WebGUI.Forms.FormBorderStyle.FixedDialog;           
            this.Location = new System.Drawing.Point(15, 15);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Size = new System.Drawing.Size(632, 545);
            this.StartPosition = Gizmox.WebGUI.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }



        /// <summary>
        /// Expects a non-null list. The checkBox flag goes to Utilities.DisableControl together
        /// with includeHolidaysCheckBox, and okButton_Click only writes its null marker while that
        /// box is enabled.
        /// </summary>
        public SetUpSpecificHours(List<HourRangeLocal> calendarList, string title, bool checkBox)
        {
            // The controls must exist before the loop below fills the list boxes.
            InitializeComponent();

            _title = title;
            this.calendarList = calendarList;
            // Looks up the current tenant from the phone system root, indexed by
            // Utilities.CurrentTenant.
            _tenant = PhoneSystem.Root.GetTenants()[Utilities.CurrentTenant];
            
            Utilities.DisableControl(this.includeHolidaysCheckBox, checkBox);

            // The box starts checked only if the list has at least one entry and none of its
            // entries is null. For example, [Mon 08:00-17:00] checks it, while [Mon 08:00-17:00,
            // null] or an empty list leaves it unchecked.
            bool checkboxState = calendarList.Count > 0 ? true : false;

            foreach(HourRangeLocal range in calendarList)
            {

                // A null entry carries no range, so it only affects the checkbox state and is
                // never shown.
                if (range == null)
                {
                    checkboxState = false;
                    continue;
                }
          
                CaledarListItem item = new CaledarListItem();
                // Uses the same text format as addButton_Click, so loaded entries and newly added
                // entries look alike. The full DateTime values are kept in from and to for the
                // overlap checks and for rebuilding the list on OK.
                item.displayText = range.StratTime.ToString("HH:mm") + "    -   " + range.EndTime.ToString("HH:mm");
                item.from = range.StratTime;
                item.to = range.EndTime;

                // Each of the seven DayOfWeek values maps to its own list box. That list box's Tag
                // gives the day back when okButton_Click rebuilds the list.
                switch (range.dayOfWeek)
                {
                    case DayOfWeek.Monday:
                        {
                            this.mondayListBox.Items.Add(item);
                            break;
                        }
                    case DayOfWeek.Tuesday:
                        {
                            this.tuesdayListBox.Items.Add(item);
                            break;
                        }
                    case DayOfWeek.Wednesday:
                        {
                            this.wednesdayListBox.Items.Add(item);
                            break;
                        }
                    case DayOfWeek.Thursday:
                        {
                            this.thursdayListBox.Items.Add(item);
                            break;
                        }
                    case DayOfWeek.Friday:
                        {
                            this.fridayListBox.Items.Add(item);
                            break;
                        }
                    case DayOfWeek.Saturday:
                        {
                            this.saturdayListBox.Items.Add(item);
                            break;
                        }
                    case DayOfWeek.Sunday:
                        {
                            this.sundayListBox.Items.Add(item);
                            break;
                        }
                }
            }

            // The box is only ever set to true here, because InitializeComponent already leaves it
            // unchecked.
            if (checkboxState)
                this.includeHolidaysCheckBox.Checked = true;
                
        }

        /// <summary>
        /// Gives every day's pickers a default of 08:00 to 17:00 on one shared date. IsValidEntry
        /// compares only the time of day, but IsValidTime compares full DateTime values, so from
        /// and to must share a date for the defaults to pass.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            toMTimePicker.Value = new DateTime(2008, 10, 29, 17, 0, 0, 0);
            fromMTimePicker.Value = new DateTime(2008, 10, 29, 8, 0, 0, 0);
            toFridayTimePicker.Value = new DateTime(2008, 10, 29, 17, 0, 0, 0);
            fromFridayTimePicker.Value = new DateTime(2008, 10, 29, 8, 0, 0, 0);
            fromSundayTimePicker.Value = new DateTime(2008, 10, 29, 8, 0, 0, 0);
            toSundayTimePicker.Value = new DateTime(2008, 10, 29, 17, 0, 0, 0);
            toSaturdayTimePicker.Value = new DateTime(2008, 10, 29, 17, 0, 0, 0);
            fromSaturdayTimePicker.Value = new DateTime(2008, 10, 29, 8, 0, 0, 0);
            fromWednesdayTimePicker.Value = new DateTime(2008, 10, 29, 8, 0, 0, 0);
            toWednesdayTimePicker.Value = new DateTime(2008, 10, 29, 17, 0, 0, 0);
            toThursdayTimePicker.Value = new DateTime(2008, 10, 29, 17, 0, 0, 0);
            fromThursdayTimePicker.Value = new DateTime(2008, 10, 29, 8, 0, 0, 0);
            fromTuesdayTimePicker.Value = new DateTime(2008, 10, 29, 8, 0, 0, 0);
            toTuesdayTimePicker.Value = new DateTime(2008, 10, 29, 17, 0, 0, 0);

            // Replaces the placeholder texts set in InitializeComponent with the title stored by
            // the constructor.
            this.Text = this._title;
            this.hoursGroupBox.Text = this.Text;
        }

        /// <summary>
        /// Closes without touching calendarList, so the caller's list keeps the contents it had
        /// when the dialog opened.
        /// </summary>
        void cancelButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        void okButton_Click(object sender, EventArgs e)
        {
            try
            {
                // The caller's list is cleared and rebuilt from what the list boxes show, so
                // removals in the dialog take effect. Days come out Monday first and Sunday last,
                // and each day's entries keep their list box order.
                this.calendarList.Clear();
               
                AddHoursToList(this.calendarList, this.mondayListBox);
                AddHoursToList(this.calendarList, this.tuesdayListBox);
                AddHoursToList(this.calendarList, this.wednesdayListBox);
                AddHoursToList(this.calendarList, this.thursdayListBox);
                AddHoursToList(this.calendarList, this.fridayListBox);
                AddHoursToList(this.calendarList, this.saturdayListBox);
                AddHoursToList(this.calendarList, this.sundayListBox);

                // A single null is appended last, only when the box is enabled and left unchecked.
                // The constructor reads that null back as an unchecked box the next time. A
                // disabled box adds nothing.
                if (includeHolidaysCheckBox.Enabled && !includeHolidaysCheckBox.Checked)
                    this.calendarList.Add(null);

                this.Close();
            }
            catch (Exception exc)
            {
                // After an exception the form stays open and shows the message. Because the list
                // was cleared first, the caller's list then holds only the entries added before
                // the failure.
                Gizmox.WebGUI.Forms.MessageBox.Show(Base_Controls.Language.GetTranslation("An exception occurred ") + GetType().Name + " Error: " + exc.Message, Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), Gizmox.WebGUI.Forms.MessageBoxButtons.OK, Gizmox.WebGUI.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Shared by all seven add buttons. The day is found by comparing sender with each button
        /// field, not through Tag. Each branch checks the picker pair with IsValidTime, builds an
        /// item from the pickers, refuses it if it overlaps an entry already in that day's list
        /// box, and otherwise appends it.
        /// </summary>
        void addButton_Click(object sender, EventArgs e)
        {
            // If sender is none of the seven add buttons, no branch matches and nothing is added.
            Gizmox.WebGUI.Forms.Button clickedButton = sender as Gizmox.WebGUI.Forms.Button;

            CaledarListItem item = new CaledarListItem();

            if (clickedButton == this.addMButton)
            {
                if (!this.IsValidTime(this.toMTimePicker, this.fromMTimePicker, this.monLabel)) return;

                DateTime hourNow = this.fromMTimePicker.Value;
                item.displayText = hourNow.ToString("HH:mm") + "    -   " + this.toMTimePicker.Value.ToString("HH:mm");
                item.from = this.fromMTimePicker.Value;
                item.to = this.toMTimePicker.Value;
                // The overlap test uses only the time of day of each entry (see IsValidEntry), so
                // the date part of the picker values plays no part here.
                if (!this.IsValidEntry(this.mondayListBox, item))
                {
                    Gizmox.WebGUI.Forms.MessageBox.Show(Base_Controls.Language.GetTranslation("The time interval already exist. Please choose another one"), Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), Gizmox.WebGUI.Forms.MessageBoxButtons.OK, Gizmox.WebGUI.Forms.MessageBoxIcon.Warning);
                    return;
                }

                this.mondayListBox.Items.Add(item);
                return;
            }
            else if (clickedButton == this.addTuesdayButton)
            {
                if (!this.IsValidTime(this.toTuesdayTimePicker, this.fromTuesdayTimePicker, this.tuesLabel)) return;

                DateTime hourNow = this.fromTuesdayTimePicker.Value;
                item.displayText = hourNow.ToString("HH:mm") + "    -   " + this.toTuesdayTimePicker.Value.ToString("HH:mm");
                item.from = this.fromTuesdayTimePicker.Value;
                item.to = this.toTuesdayTimePicker.Value;
                if (!this.IsValidEntry(this.tuesdayListBox, item))
                {
                    Gizmox.WebGUI.Forms.MessageBox.Show(Base_Controls.Language.GetTranslation("The time interval already exist. Please choose another one"), Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), Gizmox.WebGUI.Forms.MessageBoxButtons.OK, Gizmox.WebGUI.Forms.MessageBoxIcon.Warning);
                    return;
                }

                this.tuesdayListBox.Items.Add(item);
                return;

            }
            else if (clickedButton == this.addWednesdayButton)
            {
                if (!this.IsValidTime(this.toWednesdayTimePicker, this.fromWednesdayTimePicker, this.wenLabel)) return;

                DateTime hourNow = this.fromWednesdayTimePicker.Value;
                item.displayText = hourNow.ToString("HH:mm") + "    -   " + this.toWednesdayTimePicker.Value.ToString("HH:mm");
                item.from = this.fromWednesdayTimePicker.Value;
                item.to = this.toWednesdayTimePicker.Value;
                if (!this.IsValidEntry(this.wednesdayListBox, item))
                {
                    Gizmox.WebGUI.Forms.MessageBox.Show(Base_Controls.Language.GetTranslation("The time interval already exist. Please choose another one"), Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), Gizmox.WebGUI.Forms.MessageBoxButtons.OK, Gizmox.WebGUI.Forms.MessageBoxIcon.Warning);
                    return;
                }

                this.wednesdayListBox.Items.Add(item);
                return;
            }
            else if (clickedButton == this.addThursdayButton)
            {
                if (!this.IsValidTime(this.toThursdayTimePicker, this.fromThursdayTimePicker, this.thusLabel)) return;

                DateTime hourNow = this.fromThursdayTimePicker.Value;
                item.displayText = hourNow.ToString("HH:mm") + "    -   " + this.toThursdayTimePicker.Value.ToString("HH:mm");
                item.from = this.fromThursdayTimePicker.Value;
                item.to = this.toThursdayTimePicker.Value;
                if (!this.IsValidEntry(this.thursdayListBox, item))
                {
                    Gizmox.WebGUI.Forms.MessageBox.Show(Base_Controls.Language.GetTranslation("The time interval already exist. Please choose another one"), Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), Gizmox.WebGUI.Forms.MessageBoxButtons.OK, Gizmox.WebGUI.Forms.MessageBoxIcon.Warning);
                    return;
                }

                this.thursdayListBox.Items.Add(item);
                return;
            }
            else if (clickedButton == this.addFridayButton)
            {
                if (!this.IsValidTime(this.toFridayTimePicker, this.fromFridayTimePicker, this.fridLabel)) return;

                DateTime hourNow = this.fromFridayTimePicker.Value;
                item.displayText = hourNow.ToString("HH:mm") + "    -   " + this.toFridayTimePicker.Value.ToString("HH:mm");
                item.from = this.fromFridayTimePicker.Value;
                item.to = this.toFridayTimePicker.Value;
                if (!this.IsValidEntry(this.fridayListBox, item))
                {
                    Gizmox.WebGUI.Forms.MessageBox.Show(Base_Controls.Language.GetTranslation("The time interval already exist. Please choose another one"), Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), Gizmox.WebGUI.Forms.MessageBoxButtons.OK, Gizmox.WebGUI.Forms.MessageBoxIcon.Warning);
                    return;
                }

                this.fridayListBox.Items.Add(item);

                return;
            }
            else if (clickedButton == this.addSaturdayButton)
            {
                if (!this.IsValidTime(this.toSaturdayTimePicker, this.fromSaturdayTimePicker, this.satLabel)) return;

                DateTime hourNow = this.fromSaturdayTimePicker.Value;
                item.displayText = hourNow.ToString("HH:mm") + "    -   " + this.toSaturdayTimePicker.Value.ToString("HH:mm");
                item.from = this.fromSaturdayTimePicker.Value;
                item.to = this.toSaturdayTimePicker.Value;
                if (!this.IsValidEntry(this.saturdayListBox, item))
                {
                    Gizmox.WebGUI.Forms.MessageBox.Show(Base_Controls.Language.GetTranslation("The time interval already exist. Please choose another one"), Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), Gizmox.WebGUI.Forms.MessageBoxButtons.OK, Gizmox.WebGUI.Forms.MessageBoxIcon.Warning);
                    return;
                }

                this.saturdayListBox.Items.Add(item);
                return;
            }
            else if (clickedButton == this.addSundayButton)
            {
                if (!this.IsValidTime(this.toSundayTimePicker, this.fromSundayTimePicker, this.sundLabel)) return;

                DateTime hourNow = this.fromSundayTimePicker.Value;
                item.displayText = hourNow.ToString("HH:mm") + "    -   " + this.toSundayTimePicker.Value.ToString("HH:mm");
                item.from = this.fromSundayTimePicker.Value;
                item.to = this.toSundayTimePicker.Value;
                if (!this.IsValidEntry(this.sundayListBox, item))
                {
                    Gizmox.WebGUI.Forms.MessageBox.Show(Base_Controls.Language.GetTranslation("The time interval already exist. Please choose another one"), Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), Gizmox.WebGUI.Forms.MessageBoxButtons.OK, Gizmox.WebGUI.Forms.MessageBoxIcon.Warning);
                    return;
                }

                // This is the last branch, so it reaches the end of the method instead of
                // returning.
                this.sundayListBox.Items.Add(item);
            }

        }

        /// <summary>
        /// Uses the list box stored in the button's Tag, so one handler serves all seven days. Only
        /// the item at SelectedIndex is removed, even though the boxes allow several selections.
        /// </summary>
        void removeButton_Click(object sender, EventArgs e)
        {
            Gizmox.WebGUI.Forms.Button clickedButton = sender as Gizmox.WebGUI.Forms.Button;
            Gizmox.WebGUI.Forms.ListBox listView = clickedButton.Tag as Gizmox.WebGUI.Forms.ListBox;

            // A value of -1 means nothing is selected, so there is nothing to remove.
            if (listView.SelectedIndex == -1)
                return;

            int i = listView.SelectedIndex;
            listView.Items.RemoveAt(i);

            // Keeps the selection at the same position, or moves it to the new last item when the
            // removed item was last. For example, removing index 2 of three items leaves two, so
            // index 1 is selected; removing the only item selects -1.
            if (listView.Items.Count > i)
                listView.SelectedIndex = i;
            else
                listView.SelectedIndex = listView.Items.Count - 1;
        }

        /// <summary>
        /// Turns each item of one day's list box into an HourRangeLocal, taking the day from the
        /// list box Tag and appending in display order. Every item must be a CaledarListItem and
        /// the Tag must hold a DayOfWeek, or the casts throw, and okButton_Click then reports the
        /// exception.
        /// </summary>
        private void AddHoursToList(List<HourRangeLocal> hoursRangeList, Gizmox.WebGUI.Forms.ListBox listBox)
        {
            CaledarListItem curCaledarItem;
            foreach (object obj in listBox.Items)
            {
                curCaledarItem = (CaledarListItem)obj;
                hoursRangeList.Add(new HourRangeLocal(curCaledarItem.from, curCaledarItem.to, (DayOfWeek)listBox.Tag));
            }
        }

        /// <summary>
        /// Returns false when the new range overlaps any entry already in the list box. Only
        /// TimeOfDay is compared, so the date part of the stored values is ignored.
        /// </summary>
        private bool IsValidEntry(Gizmox.WebGUI.Forms.ListBox listView, CaledarListItem newItem)
        {
            TimeSpan newItemTimeFrom = newItem.from.TimeOfDay;
            TimeSpan newItemTimeTo = newItem.to.TimeOfDay;

            TimeSpan curTimeFrom;
            TimeSpan curTimeTo;
            CaledarListItem curCaledarItem;

            foreach (object obj in listView.Items)
            {
                curCaledarItem = (CaledarListItem)obj;
                curTimeFrom = curCaledarItem.from.TimeOfDay;
                curTimeTo = curCaledarItem.to.TimeOfDay;

                // There are three overlap cases: the new start lies in [curFrom, curTo), the new
                // end lies in (curFrom, curTo], or the new range covers the current one. Ranges
                // that only touch are accepted: with 08:00-12:00 listed, 12:00-17:00 passes every
                // test, while 10:00-11:00 meets the first case and 07:00-13:00 the third.
                if (((TimeSpan.Compare(newItemTimeFrom, curTimeFrom) >= 0) && (TimeSpan.Compare(newItemTimeFrom, curTimeTo) < 0)) ||
                     ((TimeSpan.Compare(newItemTimeTo, curTimeFrom) > 0) && ((TimeSpan.Compare(newItemTimeTo, curTimeTo) <= 0))) ||
                     ((TimeSpan.Compare(newItemTimeFrom, curTimeFrom) <= 0) && (TimeSpan.Compare(newItemTimeTo, curTimeTo) >= 0)))
                    {
                    return false;
                    }

            }

            return true;

        }

        /// <summary>
        /// Refuses a range whose end hour is 0 or whose start is not before its end. It then marks
        /// the to picker and the day label through Utilities.SetError and shows a message.
        /// </summary>
        private bool IsValidTime(Gizmox.WebGUI.Forms.DateTimePicker toTimePicker, Gizmox.WebGUI.Forms.DateTimePicker fromTimePicker, Gizmox.WebGUI.Forms.Label label)
        {
            // Any mark left by an earlier failed attempt is cleared first, so a valid entry does
            // not keep the old mark.
            Utilities.ClearError(toTimePicker, label);

            // Only Hour is checked, so every end time from 00:00 to 00:59 is refused, and a range
            // such as 22:00 to 00:00 cannot be entered. The from/to comparison uses the full
            // DateTime, date included, so equal values such as 08:00-08:00 are refused as well.
            if (toTimePicker.Value.Hour == 0 || fromTimePicker.Value >= toTimePicker.Value)
            {
                Utilities.SetError(toTimePicker, label);

                Gizmox.WebGUI.Forms.MessageBox.Show(Base_Controls.Language.GetTranslation("offhours.midnighterr"), Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), Gizmox.WebGUI.Forms.MessageBoxButtons.OK, Gizmox.WebGUI.Forms.MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Copies the selected entry back into Monday's pickers so it can be adjusted and added
        /// again. The type check keeps the cast from failing on an item of another type.
        /// SelectedItem gives one item even when several are selected.
        /// </summary>
        void mondayListBox_Click(object sender, EventArgs e)
        {
            if (this.mondayListBox.SelectedItem != null && this.mondayListBox.SelectedItem.GetType() == typeof(CaledarListItem))
            {
                this.SetTimePicker(this.fromMTimePicker, this.toMTimePicker, (CaledarListItem)this.mondayListBox.SelectedItem);
            }
        }

        void tuesdayListBox_Click(object sender, EventArgs e)
        {
            if (this.tuesdayListBox.SelectedItem != null && this.tuesdayListBox.SelectedItem.GetType() == typeof(CaledarListItem))
            {
                this.SetTimePicker(this.fromTuesdayTimePicker, this.toTuesdayTimePicker, (CaledarListItem)this.tuesdayListBox.SelectedItem);
            }
        }

        void wednesdayListBox_Click(object sender, EventArgs e)
        {
            if (this.wednesdayListBox.SelectedItem != null && this.wednesdayListBox.SelectedItem.GetType() == typeof(CaledarListItem))
            {
                this.SetTimePicker(this.fromWednesdayTimePicker, this.toWednesdayTimePicker, (CaledarListItem)this.wednesdayListBox.SelectedItem);
            }
        }

        void thursdayListBox_Click(object sender, EventArgs e)
        {
            if (this.thursdayListBox.SelectedItem != null && this.thursdayListBox.SelectedItem.GetType() == typeof(CaledarListItem))
            {
                this.SetTimePicker(this.fromThursdayTimePicker, this.toThursdayTimePicker, (CaledarListItem)this.thursdayListBox.SelectedItem);
            }
        }

        void fridayListBox_Click(object sender, EventArgs e)
        {
            if (this.fridayListBox.SelectedItem != null && this.fridayListBox.SelectedItem.GetType() == typeof(CaledarListItem))
            {
                this.SetTimePicker(this.fromFridayTimePicker, this.toFridayTimePicker, (CaledarListItem)this.fridayListBox.SelectedItem);
            }
        }

        void saturdayListBox_Click(object sender, EventArgs e)
        {
            if (this.saturdayListBox.SelectedItem != null && this.saturdayListBox.SelectedItem.GetType() == typeof(CaledarListItem))
            {
                this.SetTimePicker(this.fromSaturdayTimePicker, this.toSaturdayTimePicker, (CaledarListItem)this.saturdayListBox.SelectedItem);
            }
        }

        /// <summary>
        /// Works like the other day handlers, using Sunday's list box and pickers.
        /// </summary>
        void sundayListBox_Click(object sender, EventArgs e)
        {
            if (this.sundayListBox.SelectedItem != null && this.sundayListBox.SelectedItem.GetType() == typeof(CaledarListItem))
            {
                this.SetTimePicker(this.fromSundayTimePicker, this.toSundayTimePicker, (CaledarListItem)this.sundayListBox.SelectedItem);
            }
        }

        /// <summary>
        /// Copies the full DateTime values, date included, so a later IsValidTime on these pickers
        /// compares the entry's stored dates as well as its times.
        /// </summary>
        private void SetTimePicker(Gizmox.WebGUI.Forms.DateTimePicker fromTimePicker, Gizmox.WebGUI.Forms.DateTimePicker toTimePicker, CaledarListItem hoursRange)
        {
            fromTimePicker.Value = hoursRange.from;
            toTimePicker.Value = hoursRange.to;


        }

    }
}
