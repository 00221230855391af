/*
 * Edits a list of office holidays in a dialog. The constructor fills the date pickers and shows
 * each holiday from the caller's list as a grid row, with the holiday object kept in the row's
 * Tag. Add and remove change only the grid. OK rebuilds the caller's list from the grid rows in
 * order and raises Changed if anything was added or removed. Cancel closes without touching the
 * list.
 */
using System;
using Gizmox.WebGUI.Forms;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using WebGuiInterface.Base_Controls;
using System.ComponentModel;
using SOLLAVEX.Configuration;
using DataGridViewRow = System.Windows.Forms.DataGridViewRow;


namespace WebGuiInterface
{
    public partial class SetHolidays : BaseForm
    {        
        
        /// <summary>
        /// The caller's list, held by reference. Only okButton_Click writes to it, so cancelling
        /// leaves it as it was.
        /// </summary>
        List<OfficeHoliday> _officeHolidays;
	    

        public delegate void ChangedDlg();
        public event ChangedDlg Changed = null;
        /// <summary>
        /// Set by every successful add or remove. It stays true even if a later edit restores the
        /// original list.
        /// </summary>
        bool hasChanged = false;

        public SetHolidays(List<OfficeHoliday> officeHolidays)
        {
            InitializeComponent();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("BRIVOLIA")));
            _officeHolidays = officeHolidays;

            // Starts with days 1 to 28, which fit every month. monthComboBox_SelectedIndexChanged
            // adds or trims the rest.
            for (int i = 1; i < 29; i++)            
                dayComboBox.Items.Add(i);

            for (int i = 1; i <= 12; i++)            
                monthComboBox.Items.Add(new GenericComboItem(System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(i), i));           

            // Index 0 means a recurrent holiday, and addButton_Click_1 tests for that index. It is
            // followed by the current year and the next ten years.
            yearComboBox.Items.Add(Language.GetTranslation("each"));
            for (int i = DateTime.Now.Year; i <= DateTime.Now.Year + 10; i++)           
                yearComboBox.Items.Add(i);           

            dayComboBox.SelectedIndex = 0;
            monthComboBox.SelectedIndex = 0;
            yearComboBox.SelectedIndex = 0;

