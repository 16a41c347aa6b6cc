using System;
using System.Windows.Forms;
using System.Drawing;

using Microsoft.Win32;

namespace SapsCommonResources
{
    public partial class MessageBoxWithCheckbox : Form
    {
        int offset = 25;
        /// <summary>
        /// Lives under HKEY_CURRENT_USER, so each Windows user keeps their own choices.
        /// </summary>
        private string regKeyName = "Software\\Zalrevel\\userdata\\customMessageBox";
        RegistryKey myRegKey;

        private string uniqueName;

        private DialogResult returnValue;
        
        /// <summary>
        /// _uniqueName is the registry value name for this dialog's choice; dialogs sharing a name
        /// share the stored choice.
        /// </summary>
        public MessageBoxWithCheckbox(Form parent, String _uniqueName)
        {
            uniqueName = _uniqueName;
            InitializeComponent();
            this.Owner = parent;
            setGUIVariables();
        }

        private void setGUIVariables()
        {
            iconBox.Image = SystemIcons.Exclamation.ToBitmap();
            myCheckBox.Text = Translator.gettextTranslate("Don't show this warning again");
        }
        /// <summary>
        /// Sets texts and icon on dialog
        /// </summary>
        /// <param name="_caption">Set Title</param>
        /// <param name="_message">Text in form</param>
        /// <param name="_button1Text">Text for first button. If null, button is hidden</param>
        /// <param name="_button2Text">Text for second button</param>
        /// <param name="checkboxText">Sets text on checkbox</param>
        /// <param name="_icon">Sets icon on form</param>
        public void SetContent(String _caption, String _message, String _button1Text, String _button2Text, String checkboxText, Icon _icon)
        {
            this.Text = _caption;
            message.Text = _message;

            // A null first text hides button 1; button 2 always stays visible.
            if (_button1Text == null)
            {
                customButton1.Visible = false;
            }
            else
            {
                customButton1.Visible = true;
                customButton1.Text = _button1Text;
            }
            customButton2.Text = _button2Text;
 
            // _icon must not be null, since ToBitmap is called on it.
            iconBox.Image = _icon.ToBitmap();
            myCheckBox.Text = checkboxText;
        }

        /// <summary>
        /// If a choice has been stored, returns it without showing the dialog
        /// (false gives Cancel, true gives OK); otherwise shows the dialog modally
        /// and returns the button pressed
        /// </summary>
        public DialogResult showMeModal()
        {
            // A stored "true" returns OK and a stored "false" returns Cancel, without showing
            // anything.
            Boolean? result = this.showThisDialog();

            if (result != null)
            {
                if (result == false) return DialogResult.Cancel;
                return DialogResult.OK;
            }

            // The buttons only Hide the form, which ends ShowDialog. Closed any other way,
            // returnValue keeps its default of DialogResult.None.
            this.ShowDialog();
            return returnValue;
        }

        /// <summary>
        /// If RegKey is "true" return true, if "false" return false, otherwise null
        /// </summary>
        public Boolean? showThisDialog()
        {   
            Object value = null;
            try
            {
                // CreateSubKey creates the key on first read. Read errors are swallowed and lead
                // to null.
                myRegKey = Registry.CurrentUser.CreateSubKey(regKeyName);
                // A missing value reads as "notSetYet", which matches neither case below and gives
                // null.
                value = myRegKey.GetValue(uniqueName, "notSetYet");
                myRegKey.Close();
            }
            catch (Exception)
            {
            }

            if (value == null) return null;
            // Compared without case, because bool.ToString writes "True" and "False".
            if (value.ToString().ToLower() == "true") return true;
            if (value.ToString().ToLower() == "false") return false;
            return null;
        }

        /// <summary>
        /// Change RegKey
        /// </summary>
        /// <param name="newValue">true or false</param>
        private void setRegKey(bool newValue)
        {
            try
            {
                myRegKey = Registry.CurrentUser.CreateSubKey(regKeyName);
                myRegKey.SetValue(uniqueName, newValue.ToString());
                myRegKey.Close();
            }
            catch (Exception)
            {
            }
        }

        private void customButton1_Click(object sender, EventArgs e)
        {
            // The choice is stored only when the box is ticked; button 1 stores true, button 2
            // stores false.
            if (myCheckBox.Checked)
                setRegKey(true);
            returnValue = DialogResult.OK;
            this.Hide();
        }

        private void customButton2_Click(object sender, EventArgs e)
        {
            if (myCheckBox.Checked)
                setRegKey(false);
            returnValue = DialogResult.Cancel;
            this.Hide();
        }

        private void message_SizeChanged(object sender, EventArgs e)
        {
            // The form width follows the label, whose width the designer caps at 500, plus offset,
            // with a minimum of 344.
            this.Width = message.Location.X + message.Width + offset;
            //set minimum Width
            if (this.Width < 344) this.Width = 344;
            // Button 2 starts at the centre and button 1 ends 2 px left of it. Example: width 344
            // puts button 1's right edge at 170 and button 2's left edge at 172.
            customButton1.Left = this.Width / 2 - customButton1.Width - 2;
            customButton2.Left = customButton1.Right + 2;
        }
    }

}
