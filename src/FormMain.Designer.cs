namespace UsbNfcBasicDeviceProgramming
{
    partial class FormMain
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.LabelSelectReader = new System.Windows.Forms.Label();
            this.cmbxReader = new System.Windows.Forms.ComboBox();
            this.ButtonRefresh = new System.Windows.Forms.Button();
            this.ButtonConnect = new System.Windows.Forms.Button();
            this.GroupBoxFirmware = new System.Windows.Forms.GroupBox();
            this.LabelFirmware = new System.Windows.Forms.Label();
            this.ButtonGetFirmware = new System.Windows.Forms.Button();
            this.ButtonClear = new System.Windows.Forms.Button();
            this.ButtonReset = new System.Windows.Forms.Button();
            this.RichTextBoxLogs = new System.Windows.Forms.RichTextBox();
            this.ButtonQuit = new System.Windows.Forms.Button();
            this.LabelLogs = new System.Windows.Forms.Label();
            this.BtnSend = new System.Windows.Forms.Button();
            this.cbxBuzzerOn = new System.Windows.Forms.CheckBox();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.grpReaderConfig = new System.Windows.Forms.GroupBox();
            this.cmbxEject = new System.Windows.Forms.ComboBox();
            this.lblShowOnScreenKeyboard = new System.Windows.Forms.Label();
            this.cbxBuzzerOnRemove = new System.Windows.Forms.CheckBox();
            this.lblHostInterface = new System.Windows.Forms.Label();
            this.cmbxHostInterface = new System.Windows.Forms.ComboBox();
            this.Tbc1 = new System.Windows.Forms.TabControl();
            this.tabUID = new System.Windows.Forms.TabPage();
            this.grpKeyboardOutput = new System.Windows.Forms.GroupBox();
            this.cbxReversed15693 = new System.Windows.Forms.CheckBox();
            this.cbxReversedN15693 = new System.Windows.Forms.CheckBox();
            this.rtbxKeyInfo = new System.Windows.Forms.RichTextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.tbxCusBetween = new System.Windows.Forms.TextBox();
            this.tbxCusStart = new System.Windows.Forms.TextBox();
            this.tbxCusEnd = new System.Windows.Forms.TextBox();
            this.cbxRemoveLeading0s = new System.Windows.Forms.CheckBox();
            this.cmbxCharEnd = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.cmbxCharBetween = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbxCharStart = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbxKBLayout = new System.Windows.Forms.ComboBox();
            this.cbx4UIDOnly = new System.Windows.Forms.CheckBox();
            this.cbxCapLock = new System.Windows.Forms.CheckBox();
            this.cbxReversed = new System.Windows.Forms.CheckBox();
            this.cmbxFormat = new System.Windows.Forms.ComboBox();
            this.tabScript = new System.Windows.Forms.TabPage();
            this.lblCommandIndex = new System.Windows.Forms.Label();
            this.lbxCommands = new System.Windows.Forms.ListBox();
            this.grpOutput = new System.Windows.Forms.GroupBox();
            this.cmbxEncode = new System.Windows.Forms.ComboBox();
            this.grpSequence = new System.Windows.Forms.GroupBox();
            this.cmbxSeqCmd = new System.Windows.Forms.ComboBox();
            this.btnInfoFormat = new System.Windows.Forms.Button();
            this.tbxSeqParam = new System.Windows.Forms.TextBox();
            this.lbxOutputSeq = new System.Windows.Forms.ListBox();
            this.btnRemoveOutput = new System.Windows.Forms.Button();
            this.btnAddOutput = new System.Windows.Forms.Button();
            this.grpRawCtrl = new System.Windows.Forms.GroupBox();
            this.cbxShowSW = new System.Windows.Forms.CheckBox();
            this.cbxRawCap = new System.Windows.Forms.CheckBox();
            this.grpValueCtrl = new System.Windows.Forms.GroupBox();
            this.cbxByteReverse15693 = new System.Windows.Forms.CheckBox();
            this.cbxByteReverseN15693 = new System.Windows.Forms.CheckBox();
            this.cbxRemove0 = new System.Windows.Forms.CheckBox();
            this.cbxCap = new System.Windows.Forms.CheckBox();
            this.cbxByteReversed = new System.Windows.Forms.CheckBox();
            this.btnSetSeq = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.grpRsp = new System.Windows.Forms.GroupBox();
            this.btnSetRespond = new System.Windows.Forms.Button();
            this.cbxCheck9000 = new System.Windows.Forms.CheckBox();
            this.tbxRespond = new System.Windows.Forms.TextBox();
            this.grpAPDU = new System.Windows.Forms.GroupBox();
            this.btnSetAPDU = new System.Windows.Forms.Button();
            this.cbx100mSDelay = new System.Windows.Forms.CheckBox();
            this.cbxStopAtError = new System.Windows.Forms.CheckBox();
            this.tbxAPDU = new System.Windows.Forms.TextBox();
            this.btnRemoveAPDU = new System.Windows.Forms.Button();
            this.btnNextAPDU = new System.Windows.Forms.Button();
            this.btnPrevAPDU = new System.Windows.Forms.Button();
            this.btnAddAPDU = new System.Windows.Forms.Button();
            this.BtnSaveScript = new System.Windows.Forms.Button();
            this.BtnLoadScript = new System.Windows.Forms.Button();
            this.GroupBoxFirmware.SuspendLayout();
            this.grpReaderConfig.SuspendLayout();
            this.Tbc1.SuspendLayout();
            this.tabUID.SuspendLayout();
            this.grpKeyboardOutput.SuspendLayout();
            this.tabScript.SuspendLayout();
            this.grpOutput.SuspendLayout();
            this.grpSequence.SuspendLayout();
            this.grpRawCtrl.SuspendLayout();
            this.grpValueCtrl.SuspendLayout();
            this.grpRsp.SuspendLayout();
            this.grpAPDU.SuspendLayout();
            this.SuspendLayout();
            // 
            // LabelSelectReader
            // 
            this.LabelSelectReader.AutoSize = true;
            this.LabelSelectReader.Location = new System.Drawing.Point(9, 9);
            this.LabelSelectReader.Name = "LabelSelectReader";
            this.LabelSelectReader.Size = new System.Drawing.Size(128, 20);
            this.LabelSelectReader.TabIndex = 0;
            this.LabelSelectReader.Text = "Select Reader";
            // 
            // cmbxReader
            // 
            this.cmbxReader.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbxReader.FormattingEnabled = true;
            this.cmbxReader.Location = new System.Drawing.Point(12, 28);
            this.cmbxReader.Name = "cmbxReader";
            this.cmbxReader.Size = new System.Drawing.Size(268, 26);
            this.cmbxReader.TabIndex = 1;
            // 
            // ButtonRefresh
            // 
            this.ButtonRefresh.Location = new System.Drawing.Point(13, 60);
            this.ButtonRefresh.Name = "ButtonRefresh";
            this.ButtonRefresh.Size = new System.Drawing.Size(120, 26);
            this.ButtonRefresh.TabIndex = 2;
            this.ButtonRefresh.Text = "Refresh";
            this.ButtonRefresh.UseVisualStyleBackColor = true;
            this.ButtonRefresh.Click += new System.EventHandler(this.ButtonInitialize_Click);
            // 
            // ButtonConnect
            // 
            this.ButtonConnect.Location = new System.Drawing.Point(160, 60);
            this.ButtonConnect.Name = "ButtonConnect";
            this.ButtonConnect.Size = new System.Drawing.Size(120, 26);
            this.ButtonConnect.TabIndex = 3;
            this.ButtonConnect.Text = "Connect";
            this.ButtonConnect.UseVisualStyleBackColor = true;
            this.ButtonConnect.Click += new System.EventHandler(this.ButtonConnect_Click);
            // 
            // GroupBoxFirmware
            // 
            this.GroupBoxFirmware.Controls.Add(this.LabelFirmware);
            this.GroupBoxFirmware.Controls.Add(this.ButtonGetFirmware);
            this.GroupBoxFirmware.Location = new System.Drawing.Point(12, 92);
            this.GroupBoxFirmware.Name = "GroupBoxFirmware";
            this.GroupBoxFirmware.Size = new System.Drawing.Size(268, 53);
            this.GroupBoxFirmware.TabIndex = 4;
            this.GroupBoxFirmware.TabStop = false;
            this.GroupBoxFirmware.Text = "Reader Firmware Version";
            // 
            // LabelFirmware
            // 
            this.LabelFirmware.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.LabelFirmware.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelFirmware.Location = new System.Drawing.Point(10, 25);
            this.LabelFirmware.Name = "LabelFirmware";
            this.LabelFirmware.Size = new System.Drawing.Size(222, 24);
            this.LabelFirmware.TabIndex = 38;
            this.LabelFirmware.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ButtonGetFirmware
            // 
            this.ButtonGetFirmware.Font = new System.Drawing.Font("Verdana", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ButtonGetFirmware.Location = new System.Drawing.Point(233, 24);
            this.ButtonGetFirmware.Name = "ButtonGetFirmware";
            this.ButtonGetFirmware.Size = new System.Drawing.Size(33, 26);
            this.ButtonGetFirmware.TabIndex = 39;
            this.ButtonGetFirmware.Text = "Get";
            this.ButtonGetFirmware.UseVisualStyleBackColor = true;
            this.ButtonGetFirmware.Click += new System.EventHandler(this.ButtonGetFirmware_Click);
            // 
            // RichTextBoxLogs
            // 
            this.RichTextBoxLogs.Location = new System.Drawing.Point(957, 31);
            this.RichTextBoxLogs.Name = "RichTextBoxLogs";
            this.RichTextBoxLogs.Size = new System.Drawing.Size(299, 114);
            this.RichTextBoxLogs.TabIndex = 5;
            this.RichTextBoxLogs.Text = "";
            // 
            // ButtonQuit
            // 
            this.ButtonQuit.Location = new System.Drawing.Point(1183, 589);
            this.ButtonQuit.Name = "ButtonQuit";
            this.ButtonQuit.Size = new System.Drawing.Size(85, 34);
            this.ButtonQuit.TabIndex = 12;
            this.ButtonQuit.Text = "Quit";
            this.ButtonQuit.UseVisualStyleBackColor = true;
            this.ButtonQuit.Click += new System.EventHandler(this.ButtonQuit_Click);
            // 
            // ButtonClear
            // 
            this.ButtonClear.Location = new System.Drawing.Point(1001, 589);
            this.ButtonClear.Name = "ButtonClear";
            this.ButtonClear.Size = new System.Drawing.Size(85, 34);
            this.ButtonClear.TabIndex = 10;
            this.ButtonClear.Text = "Clear";
            this.ButtonClear.UseVisualStyleBackColor = true;
            this.ButtonClear.Click += new System.EventHandler(this.ButtonClear_Click);
            // 
            // ButtonReset
            // 
            this.ButtonReset.Location = new System.Drawing.Point(1092, 589);
            this.ButtonReset.Name = "ButtonReset";
            this.ButtonReset.Size = new System.Drawing.Size(85, 34);
            this.ButtonReset.TabIndex = 11;
            this.ButtonReset.Text = "Reset";
            this.ButtonReset.UseVisualStyleBackColor = true;
            this.ButtonReset.Click += new System.EventHandler(this.ButtonReset_Click);
            // 
            // LabelLogs
            // 
            this.LabelLogs.AutoSize = true;
            this.LabelLogs.Location = new System.Drawing.Point(953, 8);
            this.LabelLogs.Name = "LabelLogs";
            this.LabelLogs.Size = new System.Drawing.Size(101, 20);
            this.LabelLogs.TabIndex = 13;
            this.LabelLogs.Text = "APDU Logs";
            // 
            // BtnSend
            // 
            this.BtnSend.Enabled = false;
            this.BtnSend.Location = new System.Drawing.Point(12, 590);
            this.BtnSend.Name = "BtnSend";
            this.BtnSend.Size = new System.Drawing.Size(85, 32);
            this.BtnSend.TabIndex = 16;
            this.BtnSend.Text = "Apply";
            this.BtnSend.UseVisualStyleBackColor = true;
            this.BtnSend.Click += new System.EventHandler(this.BtnSend_Click);
            // 
            // cbxBuzzerOn
            // 
            this.cbxBuzzerOn.AutoSize = true;
            this.cbxBuzzerOn.Checked = true;
            this.cbxBuzzerOn.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbxBuzzerOn.Location = new System.Drawing.Point(6, 83);
            this.cbxBuzzerOn.Name = "cbxBuzzerOn";
            this.cbxBuzzerOn.Size = new System.Drawing.Size(283, 24);
            this.cbxBuzzerOn.TabIndex = 22;
            this.cbxBuzzerOn.Text = "Card Insertion Events Buzzer";
            this.cbxBuzzerOn.UseVisualStyleBackColor = true;
            // 
            // richTextBox1
            // 
            this.richTextBox1.AcceptsTab = true;
            this.richTextBox1.AutoWordSelection = true;
            this.richTextBox1.HideSelection = false;
            this.richTextBox1.Location = new System.Drawing.Point(608, 32);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.Size = new System.Drawing.Size(343, 114);
            this.richTextBox1.TabIndex = 20;
            this.richTextBox1.Text = "";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(608, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(117, 20);
            this.label1.TabIndex = 21;
            this.label1.Text = "Test Window";
            // 
            // grpReaderConfig
            // 
            this.grpReaderConfig.Controls.Add(this.cbxBuzzerOnRemove);
            this.grpReaderConfig.Controls.Add(this.lblHostInterface);
            this.grpReaderConfig.Controls.Add(this.cmbxHostInterface);
            this.grpReaderConfig.Controls.Add(this.cbxBuzzerOn);
            this.grpReaderConfig.Location = new System.Drawing.Point(306, 9);
            this.grpReaderConfig.Name = "grpReaderConfig";
            this.grpReaderConfig.Size = new System.Drawing.Size(296, 136);
            this.grpReaderConfig.TabIndex = 22;
            this.grpReaderConfig.TabStop = false;
            this.grpReaderConfig.Text = "Reader Configuration";
            // 
            // cmbxEject
            // 
            this.cmbxEject.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbxEject.FormattingEnabled = true;
            this.cmbxEject.Items.AddRange(new object[] {
            "Disable",
            "Enable"});
            this.cmbxEject.Location = new System.Drawing.Point(10, 360);
            this.cmbxEject.Name = "cmbxEject";
            this.cmbxEject.Size = new System.Drawing.Size(220, 26);
            this.cmbxEject.TabIndex = 21;
            this.cmbxEject.Visible = false;
            // 
            // lblShowOnScreenKeyboard
            // 
            this.lblShowOnScreenKeyboard.AutoSize = true;
            this.lblShowOnScreenKeyboard.Location = new System.Drawing.Point(6, 337);
            this.lblShowOnScreenKeyboard.Name = "lblShowOnScreenKeyboard";
            this.lblShowOnScreenKeyboard.Size = new System.Drawing.Size(594, 20);
            this.lblShowOnScreenKeyboard.TabIndex = 22;
            this.lblShowOnScreenKeyboard.Text = "Show On-Screen Keyboard (Support iOS Bluetooth HID mode Only)";
            this.lblShowOnScreenKeyboard.Visible = false;
            // 
            // cbxBuzzerOnRemove
            // 
            this.cbxBuzzerOnRemove.AutoSize = true;
            this.cbxBuzzerOnRemove.Location = new System.Drawing.Point(6, 109);
            this.cbxBuzzerOnRemove.Name = "cbxBuzzerOnRemove";
            this.cbxBuzzerOnRemove.Size = new System.Drawing.Size(279, 24);
            this.cbxBuzzerOnRemove.TabIndex = 26;
            this.cbxBuzzerOnRemove.Text = "Card Removal Events Buzzer";
            this.cbxBuzzerOnRemove.UseVisualStyleBackColor = true;
            // 
            // lblHostInterface
            // 
            this.lblHostInterface.AutoSize = true;
            this.lblHostInterface.Location = new System.Drawing.Point(6, 25);
            this.lblHostInterface.Name = "lblHostInterface";
            this.lblHostInterface.Size = new System.Drawing.Size(54, 20);
            this.lblHostInterface.TabIndex = 25;
            this.lblHostInterface.Text = "Mode";
            // 
            // cmbxHostInterface
            // 
            this.cmbxHostInterface.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbxHostInterface.FormattingEnabled = true;
            this.cmbxHostInterface.Items.AddRange(new object[] {
            "Only HID Keyboard",
            "Only CCID Reader",
            "HID Keyboard + CCID Reader"});
            this.cmbxHostInterface.Location = new System.Drawing.Point(6, 49);
            this.cmbxHostInterface.Name = "cmbxHostInterface";
            this.cmbxHostInterface.Size = new System.Drawing.Size(220, 26);
            this.cmbxHostInterface.TabIndex = 24;
            // 
            // Tbc1
            // 
            this.Tbc1.Controls.Add(this.tabUID);
            this.Tbc1.Controls.Add(this.tabScript);
            this.Tbc1.Location = new System.Drawing.Point(12, 151);
            this.Tbc1.Name = "Tbc1";
            this.Tbc1.SelectedIndex = 0;
            this.Tbc1.Size = new System.Drawing.Size(1260, 436);
            this.Tbc1.TabIndex = 23;
            // 
            // tabUID
            // 
            this.tabUID.BackColor = System.Drawing.SystemColors.Control;
            this.tabUID.Controls.Add(this.cmbxEject);
            this.tabUID.Controls.Add(this.grpKeyboardOutput);
            this.tabUID.Controls.Add(this.lblShowOnScreenKeyboard);
            this.tabUID.Location = new System.Drawing.Point(4, 27);
            this.tabUID.Name = "tabUID";
            this.tabUID.Padding = new System.Windows.Forms.Padding(3);
            this.tabUID.Size = new System.Drawing.Size(1252, 405);
            this.tabUID.TabIndex = 0;
            this.tabUID.Text = "UID";
            // 
            // grpKeyboardOutput
            // 
            this.grpKeyboardOutput.BackColor = System.Drawing.SystemColors.Control;
            this.grpKeyboardOutput.Controls.Add(this.cbxReversed15693);
            this.grpKeyboardOutput.Controls.Add(this.cbxReversedN15693);
            this.grpKeyboardOutput.Controls.Add(this.rtbxKeyInfo);
            this.grpKeyboardOutput.Controls.Add(this.label7);
            this.grpKeyboardOutput.Controls.Add(this.tbxCusBetween);
            this.grpKeyboardOutput.Controls.Add(this.tbxCusStart);
            this.grpKeyboardOutput.Controls.Add(this.tbxCusEnd);
            this.grpKeyboardOutput.Controls.Add(this.cbxRemoveLeading0s);
            this.grpKeyboardOutput.Controls.Add(this.cmbxCharEnd);
            this.grpKeyboardOutput.Controls.Add(this.label6);
            this.grpKeyboardOutput.Controls.Add(this.cmbxCharBetween);
            this.grpKeyboardOutput.Controls.Add(this.label5);
            this.grpKeyboardOutput.Controls.Add(this.label4);
            this.grpKeyboardOutput.Controls.Add(this.label3);
            this.grpKeyboardOutput.Controls.Add(this.cmbxCharStart);
            this.grpKeyboardOutput.Controls.Add(this.label2);
            this.grpKeyboardOutput.Controls.Add(this.cmbxKBLayout);
            this.grpKeyboardOutput.Controls.Add(this.cbx4UIDOnly);
            this.grpKeyboardOutput.Controls.Add(this.cbxCapLock);
            this.grpKeyboardOutput.Controls.Add(this.cbxReversed);
            this.grpKeyboardOutput.Controls.Add(this.cmbxFormat);
            this.grpKeyboardOutput.Enabled = false;
            this.grpKeyboardOutput.Location = new System.Drawing.Point(3, 3);
            this.grpKeyboardOutput.Name = "grpKeyboardOutput";
            this.grpKeyboardOutput.Size = new System.Drawing.Size(1352, 331);
            this.grpKeyboardOutput.TabIndex = 20;
            this.grpKeyboardOutput.TabStop = false;
            this.grpKeyboardOutput.Text = "Keyboard Output Format";
            // 
            // cbxReversed15693
            // 
            this.cbxReversed15693.AutoSize = true;
            this.cbxReversed15693.Location = new System.Drawing.Point(23, 204);
            this.cbxReversed15693.Name = "cbxReversed15693";
            this.cbxReversed15693.Size = new System.Drawing.Size(193, 24);
            this.cbxReversed15693.TabIndex = 36;
            this.cbxReversed15693.Text = "Reverse ISO15693";
            this.cbxReversed15693.UseVisualStyleBackColor = true;
            this.cbxReversed15693.CheckedChanged += new System.EventHandler(this.cbxReversed15693_CheckedChanged);
            // 
            // cbxReversedN15693
            // 
            this.cbxReversedN15693.AutoSize = true;
            this.cbxReversedN15693.Location = new System.Drawing.Point(23, 179);
            this.cbxReversedN15693.Name = "cbxReversedN15693";
            this.cbxReversedN15693.Size = new System.Drawing.Size(248, 24);
            this.cbxReversedN15693.TabIndex = 35;
            this.cbxReversedN15693.Text = "Reverse ISO14443,Felica";
            this.cbxReversedN15693.UseVisualStyleBackColor = true;
            this.cbxReversedN15693.CheckedChanged += new System.EventHandler(this.cbxReversedN15693_CheckedChanged);
            // 
            // rtbxKeyInfo
            // 
            this.rtbxKeyInfo.Font = new System.Drawing.Font("Arial Narrow", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtbxKeyInfo.Location = new System.Drawing.Point(744, 52);
            this.rtbxKeyInfo.Name = "rtbxKeyInfo";
            this.rtbxKeyInfo.ReadOnly = true;
            this.rtbxKeyInfo.Size = new System.Drawing.Size(493, 273);
            this.rtbxKeyInfo.TabIndex = 1;
            this.rtbxKeyInfo.Text = "";
            this.rtbxKeyInfo.Visible = false;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(629, 90);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(0, 20);
            this.label7.TabIndex = 34;
            // 
            // tbxCusBetween
            // 
            this.tbxCusBetween.Location = new System.Drawing.Point(633, 135);
            this.tbxCusBetween.MaxLength = 8;
            this.tbxCusBetween.Name = "tbxCusBetween";
            this.tbxCusBetween.Size = new System.Drawing.Size(79, 27);
            this.tbxCusBetween.TabIndex = 32;
            // 
            // tbxCusStart
            // 
            this.tbxCusStart.Location = new System.Drawing.Point(633, 60);
            this.tbxCusStart.MaxLength = 8;
            this.tbxCusStart.Name = "tbxCusStart";
            this.tbxCusStart.Size = new System.Drawing.Size(79, 27);
            this.tbxCusStart.TabIndex = 31;
            // 
            // tbxCusEnd
            // 
            this.tbxCusEnd.Location = new System.Drawing.Point(633, 223);
            this.tbxCusEnd.MaxLength = 8;
            this.tbxCusEnd.Name = "tbxCusEnd";
            this.tbxCusEnd.Size = new System.Drawing.Size(79, 27);
            this.tbxCusEnd.TabIndex = 30;
            // 
            // cbxRemoveLeading0s
            // 
            this.cbxRemoveLeading0s.AutoSize = true;
            this.cbxRemoveLeading0s.Location = new System.Drawing.Point(23, 255);
            this.cbxRemoveLeading0s.Name = "cbxRemoveLeading0s";
            this.cbxRemoveLeading0s.Size = new System.Drawing.Size(445, 24);
            this.cbxRemoveLeading0s.TabIndex = 29;
            this.cbxRemoveLeading0s.Text = "Remove Leading 0\'s (only for 6H-6H~14H-17D)";
            this.cbxRemoveLeading0s.UseVisualStyleBackColor = true;
            // 
            // cmbxCharEnd
            // 
            this.cmbxCharEnd.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbxCharEnd.FormattingEnabled = true;
            this.cmbxCharEnd.Items.AddRange(new object[] {
            "Spacebar(Default)",
            "No Space",
            "TAB",
            "Hyphen(-)",
            "Enter",
            "Backspace",
            "Semi-colon(;)",
            "Comma(,)",
            "Zero(0)",
            "Customized"});
            this.cmbxCharEnd.Location = new System.Drawing.Point(396, 223);
            this.cmbxCharEnd.Name = "cmbxCharEnd";
            this.cmbxCharEnd.Size = new System.Drawing.Size(220, 26);
            this.cmbxCharEnd.TabIndex = 28;
            this.cmbxCharEnd.SelectedIndexChanged += new System.EventHandler(this.cmbxCharEnd_SelectedIndexChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(393, 204);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(131, 20);
            this.label6.TabIndex = 27;
            this.label6.Text = "Character End";
            // 
            // cmbxCharBetween
            // 
            this.cmbxCharBetween.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbxCharBetween.FormattingEnabled = true;
            this.cmbxCharBetween.Items.AddRange(new object[] {
            "Spacebar(Default)",
            "No Space",
            "TAB",
            "Hyphen(-)",
            "Enter",
            "Backspace",
            "Semi-colon(;)",
            "Comma(,)",
            "Zero(0)",
            "Customized"});
            this.cmbxCharBetween.Location = new System.Drawing.Point(396, 135);
            this.cmbxCharBetween.Name = "cmbxCharBetween";
            this.cmbxCharBetween.Size = new System.Drawing.Size(220, 26);
            this.cmbxCharBetween.TabIndex = 26;
            this.cmbxCharBetween.SelectedIndexChanged += new System.EventHandler(this.cmbxCharBetween_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(392, 112);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(172, 20);
            this.label5.TabIndex = 25;
            this.label5.Text = "Character Between";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(392, 31);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(141, 20);
            this.label4.TabIndex = 24;
            this.label4.Text = "Character Start";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(19, 31);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(136, 20);
            this.label3.TabIndex = 23;
            this.label3.Text = "Output Format";
            // 
            // cmbxCharStart
            // 
            this.cmbxCharStart.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbxCharStart.FormattingEnabled = true;
            this.cmbxCharStart.Items.AddRange(new object[] {
            "No Character(Default)",
            "Spacebar",
            "TAB",
            "Hyphen(-)",
            "Enter",
            "Backspace",
            "Semi-colon(;)",
            "Comma(,)",
            "Zero(0)",
            "Customized"});
            this.cmbxCharStart.Location = new System.Drawing.Point(396, 60);
            this.cmbxCharStart.Name = "cmbxCharStart";
            this.cmbxCharStart.Size = new System.Drawing.Size(220, 26);
            this.cmbxCharStart.TabIndex = 22;
            this.cmbxCharStart.SelectedIndexChanged += new System.EventHandler(this.cmbxCharStart_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(19, 276);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(152, 20);
            this.label2.TabIndex = 20;
            this.label2.Text = "Keyboard Layout";
            // 
            // cmbxKBLayout
            // 
            this.cmbxKBLayout.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbxKBLayout.FormattingEnabled = true;
            this.cmbxKBLayout.Location = new System.Drawing.Point(23, 299);
            this.cmbxKBLayout.Name = "cmbxKBLayout";
            this.cmbxKBLayout.Size = new System.Drawing.Size(220, 26);
            this.cmbxKBLayout.TabIndex = 19;
            // 
            // cbx4UIDOnly
            // 
            this.cbx4UIDOnly.AutoSize = true;
            this.cbx4UIDOnly.Location = new System.Drawing.Point(23, 123);
            this.cbx4UIDOnly.Name = "cbx4UIDOnly";
            this.cbx4UIDOnly.Size = new System.Drawing.Size(246, 24);
            this.cbx4UIDOnly.TabIndex = 18;
            this.cbx4UIDOnly.Text = "Only Support 4 Byte UID";
            this.cbx4UIDOnly.UseVisualStyleBackColor = true;
            // 
            // cbxCapLock
            // 
            this.cbxCapLock.AutoSize = true;
            this.cbxCapLock.Location = new System.Drawing.Point(23, 97);
            this.cbxCapLock.Name = "cbxCapLock";
            this.cbxCapLock.Size = new System.Drawing.Size(108, 24);
            this.cbxCapLock.TabIndex = 17;
            this.cbxCapLock.Text = "Cap Lock";
            this.cbxCapLock.UseVisualStyleBackColor = true;
            // 
            // cbxReversed
            // 
            this.cbxReversed.AutoSize = true;
            this.cbxReversed.Location = new System.Drawing.Point(23, 149);
            this.cbxReversed.Name = "cbxReversed";
            this.cbxReversed.Size = new System.Drawing.Size(110, 24);
            this.cbxReversed.TabIndex = 15;
            this.cbxReversed.Text = "Reversed";
            this.cbxReversed.UseVisualStyleBackColor = true;
            this.cbxReversed.CheckedChanged += new System.EventHandler(this.cbxReversed_CheckedChanged);
            // 
            // cmbxFormat
            // 
            this.cmbxFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbxFormat.FormattingEnabled = true;
            this.cmbxFormat.Location = new System.Drawing.Point(23, 60);
            this.cmbxFormat.Name = "cmbxFormat";
            this.cmbxFormat.Size = new System.Drawing.Size(220, 26);
            this.cmbxFormat.TabIndex = 14;
            // 
            // tabScript
            // 
            this.tabScript.BackColor = System.Drawing.SystemColors.Control;
            this.tabScript.Controls.Add(this.lblCommandIndex);
            this.tabScript.Controls.Add(this.lbxCommands);
            this.tabScript.Controls.Add(this.grpOutput);
            this.tabScript.Controls.Add(this.grpRsp);
            this.tabScript.Controls.Add(this.grpAPDU);
            this.tabScript.Controls.Add(this.btnRemoveAPDU);
            this.tabScript.Controls.Add(this.btnNextAPDU);
            this.tabScript.Controls.Add(this.btnPrevAPDU);
            this.tabScript.Controls.Add(this.btnAddAPDU);
            this.tabScript.Controls.Add(this.BtnSaveScript);
            this.tabScript.Controls.Add(this.BtnLoadScript);
            this.tabScript.Location = new System.Drawing.Point(4, 27);
            this.tabScript.Name = "tabScript";
            this.tabScript.Padding = new System.Windows.Forms.Padding(3);
            this.tabScript.Size = new System.Drawing.Size(1252, 405);
            this.tabScript.TabIndex = 1;
            this.tabScript.Text = "Script";
            // 
            // lblCommandIndex
            // 
            this.lblCommandIndex.AutoSize = true;
            this.lblCommandIndex.Location = new System.Drawing.Point(566, 85);
            this.lblCommandIndex.Name = "lblCommandIndex";
            this.lblCommandIndex.Size = new System.Drawing.Size(39, 20);
            this.lblCommandIndex.TabIndex = 36;
            this.lblCommandIndex.Text = "0/0";
            // 
            // lbxCommands
            // 
            this.lbxCommands.FormattingEnabled = true;
            this.lbxCommands.HorizontalScrollbar = true;
            this.lbxCommands.ItemHeight = 18;
            this.lbxCommands.Location = new System.Drawing.Point(6, 6);
            this.lbxCommands.Name = "lbxCommands";
            this.lbxCommands.ScrollAlwaysVisible = true;
            this.lbxCommands.Size = new System.Drawing.Size(1240, 76);
            this.lbxCommands.TabIndex = 35;
            // 
            // grpOutput
            // 
            this.grpOutput.Controls.Add(this.cmbxEncode);
            this.grpOutput.Controls.Add(this.grpSequence);
            this.grpOutput.Controls.Add(this.grpRawCtrl);
            this.grpOutput.Controls.Add(this.grpValueCtrl);
            this.grpOutput.Controls.Add(this.btnSetSeq);
            this.grpOutput.Controls.Add(this.label10);
            this.grpOutput.Location = new System.Drawing.Point(496, 127);
            this.grpOutput.Name = "grpOutput";
            this.grpOutput.Size = new System.Drawing.Size(744, 277);
            this.grpOutput.TabIndex = 34;
            this.grpOutput.TabStop = false;
            this.grpOutput.Text = "Output";
            // 
            // cmbxEncode
            // 
            this.cmbxEncode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbxEncode.FormattingEnabled = true;
            this.cmbxEncode.Items.AddRange(new object[] {
            "FMT_NO_OUTPUT(No output)",
            "FMT_HH(Value in Hex byte)",
            "FMT_DD(Value in decimal byte)",
            "FMT_DDDD(Value in decimal word)",
            "FMT_RAW_HH(Raw data in Hex Byte)",
            "FMT_RAW_ASCII(Raw data in ASCII)"});
            this.cmbxEncode.Location = new System.Drawing.Point(145, 24);
            this.cmbxEncode.Name = "cmbxEncode";
            this.cmbxEncode.Size = new System.Drawing.Size(313, 26);
            this.cmbxEncode.TabIndex = 41;
            // 
            // grpSequence
            // 
            this.grpSequence.Controls.Add(this.cmbxSeqCmd);
            this.grpSequence.Controls.Add(this.btnInfoFormat);
            this.grpSequence.Controls.Add(this.tbxSeqParam);
            this.grpSequence.Controls.Add(this.lbxOutputSeq);
            this.grpSequence.Controls.Add(this.btnRemoveOutput);
            this.grpSequence.Controls.Add(this.btnAddOutput);
            this.grpSequence.Location = new System.Drawing.Point(474, 27);
            this.grpSequence.Name = "grpSequence";
            this.grpSequence.Size = new System.Drawing.Size(263, 248);
            this.grpSequence.TabIndex = 36;
            this.grpSequence.TabStop = false;
            this.grpSequence.Text = "Sequency";
            // 
            // cmbxSeqCmd
            // 
            this.cmbxSeqCmd.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbxSeqCmd.FormattingEnabled = true;
            this.cmbxSeqCmd.Items.AddRange(new object[] {
            "\\s",
            "\\c",
            "\\d",
            "\\x",
            "\\b"});
            this.cmbxSeqCmd.Location = new System.Drawing.Point(6, 218);
            this.cmbxSeqCmd.Name = "cmbxSeqCmd";
            this.cmbxSeqCmd.Size = new System.Drawing.Size(48, 26);
            this.cmbxSeqCmd.TabIndex = 42;
            // 
            // btnInfoFormat
            // 
            this.btnInfoFormat.BackColor = System.Drawing.SystemColors.MenuBar;
            this.btnInfoFormat.BackgroundImage = global::BasicDeviceProgramming.Properties.Resources.info_icon;
            this.btnInfoFormat.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnInfoFormat.FlatAppearance.BorderSize = 0;
            this.btnInfoFormat.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnInfoFormat.Location = new System.Drawing.Point(121, 186);
            this.btnInfoFormat.Name = "btnInfoFormat";
            this.btnInfoFormat.Size = new System.Drawing.Size(20, 20);
            this.btnInfoFormat.TabIndex = 34;
            this.btnInfoFormat.UseVisualStyleBackColor = false;
            this.btnInfoFormat.Click += new System.EventHandler(this.btnInfoFormat_Click);
            // 
            // tbxSeqParam
            // 
            this.tbxSeqParam.Location = new System.Drawing.Point(60, 218);
            this.tbxSeqParam.Name = "tbxSeqParam";
            this.tbxSeqParam.Size = new System.Drawing.Size(197, 27);
            this.tbxSeqParam.TabIndex = 38;
            // 
            // lbxOutputSeq
            // 
            this.lbxOutputSeq.FormattingEnabled = true;
            this.lbxOutputSeq.HorizontalScrollbar = true;
            this.lbxOutputSeq.ItemHeight = 18;
            this.lbxOutputSeq.Location = new System.Drawing.Point(6, 26);
            this.lbxOutputSeq.Name = "lbxOutputSeq";
            this.lbxOutputSeq.ScrollAlwaysVisible = true;
            this.lbxOutputSeq.Size = new System.Drawing.Size(251, 148);
            this.lbxOutputSeq.TabIndex = 36;
            // 
            // btnRemoveOutput
            // 
            this.btnRemoveOutput.Location = new System.Drawing.Point(172, 180);
            this.btnRemoveOutput.Name = "btnRemoveOutput";
            this.btnRemoveOutput.Size = new System.Drawing.Size(85, 32);
            this.btnRemoveOutput.TabIndex = 32;
            this.btnRemoveOutput.Text = "Delete";
            this.btnRemoveOutput.UseVisualStyleBackColor = true;
            this.btnRemoveOutput.Click += new System.EventHandler(this.btnRemoveOutput_Click);
            // 
            // btnAddOutput
            // 
            this.btnAddOutput.Location = new System.Drawing.Point(6, 180);
            this.btnAddOutput.Name = "btnAddOutput";
            this.btnAddOutput.Size = new System.Drawing.Size(85, 32);
            this.btnAddOutput.TabIndex = 30;
            this.btnAddOutput.Text = "Insert";
            this.btnAddOutput.UseVisualStyleBackColor = true;
            this.btnAddOutput.Click += new System.EventHandler(this.btnAddOutput_Click);
            // 
            // grpRawCtrl
            // 
            this.grpRawCtrl.Controls.Add(this.cbxShowSW);
            this.grpRawCtrl.Controls.Add(this.cbxRawCap);
            this.grpRawCtrl.Location = new System.Drawing.Point(6, 70);
            this.grpRawCtrl.Name = "grpRawCtrl";
            this.grpRawCtrl.Size = new System.Drawing.Size(191, 163);
            this.grpRawCtrl.TabIndex = 35;
            this.grpRawCtrl.TabStop = false;
            this.grpRawCtrl.Text = "Raw Data Control";
            // 
            // cbxShowSW
            // 
            this.cbxShowSW.AutoSize = true;
            this.cbxShowSW.Location = new System.Drawing.Point(6, 34);
            this.cbxShowSW.Name = "cbxShowSW";
            this.cbxShowSW.Size = new System.Drawing.Size(113, 24);
            this.cbxShowSW.TabIndex = 31;
            this.cbxShowSW.Text = "Show SW";
            this.cbxShowSW.UseVisualStyleBackColor = true;
            // 
            // cbxRawCap
            // 
            this.cbxRawCap.AutoSize = true;
            this.cbxRawCap.Location = new System.Drawing.Point(6, 54);
            this.cbxRawCap.Name = "cbxRawCap";
            this.cbxRawCap.Size = new System.Drawing.Size(149, 24);
            this.cbxRawCap.TabIndex = 30;
            this.cbxRawCap.Text = "Hex in capital";
            this.cbxRawCap.UseVisualStyleBackColor = true;
            // 
            // grpValueCtrl
            // 
            this.grpValueCtrl.Controls.Add(this.cbxByteReverse15693);
            this.grpValueCtrl.Controls.Add(this.cbxByteReverseN15693);
            this.grpValueCtrl.Controls.Add(this.cbxRemove0);
            this.grpValueCtrl.Controls.Add(this.cbxCap);
            this.grpValueCtrl.Controls.Add(this.cbxByteReversed);
            this.grpValueCtrl.Location = new System.Drawing.Point(203, 66);
            this.grpValueCtrl.Name = "grpValueCtrl";
            this.grpValueCtrl.Size = new System.Drawing.Size(255, 167);
            this.grpValueCtrl.TabIndex = 34;
            this.grpValueCtrl.TabStop = false;
            this.grpValueCtrl.Text = "Value Control";
            // 
            // cbxByteReverse15693
            // 
            this.cbxByteReverse15693.AutoSize = true;
            this.cbxByteReverse15693.Location = new System.Drawing.Point(5, 87);
            this.cbxByteReverse15693.Name = "cbxByteReverse15693";
            this.cbxByteReverse15693.Size = new System.Drawing.Size(193, 24);
            this.cbxByteReverse15693.TabIndex = 34;
            this.cbxByteReverse15693.Text = "Reverse ISO15693";
            this.cbxByteReverse15693.UseVisualStyleBackColor = true;
            this.cbxByteReverse15693.CheckedChanged += new System.EventHandler(this.cbxByteReverse15693_CheckedChanged);
            // 
            // cbxByteReverseN15693
            // 
            this.cbxByteReverseN15693.AutoSize = true;
            this.cbxByteReverseN15693.Location = new System.Drawing.Point(5, 68);
            this.cbxByteReverseN15693.Name = "cbxByteReverseN15693";
            this.cbxByteReverseN15693.Size = new System.Drawing.Size(248, 24);
            this.cbxByteReverseN15693.TabIndex = 32;
            this.cbxByteReverseN15693.Text = "Reverse ISO14443,Felica";
            this.cbxByteReverseN15693.UseVisualStyleBackColor = true;
            this.cbxByteReverseN15693.CheckedChanged += new System.EventHandler(this.cbxByteReverseN15693_CheckedChanged);
            // 
            // cbxRemove0
            // 
            this.cbxRemove0.AutoSize = true;
            this.cbxRemove0.Location = new System.Drawing.Point(5, 111);
            this.cbxRemove0.Name = "cbxRemove0";
            this.cbxRemove0.Size = new System.Drawing.Size(204, 24);
            this.cbxRemove0.TabIndex = 33;
            this.cbxRemove0.Text = "Remove Leading 0\'s";
            this.cbxRemove0.UseVisualStyleBackColor = true;
            // 
            // cbxCap
            // 
            this.cbxCap.AutoSize = true;
            this.cbxCap.Location = new System.Drawing.Point(5, 26);
            this.cbxCap.Name = "cbxCap";
            this.cbxCap.Size = new System.Drawing.Size(152, 24);
            this.cbxCap.TabIndex = 31;
            this.cbxCap.Text = "Hex in Capital";
            this.cbxCap.UseVisualStyleBackColor = true;
            // 
            // cbxByteReversed
            // 
            this.cbxByteReversed.AutoSize = true;
            this.cbxByteReversed.Location = new System.Drawing.Point(5, 47);
            this.cbxByteReversed.Name = "cbxByteReversed";
            this.cbxByteReversed.Size = new System.Drawing.Size(110, 24);
            this.cbxByteReversed.TabIndex = 30;
            this.cbxByteReversed.Text = "Reversed";
            this.cbxByteReversed.UseVisualStyleBackColor = true;
            this.cbxByteReversed.CheckedChanged += new System.EventHandler(this.cbxByteReversed_CheckedChanged);
            // 
            // btnSetSeq
            // 
            this.btnSetSeq.Location = new System.Drawing.Point(5, 237);
            this.btnSetSeq.Name = "btnSetSeq";
            this.btnSetSeq.Size = new System.Drawing.Size(85, 34);
            this.btnSetSeq.TabIndex = 29;
            this.btnSetSeq.Text = "Set";
            this.btnSetSeq.UseVisualStyleBackColor = true;
            this.btnSetSeq.Click += new System.EventHandler(this.btnSetSeq_Click);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(2, 30);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(136, 20);
            this.label10.TabIndex = 6;
            this.label10.Text = "Output Format";
            // 
            // grpRsp
            // 
            this.grpRsp.Controls.Add(this.btnSetRespond);
            this.grpRsp.Controls.Add(this.cbxCheck9000);
            this.grpRsp.Controls.Add(this.tbxRespond);
            this.grpRsp.Location = new System.Drawing.Point(251, 127);
            this.grpRsp.Name = "grpRsp";
            this.grpRsp.Size = new System.Drawing.Size(244, 277);
            this.grpRsp.TabIndex = 33;
            this.grpRsp.TabStop = false;
            this.grpRsp.Text = "Expected Respond";
            // 
            // btnSetRespond
            // 
            this.btnSetRespond.Location = new System.Drawing.Point(4, 237);
            this.btnSetRespond.Name = "btnSetRespond";
            this.btnSetRespond.Size = new System.Drawing.Size(85, 34);
            this.btnSetRespond.TabIndex = 30;
            this.btnSetRespond.Text = "Set";
            this.btnSetRespond.UseVisualStyleBackColor = true;
            this.btnSetRespond.Visible = false;
            this.btnSetRespond.Click += new System.EventHandler(this.btnSetRespond_Click);
            // 
            // cbxCheck9000
            // 
            this.cbxCheck9000.AutoSize = true;
            this.cbxCheck9000.Location = new System.Drawing.Point(7, 70);
            this.cbxCheck9000.Name = "cbxCheck9000";
            this.cbxCheck9000.Size = new System.Drawing.Size(133, 24);
            this.cbxCheck9000.TabIndex = 3;
            this.cbxCheck9000.Text = "Check 9000";
            this.cbxCheck9000.UseVisualStyleBackColor = true;
            // 
            // tbxRespond
            // 
            this.tbxRespond.Location = new System.Drawing.Point(7, 27);
            this.tbxRespond.Name = "tbxRespond";
            this.tbxRespond.Size = new System.Drawing.Size(232, 27);
            this.tbxRespond.TabIndex = 1;
            // 
            // grpAPDU
            // 
            this.grpAPDU.Controls.Add(this.btnSetAPDU);
            this.grpAPDU.Controls.Add(this.cbx100mSDelay);
            this.grpAPDU.Controls.Add(this.cbxStopAtError);
            this.grpAPDU.Controls.Add(this.tbxAPDU);
            this.grpAPDU.Location = new System.Drawing.Point(6, 127);
            this.grpAPDU.Name = "grpAPDU";
            this.grpAPDU.Size = new System.Drawing.Size(243, 277);
            this.grpAPDU.TabIndex = 32;
            this.grpAPDU.TabStop = false;
            this.grpAPDU.Text = "APDU";
            // 
            // btnSetAPDU
            // 
            this.btnSetAPDU.Location = new System.Drawing.Point(7, 240);
            this.btnSetAPDU.Name = "btnSetAPDU";
            this.btnSetAPDU.Size = new System.Drawing.Size(85, 34);
            this.btnSetAPDU.TabIndex = 31;
            this.btnSetAPDU.Text = "Set";
            this.btnSetAPDU.UseVisualStyleBackColor = true;
            this.btnSetAPDU.Visible = false;
            this.btnSetAPDU.Click += new System.EventHandler(this.btnSetAPDU_Click);
            // 
            // cbx100mSDelay
            // 
            this.cbx100mSDelay.AutoSize = true;
            this.cbx100mSDelay.Location = new System.Drawing.Point(7, 92);
            this.cbx100mSDelay.Name = "cbx100mSDelay";
            this.cbx100mSDelay.Size = new System.Drawing.Size(147, 24);
            this.cbx100mSDelay.TabIndex = 3;
            this.cbx100mSDelay.Text = "100mS Delay";
            this.cbx100mSDelay.UseVisualStyleBackColor = true;
            // 
            // cbxStopAtError
            // 
            this.cbxStopAtError.AutoSize = true;
            this.cbxStopAtError.Location = new System.Drawing.Point(7, 70);
            this.cbxStopAtError.Name = "cbxStopAtError";
            this.cbxStopAtError.Size = new System.Drawing.Size(144, 24);
            this.cbxStopAtError.TabIndex = 2;
            this.cbxStopAtError.Text = "Stop At Error";
            this.cbxStopAtError.UseVisualStyleBackColor = true;
            // 
            // tbxAPDU
            // 
            this.tbxAPDU.Location = new System.Drawing.Point(7, 27);
            this.tbxAPDU.Name = "tbxAPDU";
            this.tbxAPDU.Size = new System.Drawing.Size(232, 27);
            this.tbxAPDU.TabIndex = 0;
            // 
            // btnRemoveAPDU
            // 
            this.btnRemoveAPDU.Location = new System.Drawing.Point(378, 89);
            this.btnRemoveAPDU.Name = "btnRemoveAPDU";
            this.btnRemoveAPDU.Size = new System.Drawing.Size(85, 32);
            this.btnRemoveAPDU.TabIndex = 31;
            this.btnRemoveAPDU.Text = "Delete";
            this.btnRemoveAPDU.UseVisualStyleBackColor = true;
            this.btnRemoveAPDU.Click += new System.EventHandler(this.btnRemoveAPDU_Click);
            // 
            // btnNextAPDU
            // 
            this.btnNextAPDU.Location = new System.Drawing.Point(97, 89);
            this.btnNextAPDU.Name = "btnNextAPDU";
            this.btnNextAPDU.Size = new System.Drawing.Size(85, 32);
            this.btnNextAPDU.TabIndex = 30;
            this.btnNextAPDU.Text = ">";
            this.btnNextAPDU.UseVisualStyleBackColor = true;
            this.btnNextAPDU.Click += new System.EventHandler(this.btnNextAPDU_Click);
            // 
            // btnPrevAPDU
            // 
            this.btnPrevAPDU.Location = new System.Drawing.Point(6, 89);
            this.btnPrevAPDU.Name = "btnPrevAPDU";
            this.btnPrevAPDU.Size = new System.Drawing.Size(85, 32);
            this.btnPrevAPDU.TabIndex = 29;
            this.btnPrevAPDU.Text = "<";
            this.btnPrevAPDU.UseVisualStyleBackColor = true;
            this.btnPrevAPDU.Click += new System.EventHandler(this.btnPrevAPDU_Click);
            // 
            // btnAddAPDU
            // 
            this.btnAddAPDU.Location = new System.Drawing.Point(251, 89);
            this.btnAddAPDU.Name = "btnAddAPDU";
            this.btnAddAPDU.Size = new System.Drawing.Size(85, 32);
            this.btnAddAPDU.TabIndex = 28;
            this.btnAddAPDU.Text = "Insert";
            this.btnAddAPDU.UseVisualStyleBackColor = true;
            this.btnAddAPDU.Click += new System.EventHandler(this.btnAddAPDU_Click);
            // 
            // BtnSaveScript
            // 
            this.BtnSaveScript.Location = new System.Drawing.Point(1156, 89);
            this.BtnSaveScript.Name = "BtnSaveScript";
            this.BtnSaveScript.Size = new System.Drawing.Size(85, 32);
            this.BtnSaveScript.TabIndex = 26;
            this.BtnSaveScript.Text = "Save";
            this.BtnSaveScript.UseVisualStyleBackColor = true;
            this.BtnSaveScript.Click += new System.EventHandler(this.BtnSaveScript_Click);
            // 
            // BtnLoadScript
            // 
            this.BtnLoadScript.Location = new System.Drawing.Point(1051, 89);
            this.BtnLoadScript.Name = "BtnLoadScript";
            this.BtnLoadScript.Size = new System.Drawing.Size(85, 32);
            this.BtnLoadScript.TabIndex = 25;
            this.BtnLoadScript.Text = "Load";
            this.BtnLoadScript.UseVisualStyleBackColor = true;
            this.BtnLoadScript.Click += new System.EventHandler(this.BtnLoadScript_Click);
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(1276, 626);
            this.Controls.Add(this.Tbc1);
            this.Controls.Add(this.grpReaderConfig);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.BtnSend);
            this.Controls.Add(this.richTextBox1);
            this.Controls.Add(this.LabelLogs);
            this.Controls.Add(this.ButtonReset);
            this.Controls.Add(this.ButtonClear);
            this.Controls.Add(this.ButtonQuit);
            this.Controls.Add(this.RichTextBoxLogs);
            this.Controls.Add(this.GroupBoxFirmware);
            this.Controls.Add(this.ButtonConnect);
            this.Controls.Add(this.ButtonRefresh);
            this.Controls.Add(this.cmbxReader);
            this.Controls.Add(this.LabelSelectReader);
            this.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.Name = "FormMain";
            this.Text = "ACR15XX Series Keyboard Configuration Tool V207";
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.GroupBoxFirmware.ResumeLayout(false);
            this.grpReaderConfig.ResumeLayout(false);
            this.grpReaderConfig.PerformLayout();
            this.Tbc1.ResumeLayout(false);
            this.tabUID.ResumeLayout(false);
            this.tabUID.PerformLayout();
            this.grpKeyboardOutput.ResumeLayout(false);
            this.grpKeyboardOutput.PerformLayout();
            this.tabScript.ResumeLayout(false);
            this.tabScript.PerformLayout();
            this.grpOutput.ResumeLayout(false);
            this.grpOutput.PerformLayout();
            this.grpSequence.ResumeLayout(false);
            this.grpSequence.PerformLayout();
            this.grpRawCtrl.ResumeLayout(false);
            this.grpRawCtrl.PerformLayout();
            this.grpValueCtrl.ResumeLayout(false);
            this.grpValueCtrl.PerformLayout();
            this.grpRsp.ResumeLayout(false);
            this.grpRsp.PerformLayout();
            this.grpAPDU.ResumeLayout(false);
            this.grpAPDU.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label LabelSelectReader;
        private System.Windows.Forms.ComboBox cmbxReader;
        private System.Windows.Forms.Button ButtonRefresh;
        private System.Windows.Forms.Button ButtonConnect;
        private System.Windows.Forms.GroupBox GroupBoxFirmware;
        private System.Windows.Forms.Label LabelFirmware;
        private System.Windows.Forms.RichTextBox RichTextBoxLogs;
        private System.Windows.Forms.Button ButtonQuit;
        private System.Windows.Forms.Button ButtonGetFirmware;
        private System.Windows.Forms.Button ButtonClear;
        private System.Windows.Forms.Button ButtonReset;
        private System.Windows.Forms.Label LabelLogs;
        private System.Windows.Forms.Button BtnSend;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox cbxBuzzerOn;
        private System.Windows.Forms.GroupBox grpReaderConfig;
        private System.Windows.Forms.Label lblHostInterface;
        private System.Windows.Forms.ComboBox cmbxHostInterface;
        private System.Windows.Forms.CheckBox cbxBuzzerOnRemove;
        private System.Windows.Forms.RichTextBox richTextBox1;
        private System.Windows.Forms.TabControl Tbc1;
        private System.Windows.Forms.TabPage tabUID;
        private System.Windows.Forms.GroupBox grpKeyboardOutput;
        private System.Windows.Forms.TextBox tbxCusBetween;
        private System.Windows.Forms.TextBox tbxCusStart;
        private System.Windows.Forms.TextBox tbxCusEnd;
        private System.Windows.Forms.CheckBox cbxRemoveLeading0s;
        private System.Windows.Forms.ComboBox cmbxCharEnd;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox cmbxCharBetween;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cmbxCharStart;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmbxKBLayout;
        private System.Windows.Forms.CheckBox cbx4UIDOnly;
        private System.Windows.Forms.CheckBox cbxCapLock;
        private System.Windows.Forms.CheckBox cbxReversed;
        private System.Windows.Forms.ComboBox cmbxFormat;
        private System.Windows.Forms.TabPage tabScript;
        private System.Windows.Forms.Button BtnSaveScript;
        private System.Windows.Forms.Button BtnLoadScript;
        private System.Windows.Forms.Button btnAddAPDU;
        private System.Windows.Forms.Button btnPrevAPDU;
        private System.Windows.Forms.Button btnNextAPDU;
        private System.Windows.Forms.Button btnRemoveAPDU;
        private System.Windows.Forms.GroupBox grpRsp;
        private System.Windows.Forms.GroupBox grpAPDU;
        private System.Windows.Forms.GroupBox grpOutput;
        private System.Windows.Forms.TextBox tbxAPDU;
        private System.Windows.Forms.TextBox tbxRespond;
        private System.Windows.Forms.CheckBox cbxStopAtError;
        private System.Windows.Forms.CheckBox cbxCheck9000;
        private System.Windows.Forms.CheckBox cbx100mSDelay;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.CheckBox cbxRemove0;
        private System.Windows.Forms.CheckBox cbxCap;
        private System.Windows.Forms.CheckBox cbxByteReversed;
        private System.Windows.Forms.GroupBox grpRawCtrl;
        private System.Windows.Forms.CheckBox cbxShowSW;
        private System.Windows.Forms.CheckBox cbxRawCap;
        private System.Windows.Forms.GroupBox grpValueCtrl;
        private System.Windows.Forms.GroupBox grpSequence;
        private System.Windows.Forms.Button btnSetSeq;
        private System.Windows.Forms.Button btnRemoveOutput;
        private System.Windows.Forms.Button btnAddOutput;
        private System.Windows.Forms.Button btnSetRespond;
        private System.Windows.Forms.Button btnSetAPDU;
        private System.Windows.Forms.ListBox lbxOutputSeq;
        private System.Windows.Forms.TextBox tbxSeqParam;
        private System.Windows.Forms.ListBox lbxCommands;
        private System.Windows.Forms.Label lblCommandIndex;
        private System.Windows.Forms.Button btnInfoFormat;
        private System.Windows.Forms.ComboBox cmbxEncode;
        private System.Windows.Forms.ComboBox cmbxSeqCmd;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.RichTextBox rtbxKeyInfo;
        private System.Windows.Forms.CheckBox cbxReversed15693;
        private System.Windows.Forms.CheckBox cbxReversedN15693;
        private System.Windows.Forms.CheckBox cbxByteReverse15693;
        private System.Windows.Forms.CheckBox cbxByteReverseN15693;
        private System.Windows.Forms.ComboBox cmbxEject;
        private System.Windows.Forms.Label lblShowOnScreenKeyboard;
    }
}
