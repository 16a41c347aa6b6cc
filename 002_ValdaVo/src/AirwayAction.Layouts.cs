/*
 * Lays out the airway control for one of two manikin types. Each method sets the control's width
 * and chooses which torso picture to show, making the background of that picture transparent. Each
 * then hides the controls that manikin type does not use. The SimBaby layout also removes a
 * panel's height from the control. It then places the airway markers over the baby torso picture
 * at fixed fractions of that picture's size.
 */
namespace ValdaVo
{
  using System.Drawing;
  using System.Windows.Forms;

  using MaxMinControl;
  using OpenSaveLibrary;
  

  /// <summary>
  /// User control that allows the user to set the patient's airway
  /// status.
  /// </summary>
  public partial class AirwayAction : ScenarioElement
  {
    #region Methods 

    // ------------------------ METHODS ------------------ //

    private void doAlsIALayout()
    {
      this.Width = 564;
      this.simbabyTorsoImage.Visible = false;
      ((Bitmap)(this.TorsoImage.Image)).MakeTransparent(((Bitmap)(this.TorsoImage.Image)).GetPixel(0, 0));
      // This layout shows none of the tongue, pharyngeal, laryngeal, stomach, pneumothorax or
      // trismus markers, nor the ventilation and reset buttons.
      this.tongueAirwayBlockGroupBox.Visible = false;
      this.NotVentNotIntub.Visible = false;
      this.VentNotIntub.Visible = false;
      this.Reset.Visible = false;
      this.Trismus.Visible = false;
      this.RPNeumo.Visible = false;
      this.LPNeumo.Visible = false;
      this.Pharyngeal.Visible = false;
      this.CRM.Visible = false;
      this.Tongue.Visible = false;
      this.Larynges.Visible = false;
      this.Stomach.Visible = false;
    }

    private void doSimBabyLayout() {
      this.Width = 588;
      this.SimBabySpecificPanel.Visible = false;
      this.SimBabySpecificPanel.Enabled = false;
      // The height shrinks by the hidden panel's height on each call, so a second call on the same
      // control would shrink it again.
      this.Height -= this.SimBabySpecificPanel.Height;
      // This must come before the markers are placed below, because every marker position is
      // measured from this image's location.
      simbabyTorsoImage.Location = TorsoImage.Location;
      ((Bitmap)(this.simbabyTorsoImage.Image)).MakeTransparent(((Bitmap)(this.simbabyTorsoImage.Image)).GetPixel(0, 0));
      this.TorsoImage.Visible = false;
      
      this.NotVentNotIntub.Visible = false;
      this.VentNotIntub.Visible = false;
      this.Reset.Visible = false;

      // These are offsets from the simbaby background image, as fractions of its size:
      const double RLungXOffset = 0.33;
      const double RLungYOffset = 0.5;
      const double LLungXOffset = 0.57;
      const double LLungYOffset = 0.48;
      const double LPNeumoXOffset = 0.66;
      const double LPNeumoYOffset = 0.43;
      const double TongueXOffset = 0.65;
      const double TongueYOffset = 0.32;
      const double LaryngesXOffset = 0.48;
      const double LaryngesYOffset = 0.4;
      const double PharyngealXOffset = 0.36;
      const double PharyngealYOffset = 0.29;
      const double cyanoseXOffset = 0.87;
      const double cyanoseYOffset = 0.29;
      const double StomachXOffset = 0.5;
      const double StomachYOffset = 0.75;
      const double LLungComplianceXOffset = 0.7;
      const double LLungComplianceYOffset = 0.65;
      const double RLungComplianceXOffset = 0.19;
      const double RLungComplianceYOffset = 0.65;

      // Each marker sits at the image's corner plus a fraction of its size, with the product
      // truncated by the int cast. For example, an image at (10,20) sized 200x300 puts RLung at
      // (10+66, 20+150) = (76,170).
      RLung.Location = new Point(simbabyTorsoImage.Location.X + (int)(RLungXOffset * simbabyTorsoImage.Width),
                                 simbabyTorsoImage.Location.Y + (int)(RLungYOffset * simbabyTorsoImage.Height));
      LLung.Location = new Point(simbabyTorsoImage.Location.X + (int)(LLungXOffset * simbabyTorsoImage.Width),
                                 simbabyTorsoImage.Location.Y + (int)(LLungYOffset * simbabyTorsoImage.Height));
      Tongue.Location = new Point(simbabyTorsoImage.Location.X + (int)(TongueXOffset * simbabyTorsoImage.Width),
                                 simbabyTorsoImage.Location.Y + (int)(TongueYOffset * simbabyTorsoImage.Height));
      Larynges.Location = new Point(simbabyTorsoImage.Location.X + (int)(LaryngesXOffset * simbabyTorsoImage.Width),
                                 simbabyTorsoImage.Location.Y + (int)(LaryngesYOffset * simbabyTorsoImage.Height));
      Pharyngeal.Location = new Point(simbabyTorsoImage.Location.X + (int)(PharyngealXOffset * simbabyTorsoImage.Width),
                                 simbabyTorsoImage.Location.Y + (int)(PharyngealYOffset * simbabyTorsoImage.Height));
      LPNeumo.Location = new Point(simbabyTorsoImage.Location.X + (int)(LPNeumoXOffset * simbabyTorsoImage.Width),
                                 simbabyTorsoImage.Location.Y + (int)(LPNeumoYOffset * simbabyTorsoImage.Height));
      cyanose.Location = new Point(simbabyTorsoImage.Location.X + (int)(cyanoseXOffset * simbabyTorsoImage.Width),
                                 simbabyTorsoImage.Location.Y + (int)(cyanoseYOffset * simbabyTorsoImage.Height));
      Stomach.Location = new Point(simbabyTorsoImage.Location.X + (int)(StomachXOffset * simbabyTorsoImage.Width),
                                 simbabyTorsoImage.Location.Y + (int)(StomachYOffset * simbabyTorsoImage.Height));
      RLungCompliance.Location = new Point(simbabyTorsoImage.Location.X + (int)(RLungComplianceXOffset * simbabyTorsoImage.Width),
                                 simbabyTorsoImage.Location.Y + (int)(RLungComplianceYOffset * simbabyTorsoImage.Height));
      LLungCompliance.Location = new Point(simbabyTorsoImage.Location.X + (int)(LLungComplianceXOffset * simbabyTorsoImage.Width),
                                 simbabyTorsoImage.Location.Y + (int)(LLungComplianceYOffset * simbabyTorsoImage.Height));

      // The markers lie inside the image's bounds, so the image is sent behind them to keep them
      // drawn on top and clickable.
      this.simbabyTorsoImage.SendToBack();
    }
    #endregion Methods
  }
}
