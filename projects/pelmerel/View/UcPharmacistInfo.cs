/*
 * Shows pharmacists in a grid, where they can be filtered, added, edited and deleted. fillDataGrid
 * fetches the full list from DataClient, keeps it in pharmacistList and copies it into
 * PharmacistBindigSource, which feeds the grid. Typing in the name box filters that cached list
 * locally without a server call. Add and edit go through a modal FrmPharmacistInfo popup, and
 * delete goes through DataClient. A successful save or delete calls fillDataGrid again, and each
 * fetch reports its count through the IViewInform passed to the constructor.
 */
using log4net;
using Evdevio.Common;
using Evdevio.Data;
using Evdevio.Data.Model;
using Evdevio.Dialog;
using Evdevio.Message.Internal;
using Evdevio.Util;
using slf4net;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Evdevio.View
{
    public class UcPharmacistInfo : UserControl, IEventHandler, IControlView
    {
        /// <summary>
        /// This is the source the grid shows at runtime; the constructor points the grid at it in
        /// place of the designer's pharmacistBindingSource.
        /// </summary>
        private BindingSource PharmacistBindigSource;
        private static readonly ILogger _logger = LoggerFactory.GetLogger(typeof(UcPharmacistInfo));

        private IViewInform viewInfom;
        /// <summary>
        /// Holds the last full fetch and is the base every text filter rebuilds from. It is null
        /// when the fetch threw.
        /// </summary>
        private List<Pharmacist> pharmacistList;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel pnlSubMenuBar;
        private System.Windows.Forms.Button btnOpenAddPopup;
        private System.Windows.Forms.TextBox tbName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DataGridView dgvPharmacistInfo;
        private System.Windows.Forms.BindingSource customerRecordBindingSource;
        private System.Windows.Forms.BindingSource pharmacistBindingSource;
        private System.Windows.Forms.Button btnDeletePharmacist;
        private System.Windows.Forms.DataGridViewTextBoxColumn pharmacistIdDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn nameDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn aliasNameDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn createDateDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn latestDateDataGridViewTextBoxColumn;


        /// <summary>
        /// InitializeComponent must run first because it creates dgvPharmacistInfo; the grid's
        /// DataSource set there is then replaced here.
        /// </summary>
        public UcPharmacistInfo(IViewInform viewInfom)
        {
            InitializeComponent();
            this.viewInfom = viewInfom;

            this.PharmacistBindigSource = new BindingSource();
            this.PharmacistBindigSource.DataSource = new PharmacistInfoBinding();
            this.dgvPharmacistInfo.DataSource = this.PharmacistBindigSource;

        }


        protected override void OnLoad(EventArgs e)
        {

        }

        /// <summary>
        /// Gives the binding source a typed, initially empty list, so Add takes Pharmacist items
        /// and the columns can resolve Pharmacist properties even with no rows.
        /// </summary>
        private class PharmacistInfoBinding : BindingList<Pharmacist>
        {
            public PharmacistInfoBinding()
                : base()
            {
            }
        }

        /// <summary>
        /// On any exception it shows an error box, logs the error and returns null; fillDataGrid
        /// treats null the same as an empty list.
        /// </summary>
        private List<Pharmacist> getAllPharmacistInfo()
        {
            List<Pharmacist> resultPharmacistList = null;
            try
            {
                resultPharmacistList = new DataClient().FindAllPharmacistList();
            }
            catch (System.Exception e)
            {
                MessageBox.Show("약사정보 가져오는 중에 에러가 발생하였습니다.\r\n" + "데이터 PC가 기동중인지 확인부탁드립니다.", "약사정보 가져오기 오류", MessageBoxButtons.OK, MessageBoxIcon.Error);
                _logger.Error(e, "[searchCustomer] 약사정보 가져오기 오류 발생");
            }

            return resultPharmacistList;
        }

        /// <summary>
        /// Each call swaps in a new empty list, so the old rows are dropped before the fresh ones
        /// are added in server order. The current text in tbName is not applied here, so all
        /// fetched rows are shown. For example, 3 fetched pharmacists give an INFO message with the
        /// count 3, three rows and focus on the grid. Zero or a failed fetch gives a WARN message
        /// and focus on the name box.
        /// </summary>
        public void fillDataGrid()
        {
            pharmacistList = getAllPharmacistInfo();
            this.PharmacistBindigSource.DataSource = new PharmacistInfoBinding();

            if (pharmacistList != null && pharmacistList.Count() > 0)
            {
                viewInfom.displayInformation(this, ViewInformLevel.INFO, "총 " + pharmacistList.Count() + "명의 조제약사 정보를 가져왔습니다.");
                foreach (Pharmacist pharmacist in pharmacistList)
                {
                    this.PharmacistBindigSource.Add(pharmacist);
                }
                this.dgvPharmacistInfo.Focus();
            }
            else
            {
                viewInfom.displayInformation(this, ViewInformLevel.WARN, "총 0명의 조제약사 정보를 가져왔습니다.");
                tbName.Focus();
            }
        }

        private void btnAddPopup_Click(object sender, EventArgs e)
        {
            openPharmacistInfoPopup(null);
        }

        /// <summary>
        /// Enter fetches again from the server, unlike typing, which only filters the cached list.
        /// </summary>
        private void tbName_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                fillDataGrid();
            }
        }

        private void dgvCustomerInfo_KeyPress(object sender, KeyPressEventArgs e)
        {
            DataGridViewSelectedRowCollection selectedRows = dgvPharmacistInfo.SelectedRows;
            if (selectedRows != null)
            {
                int selectedRowCount = selectedRows.Count;
            }
        }

        public void HandleKeyPress(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.F3:

                    break;
            }
        }

        public void InternalMessageHandle(InternalMessage message)
        {

        }

        public void HoulyScheduledEventHandle()
        {

        }

        /// <summary>
        /// Both branches clear the visible rows and rebuild them from pharmacistList. Empty text
        /// restores every cached pharmacist. Otherwise a pharmacist is kept when Name or a non-null
        /// AliasName contains the text, using string.Contains, which is ordinal and case-sensitive.
        /// For example, "Lee" keeps Name "Lee Min" but not AliasName "lee".
        /// </summary>
        private void tbName_TextChanged(object sender, EventArgs e)
        {
            TextBox textBox = (TextBox)sender;
            string filterValue = textBox.Text;

            if (string.IsNullOrEmpty(filterValue))
            {
                PharmacistBindigSource.Clear();

                if (pharmacistList != null && pharmacistList.Count() > 0)
                {
                    foreach (Pharmacist pharmacist in pharmacistList)
                    {
                        PharmacistBindigSource.Add(pharmacist);
                    }
                }
            }
            else
            {

                PharmacistBindigSource.Clear();

                if (pharmacistList != null && pharmacistList.Count() > 0)
                {
                    foreach (Pharmacist pharmacist in pharmacistList.Where(pharmacist => pharmacist.Name.Contains(filterValue) || ((pharmacist.AliasName != null) && pharmacist.AliasName.Contains(filterValue))))
                    {
                        PharmacistBindigSource.Add(pharmacist);
                    }
                }

            }
        }

        /// <summary>
        /// The grid uses FullRowSelect with MultiSelect off, so at most one row is selected. Its
        /// bound Pharmacist is opened for editing.
        /// </summary>
        private void dgvPharmacistInfo_DoubleClick(object sender, EventArgs e)
        {
            if (dgvPharmacistInfo.SelectedRows.Count == 0)
            {
                return;
            }

            Pharmacist selectedPharm = (Pharmacist)dgvPharmacistInfo.SelectedRows[0].DataBoundItem;
            openPharmacistInfoPopup(selectedPharm);
        }


        /// <summary>
        /// A null argument opens the popup for a new pharmacist, and a non-null one opens it for
        /// editing that pharmacist. A popup whose DialogResult is already Abort after construction
        /// is closed without being shown. The grid is fetched again only when the dialog ends with
        /// OK.
        /// </summary>
        private void openPharmacistInfoPopup(Pharmacist selectedPharmacist)
        {
            FrmPharmacistInfo pharmacistInfoPopup = new FrmPharmacistInfo(selectedPharmacist);
            if (pharmacistInfoPopup.DialogResult != DialogResult.Abort)
            {
                pharmacistInfoPopup.StartPosition = FormStartPosition.CenterScreen;
                pharmacistInfoPopup.ShowDialog();
                pharmacistInfoPopup.Dispose();

                if (pharmacistInfoPopup.DialogResult == DialogResult.OK)
                {
                    fillDataGrid();
                }
            }
            else
            {
                pharmacistInfoPopup.Close();
            }
        }

        /// <summary>
        /// A row must be selected and the user must confirm with OK before DataClient is called. A
        /// Result of "S" counts as success and reloads the grid. Any other result shows and logs
        /// ResultDesc as a warning, and thrown exceptions are shown and logged as errors.
        /// </summary>
        private void btnDeletePharmacist_Click(object sender, EventArgs e)
        {
            DataGridViewSelectedRowCollection selectedRows = dgvPharmacistInfo.SelectedRows;

            if (selectedRows == null || selectedRows.Count == 0)
            {
                MessageBox.Show("목록에서 환자를 선택해주세요", "환자 선택요청", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            Pharmacist selectedPharmacist = (Pharmacist)selectedRows[0].DataBoundItem;
            if (MessageBox.Show(string.Format("{0} 의사정보를 삭제하시겠습니까?", selectedPharmacist.Name), "의사정보 삭제 확인", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                try
                {
                    GeneralRspMsg rspMsg = new DataClient().DeletePharmacistInfo(selectedPharmacist);

                    if (rspMsg.Result.Equals("S"))
                    {
                        MessageBox.Show("조제약사 정보가 정상적으로 삭제 되었습니다.", "조제약사 정보 삭제 성공", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        fillDataGrid();
                    }
                    else
                    {
                        MessageBox.Show("조제약사 정보 삭제 중에 에러가 발생하였습니다.\r\n\r\n에러내용: " + rspMsg.ResultDesc, "조제약사 정보 삭제 오류", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        _logger.Warn("[btnSave_Click] 조제약사 정보 삭제 결과반환 실패, 실패사유: {0}", rspMsg.ResultDesc);
                    }
                }
                catch (System.Exception except)
                {
                    MessageBox.Show("조제약사 정보 삭제 중에 에러가 발생하였습니다.\r\n\r\n에러내용: " + except.Message, "조제약사 정보 삭제 오류", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    _logger.Error(except, "[btnSave_Click] 조제약사 정보 삭제 오류 발생");
                }
            }
        }

        /// <summary>
        /// Every display of the view fetches fresh data, so changes made elsewhere show up.
        /// </summary>
        public void displayView()
        {
            fillDataGrid();
        }

        /// <summary>
        /// components owns the designer-created binding sources, so disposing it releases them with
        /// the control.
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
        /// AutoGenerateColumns is off, so only the five declared columns appear, each bound by
        /// DataPropertyName to a Pharmacist property. The PharmacistId and LatestDate columns are
        /// hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle headerCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle defaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle rowHeaderCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.pnlSubMenuBar = new System.Windows.Forms.Panel();
            this.btnDeletePharmacist = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.tbName = new System.Windows.Forms.TextBox();
            this.btnOpenAddPopup = new System.Windows.Forms.Button();
            this.dgvPharmacistInfo = new System.Windows.Forms.DataGridView();
            this.pharmacistIdDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.aliasNameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.createDateDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.latestDateDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pharmacistBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.customerRecordBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.pnlSubMenuBar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPharmacistInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pharmacistBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.customerRecordBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlSubMenuBar
            // 
            this.pnlSubMenuBar.BackColor = System.Drawing.Color.FromArgb(223, 223, 223);
            this.pnlSubMenuBar.Controls.Add(this.btnDeletePharmacist);
            this.pnlSubMenuBar.Controls.Add(this.label1);
            this.pnlSubMenuBar.Controls.Add(this.tbName);
            this.pnlSubMenuBar.Controls.Add(this.btnOpenAddPopup);
            this.pnlSubMenuBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSubMenuBar.Location = new System.Drawing.Point(0, 0);
            this.pnlSubMenuBar.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pnlSubMenuBar.Name = "pnlSubMenuBar";
            this.pnlSubMenuBar.Size = new System.Drawing.Size(830, 40);
            this.pnlSubMenuBar.TabIndex = 1;
            // 
            // btnDeletePharmacist
            // 
            this.btnDeletePharmacist.FlatAppearance.BorderSize = 0;
            this.btnDeletePharmacist.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDeletePharmacist.Font = new System.Drawing.Font("Malgun Gothic", 8F, System.Drawing.FontStyle.Bold);
            this.btnDeletePharmacist.ForeColor = System.Drawing.Color.FromArgb(15, 38, 92);
            this.btnDeletePharmacist.Location = new System.Drawing.Point(294, 0);
            this.btnDeletePharmacist.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnDeletePharmacist.Name = "btnDeletePharmacist";
            this.btnDeletePharmacist.Size = new System.Drawing.Size(133, 40);
            this.btnDeletePharmacist.TabIndex = 9;
            this.btnDeletePharmacist.Text = "조제약사 삭제";
            this.btnDeletePharmacist.UseVisualStyleBackColor = true;
            this.btnDeletePharmacist.Click += new System.EventHandler(this.btnDeletePharmacist_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(4, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(31, 15);
            this.label1.TabIndex = 8;
            this.label1.Text = "이름";
            // 
            // tbName
            // 
            this.tbName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbName.Location = new System.Drawing.Point(39, 9);
            this.tbName.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tbName.Name = "tbName";
            this.tbName.Size = new System.Drawing.Size(100, 23);
            this.tbName.TabIndex = 4;
            this.tbName.TextChanged += new System.EventHandler(this.tbName_TextChanged);
            this.tbName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbName_KeyDown);
            // 
            // btnOpenAddPopup
            // 
            this.btnOpenAddPopup.FlatAppearance.BorderSize = 0;
            this.btnOpenAddPopup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOpenAddPopup.Font = new System.Drawing.Font("Malgun Gothic", 8F, System.Drawing.FontStyle.Bold);
            this.btnOpenAddPopup.ForeColor = System.Drawing.Color.FromArgb(15, 38, 92);
            this.btnOpenAddPopup.Location = new System.Drawing.Point(152, 0);
            this.btnOpenAddPopup.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnOpenAddPopup.Name = "btnOpenAddPopup";
            this.btnOpenAddPopup.Size = new System.Drawing.Size(133, 40);
            this.btnOpenAddPopup.TabIndex = 3;
            this.btnOpenAddPopup.Text = "조제약사 추가";
            this.btnOpenAddPopup.UseVisualStyleBackColor = true;
            this.btnOpenAddPopup.Click += new System.EventHandler(this.btnAddPopup_Click);
            // 
            // dgvPharmacistInfo
            // 
            this.dgvPharmacistInfo.AllowUserToAddRows = false;
            this.dgvPharmacistInfo.AllowUserToDeleteRows = false;
            this.dgvPharmacistInfo.AutoGenerateColumns = false;
            this.dgvPharmacistInfo.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.dgvPharmacistInfo.BackgroundColor = System.Drawing.Color.White;
            this.dgvPharmacistInfo.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            headerCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            headerCellStyle.BackColor = System.Drawing.SystemColors.Control;
            headerCellStyle.Font = new System.Drawing.Font("Malgun Gothic", 9F);
            headerCellStyle.ForeColor = System.Drawing.Color.FromArgb(44, 44, 44);
            headerCellStyle.SelectionBackColor = System.Drawing.Color.FromArgb(218, 240, 242);
            headerCellStyle.SelectionForeColor = System.Drawing.Color.FromArgb(15, 38, 92);
            headerCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvPharmacistInfo.ColumnHeadersDefaultCellStyle = headerCellStyle;
            this.dgvPharmacistInfo.ColumnHeadersHeight = 30;
            this.dgvPharmacistInfo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvPharmacistInfo.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.pharmacistIdDataGridViewTextBoxColumn,
            this.nameDataGridViewTextBoxColumn,
            this.aliasNameDataGridViewTextBoxColumn,
            this.createDateDataGridViewTextBoxColumn,
            this.latestDateDataGridViewTextBoxColumn});
            this.dgvPharmacistInfo.DataSource = this.pharmacistBindingSource;
            defaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            defaultCellStyle.BackColor = System.Drawing.SystemColors.Window;
            defaultCellStyle.Font = new System.Drawing.Font("Malgun Gothic", 9F);
            defaultCellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
            defaultCellStyle.SelectionBackColor = System.Drawing.Color.FromArgb(218, 240, 242);
            defaultCellStyle.SelectionForeColor = System.Drawing.Color.FromArgb(15, 38, 92);
            defaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvPharmacistInfo.DefaultCellStyle = defaultCellStyle;
            this.dgvPharmacistInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvPharmacistInfo.Location = new System.Drawing.Point(0, 40);
            this.dgvPharmacistInfo.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dgvPharmacistInfo.MultiSelect = false;
            this.dgvPharmacistInfo.Name = "dgvPharmacistInfo";
            this.dgvPharmacistInfo.ReadOnly = true;
            rowHeaderCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            rowHeaderCellStyle.BackColor = System.Drawing.SystemColors.Control;
            rowHeaderCellStyle.Font = new System.Drawing.Font("Malgun Gothic", 9F);
            rowHeaderCellStyle.ForeColor = System.Drawing.Color.FromArgb(44, 44, 44);
            rowHeaderCellStyle.SelectionBackColor = System.Drawing.Color.FromArgb(218, 240, 242);
            rowHeaderCellStyle.SelectionForeColor = System.Drawing.Color.FromArgb(15, 38, 92);
            rowHeaderCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvPharmacistInfo.RowHeadersDefaultCellStyle = rowHeaderCellStyle;
            this.dgvPharmacistInfo.RowHeadersVisible = false;
            this.dgvPharmacistInfo.RowTemplate.Height = 23;
            this.dgvPharmacistInfo.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvPharmacistInfo.Size = new System.Drawing.Size(830, 490);
            this.dgvPharmacistInfo.TabIndex = 2;
            this.dgvPharmacistInfo.DoubleClick += new System.EventHandler(this.dgvPharmacistInfo_DoubleClick);
            this.dgvPharmacistInfo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.dgvCustomerInfo_KeyPress);
            // 
            // pharmacistIdDataGridViewTextBoxColumn
            // 
            this.pharmacistIdDataGridViewTextBoxColumn.DataPropertyName = "PharmacistId";
            this.pharmacistIdDataGridViewTextBoxColumn.HeaderText = "PharmacistId";
            this.pharmacistIdDataGridViewTextBoxColumn.Name = "pharmacistIdDataGridViewTextBoxColumn";
            this.pharmacistIdDataGridViewTextBoxColumn.ReadOnly = true;
            this.pharmacistIdDataGridViewTextBoxColumn.Visible = false;
            this.pharmacistIdDataGridViewTextBoxColumn.Width = 101;
            // 
            // nameDataGridViewTextBoxColumn
            // 
            this.nameDataGridViewTextBoxColumn.DataPropertyName = "Name";
            this.nameDataGridViewTextBoxColumn.HeaderText = "이름";
            this.nameDataGridViewTextBoxColumn.Name = "nameDataGridViewTextBoxColumn";
            this.nameDataGridViewTextBoxColumn.ReadOnly = true;
            this.nameDataGridViewTextBoxColumn.Width = 56;
            // 
            // aliasNameDataGridViewTextBoxColumn
            // 
            this.aliasNameDataGridViewTextBoxColumn.DataPropertyName = "AliasName";
            this.aliasNameDataGridViewTextBoxColumn.HeaderText = "별칭";
            this.aliasNameDataGridViewTextBoxColumn.Name = "aliasNameDataGridViewTextBoxColumn";
            this.aliasNameDataGridViewTextBoxColumn.ReadOnly = true;
            this.aliasNameDataGridViewTextBoxColumn.Width = 56;
            // 
            // createDateDataGridViewTextBoxColumn
            // 
            this.createDateDataGridViewTextBoxColumn.DataPropertyName = "CreateDate";
            this.createDateDataGridViewTextBoxColumn.HeaderText = "생성일";
            this.createDateDataGridViewTextBoxColumn.Name = "createDateDataGridViewTextBoxColumn";
            this.createDateDataGridViewTextBoxColumn.ReadOnly = true;
            this.createDateDataGridViewTextBoxColumn.Width = 68;
            // 
            // latestDateDataGridViewTextBoxColumn
            // 
            this.latestDateDataGridViewTextBoxColumn.DataPropertyName = "LatestDate";
            this.latestDateDataGridViewTextBoxColumn.HeaderText = "LatestDate";
            this.latestDateDataGridViewTextBoxColumn.Name = "latestDateDataGridViewTextBoxColumn";
            this.latestDateDataGridViewTextBoxColumn.ReadOnly = true;
            this.latestDateDataGridViewTextBoxColumn.Visible = false;
            this.latestDateDataGridViewTextBoxColumn.Width = 88;
            // 
            // pharmacistBindingSource
            // 
            this.pharmacistBindingSource.DataSource = typeof(Evdevio.Data.Model.Pharmacist);
            // 
            // customerRecordBindingSource
            // 
            this.customerRecordBindingSource.DataSource = typeof(Evdevio.Record.CustomerRecord);
            // 
            // UcPharmacistInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dgvPharmacistInfo);
            this.Controls.Add(this.pnlSubMenuBar);
            this.Font = new System.Drawing.Font("Malgun Gothic", 9F);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "UcPharmacistInfo";
            this.Size = new System.Drawing.Size(830, 530);
            this.pnlSubMenuBar.ResumeLayout(false);
            this.pnlSubMenuBar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPharmacistInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pharmacistBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.customerRecordBindingSource)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
