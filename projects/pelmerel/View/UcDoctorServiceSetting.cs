/*
 * Lets staff look up doctors by name and open a per-doctor service restriction dialog for one of
 * them. The search button or Enter in the name box starts a search. The search asks DataClient for
 * DoctorRestrictService models, turns each into a DoctorServiceRecord with yes/no display flags
 * and loads them into a fresh list behind the grid. F7, the setting button or a key press in the
 * grid sends the selected row back as a model to FrmDoctorServiceSetting. An OK result reruns the
 * search with the current name box text, so the grid shows the saved changes.
 */
using Evdevio.Common;
using Evdevio.Data;
using Evdevio.Data.Model;
using Evdevio.Dialog;
using Evdevio.Message.Internal;
using Evdevio.Record;
using Evdevio.Util;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Evdevio.View
{
    public class UcDoctorServiceSetting : UserControl, IEventHandler, IControlView
    {

        private static readonly slf4net.ILogger _logger = slf4net.LoggerFactory.GetLogger(typeof(UcDoctorServiceSetting));

        /// <summary>
        /// The list the grid shows at run time. fillDateGrid gives it a new
        /// DoctorServiceRecordBinding on each search, so old rows are dropped rather than merged.
        /// </summary>
        private BindingSource DoctorServiceRecordBindigSource;

        private Common.IViewInform viewInfom;  // 화면에 메시지 출력을 의뢰하기 위해서 사용함.

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel pnlSubMenuBar;
        private System.Windows.Forms.Button btnServiceBlocking;
        private System.Windows.Forms.TextBox tbName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.DataGridView dgvDoctorService;
        private System.Windows.Forms.BindingSource customerRecordBindingSource;
        private System.Windows.Forms.DataGridViewTextBoxColumn DoctorName;
        private System.Windows.Forms.DataGridViewTextBoxColumn HospitalName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ClinicName;
        private System.Windows.Forms.DataGridViewTextBoxColumn drugEnvlGuideBlockFlagDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn drugPaperGuideBlockFlagDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn healthContentBlockFlagDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn LatestPrescriptionDate;
        /// <summary>
        /// Grid source set by InitializeComponent; the constructor replaces it on the grid with
        /// DoctorServiceRecordBindigSource.
        /// </summary>
        private System.Windows.Forms.BindingSource doctorServiceRecordBindingSource;

        public UcDoctorServiceSetting(Common.IViewInform viewInfom)
        {
            InitializeComponent();
            this.viewInfom = viewInfom;

            // Columns survive the source swap because AutoGenerateColumns is off and each column
            // binds by DataPropertyName.
            this.DoctorServiceRecordBindigSource = new BindingSource();
            this.DoctorServiceRecordBindigSource.DataSource = new DoctorServiceRecordBinding();

            this.dgvDoctorService.DataSource = this.DoctorServiceRecordBindigSource;

            tbName.Focus();
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {

            fillDateGrid();

        }

        /// <summary>
        /// A null or empty name fetches every doctor; otherwise the name goes to
        /// FindDoctorServiceByInfo with an empty second argument. Any exception is shown in a
        /// message box and logged, and null is returned.
        /// </summary>
        private List<DoctorRestrictService> searchDoctor(string name)
        {
            List<DoctorRestrictService> data = null;
            try
            {
                DataClient client = new DataClient();
                if (string.IsNullOrEmpty(name))
                {
                    data = client.FindAllDoctorService();
                }
                else
                {
                    data = client.FindDoctorServiceByInfo(name,string.Empty);
                }
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("의사서비스설정 검색 중에 에러가 발생하였습니다.\r\n\r\n에러내용: " + ex.Message, "변경저장 에러", MessageBoxButtons.OK, MessageBoxIcon.Error);
                UcDoctorServiceSetting._logger.Error(ex, "[searchDoctor] 의사서비스설정 검색 에러 발생");
            }
            return data;
        }


        private void fillDateGrid()
        {
            // Resetting the list first means a failed or empty search leaves the grid blank
            // instead of showing the previous result.
            this.DoctorServiceRecordBindigSource.DataSource = new DoctorServiceRecordBinding();

            List<DoctorRestrictService> data = this.searchDoctor(tbName.Text);

            // A null result from a search error takes the same warning branch as an empty list,
            // after searchDoctor's error box.
            if (data != null && data.Count() > 0)
            {
                viewInfom.displayInformation(this, ViewInformLevel.INFO, "총 " + data.Count() + "명의 서비스가 설정된 의사가 검색되었습니다.");
                foreach (DoctorRestrictService model in data)
                {
                    this.DoctorServiceRecordBindigSource.Add(convertModelToRecord(model));
                }
                dgvDoctorService.Focus();
            }
            else
            {
                viewInfom.displayInformation(this, ViewInformLevel.WARN, this.tbName.Text + "라는 이름을 가진 의사는 존재하지 않습니다.");
                tbName.Focus();
            }

        }

        /// <summary>
        /// The grid allows a single full-row selection, so the first selected row is the only one.
        /// A null return means the user has already been warned and the caller should stop.
        /// </summary>
        private DoctorServiceRecord checkRowSelected()
        {
            DataGridViewSelectedRowCollection collection = dgvDoctorService.SelectedRows;


            //선택된 고객이 없으면 경고창을 뿌림.
            if (collection == null || collection.Count == 0)
            {
                MessageBox.Show("의사서비스설정 목록에서 의사를 선택해주세요", "의사 선택요청",
                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return null;
            }

            return (DoctorServiceRecord)collection[0].DataBoundItem;
        }

        /// <summary>
        /// Each display flag starts as "예" and becomes "아니오" when a matching code appears in the
        /// comma-separated RestrictServices. Example: "DTS_ENVL,HNS_B5" gives envelope "아니오", paper
        /// "예" and health content "아니오". Codes are compared exactly with no trimming, so " HNS_B5"
        /// would not match.
        /// </summary>
        private DoctorServiceRecord convertModelToRecord(DoctorRestrictService model)
        {
            DoctorServiceRecord record = new DoctorServiceRecord();
            record.DoctorName = model.DoctorName;
            record.DoctorNo = model.DoctorNo;
            record.HospitalCode = model.HospitalCode;
            record.HospitalName = model.HospitalName;
            record.ClinicName = model.ClinicName;
            record.LastUpdateDateTime = model.UpdateDate;
            record.RestrictServices = model.RestrictServices;
            record.DrugEnvlGuideBlockFlag = "예";
            record.DrugPaperGuideBlockFlag = "예";
            record.HealthContentBlockFlag = "예";
            if (!string.IsNullOrEmpty(record.RestrictServices))
            {
                List<string> restrictServices = new List<string>(record.RestrictServices.Split(','));
                foreach (string service in restrictServices)
                {
                    //PBComm.TelemedServices.DTS_ENVL 와 연관됨
                    if (service.Equals("DTS_ENVL"))
                    {
                        record.DrugEnvlGuideBlockFlag = "아니오";
                    }
                    //PBComm.TelemedServices.DTS_A4 와 연관됨
                    //PBComm.TelemedServices.DTS_B5 와 연관됨
                    else if(service.Equals("DTS_A4") || service.Equals("DTS_B5"))
                    {
                        record.DrugPaperGuideBlockFlag = "아니오";
                    }
                    //PBComm.TelemedServices.HNS_A4 와 연관됨
                    //PBComm.TelemedServices.HNS_B5 와 연관됨
                    else if(service.Equals("HNS_A4") || service.Equals("HNS_B5"))
                    {
                        record.HealthContentBlockFlag = "아니오";
                    }
                }
            }
            return record;
        }

        /// <summary>
        /// Only the identity fields and RestrictServices go back into the model. The three flags
        /// are derived from RestrictServices, and the update time is not copied.
        /// </summary>
        private DoctorRestrictService convertRecordToModel(DoctorServiceRecord record)
        {
            DoctorRestrictService model = new DoctorRestrictService();

            model.DoctorName = record.DoctorName;
            model.DoctorNo = record.DoctorNo;
            model.HospitalCode = record.HospitalCode;
            model.HospitalName = record.HospitalName;
            model.ClinicName = record.ClinicName;
            model.RestrictServices = record.RestrictServices;

            return model;
        }

        private void btnServiceBlocking_Click(object sender, EventArgs e)
        {
            this.openDoctorServiceRestrictForm();
        }

        /// <summary>
        /// Shared by the setting button and F7 from the host; a missing selection ends here after
        /// checkRowSelected's warning.
        /// </summary>
        private void openDoctorServiceRestrictForm()
        {
            DoctorServiceRecord record = this.checkRowSelected();
            if (record == null)
                return;

            FrmDoctorServiceSetting restrictServicesDialog = new FrmDoctorServiceSetting(this.convertRecordToModel(record));

            // A dialog whose DialogResult is already Abort right after construction is closed
            // without being shown.
            if (restrictServicesDialog.DialogResult != DialogResult.Abort)
            {
                restrictServicesDialog.ShowDialog();
                restrictServicesDialog.Dispose();
                // DialogResult is still read after Dispose; only OK reloads the grid, using
                // whatever is in the name box now.
                if (restrictServicesDialog.DialogResult == DialogResult.OK)
                {
                    fillDateGrid();
                }
            }
            else
            {
                restrictServicesDialog.Close();
            }
        }

        private void tbName_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                fillDateGrid();
            }
        }

        /// <summary>
        /// Any character key in the grid opens the dialog for the selected row. With nothing
        /// selected it returns silently, unlike checkRowSelected, which warns.
        /// </summary>
        private void dgvDoctorService_KeyPress(object sender, KeyPressEventArgs e)
        {
            DataGridViewSelectedRowCollection collection = dgvDoctorService.SelectedRows;


            if (collection == null || collection.Count == 0)
            {
                return;
            }


            FrmDoctorServiceSetting restrictServicesDialog = new FrmDoctorServiceSetting(this.convertRecordToModel((DoctorServiceRecord)collection[0].DataBoundItem));

            if (restrictServicesDialog.DialogResult != DialogResult.Abort)
            {
                restrictServicesDialog.ShowDialog();
                restrictServicesDialog.Dispose();
                if (restrictServicesDialog.DialogResult == DialogResult.OK)
                {
                    fillDateGrid();
                }
            }
            else
            {
                restrictServicesDialog.Close();
            }
        }

        /// <summary>
        /// Concrete BindingList type, so BindingSource.Add accepts DoctorServiceRecord items and
        /// the grid receives list change notifications.
        /// </summary>
        private class DoctorServiceRecordBinding : BindingList<DoctorServiceRecord>
        {
            public DoctorServiceRecordBinding() : base() { }
        }

        /// <summary>
        /// Called by the host with its key events; only F7 is acted on.
        /// </summary>
        public void HandleKeyPress(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F7)
            {
                this.openDoctorServiceRestrictForm();
            }
        }

        /// <summary>
        /// These host callbacks do nothing for this view.
        /// </summary>
        public void InternalMessageHandle(InternalMessage message)
        {
        }

        public void HoulyScheduledEventHandle()
        {
        }


        public void displayView()
        {
        }

        /// <summary>
        /// The components container owns the two designer-created BindingSources and disposes them
        /// with this control.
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
        /// Builds a top panel holding the name box, search button and setting button, above a grid
        /// that fills the rest. The grid is read-only, selects single full rows, hides row headers
        /// and blocks adding or deleting rows, which checkRowSelected and the key handlers rely on.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle columnHeaderStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle rowHeaderStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.pnlSubMenuBar = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.btnSearch = new System.Windows.Forms.Button();
            this.tbName = new System.Windows.Forms.TextBox();
            this.btnServiceBlocking = new System.Windows.Forms.Button();
            this.dgvDoctorService = new System.Windows.Forms.DataGridView();
            this.DoctorName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.HospitalName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ClinicName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.drugEnvlGuideBlockFlagDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.drugPaperGuideBlockFlagDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.healthContentBlockFlagDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LatestPrescriptionDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.doctorServiceRecordBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.customerRecordBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.pnlSubMenuBar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDoctorService)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doctorServiceRecordBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.customerRecordBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlSubMenuBar
            // 
            this.pnlSubMenuBar.BackColor = System.Drawing.Color.FromArgb(223, 223, 223);
            this.pnlSubMenuBar.Controls.Add(this.label1);
            this.pnlSubMenuBar.Controls.Add(this.btnSearch);
            this.pnlSubMenuBar.Controls.Add(this.tbName);
            this.pnlSubMenuBar.Controls.Add(this.btnServiceBlocking);
            this.pnlSubMenuBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSubMenuBar.Location = new System.Drawing.Point(0, 0);
            this.pnlSubMenuBar.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pnlSubMenuBar.Name = "pnlSubMenuBar";
            this.pnlSubMenuBar.Size = new System.Drawing.Size(830, 40);
            this.pnlSubMenuBar.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(4, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(31, 15);
            this.label1.TabIndex = 8;
            this.label1.Text = "성명";
            // 
            // btnSearch
            // 
            this.btnSearch.BackColor = System.Drawing.Color.FromArgb(238, 125, 0);
            this.btnSearch.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(66, 66, 66);
            this.btnSearch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSearch.Font = new System.Drawing.Font("Malgun Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.btnSearch.ForeColor = System.Drawing.Color.White;
            this.btnSearch.Location = new System.Drawing.Point(145, 6);
            this.btnSearch.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(80, 30);
            this.btnSearch.TabIndex = 7;
            this.btnSearch.Text = "검색";
            this.btnSearch.UseVisualStyleBackColor = false;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // tbName
            // 
            this.tbName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbName.Location = new System.Drawing.Point(39, 9);
            this.tbName.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tbName.Name = "tbName";
            this.tbName.Size = new System.Drawing.Size(100, 23);
            this.tbName.TabIndex = 4;
            this.tbName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbName_KeyDown);
            // 
            // btnServiceBlocking
            // 
            this.btnServiceBlocking.FlatAppearance.BorderSize = 0;
            this.btnServiceBlocking.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnServiceBlocking.Font = new System.Drawing.Font("Malgun Gothic", 8F, System.Drawing.FontStyle.Bold);
            this.btnServiceBlocking.ForeColor = System.Drawing.Color.FromArgb(15, 38, 92);
            this.btnServiceBlocking.Location = new System.Drawing.Point(232, 0);
            this.btnServiceBlocking.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnServiceBlocking.Name = "btnServiceBlocking";
            this.btnServiceBlocking.Size = new System.Drawing.Size(140, 40);
            this.btnServiceBlocking.TabIndex = 0;
            this.btnServiceBlocking.Text = "의사서비스설정(F7)";
            this.btnServiceBlocking.UseVisualStyleBackColor = true;
            this.btnServiceBlocking.Click += new System.EventHandler(this.btnServiceBlocking_Click);
            // 
            // dgvDoctorService
            // 
            this.dgvDoctorService.AllowUserToAddRows = false;
            this.dgvDoctorService.AllowUserToDeleteRows = false;
            this.dgvDoctorService.AutoGenerateColumns = false;
            this.dgvDoctorService.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.dgvDoctorService.BackgroundColor = System.Drawing.Color.White;
            this.dgvDoctorService.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            columnHeaderStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            columnHeaderStyle.BackColor = System.Drawing.SystemColors.Control;
            columnHeaderStyle.Font = new System.Drawing.Font("Malgun Gothic", 9F);
            columnHeaderStyle.ForeColor = System.Drawing.Color.FromArgb(44, 44, 44);
            columnHeaderStyle.SelectionBackColor = System.Drawing.Color.FromArgb(218, 240, 242);
            columnHeaderStyle.SelectionForeColor = System.Drawing.Color.FromArgb(15, 38, 92);
            columnHeaderStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvDoctorService.ColumnHeadersDefaultCellStyle = columnHeaderStyle;
            this.dgvDoctorService.ColumnHeadersHeight = 30;
            this.dgvDoctorService.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvDoctorService.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.DoctorName,
            this.HospitalName,
            this.ClinicName,
            this.drugEnvlGuideBlockFlagDataGridViewTextBoxColumn,
            this.drugPaperGuideBlockFlagDataGridViewTextBoxColumn,
            this.healthContentBlockFlagDataGridViewTextBoxColumn,
            this.LatestPrescriptionDate});
            this.dgvDoctorService.DataSource = this.doctorServiceRecordBindingSource;
            this.dgvDoctorService.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvDoctorService.Location = new System.Drawing.Point(0, 40);
            this.dgvDoctorService.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dgvDoctorService.MultiSelect = false;
            this.dgvDoctorService.Name = "dgvDoctorService";
            this.dgvDoctorService.ReadOnly = true;
            rowHeaderStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            rowHeaderStyle.BackColor = System.Drawing.SystemColors.Control;
            rowHeaderStyle.Font = new System.Drawing.Font("Malgun Gothic", 9F);
            rowHeaderStyle.ForeColor = System.Drawing.Color.FromArgb(44, 44, 44);
            rowHeaderStyle.SelectionBackColor = System.Drawing.Color.FromArgb(218, 240, 242);
            rowHeaderStyle.SelectionForeColor = System.Drawing.Color.FromArgb(15, 38, 92);
            rowHeaderStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvDoctorService.RowHeadersDefaultCellStyle = rowHeaderStyle;
            this.dgvDoctorService.RowHeadersVisible = false;
            this.dgvDoctorService.RowTemplate.Height = 23;
            this.dgvDoctorService.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvDoctorService.Size = new System.Drawing.Size(830, 490);
            this.dgvDoctorService.TabIndex = 2;
            this.dgvDoctorService.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.dgvDoctorService_KeyPress);
            // 
            // DoctorName
            // 
            this.DoctorName.DataPropertyName = "DoctorName";
            this.DoctorName.HeaderText = "의사명";
            this.DoctorName.Name = "DoctorName";
            this.DoctorName.ReadOnly = true;
            this.DoctorName.Width = 68;
            // 
            // HospitalName
            // 
            this.HospitalName.DataPropertyName = "HospitalName";
            this.HospitalName.HeaderText = "병원명";
            this.HospitalName.Name = "HospitalName";
            this.HospitalName.ReadOnly = true;
            this.HospitalName.Width = 68;
            // 
            // ClinicName
            // 
            this.ClinicName.DataPropertyName = "ClinicName";
            this.ClinicName.HeaderText = "진료과명";
            this.ClinicName.Name = "ClinicName";
            this.ClinicName.ReadOnly = true;
            this.ClinicName.Width = 80;
            // 
            // drugEnvlGuideBlockFlagDataGridViewTextBoxColumn
            // 
            this.drugEnvlGuideBlockFlagDataGridViewTextBoxColumn.DataPropertyName = "DrugEnvlGuideBlockFlag";
            this.drugEnvlGuideBlockFlagDataGridViewTextBoxColumn.HeaderText = "약봉투제공";
            this.drugEnvlGuideBlockFlagDataGridViewTextBoxColumn.Name = "drugEnvlGuideBlockFlagDataGridViewTextBoxColumn";
            this.drugEnvlGuideBlockFlagDataGridViewTextBoxColumn.ReadOnly = true;
            this.drugEnvlGuideBlockFlagDataGridViewTextBoxColumn.Width = 92;
            // 
            // drugPaperGuideBlockFlagDataGridViewTextBoxColumn
            // 
            this.drugPaperGuideBlockFlagDataGridViewTextBoxColumn.DataPropertyName = "DrugPaperGuideBlockFlag";
            this.drugPaperGuideBlockFlagDataGridViewTextBoxColumn.HeaderText = "종이복약제공";
            this.drugPaperGuideBlockFlagDataGridViewTextBoxColumn.Name = "drugPaperGuideBlockFlagDataGridViewTextBoxColumn";
            this.drugPaperGuideBlockFlagDataGridViewTextBoxColumn.ReadOnly = true;
            this.drugPaperGuideBlockFlagDataGridViewTextBoxColumn.Width = 104;
            // 
            // healthContentBlockFlagDataGridViewTextBoxColumn
            // 
            this.healthContentBlockFlagDataGridViewTextBoxColumn.DataPropertyName = "HealthContentBlockFlag";
            this.healthContentBlockFlagDataGridViewTextBoxColumn.HeaderText = "헬스네비제공";
            this.healthContentBlockFlagDataGridViewTextBoxColumn.Name = "healthContentBlockFlagDataGridViewTextBoxColumn";
            this.healthContentBlockFlagDataGridViewTextBoxColumn.ReadOnly = true;
            this.healthContentBlockFlagDataGridViewTextBoxColumn.Width = 104;
            // 
            // LatestPrescriptionDate
            // 
            this.LatestPrescriptionDate.DataPropertyName = "LatestPrescriptionDate";
            this.LatestPrescriptionDate.HeaderText = "최근처방일자";
            this.LatestPrescriptionDate.Name = "LatestPrescriptionDate";
            this.LatestPrescriptionDate.ReadOnly = true;
            this.LatestPrescriptionDate.Width = 104;
            // 
            // doctorServiceRecordBindingSource
            // 
            this.doctorServiceRecordBindingSource.DataSource = typeof(Evdevio.Record.DoctorServiceRecord);
            // 
            // customerRecordBindingSource
            // 
            this.customerRecordBindingSource.DataSource = typeof(Evdevio.Record.CustomerRecord);
            // 
            // UcDoctorServiceSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dgvDoctorService);
            this.Controls.Add(this.pnlSubMenuBar);
            this.Font = new System.Drawing.Font("Malgun Gothic", 9F);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "UcDoctorServiceSetting";
            this.Size = new System.Drawing.Size(830, 530);
            this.pnlSubMenuBar.ResumeLayout(false);
            this.pnlSubMenuBar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDoctorService)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doctorServiceRecordBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.customerRecordBindingSource)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
