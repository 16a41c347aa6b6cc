/*
 * Switches the airway control between two layouts by showing, hiding and moving its child
 * controls. The first layout keeps the standard torso image and hides the second torso image, the
 * airway block group and most fault buttons. The second layout swaps in the second torso image at
 * the first one's position, hides the panel that is specific to it and shrinks the control. It
 * then places the fault buttons at fixed fractions of that image's size, so the image must be
 * located before any button is placed.
 */
using System.Drawing;
using System.Windows.Forms;

using OpenSaveLibrary;

namespace ValdaVo
{
    public partial class AirwayAction : ScenarioElement
    {
        private void doAlsIALayout()
        {
            // The ALS layout is narrower than the SimBaby layout (564 against 588 pixels) because
            // fewer controls remain visible.
            this.Width = 564;

            simbabyTorsoImage.Visible = false;
            ((Bitmap)TorsoImage.Image).MakeTransparent(
                   ((Bitmap)TorsoImage.Image).GetPixel(0, 0));

            this.tongueAirwayBlockGroupBox.Visible = false;

            // The two ventilation-state buttons and Reset are hidden in both layouts.
            NotVentNotIntub.Visible = false;
            VentNotIntub.Visible = false;
            Reset.Visible = false;

            // These fault buttons do not exist in this layout, so they are hidden rather than
            // positioned.
            Trismus.Visible = false;
            RPNeumo.Visible = false;
            LPNeumo.Visible = false;
            Pharyngeal.Visible = false;
            CRM.Visible = false;
            Tongue.Visible = false;
            Larynges.Visible = false;
            Stomach.Visible = false;
        }

        private void doSimBabyLayout()
        {
            this.Width = 588;

            SimBabySpecificPanel.Visible = false;
            SimBabySpecificPanel.Enabled = false;
            // The height is reduced relative to its current value, so each call removes the panel
            // height again.
            this.Height -= SimBabySpecificPanel.Height;

            // The second torso image must take the old image's location before the button
            // coordinates below are computed from it.
            simbabyTorsoImage.Location = TorsoImage.Location;
            ((Bitmap)simbabyTorsoImage.Image).MakeTransparent(
                   ((Bitmap)simbabyTorsoImage.Image).GetPixel(0, 0));
            // The original torso image is hidden so only the second image shows at that spot.
            TorsoImage.Visible = false;

            NotVentNotIntub.Visible = false;
            VentNotIntub.Visible = false;
            Reset.Visible = false;

            // Each factor is a fraction of the image width (X) or height (Y), measured from the
            // image's top-left corner.
            double RLungXFactor = 0.33;
            double RLungYFactor = 0.50;
            double LLungXFactor = 0.57;
            double LLungYFactor = 0.48;
            double LPNeumoXFactor = 0.66;
            double LPNeumoYFactor = 0.43;
            double TongueXFactor = 0.65;
            double TongueYFactor = 0.32;
            double LarynxXFactor = 0.48;
            double LarynxYFactor = 0.40;
            double PharyngealXFactor = 0.36;
            double PharyngealYFactor = 0.29;
            double CyanoseXFactor = 0.87;
            double CyanoseYFactor = 0.29;
            double StomachXFactor = 0.50;
            double StomachYFactor = 0.75;
            double LLungComplianceXFactor = 0.70;
            double LLungComplianceYFactor = 0.65;
            double RLungComplianceXFactor = 0.19;
            double RLungComplianceYFactor = 0.65;

            // Position buttons on the torso image
            RLung.Location
                   = new System.Drawing.Point(
                          simbabyTorsoImage.Location.X
                               + (int)(RLungXFactor * simbabyTorsoImage.Width),
                          simbabyTorsoImage.Location.Y
                               + (int)(RLungYFactor * simbabyTorsoImage.Height));
            LLung.Location
                    = new System.Drawing.Point(
                          simbabyTorsoImage.Location.X
                               + (int)(LLungXFactor * simbabyTorsoImage.Width),
                          simbabyTorsoImage.Location.Y
                               + (int)(LLungYFactor * simbabyTorsoImage.Height));
            Tongue.Location
                    = new System.Drawing.Point(
                          simbabyTorsoImage.Location.X
                               + (int)(TongueXFactor * simbabyTorsoImage.Width),
                          simbabyTorsoImage.Location.Y
                               + (int)(TongueYFactor * simbabyTorsoImage.Height));
            Larynges.Location
                    = new System.Drawing.Point(
                          simbabyTorsoImage.Location.X
                               + (int)(LarynxXFactor * simbabyTorsoImage.Width),
                          simbabyTorsoImage.Location.Y
                               + (int)(LarynxYFactor * simbabyTorsoImage.Height));
            Pharyngeal.Location
                    = new System.Drawing.Point(
                          simbabyTorsoImage.Location.X
                               + (int)(PharyngealXFactor * simbabyTorsoImage.Width),
                          simbabyTorsoImage.Location.Y
                               + (int)(PharyngealYFactor * simbabyTorsoImage.Height));
            LPNeumo.Location
                    = new System.Drawing.Point(
                          simbabyTorsoImage.Location.X
                               + (int)(LPNeumoXFactor * simbabyTorsoImage.Width),
                          simbabyTorsoImage.Location.Y
                               + (int)(LPNeumoYFactor * simbabyTorsoImage.Height));
            // The cyanose indicator is placed near the right edge of the image (0.87 of its
            // width).
            cyanose.Location
                    = new System.Drawing.Point(
                          simbabyTorsoImage.Location.X
                               + (int)(CyanoseXFactor * simbabyTorsoImage.Width),
                          simbabyTorsoImage.Location.Y
                               + (int)(CyanoseYFactor * simbabyTorsoImage.Height));
            // The stomach sits lowest of the buttons, at three quarters of the image height.
            Stomach.Location
                    = new System.Drawing.Point(
                          simbabyTorsoImage.Location.X
                               + (int)(StomachXFactor * simbabyTorsoImage.Width),
                          simbabyTorsoImage.Location.Y
                               + (int)(StomachYFactor * simbabyTorsoImage.Height));
            // The compliance buttons share a row at 0.65 of the height, one on each side of the
            // torso.
            RLungCompliance.Location
                    = new System.Drawing.Point(
                          simbabyTorsoImage.Location.X
                               + (int)(RLungComplianceXFactor * simbabyTorsoImage.Width),
                          simbabyTorsoImage.Location.Y
                               + (int)(RLungComplianceYFactor * simbabyTorsoImage.Height));
            LLungCompliance.Location
                    = new System.Drawing.Point(
                          simbabyTorsoImage.Location.X
                               + (int)(LLungComplianceXFactor * simbabyTorsoImage.Width),
                          simbabyTorsoImage.Location.Y
                               + (int)(LLungComplianceYFactor * simbabyTorsoImage.Height));

             // The image is sent behind the buttons so that the buttons it overlaps stay visible
             // and clickable.
             simbabyTorsoImage.SendToBack();
        }
    }
}
