/*
 * Shows one service record in a read-only dialog: patient fields, content details, a grid of
 * prescribed drugs, two rows of service icons and an embedded browser for the content page. The
 * constructor builds the designer controls, rebinds the grid to a private binding list and then
 * calls SetData, which fills every control from ServiceRecord in a single pass.
 * PutServicePictureBox creates one icon per service code and hands each group's icons to
 * arrangePictureBoxes, which spaces them evenly.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Evdevio.Record;
using Evdevio.Message.Service;
using Evdevio.Config;

namespace Evdevio.Dialog
{
    public partial class FrmServiceSupplyInfo : Form
    {
        private const int PICTURE_BOX_WIDTH = 50;
        private const int PICTURE_BOX_HEIGHT = 60;
        /// <summary>
        /// The grid is rebound to this source at construction, so drug rows added here are the ones
        /// it shows.
        /// </summary>
        private BindingSource DrugInfoBindingSource;
        public ServicePresentRecord ServiceRecord { get; set; }

        public FrmServiceSupplyInfo(ServicePresentRecord record)
        {            
            InitializeComponent();
            ServiceRecord = record;
            // This must run before SetData, because SetData adds each drug to this source.
            DrugInfoBindingSource = new BindingSource();
            DrugInfoBindingSource.DataSource = new DrugUsageBinding();
            dgvPrescriptionDrug.DataSource = DrugInfoBindingSource;
            SetData();        
        }

        /// <summary>
        /// Each call appends drug rows and icon controls without clearing earlier ones.
        /// </summary>
        public void SetData()
        {
              tbCustomerName.Text = ServiceRecord.CustomerName;
              tbCustomerBirthday.Text = ServiceRecord.CustomerBirthday;
              tbGender.Text = ServiceRecord.CustomerGender;

              tbContentCategory.Text = ServiceRecord.ContentCategory;
              tbContentName.Text = ServiceRecord.ContentTitle;
              tbContentDesc.Text = ServiceRecord.ContentDesc;

              // A null DrugList leaves the grid empty.
              if (ServiceRecord.DrugList != null)
              {
                  foreach (DrugUsageInfo info in ServiceRecord.DrugList)
                  {
                      DrugInfoBindingSource.Add(info);
                  }
              }

              PutServicePictureBox();

              // A non-empty ContentUrl is passed to the Uri constructor without a UriKind, so it
              // must be an absolute URI or the constructor throws; a null or empty value shows a
              // blank page.
              if (!string.IsNullOrEmpty(ServiceRecord.ContentUrl))
              {
                  webBrowserContent.Url = new Uri(ServiceRecord.ContentUrl);
              }
              else
              {
                  webBrowserContent.Navigate("about:blank");
              }
        }

        private void PutServicePictureBox()
        {
            //서비스 제공
            if (ServiceRecord.RequestServiceCodes!=null && ServiceRecord.RequestServiceCodes.Count > 0)
            {
                PictureBox[] servicePictureBoxs = new PictureBox[ServiceRecord.RequestServiceCodes.Count];
                for (int i = 0; i < ServiceRecord.RequestServiceCodes.Count; i++)
                {
                    servicePictureBoxs[i] = makePictureBox(grpBoxSupplyServices, ServiceRecord.RequestServiceCodes[i]);
                }
                arrangePictureBoxes(grpBoxSupplyServices, servicePictureBoxs);
            }
            
            //제공 가능 서비스
            List<string> availableServiceCodes = new List<string>(HNConfigManager.Instance.GetServiceSetting().AvailableServices);

            //제공한 서비스
            if (ServiceRecord.SupplyServiceTypeCodes != null && ServiceRecord.SupplyServiceTypeCodes.Count > 0)
            {
                PictureBox[] servicePictureBoxs = new PictureBox[ServiceRecord.SupplyServiceTypeCodes.Count];
                for (int i = 0; i < ServiceRecord.SupplyServiceTypeCodes.Count; i++)
                {
                    servicePictureBoxs[i] = makePictureBox(grpBoxBlockServices, ServiceRecord.SupplyServiceTypeCodes[i]);
                }
                arrangePictureBoxes(grpBoxBlockServices, servicePictureBoxs);
            }
        }

        /// <summary>
        /// The icon image is looked up by the lower-cased service code, and
        /// ResourceManager.GetObject returns null when no resource has that name, which leaves the
        /// box without an image.
        /// </summary>
        private PictureBox makePictureBox(GroupBox groupBox, string svcCode)
        {            
            PictureBox pb = new PictureBox
            {
                Parent = groupBox,
                SizeMode = PictureBoxSizeMode.Zoom,
                Size = new System.Drawing.Size(PICTURE_BOX_WIDTH, PICTURE_BOX_HEIGHT),
                Image = (Bitmap)Properties.Resources.ResourceManager.GetObject(svcCode.ToLower()),
                Enabled = false
            };
            return pb;
        }

        private void arrangePictureBoxes(GroupBox groupBox, PictureBox[] servicePictureBoxs)
        {
            // With a group box 270 wide and 3 icons, space is (270 - 150) / 4 = 30, giving X
            // positions 30, 110 and 190; six or more icons make space negative, so they overlap.
            int space = (groupBox.Width - (PICTURE_BOX_WIDTH * servicePictureBoxs.Length)) / (servicePictureBoxs.Length + 1);
            int topDownSpace = (groupBox.Height - PICTURE_BOX_HEIGHT) / 2;

            // With a height of 80, the centered Y is (80 - 60) / 2 = 10, and adding 8 gives 18.
            System.Drawing.Point ptLoc = new System.Drawing.Point(space, topDownSpace + 8);
            foreach (PictureBox pb in servicePictureBoxs)
            {
                pb.Location = ptLoc;
                ptLoc.X += PICTURE_BOX_WIDTH + space;
            }
        }
        

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Gives the binding source an empty typed list of DrugUsageInfo to add rows to.
        /// </summary>
        private class DrugUsageBinding : BindingList<DrugUsageInfo> { }        
    }
}
