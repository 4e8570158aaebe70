/*
 * Shows the key-code table from the string resources in a read-only text box, inside a fixed
 * dialog whose Close button returns OK.
 */
using System.Windows.Forms;

namespace BasicDeviceProgramming
{
    /// <summary>
    /// Key-code help opened from the Info buttons: shows the key-code table read-only.
    /// </summary>
    public class KeycodeDialog : Form
    {
        private RichTextBox rtbxKeyCode;
        private Button btnClose;

        public KeycodeDialog()
        {
            InitializeComponent();
            rtbxKeyCode.Text = Properties.Resources.scan_key_code;
        }

        private void InitializeComponent()
        {
            this.rtbxKeyCode = new System.Windows.Forms.RichTextBox();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // rtbxKeyCode
            // 
            this.rtbxKeyCode.Location = new System.Drawing.Point(12, 12);
            this.rtbxKeyCode.Name = "rtbxKeyCode";
            this.rtbxKeyCode.ReadOnly = true;
            this.rtbxKeyCode.Size = new System.Drawing.Size(360, 400);
            this.rtbxKeyCode.TabIndex = 0;
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnClose.Location = new System.Drawing.Point(287, 418);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(85, 32);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // KeycodeDialog
            // 
            this.AcceptButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(384, 462);
            this.Controls.Add(this.rtbxKeyCode);
            this.Controls.Add(this.btnClose);
            this.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "KeycodeDialog";
            this.Text = "Key Code";
            this.ResumeLayout(false);

        }
    }
}
