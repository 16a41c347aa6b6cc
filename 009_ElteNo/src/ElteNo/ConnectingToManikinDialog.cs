/*
 * A borderless wait dialog, hidden from the taskbar, whose dark panel shows text that callers set
 * through Message.
 */
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ElteNo 
{
    public partial class ConnectingToManikinDialog : Form
    {
        public ConnectingToManikinDialog()
        {
            InitializeComponent();
            // Overrides the designer's panel color with the shared value as it stands when the
            // dialog is constructed.
            backPanel.BackColor = CommonStyles.SAPSBlack;
        }

        public string Message
        {
            get 
            { 
                return pleaseWaitLabel.Text; 
            }
            set 
            { 
                pleaseWaitLabel.Text = value; 
            }
        }
    }
}
