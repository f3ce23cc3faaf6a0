/*
 * Shows internal notices and service error messages in a grid, with a combo box that filters them
 * by notice type. The constructor binds the grid to one list of records and the combo box to a
 * list of type items led by an "ALL" entry, then loads every stored notice from
 * NoticeRecordManager. Incoming messages reach InternalMessageHandle and are moved to the UI
 * thread. Each one becomes a record at the top of the list, is saved to the store, and is reported
 * through the IViewInform given at construction. Choosing a type swaps the grid's source between
 * the full list and a filtered copy, and row painting marks error-type rows in orange-red.
 */
using Evdevio.Common;
using Evdevio.Message.Internal;
using Evdevio.Record;
using slf4net;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace Evdevio.View
{
    
    public class UcInternalNotice : UserControl , IEventHandler
    {
        private static readonly ILogger _logger = LoggerFactory.GetLogger(typeof(UcInternalNotice));
      
        /// <summary>
        /// Receives a status line for each incoming notice; it is supplied by the owner and called
        /// after every record is added.
        /// </summary>
        private IViewInform viewInfom;

        /// <summary>
        /// The first source holds every record shown under "ALL" and is the list new records go
        /// into; the second backs the combo box.
        /// </summary>
        private BindingSource NoticeRecordBindigSource, NoticeTypeBindigSource;

        /// <summary>
        /// Matches SafeDataGridSetRecord so that method can be passed to Control.Invoke.
        /// </summary>
        private delegate void CrossThreadSafeSetRecord(InternalMessage message);

        public UcInternalNotice(IViewInform viewInfom)
        {
           

            // Must run first, because it creates the grid and combo box that the bindings below
            // use.
            InitializeComponent();
            
            this.viewInfom = viewInfom;
            
            NoticeRecordBindigSource = new BindingSource();
            NoticeRecordBindigSource.DataSource = new NoticeRecordBinding();

            dgvNoticePresent.DataSource = NoticeRecordBindigSource;

            NoticeTypeBindigSource = new BindingSource();
            NoticeTypeBindigSource.DataSource = new NoticeTypeBinding();

            cmbBoxNoticeType.DataSource = NoticeTypeBindigSource;
            cmbBoxNoticeType.DisplayMember = "NoticeTypeName";
            cmbBoxNoticeType.ValueMember = "NoticeTypeCode";
         
            // The "ALL" item is added first so it sits at index 0; loadingNoticeRecordFromStore
            // treats its code as "show the full list" rather than as a type to match.
            NoticeTypeItem noticeTypeItem = new NoticeTypeItem();
            noticeTypeItem.NoticeTypeName = "전제";
            noticeTypeItem.NoticeTypeCode = "ALL";
            NoticeTypeBindigSource.Add(noticeTypeItem);

            // Each remaining item pairs a type code with its display name, in the key order of
            // NoticeNames.
            foreach (string noticeTypeCode in PharmInternalNoticeType.NoticeNames.Keys)
            {
                noticeTypeItem = new NoticeTypeItem();
                noticeTypeItem.NoticeTypeCode = noticeTypeCode;
                noticeTypeItem.NoticeTypeName = PharmInternalNoticeType.NoticeNames[noticeTypeCode];
                NoticeTypeBindigSource.Add(noticeTypeItem);
            }

            cmbBoxNoticeType.Focus();

            // Runs after the grid is bound, so stored notices appear at once, appended in the
            // order GetAllNotice returns them.
            DisplayView();
        }

        private void DisplayView()
        { 
            // 저장소의 전체 공지사항을 Grid 소스로 삼는다.
            foreach(InternalNoticeRecord notice in NoticeRecordManager.Instance.GetAllNotice())
            {
                NoticeRecordBindigSource.Add(notice);
            }
        }

        /// <summary>
        /// Only message ids ending in RPT-PHM-NTC or RPT-SVC-ERR are handled; all others are
        /// ignored.
        /// </summary>
        public void InternalMessageHandle(InternalMessage message)
        {
            if (message.MessageHeader.MessageId.EndsWith("RPT-PHM-NTC") ||
                message.MessageHeader.MessageId.EndsWith("RPT-SVC-ERR"))
            {
                if (dgvNoticePresent.InvokeRequired)
                { // 이유 모르겠음. 쓰레드간 메세지 공유 문제로 보임.

                    // The binding list and grid belong to the UI thread; Invoke runs the update
                    // there and blocks the caller until it finishes.
                    dgvNoticePresent.Invoke(new CrossThreadSafeSetRecord(SafeDataGridSetRecord), new object[] { message });
                }
                else
                {
                    SafeDataGridSetRecord(message);
                }  
            }
        }
        
        /// <summary>
        /// Inserting at index 0 keeps the newest notice on top, with stored ones below in load
        /// order. The record is then saved and reported: a message id ending in "ERR", such as
        /// RPT-SVC-ERR, gives ERROR level, and RPT-PHM-NTC gives INFO.
        /// </summary>
        private void SafeDataGridSetRecord(InternalMessage message)
        {
            PharmInternalNoticeMsg noticeMessage = (PharmInternalNoticeMsg)message.MessageBody;

            InternalNoticeRecord record = new InternalNoticeRecord();
            record.NoticePcName = message.MessageHeader.SenderPcName;
            record.NoticeTime = noticeMessage.NoticeTime;
            record.NoticeTypeName = PharmInternalNoticeType.NoticeNames[noticeMessage.NoticeType];
            record.NoticeTitle = noticeMessage.NoticeTitle;
            record.NoticeContent = noticeMessage.NoticeContent;
            record.NoticeTypeCode =noticeMessage.NoticeType;

            NoticeRecordBindigSource.Insert(0, record);

            NoticeRecordManager.Instance.StoreServiceRecord(record);

            // 에러 메세지일 떈 로그레벨을 ERROR 로
            viewInfom.displayInformation(this, (message.MessageHeader.MessageId.EndsWith("ERR")) ? ViewInformLevel.ERROR : ViewInformLevel.INFO, "[" + record.NoticeTitle + "]" + record.NoticeContent);
        }

        /// <summary>
        /// 공지사항의 종류에 해당하는 공지사항만 걸러서 Grid 뷰에 표시한다.
        /// </summary>
        /// <param name="noticeTypeCode">
        /// 공지사항 종류코드 
        /// </param>
        private void loadingNoticeRecordFromStore(string noticeTypeCode)
        {
            // For "ALL" the grid goes back to the shared list, which already contains any records
            // received while a filter was active.
            if (noticeTypeCode.Equals("ALL"))
            {
                dgvNoticePresent.DataSource = NoticeRecordBindigSource;
            }
            else
            {

                // The cast works because DataSource was set to a NoticeRecordBinding, so List
                // returns that instance. The filtered list is a copy made now; records inserted
                // later go only into the full list and appear here after the type is chosen again.
                // Example: records typed ERR, NTC, ERR with code "ERR" give a new source holding
                // the two ERR records in their current order.
                List<InternalNoticeRecord> filteredList = ((NoticeRecordBinding)NoticeRecordBindigSource.List).Where(r => r.NoticeTypeCode.Equals(noticeTypeCode)).ToList();

                BindingSource bs = new BindingSource();
                bs.DataSource = new NoticeRecordBinding();

                foreach (InternalNoticeRecord notice in filteredList)
                {
                    bs.Add(notice);
                }

                dgvNoticePresent.DataSource = bs;
            }
        }

        /// <summary>
        /// Empty, so key presses have no effect on this control.
        /// </summary>
        public void HandleKeyPress(Object sender, KeyEventArgs e)
        {
           
        }

        /// <summary>
        /// Empty, so no hourly work is done here.
        /// </summary>
        public void HoulyScheduledEventHandle()
        {
        }

        private void cmbBoxServiceDay_SelectedIndexChanged(object sender, EventArgs e)
        {
                     
                NoticeTypeItem noticeTypeItem = (NoticeTypeItem)cmbBoxNoticeType.SelectedItem;

                // Skips items with a null or empty code; "ALL" passes and restores the full list.
                if (!String.IsNullOrEmpty(noticeTypeItem.NoticeTypeCode))
                {
                    loadingNoticeRecordFromStore(noticeTypeItem.NoticeTypeCode);
                }
           
        }

        /// <summary>
        /// One entry of the combo box; DisplayMember and ValueMember bind to these two properties
        /// by name.
        /// </summary>
        private class NoticeTypeItem
        {
            public String NoticeTypeCode { get; set; }
            public String NoticeTypeName { get; set; }
        }

        private void dgvNoticePresent_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {

            // DataBoundItem is the record behind the row, taken from whichever list is current.
            InternalNoticeRecord record = (InternalNoticeRecord) dgvNoticePresent.Rows[e.RowIndex].DataBoundItem;

            // Only the type code "ERR" gets the colour; other rows keep the default style.
            if (record.NoticeTypeCode.Equals("ERR"))
            {
                dgvNoticePresent.Rows[e.RowIndex].DefaultCellStyle.ForeColor = System.Drawing.Color.OrangeRed;
            }
           
        }

        /// <summary>
        /// Gives the BindingSource a concrete list type that loadingNoticeRecordFromStore can cast
        /// to.
        /// </summary>
        private class NoticeRecordBinding : BindingList<InternalNoticeRecord>
        {

        }

        private class NoticeTypeBinding : BindingList<NoticeTypeItem>
        {
        }

        /// <summary>
        /// Designer fields; only the notice columns are added to the grid, and the panel holds the
        /// label and combo box.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel pnlSubMenuBar;
        private System.Windows.Forms.DataGridView dgvNoticePresent;
        private System.Windows.Forms.DataGridViewTextBoxColumn serviceDayDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn serviceSequenceDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn serviceResultDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn serviceFailReasonDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn contentTitleDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn contentDescDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn contentCategoryDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn contentUrlDataGridViewTextBoxColumn;
        private System.Windows.Forms.BindingSource servicePresentRecordBindingSource;
        private System.Windows.Forms.Label lblServiceDay;
        private System.Windows.Forms.ComboBox cmbBoxNoticeType;
        private System.Windows.Forms.DataGridViewTextBoxColumn noticeTimeDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn noticePcNameDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn noticeTypeNameDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn noticeTypeCodeDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn noticeTitleDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn noticeContentDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn noticeAppendixDataGridViewTextBoxColumn;
        private System.Windows.Forms.BindingSource internalNoticeRecordBindingSource;

        /// <summary>
        /// Disposes the designer container, which owns the two BindingSources created with it, then
        /// the base control.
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
        /// AutoGenerateColumns is false, so the grid shows only the seven added columns, each bound
        /// by DataPropertyName, with the type code and appendix columns hidden. The grid's
        /// DataSource set here is replaced in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle columnHeaderStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle rowHeaderStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.pnlSubMenuBar = new System.Windows.Forms.Panel();
            this.lblServiceDay = new System.Windows.Forms.Label();
            this.cmbBoxNoticeType = new System.Windows.Forms.ComboBox();
            this.dgvNoticePresent = new System.Windows.Forms.DataGridView();
            this.noticeTimeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.noticePcNameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.noticeTypeNameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.noticeTypeCodeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.noticeTitleDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.noticeContentDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.noticeAppendixDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.internalNoticeRecordBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.servicePresentRecordBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.pnlSubMenuBar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvNoticePresent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.internalNoticeRecordBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.servicePresentRecordBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlSubMenuBar
            // 
            this.pnlSubMenuBar.BackColor = System.Drawing.Color.FromArgb(223, 223, 223);
            this.pnlSubMenuBar.Controls.Add(this.lblServiceDay);
            this.pnlSubMenuBar.Controls.Add(this.cmbBoxNoticeType);
            this.pnlSubMenuBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSubMenuBar.Font = new System.Drawing.Font("Malgun Gothic", 9F);
            this.pnlSubMenuBar.Location = new System.Drawing.Point(0, 0);
            this.pnlSubMenuBar.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pnlSubMenuBar.Name = "pnlSubMenuBar";
            this.pnlSubMenuBar.Size = new System.Drawing.Size(830, 40);
            this.pnlSubMenuBar.TabIndex = 0;
            // 
            // lblServiceDay
            // 
            this.lblServiceDay.AutoSize = true;
            this.lblServiceDay.Location = new System.Drawing.Point(5, 13);
            this.lblServiceDay.Name = "lblServiceDay";
            this.lblServiceDay.Size = new System.Drawing.Size(55, 15);
            this.lblServiceDay.TabIndex = 5;
            this.lblServiceDay.Text = "공지유형";
            // 
            // cmbBoxNoticeType
            // 
            this.cmbBoxNoticeType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmbBoxNoticeType.FormattingEnabled = true;
            this.cmbBoxNoticeType.Location = new System.Drawing.Point(74, 9);
            this.cmbBoxNoticeType.Name = "cmbBoxNoticeType";
            this.cmbBoxNoticeType.Size = new System.Drawing.Size(165, 23);
            this.cmbBoxNoticeType.TabIndex = 4;
            this.cmbBoxNoticeType.SelectedIndexChanged += new System.EventHandler(this.cmbBoxServiceDay_SelectedIndexChanged);
            // 
            // dgvNoticePresent
            // 
            this.dgvNoticePresent.AllowUserToAddRows = false;
            this.dgvNoticePresent.AllowUserToDeleteRows = false;
            this.dgvNoticePresent.AutoGenerateColumns = false;
            this.dgvNoticePresent.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.dgvNoticePresent.BackgroundColor = System.Drawing.Color.White;
            this.dgvNoticePresent.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            columnHeaderStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            columnHeaderStyle.BackColor = System.Drawing.SystemColors.Control;
            columnHeaderStyle.Font = new System.Drawing.Font("Malgun Gothic", 9F);
            columnHeaderStyle.ForeColor = System.Drawing.Color.FromArgb(44, 44, 44);
            columnHeaderStyle.SelectionBackColor = System.Drawing.Color.FromArgb(218, 240, 242);
            columnHeaderStyle.SelectionForeColor = System.Drawing.Color.FromArgb(15, 38, 92);
            columnHeaderStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvNoticePresent.ColumnHeadersDefaultCellStyle = columnHeaderStyle;
            this.dgvNoticePresent.ColumnHeadersHeight = 30;
            this.dgvNoticePresent.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvNoticePresent.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.noticeTimeDataGridViewTextBoxColumn,
            this.noticePcNameDataGridViewTextBoxColumn,
            this.noticeTypeNameDataGridViewTextBoxColumn,
            this.noticeTypeCodeDataGridViewTextBoxColumn,
            this.noticeTitleDataGridViewTextBoxColumn,
            this.noticeContentDataGridViewTextBoxColumn,
            this.noticeAppendixDataGridViewTextBoxColumn});
            this.dgvNoticePresent.DataSource = this.internalNoticeRecordBindingSource;
            this.dgvNoticePresent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvNoticePresent.Location = new System.Drawing.Point(0, 40);
            this.dgvNoticePresent.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dgvNoticePresent.MultiSelect = false;
            this.dgvNoticePresent.Name = "dgvNoticePresent";
            this.dgvNoticePresent.ReadOnly = true;
            rowHeaderStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            rowHeaderStyle.BackColor = System.Drawing.SystemColors.Control;
            rowHeaderStyle.Font = new System.Drawing.Font("Malgun Gothic", 9F);
            rowHeaderStyle.ForeColor = System.Drawing.Color.FromArgb(44, 44, 44);
            rowHeaderStyle.SelectionBackColor = System.Drawing.Color.FromArgb(218, 240, 242);
            rowHeaderStyle.SelectionForeColor = System.Drawing.Color.FromArgb(15, 38, 92);
            rowHeaderStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvNoticePresent.RowHeadersDefaultCellStyle = rowHeaderStyle;
            this.dgvNoticePresent.RowHeadersVisible = false;
            this.dgvNoticePresent.RowTemplate.Height = 23;
            this.dgvNoticePresent.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvNoticePresent.Size = new System.Drawing.Size(830, 450);
            this.dgvNoticePresent.TabIndex = 1;
            this.dgvNoticePresent.RowPrePaint += new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(this.dgvNoticePresent_RowPrePaint);
            // 
            // noticeTimeDataGridViewTextBoxColumn
            // 
            this.noticeTimeDataGridViewTextBoxColumn.DataPropertyName = "NoticeTime";
            this.noticeTimeDataGridViewTextBoxColumn.HeaderText = "공지시각";
            this.noticeTimeDataGridViewTextBoxColumn.Name = "noticeTimeDataGridViewTextBoxColumn";
            this.noticeTimeDataGridViewTextBoxColumn.ReadOnly = true;
            this.noticeTimeDataGridViewTextBoxColumn.Width = 80;
            // 
            // noticePcNameDataGridViewTextBoxColumn
            // 
            this.noticePcNameDataGridViewTextBoxColumn.DataPropertyName = "NoticePcName";
            this.noticePcNameDataGridViewTextBoxColumn.HeaderText = "공지발송PC";
            this.noticePcNameDataGridViewTextBoxColumn.Name = "noticePcNameDataGridViewTextBoxColumn";
            this.noticePcNameDataGridViewTextBoxColumn.ReadOnly = true;
            this.noticePcNameDataGridViewTextBoxColumn.Width = 95;
            // 
            // noticeTypeNameDataGridViewTextBoxColumn
            // 
            this.noticeTypeNameDataGridViewTextBoxColumn.DataPropertyName = "NoticeTypeName";
            this.noticeTypeNameDataGridViewTextBoxColumn.HeaderText = "공지유형";
            this.noticeTypeNameDataGridViewTextBoxColumn.Name = "noticeTypeNameDataGridViewTextBoxColumn";
            this.noticeTypeNameDataGridViewTextBoxColumn.ReadOnly = true;
            this.noticeTypeNameDataGridViewTextBoxColumn.Width = 80;
            // 
            // noticeTypeCodeDataGridViewTextBoxColumn
            // 
            this.noticeTypeCodeDataGridViewTextBoxColumn.DataPropertyName = "NoticeTypeCode";
            this.noticeTypeCodeDataGridViewTextBoxColumn.HeaderText = "NoticeTypeCode";
            this.noticeTypeCodeDataGridViewTextBoxColumn.Name = "noticeTypeCodeDataGridViewTextBoxColumn";
            this.noticeTypeCodeDataGridViewTextBoxColumn.ReadOnly = true;
            this.noticeTypeCodeDataGridViewTextBoxColumn.Visible = false;
            this.noticeTypeCodeDataGridViewTextBoxColumn.Width = 120;
            // 
            // noticeTitleDataGridViewTextBoxColumn
            // 
            this.noticeTitleDataGridViewTextBoxColumn.DataPropertyName = "NoticeTitle";
            this.noticeTitleDataGridViewTextBoxColumn.HeaderText = "공지제목";
            this.noticeTitleDataGridViewTextBoxColumn.Name = "noticeTitleDataGridViewTextBoxColumn";
            this.noticeTitleDataGridViewTextBoxColumn.ReadOnly = true;
            this.noticeTitleDataGridViewTextBoxColumn.Width = 80;
            // 
            // noticeContentDataGridViewTextBoxColumn
            // 
            this.noticeContentDataGridViewTextBoxColumn.DataPropertyName = "NoticeContent";
            this.noticeContentDataGridViewTextBoxColumn.HeaderText = "공지내용";
            this.noticeContentDataGridViewTextBoxColumn.Name = "noticeContentDataGridViewTextBoxColumn";
            this.noticeContentDataGridViewTextBoxColumn.ReadOnly = true;
            this.noticeContentDataGridViewTextBoxColumn.Width = 80;
            // 
            // noticeAppendixDataGridViewTextBoxColumn
            // 
            this.noticeAppendixDataGridViewTextBoxColumn.DataPropertyName = "NoticeAppendix";
            this.noticeAppendixDataGridViewTextBoxColumn.HeaderText = "NoticeAppendix";
            this.noticeAppendixDataGridViewTextBoxColumn.Name = "noticeAppendixDataGridViewTextBoxColumn";
            this.noticeAppendixDataGridViewTextBoxColumn.ReadOnly = true;
            this.noticeAppendixDataGridViewTextBoxColumn.Visible = false;
            this.noticeAppendixDataGridViewTextBoxColumn.Width = 118;
            // 
            // internalNoticeRecordBindingSource
            // 
            this.internalNoticeRecordBindingSource.DataSource = typeof(Evdevio.Record.InternalNoticeRecord);
            // 
            // servicePresentRecordBindingSource
            // 
            this.servicePresentRecordBindingSource.DataSource = typeof(Evdevio.Record.ServicePresentRecord);
            // 
            // UcInternalNotice
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dgvNoticePresent);
            this.Controls.Add(this.pnlSubMenuBar);
            this.Font = new System.Drawing.Font("Malgun Gothic", 9F);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "UcInternalNotice";
            this.Size = new System.Drawing.Size(830, 490);
            this.pnlSubMenuBar.ResumeLayout(false);
            this.pnlSubMenuBar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvNoticePresent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.internalNoticeRecordBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.servicePresentRecordBindingSource)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
