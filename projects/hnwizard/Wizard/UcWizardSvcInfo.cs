/*
 * Read-only wizard page that shows the service sequence number, apply date, price plan name and
 * plan description from the shared properties holder; Ready fills the labels and IsCompleted
 * always accepts.
 */
using Evdevio.Config;
using Evdevio.Wizard;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Evdevio.Wizard
{
    public partial class UcWizardSvcInfo : UcWizardBase, IConfigWizard
    {
        /// <summary>
        /// Picture box size in pixels, used by arrangePictureBoxes for horizontal spacing and
        /// vertical centering.
        /// </summary>
        private const int PICTURE_BOX_WIDTH = 85;
        private const int PICTURE_BOX_HEIGHT = 100;

        private PictureBox[] servicePictureBoxs;        

        public UcWizardSvcInfo() : base(WizardStep.SVC_INFO)
        {
            InitializeComponent();
        }

        /// <summary>
        /// Creates a zoomed 85 by 100 picture box inside the group, with the image resource named
        /// by the lowercased service code.
        /// </summary>
        private PictureBox makePictureBox(GroupBox groupBox, string svcCode) {

            PictureBox pb = new PictureBox();
            pb.Parent = groupBox;
            pb.SizeMode = PictureBoxSizeMode.Zoom;

            pb.Size = new Size(85, 100);

            pb.Image = (Bitmap)Evdevio.Properties.Resources.ResourceManager.GetObject(svcCode.ToLower());

                        
            return pb;
        }

        private void arrangePictureBoxes(GroupBox groupBox, PictureBox[] servicePictureBoxs) {

            // Equal gaps before, between and after the boxes: with a 400-pixel group and three
            // boxes, (400 - 255) / 4 = 36 by integer division, giving x = 36, 157, 278.
            int margin = (groupBox.Width - (PICTURE_BOX_WIDTH * servicePictureBoxs.Length)) / (servicePictureBoxs.Length + 1);
            int y = (groupBox.Height - PICTURE_BOX_HEIGHT) / 2;

            // Vertically centered in the group, then shifted down 5 pixels.
            Point p = new Point(margin, y + 5);

            foreach (PictureBox pb in servicePictureBoxs) {

                pb.Location = p;
                p.X += PICTURE_BOX_WIDTH + margin;
            }
        }
    
        /// <summary>
        /// Nothing on this page takes input, so it always allows moving on.
        /// </summary>
        public bool IsCompleted()
        {
            return true;
        }

        public void Ready(InterimPropertiesHolder propertiesHolder, HNServiceSetting serviceSetting)
        {
            this.PropertiesHolder = propertiesHolder;
            HnServiceSetting = serviceSetting;
           
            lbServiceSequence.Text = PropertiesHolder.ServiceId.ToString();
            lbProductName.Text = PropertiesHolder.PricePlanName;
            lbApplyDate.Text = PropertiesHolder.ServiceApplyDate;
            rtbProductDesc.Text = this.PropertiesHolder.PricePlanDesc;
        }
    }
}
