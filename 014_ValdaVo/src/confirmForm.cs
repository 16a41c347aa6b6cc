/*
 * A fixed-size confirmation dialog whose background colour, title, message and both button
 * captions come from the caller. When it is shown with ShowDialog, OK returns DialogResult.OK and
 * Cancel returns DialogResult.Cancel. Enter maps to OK and Escape to Cancel.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ValdaVo {
  /// <summary>
  /// Summary description for confirmForm.
  /// </summary>
  public class confirmForm : System.Windows.Forms.Form
  {
    private System.Windows.Forms.Button OKButton;
    private System.Windows.Forms.Button cancelButton;
    private System.Windows.Forms.Label message;

    private System.ComponentModel.Container components = null;

    public confirmForm(Color parentsColor, string title, string _message, string button1, string button2)
    {
      InitializeComponent();
      // The caller's colour replaces the background colour set in InitializeComponent.
      this.BackColor = parentsColor;
      this.Text = title;
      message.Text = _message;
      OKButton.Text = button1;
      cancelButton.Text = button2;
      // Initial focus goes to the cancel button rather than OK.
      cancelButton.Select();
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }


    #region Windows Form Designer generated code
    private void InitializeComponent()
    {
      this.OKButton = new System.Windows.Forms.Button();
      this.cancelButton = new System.Windows.Forms.Button();
      this.message = new System.Windows.Forms.Label();
      this.SuspendLayout();
      //
      // OKButton
      //
      this.OKButton.BackColor = SystemColors.Control;
      this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.OKButton.Location = new System.Drawing.Point(144, 104);
      this.OKButton.Name = "OKButton";
      this.OKButton.Size = new System.Drawing.Size(64, 23);
      this.OKButton.TabIndex = 0;
      this.OKButton.Text = "<OK>";
      //
      // cancelButton
      //
      this.cancelButton.BackColor = SystemColors.Control;
      this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.cancelButton.Location = new System.Drawing.Point(216, 104);
      this.cancelButton.Name = "cancelButton";
      this.cancelButton.Size = new System.Drawing.Size(64, 23);
      this.cancelButton.TabIndex = 1;
      this.cancelButton.Text = "<Cancel>";
      //
      // message
      //
      this.message.Font = new System.Drawing.Font("Arial Unicode MS", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((System.Byte)(0)));
      this.message.Location = new System.Drawing.Point(16, 8);
      this.message.Name = "message";
      this.message.Size = new System.Drawing.Size(264, 88);
      this.message.TabIndex = 2;
      this.message.TextAlign = ContentAlignment.MiddleCenter;
      //
      // confirmForm
      //
      this.AcceptButton = this.OKButton;
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(220)));
      this.CancelButton = this.cancelButton;
      this.ClientSize = new System.Drawing.Size(292, 134);
      this.Controls.Add(this.message);
      this.Controls.Add(this.cancelButton);
      this.Controls.Add(this.OKButton);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "confirmRemoveForm";
      this.ShowInTaskbar = false;
      this.StartPosition = FormStartPosition.CenterParent;
      this.Text = "<Confirm>";
      this.TopMost = true;
      this.ResumeLayout(false);
    }
    #endregion

  }
}
