/*
 * Lets the user pick a CO2 waveform slope for expiration and for inspiration with two vertical
 * sliders, and previews one of nine images for the chosen pair. Each slider snaps to 0, 50 or 100
 * and is read back inverted as a fraction, so a slider at 100 gives 0 and a slider at 0 gives 1.
 * The Change box gates the preview: while it is unchecked the panel is cleared to light gray, and
 * any slider movement checks it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ValdaVo.midero_common_scenario_files {
    
    public class WaveFormSlopeControl : UserControl {

        private System.Windows.Forms.TrackBar ExpirationSlider;
        private System.Windows.Forms.TrackBar InspirationSlider;
        private System.Windows.Forms.Label ExpirationLabel;
        private System.Windows.Forms.Label InspirationLabel;
        private System.Windows.Forms.Panel ImagePanel;
        private System.Windows.Forms.CheckBox Change;

        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Indexed by the inspiration step times 3 plus the expiration step, each step being 0, 1
        /// or 2; LoadImages fills all nine slots.
        /// </summary>
        private Image[] CO2SlopeImage = new Image[9];


        public WaveFormSlopeControl() : base() {
            InitializeComponent();
            TranslateComponent();
            LoadImages();
        }

        protected void LoadImages() {
            CO2SlopeImage[0] = (Image)Params.resImages("CO2Slope00");
            CO2SlopeImage[1] = (Image)Params.resImages("CO2Slope10");
            CO2SlopeImage[2] = (Image)Params.resImages("CO2Slope20");
            CO2SlopeImage[3] = (Image)Params.resImages("CO2Slope01");
            CO2SlopeImage[4] = (Image)Params.resImages("CO2Slope11");
            CO2SlopeImage[5] = (Image)Params.resImages("CO2Slope21");
            CO2SlopeImage[6] = (Image)Params.resImages("CO2Slope02");
            CO2SlopeImage[7] = (Image)Params.resImages("CO2Slope12");
            CO2SlopeImage[8] = (Image)Params.resImages("CO2Slope22");
        }

        protected void TranslateComponent() {
            ExpirationLabel.Text = Params.resTranslate("ExpirationTxt");
            InspirationLabel.Text = Params.resTranslate("InspirationTxt");
            Change.Text = Params.resTranslate("changeText");
        }


        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.ExpirationSlider = new TrackBar();
            this.InspirationSlider = new TrackBar();
            this.ExpirationLabel = new Label();
            this.InspirationLabel = new Label();
            this.ImagePanel = new Panel();
            this.Change = new CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.ExpirationSlider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.InspirationSlider)).BeginInit();
            this.SuspendLayout();

            //
            // ExpirationSlider
            //
            this.ExpirationSlider.AutoSize = false;
            this.ExpirationSlider.LargeChange = 50;
            this.ExpirationSlider.Location = new System.Drawing.Point(8, 32);
            this.ExpirationSlider.Maximum = 100;
            this.ExpirationSlider.Name = "ExpirationSlider";
            this.ExpirationSlider.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.ExpirationSlider.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.ExpirationSlider.Size = new System.Drawing.Size(24, 64);
            this.ExpirationSlider.SmallChange = 50;
            this.ExpirationSlider.TabIndex = 0;
            this.ExpirationSlider.Tag = "";
            this.ExpirationSlider.TickFrequency = 50;
            this.ExpirationSlider.TickStyle = System.Windows.Forms.TickStyle.None;
            this.ExpirationSlider.Value = 100;
            this.ExpirationSlider.ValueChanged += new System.EventHandler(this.Slider_ValueChanged); 


            //
            // InspirationSlider
            //
            this.InspirationSlider.AutoSize = false;
            this.InspirationSlider.LargeChange = 50;
            this.InspirationSlider.Location = new System.Drawing.Point(120, 32);
            this.InspirationSlider.Maximum = 100;
            this.InspirationSlider.Name = "InspirationSlider";
            this.InspirationSlider.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.InspirationSlider.Size = new System.Drawing.Size(24, 64);
            this.InspirationSlider.SmallChange = 50;
            this.InspirationSlider.TabIndex = 1;
            this.InspirationSlider.Tag = "";
            this.InspirationSlider.TickFrequency = 50;
            this.InspirationSlider.TickStyle = System.Windows.Forms.TickStyle.None;
            this.InspirationSlider.Value = 100;
            this.InspirationSlider.ValueChanged += new System.EventHandler(this.Slider_ValueChanged);

            //
            // ExpirationLabel
            //
            this.ExpirationLabel.Location = new System.Drawing.Point(0, 24);
            this.ExpirationLabel.Name = "ExpirationLabel";
            this.ExpirationLabel.Size = new System.Drawing.Size(64, 16);
            this.ExpirationLabel.TabIndex = 2;
            this.ExpirationLabel.Text = "<Expiration>";

            //
            // InspirationLabel
            //
            this.InspirationLabel.Location = new System.Drawing.Point(72, 24);
            this.InspirationLabel.Name = "InspirationLabel";
            this.InspirationLabel.Size = new System.Drawing.Size(72, 16);
            this.InspirationLabel.TabIndex = 3;
            this.InspirationLabel.Text = "<Inspiration>";
            this.InspirationLabel.TextAlign = ContentAlignment.TopRight;

            //
            // ImagePanel
            //
            this.ImagePanel.Location = new System.Drawing.Point(40, 40);
            this.ImagePanel.Name = "ImagePanel";
            this.ImagePanel.Size = new System.Drawing.Size(72, 48);
            this.ImagePanel.TabIndex = 4;
            this.ImagePanel.Paint += new PaintEventHandler(this.ImagePanel_Paint);
            //
            // Change 
            //
            this.Change.Location = new System.Drawing.Point(16, 0);
            this.Change.Name = "Change";
            this.Change.TabIndex = 5;
            this.Change.Text = "<Change>";
            this.Change.Click += new System.EventHandler(this.Change_Click);
            this.Controls.Add(this.Change);
            //
            // WaveFormSlopeControl
            //
            this.Controls.Add(this.ImagePanel);
            this.Controls.Add(this.InspirationLabel);
            this.Controls.Add(this.ExpirationLabel);
            this.Controls.Add(this.InspirationSlider);
            this.Controls.Add(this.ExpirationSlider);

            this.Name = "WaveFormSlopeControl";
            this.Size = new System.Drawing.Size(152, 88);
            ((System.ComponentModel.ISupportInitialize)(this.ExpirationSlider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.InspirationSlider)).EndInit();
            this.ResumeLayout(false);

        }

        private void Slider_ValueChanged(object sender, EventArgs e) {
            Change.Checked = true;
            // Integer division snaps the value to a multiple of SmallChange (50), so 73 becomes
            // 50. The assignment raises ValueChanged again only when it alters the value, and that
            // second pass changes nothing.
            ExpirationSlider.Value = (ExpirationSlider.Value / ExpirationSlider.SmallChange) * ExpirationSlider.SmallChange;
            InspirationSlider.Value = (InspirationSlider.Value / InspirationSlider.SmallChange) * InspirationSlider.SmallChange;
            RedrawSlope();
        }

        private void RedrawSlope() {
            // Draws at once outside a Paint event; the Graphics object is disposed as soon as
            // drawing ends.
            Graphics g = ImagePanel.CreateGraphics();
            RedrawSlope(g);
            g.Dispose();
        }

        private void RedrawSlope(Graphics gfx) {            
            Color col = Color.LightGray;
            if (Change.Checked) {
                int intOffset;
                int expOffset;
                int nr;
                int slopeImageToShow;
                Rectangle rect;
                // Example: an inspiration slider at 50 gives 0.5, so intOffset is 1; an expiration
                // slider at 0 gives 1.0, so expOffset is 2; the index is 1*3+2 = 5.
                intOffset = ((int)(GetInspiration() * 2));
                expOffset = ((int)(GetExpiration() * 2));
                nr = ((intOffset * 3) + expOffset);
                slopeImageToShow = nr;
                rect = ImagePanel.DisplayRectangle;
                if (CO2SlopeImage[slopeImageToShow] != null) gfx.DrawImage(CO2SlopeImage[slopeImageToShow], rect);
            } else {
                gfx.Clear(col);
            }
        }

        private void ImagePanel_Paint(object sender, PaintEventArgs e) {
            RedrawSlope(e.Graphics);
        }

        private void Change_Click(object sender, EventArgs e) {
            RedrawSlope();
        }

        public decimal GetInspiration() {
            return ((decimal)(100 - InspirationSlider.Value) / 100);
        }
        public decimal GetExpiration() {
            return ((decimal)(100 - ExpirationSlider.Value) / 100);
        }
        public void SetInspiration(decimal val) {
            // val must lie between 0 and 1 so the slider stays within 0..100; 0.3 gives 70, which
            // ValueChanged then snaps to 50. Any change also checks Change, so call SetChange
            // after these setters.
            InspirationSlider.Value = 100 - (int)(val * 100);
            RedrawSlope();
        }
        public void SetExpiration(decimal val) {
            ExpirationSlider.Value = 100 - (int)(val * 100);
            RedrawSlope();
        }

        public bool GetChange() {
            return Change.Checked;
        }

        public void SetChange(bool val) {
            Change.Checked = val;
            RedrawSlope();
        }

    }
}
