/*
 * Dialog that asks the user to pick a clinic, a doctor group, or both, for one doctor and
 * hospital. The caller fills it through setViewValueList, shows it, then reads SelectedClinicItem
 * and SelectedGroupItem. Choosing a clinic narrows the group grid to groups with the same
 * clinicSeq, and deselecting the clinic restores the full list. Any change of clinic drops the
 * current group choice.
 */
using Evdevio.Message.Service;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace Evdevio.Ui
{
    internal partial class ClinicConfirmForm : Form
    {
        #region Properties..
        /// <summary>
        /// Set by the list box handler; null while no clinic is selected.
        /// </summary>
        internal ClinicItem SelectedClinicItem { get; set; }
        /// <summary>
        /// Set from the grid's selected row, and reset to null on every clinic change.
        /// </summary>
        internal PharmGroupItem SelectedGroupItem { get; set; }
        

        /// <summary>
        /// Set on a successful confirm and again in FormClosed, so it is true however the form
        /// closes.
        /// </summary>
        internal bool IsDone { get; set; }
        #endregion Properties..
        /// <summary>
        /// Unfiltered group list, kept so the grid can be refiltered or restored after each clinic
        /// change.
        /// </summary>
        List<PharmGroupItem> pharmGroupList;
        internal ClinicConfirmForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Call before showing the form. It appends to the header, so a second call repeats the
        /// text. The bold orange-red style applies only to the doctor and hospital names appended
        /// while it is set. The color and font are then reset for the closing sentence.
        /// </summary>
        internal void setViewValueList(string hospitalName, string doctorName, List<ClinicItem> clinicList, List<PharmGroupItem> groupList)
        {
            rtb_Inform.AppendText("정확한 pelmerel 제공을 위해\r\n");
            rtb_Inform.SelectionStart = rtb_Inform.TextLength;
            rtb_Inform.SelectionLength = 0;
            rtb_Inform.SelectionColor = Color.OrangeRed;
            rtb_Inform.SelectionFont = new Font("Gulim", 11, FontStyle.Bold);
            rtb_Inform.AppendText(doctorName+"("+hospitalName+")");
            rtb_Inform.SelectionColor = rtb_Inform.ForeColor;
            rtb_Inform.SelectionFont = rtb_Inform.Font;
            rtb_Inform.AppendText("의사의 진료과와 의사그룹 중 하나를 지정해 주세요.");

            listBox_Clinic.DataSource = clinicList;
            dataGridView_DoctorGroup.DataSource = groupList;
            this.pharmGroupList = groupList;

            // Selections are cleared after binding so the dialog opens with no clinic or group
            // chosen.
            listBox_Clinic.ClearSelected();
            dataGridView_DoctorGroup.ClearSelection();
        }

        #region Button Functions...
        /// <summary>
        /// At least one of the two choices is required; otherwise the warning is shown and the form
        /// stays open.
        /// </summary>
        private void btnConfirm_Click(object sender, EventArgs e)
        {
            if (this.SelectedClinicItem == null && this.SelectedGroupItem == null)
            {
                lblWarning.Show();
                return;
            }
            this.IsDone = true;
            this.Close();
        }
        #endregion Button Functions...
        #region DataGridView Functions...
        /// <summary>
        /// Wired to both CellClick and CellContentClick. Header clicks have RowIndex -1 and are
        /// ignored; any other click selects the whole row.
        /// </summary>
        private void dataGridView_DoctorGroup_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }
            this.dataGridView_DoctorGroup.Rows[e.RowIndex].Selected = true;
        }

        /// <summary>
        /// MultiSelect is off, so at most one row is selected and SelectedRows[0] is the chosen
        /// group.
        /// </summary>
        private void DataGridView_DoctorGroup_SelectionChanged(object sender, EventArgs e)
        {
            if (this.dataGridView_DoctorGroup.SelectedRows.Count == 0)
            {
                this.SelectedGroupItem = null;
                return;
            }
            this.SelectedGroupItem = (PharmGroupItem)dataGridView_DoctorGroup.SelectedRows[0].DataBoundItem;
            this.richTextBox_Explain.Text = "선택한 의사그룹(진료과)의 질환 설정에 따라 pelmerel가 제공됩니다.\n(그룹의 진료과 변경은 예시소프트 홈페이지에서 가능합니다)";
            
        }
        #endregion DataGridView Functions...
        #region Form Functions...
        /// <summary>
        /// For example, picking a clinic whose clinicSeq is 3 rebinds the grid to a new list
        /// holding only the groups with clinicSeq 3. Deselection (index -1) rebinds the full list.
        /// </summary>
        private void listBox_Clinic_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listBox_Clinic.SelectedIndex != -1)
            {
                SelectedClinicItem = (ClinicItem)listBox_Clinic.SelectedItem;
                if (pharmGroupList != null)
                {
                    List<PharmGroupItem> pharmGroupItemList2 = new List<PharmGroupItem>();
                    foreach (PharmGroupItem pharmGroupItem in this.pharmGroupList)
                    {
                        if (pharmGroupItem.clinicSeq == SelectedClinicItem.clinicSeq)
                        {

                            pharmGroupItemList2.Add(pharmGroupItem);
                        }
                    }

                    this.dataGridView_DoctorGroup.DataSource = pharmGroupItemList2;
                    this.dataGridView_DoctorGroup.ClearSelection();

                    richTextBox_Explain.Text = "의사그룹을 선택하시면 미리 설정한 약품별 질환설정에 따라 pelmerel가 제공됩니다.";
                }
            }
            else
            {
                this.SelectedClinicItem = null;
                this.dataGridView_DoctorGroup.DataSource = pharmGroupList;
                this.dataGridView_DoctorGroup.ClearSelection();
            }
            // Runs on both branches because the old group choice may not be in the rebound list,
            // so the user must pick a group again.
            this.SelectedGroupItem = null;

        }
        private void ClinicConfirmForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.IsDone = true;
        }

        #endregion Form Functions...
    }
}