            // Must run after the month combo is filled, because AddRowToGrid reads its text from
            // monthComboBox.Items.
            foreach (OfficeHoliday offHoliday in _officeHolidays)
            {
                this.AddRowToGrid(offHoliday);
            }

        }

        /// <summary>
        /// Removes the one selected row, then selects the row that moved into its index, or the
        /// previous row if the last row was removed. For example, removing index 2 of 3 rows leaves
        /// 2 rows, so index 1 is selected. Removing the only row selects nothing.
        /// </summary>
        private void remButton_Click(object sender, EventArgs e)
        {
            if (holidayDataGridView.SelectedRows.Count > 0)
            {
                int selectedrowheight = holidayDataGridView.SelectedRows[0].Height;
                int selectedrowindex = holidayDataGridView.SelectedRows[0].Index;
                holidayDataGridView.Rows.Remove(holidayDataGridView.SelectedRows[0]);
                if (selectedrowindex < holidayDataGridView.Rows.Count)
                    holidayDataGridView.Rows[selectedrowindex].Selected = true; /* Selects the next available row*/
                else if (selectedrowindex > 0)
                    holidayDataGridView.Rows[selectedrowindex - 1].Selected = true; /*Next available row was deleted (last row) so we select the prevous*/

                hasChanged = true;
            }
        }

        private void addButton_Click_1(object sender, EventArgs e)
        {            
            if (nameTextBox.Text == string.Empty)
            {
                MessageBox.Show(Language.GetTranslation("setholiday.plsEntname"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                Utilities.SetError(this.nameTextBox, this.nameLabel);
                return;
            }

            // The holiday is created before any checks, and it is simply dropped if a check
            // rejects it.
            OfficeHoliday officeHoliday = SOLLAVEX.Configuration.PhoneSystem.Root.GetTenants()[Utilities.CurrentTenant].CreateOfficeHoliday();

            if (yearComboBox.SelectedIndex == 0)
                officeHoliday.IsRecurrent = true;
            else
            {
                officeHoliday.IsRecurrent = false;
                // SelectedItem is a boxed int, so it is unboxed to int before being narrowed.
                officeHoliday.Year = (ushort)(int)yearComboBox.SelectedItem;
            }
            
            officeHoliday.Day = (byte)(int)dayComboBox.SelectedItem;
            officeHoliday.Month = (byte)(int)((GenericComboItem)monthComboBox.SelectedItem).value;
            officeHoliday.Name = nameTextBox.Text;

            foreach (DataGridViewRow row in holidayDataGridView.Rows)
            {
                
                // Names are compared without regard to case. The row text is trimmed, but the
                // typed text is not.
                if (row.Cells[0].Value.ToString().Trim().ToLower().Equals(nameTextBox.Text.ToLower()))
                {
                    MessageBox.Show(Language.GetTranslation("setholiday.holalreadyex"), Language.GetTranslation("BRIVOLIA Interface"),
                                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Utilities.SetError(this.nameTextBox, this.nameLabel);
                    return;
                }

                OfficeHoliday oh = row.Tag as OfficeHoliday;
                // Two holidays clash when they fall on the same month and day and are either both
                // recurrent or in the same Year. The message gives a 1-based row number, so index
                // 2 is shown as row 3.
                if ((oh.IsRecurrent == true && officeHoliday.IsRecurrent == true) || (oh.Year == officeHoliday.Year))
                {
                    if ((oh.Month == officeHoliday.Month) && (oh.Day == officeHoliday.Day))

                    {
                        MessageBox.Show(Language.GetTranslation("setholiday.anothHoldate") + " " + (row.Index + 1).ToString() + " " + Language.GetTranslation("setholiday.try"
                                        ), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK,
                                        MessageBoxIcon.Information);
                        return;
                    }
                }
            }

            // Undoes the red error style on the name box once a valid holiday is added.
            if (nameTextBox.BorderColor == Color.Red)
            {
                nameLabel.ForeColor = Color.Black;
                nameTextBox.BorderStyle = BorderStyle.Fixed3D;
                nameTextBox.BorderWidth = 1;
                nameTextBox.BorderColor = Color.Black;
            }
            AddRowToGrid(officeHoliday);
            hasChanged = true;
        }
        /// <summary>
        /// Builds the grid text for a holiday. For example, day 5 of month 9 becomes "05" plus the
        /// first three characters of the ninth month item. A recurrent holiday gets the translated
        /// "each year on" prefix, and any other holiday gets its year at the end.
        /// </summary>
        private void AddRowToGrid(OfficeHoliday offHoliday)
        {

            string shorten_month = string.Empty, day = string.Empty;
            string str_officehol = string.Empty;

            // Month must be 1 to 12, because it indexes the month items from zero.
            shorten_month = monthComboBox.Items[offHoliday.Month - 1].ToString();

            if (shorten_month.Length > 2)
                shorten_month = shorten_month.Substring(0, 3);

             
            day = offHoliday.Day.ToString();
            if (day.Length == 1)
                day = day.Insert(0, "0");

            if (offHoliday.IsRecurrent)
                str_officehol = Language.GetTranslation("each year on") + " " + day + " " + shorten_month;
            else
                str_officehol = day + " " + shorten_month + " " + offHoliday.Year.ToString();

            int index = holidayDataGridView.Rows.Add(offHoliday.Name, str_officehol);
            DataGridViewRow newRow = holidayDataGridView.Rows[index];
            // The Tag is what okButton_Click and the clash check read back.
            newRow.Tag = offHoliday;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            _officeHolidays.Clear();
            foreach (DataGridViewRow row in holidayDataGridView.Rows)
            {
                _officeHolidays.Add(row.Tag as OfficeHoliday);
            }

            // Changed is raised only when there is a subscriber and hasChanged is set.
            if (Changed != null && hasChanged)
                Changed();

            Close();
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void monthComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Months sit at indexes 0 to 11, so adding 1 gives the month number. The day count
            // uses the current year, so February's length follows whether the current year is a
            // leap year, whatever year is chosen.
            int daysfoundinmonth = System.DateTime.DaysInMonth(System.DateTime.Now.Year, monthComboBox.SelectedIndex +1);
            int currentDaysfound = dayComboBox.Items.Count;
            if (currentDaysfound < daysfoundinmonth)
            {
                for (int i = currentDaysfound + 1 ; i <= daysfoundinmonth ; i++)            
                    dayComboBox.Items.Add(i);                    
            }
            else if (currentDaysfound > daysfoundinmonth)
            {
                // Removes day items from the end. For example, with day 31 selected, choosing
                // April removes it, clearing the selection, so day 30 is selected.
                for (int i = currentDaysfound; i > daysfoundinmonth; i--)                
                    dayComboBox.Items.RemoveAt(i - 1);               
                if (dayComboBox.SelectedIndex < 0)
                    dayComboBox.SelectedIndex = dayComboBox.Items.Count - 1;
            }
        }
    }
}
