/*
 * A window holding a single multiline text box that scrolls vertically. append adds text to the
 * end of what it already shows, with no separator or line break.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ValdaVo
{
  /// <summary>
  /// Summary description for debugWin.
  /// </summary>
  ///
  public class debugWin : System.Windows.Forms.Form
  {
    private System.Windows.Forms.TextBox debugInfo;

    /// <summary>
    /// Each call rebuilds the whole Text string, so its cost grows with the text already shown.
    /// </summary>
    public void append(string s)
    {
      debugInfo.Text += s;
    }

    private System.ComponentModel.Container components = null;

    public debugWin()
    {
      InitializeComponent();
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (components != null)
          components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code
    private void InitializeComponent()
    {
      this.debugInfo = new System.Windows.Forms.TextBox();
      this.SuspendLayout();

      this.debugInfo.Location = new System.Drawing.Point(8, 8);
      this.debugInfo.Multiline = true;
      this.debugInfo.Name = "debugInfo";
      this.debugInfo.ScrollBars = ScrollBars.Vertical;
      this.debugInfo.Size = new System.Drawing.Size(576, 360);
      this.debugInfo.TabIndex = 0;
      this.debugInfo.Text = "";

      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.ClientSize = new System.Drawing.Size(592, 382);
      this.Controls.Add((Control)this.debugInfo);
      this.Name = "debugWin";
      this.Text = "debugWin";

      this.ResumeLayout(false);
    }
    #endregion
  }
}
