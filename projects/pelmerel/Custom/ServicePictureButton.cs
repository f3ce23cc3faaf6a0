/*
 * A 65 by 105 control that stacks a zoomed picture above a flat button and shows one of two
 * states. The state's integer value picks the button text, image and colours from parallel arrays,
 * so SetControlState must supply the text and image arrays before any click or ChangeToggleState
 * call. The button's own click handler is subscribed first, so an external handler sees the
 * already flipped state.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Cryptography;
using log4net;
using slf4net;

namespace  Evdevio.Custom
{
    public class ServicePictureButton : UserControl
    {
        public const int FixedWidth = 65;           // Service Image Control 의 사이즈는 65 * 105 로 할것
        public const int FixedHeight = 105;

        public String[] ToggleText;     //서비스 시작, 서비스 중지 
        public Bitmap[] ToggleImage;

        private System.ComponentModel.IContainer components = null;
        private PictureBox pbServiceImage;
        private Button btnToggle;

        /// <summary>
        /// Index 0 styles ON and index 1 styles OFF, both at alpha 100.
        /// </summary>
        private Color[] ButtonBackColor = new Color[] { Color.FromArgb(100, 92, 170, 159), Color.FromArgb(100, 223, 223, 223) };
        private Color[] ButtonForeColor = new Color[] { Color.FromArgb(100, 44, 44, 44), Color.FromArgb(100, 44, 44, 44) };

        public enum Toggle
        {
            ON = 0,  //서비스시작
            OFF = 1  //서비스중
        }

        public String ServiceCode { get; set; }
        public String ServiceName { get; set; }
        public Toggle ToggleState { get; set; }

        public ServicePictureButton()
        {
            InitializeComponent();
        }

        public ServicePictureButton(Toggle initialToggleState, String[] toggleText, Bitmap[] toggleImage)
        {            
            InitializeComponent();
            this.SetControlState(initialToggleState,toggleText, toggleImage, null);
        }

        public ServicePictureButton(Toggle initialToggleState, String[] toggleText, Bitmap[] toggleImage, EventHandler toggleEventHandler)
        {
            InitializeComponent();
            this.SetControlState(initialToggleState, toggleText, toggleImage, toggleEventHandler);
        }

        /// <summary>
        /// Each call that passes a handler adds one more Click subscription, so calling this twice
        /// with the same handler makes it run twice per click.
        /// </summary>
        public void SetControlState(Toggle initialToggleState, String[] toggleText, Bitmap[] toggleImage, EventHandler toggleEventHandler)
        {
            this.ToggleState = initialToggleState;
            this.ToggleText = toggleText;
            this.ToggleImage = toggleImage;
            this.ChangeToggleState(this.ToggleState);
            if (toggleEventHandler != null)
            {
                this.btnToggle.Click += toggleEventHandler;
            }

        }

        /// <summary>
        /// Both arrays need at least two entries, for example OFF (1) reads ToggleText[1] and
        /// ToggleImage[1].
        /// </summary>
        public void ChangeToggleState(Toggle toggle)
        {
            this.ToggleState = toggle;
            this.btnToggle.Text = this.ToggleText[(int)toggle];
            this.btnToggle.BackColor = this.ButtonBackColor[(int)toggle];
            this.btnToggle.ForeColor = this.ButtonForeColor[(int)toggle];
            this.pbServiceImage.Image = this.ToggleImage[(int)toggle];
            
        }

        /// <summary>
        /// Runs before any handler added by SetControlState.
        /// </summary>
        private void btnToggle_Click(object sender, EventArgs e)
        {
            if (this.ToggleState == Toggle.ON)
            {
                this.ToggleState = Toggle.OFF;
            }
            else
            {
                this.ToggleState = Toggle.ON;
            }
            this.ChangeToggleState(this.ToggleState);

        }

        /// <summary>
        /// Disposes the designer container only on explicit disposal.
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
        /// The 80 pixel picture plus the 25 pixel button at y 80 fill FixedHeight 105 exactly.
        /// </summary>
        private void InitializeComponent()
        {
            this.pbServiceImage = new PictureBox();
            this.btnToggle = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.pbServiceImage)).BeginInit();
            this.SuspendLayout();
            // 
            // pbServiceImage
            // 
            this.pbServiceImage.Location = new Point(0, 0);
            this.pbServiceImage.Margin = new Padding(3, 4, 3, 4);
            this.pbServiceImage.Name = "pbServiceImage";
            this.pbServiceImage.Size = new Size(FixedWidth, 80);
            this.pbServiceImage.SizeMode = PictureBoxSizeMode.Zoom;
            this.pbServiceImage.TabIndex = 0;
            this.pbServiceImage.TabStop = false;
            // 
            // btnToggle
            // 
            this.btnToggle.FlatStyle = FlatStyle.Flat;
            this.btnToggle.Location = new Point(0, 80);
            this.btnToggle.Margin = new Padding(3, 4, 3, 4);
            this.btnToggle.Name = "btnToggle";
            this.btnToggle.Size = new Size(FixedWidth, 25);
            this.btnToggle.TabIndex = 1;
            this.btnToggle.UseVisualStyleBackColor = true;
            this.btnToggle.Click += new EventHandler(this.btnToggle_Click);
            // 
            // ServicePictureButton
            // 
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.btnToggle);
            this.Controls.Add(this.pbServiceImage);
            this.Font = new Font("Malgun Gothic", 9F);
            this.Margin = new Padding(3, 4, 3, 4);
            this.Name = "ServicePictureButton";
            this.Size = new Size(FixedWidth, FixedHeight);
            ((System.ComponentModel.ISupportInitialize)(this.pbServiceImage)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
