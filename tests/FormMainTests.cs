/*
 * Each test sets the reader names and firmware string in the environment, starts a FormMain, and
 * drives it by reading private fields and methods through reflection. It then checks the log text,
 * the state of the controls, and the bytes the reader kept. A timer answers the modal dialogs a
 * click opens, and their texts come back so a test can assert which messages appeared. The
 * environment, the current directory and StandInReader's per-name registry are shared by the whole
 * process. For that reason parallel runs are off, Dispose clears the variables, and tests that
 * write settings use their own reader names.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Ralnono.Readers.Pcsc;
using UsbNfcBasicDeviceProgramming;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace UsbNfcBasicDeviceProgramming.Tests
{
    /// <summary>
    /// Drives FormMain as Program starts it, with the stubs/ library and its stand-in reader.
    /// </summary>
    public class FormMainTests : IDisposable
    {
        /// <summary>
        /// Matches StandInReader's default list, which applies whenever STANDIN_READERS is unset.
        /// </summary>
        const string DEFAULT_READER = "ACS ACR1552 1S CL Reader PICC 0";
        FormMain form;
        /// <summary>
        /// Dialogs answered while the form was first shown, so messages raised by its load code
        /// land here.
        /// </summary>
        List<string> startDialogs;

        /// <summary>
        /// xUnit calls this after every test, and setting a variable to null removes it, so the
        /// next test starts from the defaults.
        /// </summary>
        public void Dispose()
        {
            form?.Dispose();
            Environment.SetEnvironmentVariable("STANDIN_READERS", null);
            Environment.SetEnvironmentVariable("STANDIN_FIRMWARE", null);
        }

        /// <summary>
        /// The variables must be set before Show, because the form lists the readers as it loads; a
        /// null argument removes the variable. Show runs inside Answer so a load-time message box
        /// cannot block the test.
        /// </summary>
        void Start(string readers = null, string firmware = null)
        {
            Environment.SetEnvironmentVariable("STANDIN_READERS", readers);
            Environment.SetEnvironmentVariable("STANDIN_FIRMWARE", firmware);
            form = new FormMain();
            startDialogs = Answer(() => form.Show());
        }

        /// <summary>
        /// Walks up the base types because GetField with NonPublic does not return private fields
        /// declared in a base class. It throws MissingFieldException when no type in the chain has
        /// the name.
        /// </summary>
        static object Field(object obj, string name)
        {
            for (Type type = obj.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (field != null) return field.GetValue(obj);
            }
            throw new MissingFieldException(name);
        }

        T Get<T>(string name) { return (T)Field(form, name); }

        /// <summary>
        /// Finds only non-public instance methods; an exception thrown by the method arrives
        /// wrapped in TargetInvocationException.
        /// </summary>
        object Call(string method, params object[] args)
        {
            return typeof(FormMain).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, args);
        }

        /// <summary>
        /// Sent commands appear in this log after "&lt;&lt;" and replies after "&gt;&gt;".
        /// </summary>
        string Log { get { return Get<RichTextBox>("RichTextBoxLogs").Text; } }

        /// <summary>
        /// PerformClick runs the handler synchronously, so the returned list holds every dialog
        /// that handler opened.
        /// </summary>
        List<string> Click(string button, string fileName = null)
        {
            return Answer(() => Get<Button>(button).PerformClick(), fileName);
        }

        /// <summary>
        /// Runs action while a timer answers each modal dialog that it opens: a message box is
        /// confirmed and its text kept, a file dialog gets fileName and is confirmed, and any other
        /// form is closed and its type name kept.
        /// </summary>
        static List<string> Answer(Action action, string fileName = null)
        {
            var seen = new List<string>();
            // HashSet.Add is false for a form already handled, so a dialog that is still closing
            // on the next tick is not answered twice.
            var handled = new HashSet<Form>();
            // A Windows Forms timer ticks on the UI thread, and it keeps ticking while ShowDialog
            // blocks because the modal dialog runs its own message loop.
            var timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                // ToList takes a copy, since answering a dialog changes OpenForms during the loop.
                foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal && handled.Add(f)).ToList())
                {
                    // This is the private form class that shows message boxes in this Windows
                    // Forms implementation; its text and buttons are read from its fields.
                    if (dialog.GetType().Name == "MessageBoxForm")
                    {
                        seen.Add((string)Field(dialog, "msgbox_text"));
                        // Yes/No boxes are answered Yes, so confirmations such as deleting an APDU
                        // go ahead.
                        bool confirm = (MessageBoxButtons)Field(dialog, "msgbox_buttons") == MessageBoxButtons.YesNo;
                        dialog.DialogResult = confirm ? DialogResult.Yes : DialogResult.OK;
                    }
                    else if (dialog.GetType().Name == "DialogForm")
                    {
                        // The file dialog's form refers back to its FileDialog through owner; the
                        // path is typed into the file name box and confirmed, and nothing is added
                        // to the list.
                        object fileDialog = Field(dialog, "owner");
                        ((ComboBox)Field(fileDialog, "fileNameComboBox")).Text = fileName;
                        ((Button)Field(fileDialog, "openSaveButton")).PerformClick();
                    }
                    else
                    {
                        // For example, KeycodeDialog is recorded by its type name here.
                        seen.Add(dialog.GetType().Name);
                        dialog.Close();
                    }
                }
            };
            timer.Start();
            // The timer is disposed even when the action throws, so it cannot answer dialogs of a
            // later click.
            try { action(); } finally { timer.Dispose(); }
            return seen;
        }

        void Connect()
        {
            // An empty list means the connection succeeded without any error box.
            Assert.Empty(Click("ButtonConnect"));
        }

        void Select(string comboBox, int index)
        {
            // Setting SelectedIndex raises SelectedIndexChanged just as a user's choice would.
            Get<ComboBox>(comboBox).SelectedIndex = index;
        }

        void Check(string checkBox, bool check)
        {
            // Setting Checked raises CheckedChanged, where the form enables or disables the
            // related boxes.
            Get<CheckBox>(checkBox).Checked = check;
        }

        /// <summary>
        /// The script being edited on the second tab; its commands are in script.
        /// </summary>
        FormMain.RootObject Script { get { return Get<FormMain.RootObject>("rootObject"); } }

        [Fact]
        public void StartListsTheReaderAndShowsTheKeyCodeHints()
        {
            Start();
            Assert.Empty(startDialogs);
            Assert.Equal(new object[] { DEFAULT_READER }, Get<ComboBox>("cmbxReader").Items.Cast<object>());
            Assert.Contains("Program Ready", Log);
            Assert.Contains("Initialize Success", Log);
            // The key info box holds both the hint resource and rows of the key-code table.
            Assert.Contains("8 hex digits", Get<RichTextBox>("rtbxKeyInfo").Text);
            Assert.Contains("2C       Spacebar", Get<RichTextBox>("rtbxKeyInfo").Text);
            Assert.True(Get<Button>("ButtonConnect").Enabled);
        }

        [Fact]
        public void RefreshListsOnlySupportedPiccReaders()
        {
            Start();
            // The list changes after Start, so the click must read the reader names again.
            Environment.SetEnvironmentVariable("STANDIN_READERS", "ACS ACR122U PICC Interface 0;ACS ACR1552 1S CL Reader SAM 0;Second Reader PICC 1");
            Assert.Empty(Click("ButtonRefresh"));
            // The first name holds PICC yet is dropped, and the second is a SAM slot, so PICC in a
            // name is needed but is not enough.
            Assert.Equal(new object[] { "Second Reader PICC 1" }, Get<ComboBox>("cmbxReader").Items.Cast<object>());
            Assert.True(Get<Button>("ButtonConnect").Enabled);
        }

        [Fact]
        public void ConnectShowsFirmwareAndTheReaderSettings()
        {
            Start();
            Connect();
            Assert.Equal("ACR1552 ZW 4.01.05", Get<Label>("LabelFirmware").Text);
            Assert.Contains("Connected to " + DEFAULT_READER, Log);
            Assert.Contains("<< E0 00 00 18 00", Log);
            // 0x12 is 18, the length of "ACR1552 ZW 4.01.05", and 41 43 52 are its first three
            // characters.
            Assert.Contains(">> E1 00 00 00 12 41 43 52", Log);
            Assert.Equal(0, Get<ComboBox>("cmbxFormat").SelectedIndex);
            Assert.False(Get<CheckBox>("cbx4UIDOnly").Checked);
            // The default characters reply lists between, end and start, so its third byte FF sets
            // the start box.
            Assert.Equal("No Character(Default)", Get<ComboBox>("cmbxCharStart").Text);
            Assert.Equal("Spacebar(Default)", Get<ComboBox>("cmbxCharBetween").Text);
            Assert.True(Get<CheckBox>("cbxBuzzerOn").Checked);
            Assert.Equal(0, Get<ComboBox>("cmbxHostInterface").SelectedIndex);
            Assert.True(Get<RichTextBox>("rtbxKeyInfo").Visible);
            Assert.Equal(2, Get<TabControl>("Tbc1").TabCount);
            Assert.False(Get<Button>("ButtonConnect").Enabled);
            Assert.True(Get<Button>("BtnSend").Enabled);
        }

        [Fact]
        public void GetFirmwareReadsTheFirmwareAgain()
        {
            Start();
            Connect();
            // Clearing the label first proves that the click reads the firmware again.
            Get<Label>("LabelFirmware").Text = "";
            Assert.Empty(Click("ButtonGetFirmware"));
            Assert.Equal("ACR1552 ZW 4.01.05", Get<Label>("LabelFirmware").Text);
            Assert.Contains("Get Firmware Version", Log);
            // With no reader object, the handler shows its not-connected message instead of
            // sending.
            typeof(FormMain).GetField("_nfcReader", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, null);
            Assert.Equal(new[] { "Please connect ACR1281U reader" }, Click("ButtonGetFirmware"));
        }

        [Fact]
        public void ApplyWritesTheUidSettingsThatTheNextConnectReadsBack()
        {
            // A reader name of its own gets fresh defaults from StandInReader, and the same object
            // is kept for the reconnect below.
            Start("Apply Reader PICC 0", "ACR1555 1.02.00");
            Connect();
            Select("cmbxFormat", 3);
            Check("cbxCapLock", true);
            Check("cbx4UIDOnly", true);
            Check("cbxRemoveLeading0s", true);
            Check("cbxReversed", true);
            Select("cmbxKBLayout", 2);
            Select("cmbxCharStart", 9);
            Get<TextBox>("tbxCusStart").Text = "2C280000";
            Select("cmbxCharBetween", 2);
            Select("cmbxCharEnd", 4);
            Select("cmbxHostInterface", 1);
            Check("cbxBuzzerOn", false);
            Check("cbxBuzzerOnRemove", true);
            Select("cmbxEject", 1);
            Assert.Empty(Click("BtnSend"));
            // Code 62 with length 0F = 15 data bytes. These are three selectors (between 2B, end
            // 28, start FE for Customized), then four custom bytes each for between, end and
            // start, so "2C280000" comes last.
            Assert.Contains("<< E0 00 00 62 0F 2B 28 FE 00 00 00 00 00 00 00 00 2C 28 00 00", Log);

            // Refresh and Connect read every setting back from the reader object kept under this
            // name.
            Assert.Empty(Click("ButtonRefresh"));
            Connect();
            Assert.Equal(3, Get<ComboBox>("cmbxFormat").SelectedIndex);
            Assert.True(Get<CheckBox>("cbxCapLock").Checked);
            Assert.True(Get<CheckBox>("cbx4UIDOnly").Checked);
            Assert.True(Get<CheckBox>("cbxRemoveLeading0s").Checked);
            Assert.True(Get<CheckBox>("cbxReversed").Checked);
            Assert.Equal(2, Get<ComboBox>("cmbxKBLayout").SelectedIndex);
            Assert.Equal("Customized", Get<ComboBox>("cmbxCharStart").Text);
            Assert.Equal("2C280000", Get<TextBox>("tbxCusStart").Text);
            Assert.Equal("TAB", Get<ComboBox>("cmbxCharBetween").Text);
            Assert.Equal("Enter", Get<ComboBox>("cmbxCharEnd").Text);
            Assert.Equal("CCID Reader", Get<ComboBox>("cmbxHostInterface").Text);
            Assert.False(Get<CheckBox>("cbxBuzzerOn").Checked);
            Assert.True(Get<CheckBox>("cbxBuzzerOnRemove").Checked);
            Assert.Equal(1, Get<ComboBox>("cmbxEject").SelectedIndex);
        }

        [Fact]
        public void ReverseOptionsExcludeEachOther()
        {
            Start();
            Connect();
            Check("cbxReversedN15693", true);
            Assert.False(Get<CheckBox>("cbxReversed").Enabled);
            Check("cbxReversedN15693", false);
            Assert.True(Get<CheckBox>("cbxReversed").Enabled);
            Check("cbxReversed15693", true);
            // Checking cbxReversed clears cbxReversed15693 and disables it.
            Check("cbxReversed", true);
            Assert.False(Get<CheckBox>("cbxReversed15693").Checked);
            Assert.False(Get<CheckBox>("cbxReversed15693").Enabled);

            Check("cbxByteReverse15693", true);
            Assert.False(Get<CheckBox>("cbxByteReversed").Enabled);
            Check("cbxByteReverse15693", false);
            Check("cbxByteReversed", true);
            Assert.False(Get<CheckBox>("cbxByteReverseN15693").Enabled);
        }

        [Fact]
        public void ScriptEditorAddsMovesSetsAndRemovesCommands()
        {
            Start();
            Connect();
            Get<TabControl>("Tbc1").SelectedIndex = 1;
            Label index = Get<Label>("lblCommandIndex");
            Assert.Equal("APDU# 1 of 1", index.Text);
            Click("btnAddAPDU");
            Assert.Equal("APDU# 2 of 2", index.Text);
            Click("btnPrevAPDU");
            Assert.Equal("APDU# 1 of 2", index.Text);
            Click("btnNextAPDU");
            Assert.Equal("APDU# 2 of 2", index.Text);

            // Lowercase spaced input is stored in upper case.
            Get<TextBox>("tbxAPDU").Text = "ff b0 00 04 04";
            Check("cbxStopAtError", true);
            Get<TextBox>("tbxRespond").Text = "90 00";
            Check("cbxCheck9000", true);
            Select("cmbxEncode", 1);
            Select("cmbxSeqCmd", 1);
            Get<TextBox>("tbxSeqParam").Text = "ABC";
            Click("btnAddOutput");
            Select("cmbxSeqCmd", 2);
            Click("btnAddOutput");
            Assert.Empty(Click("btnSetSeq"));
            FormMain.CommandObject command = Script.script[1];
            Assert.Equal("FF B0 00 04 04", command.cmd.apdu);
            Assert.Equal("<APDU_STOP_AT_ERROR>", command.cmd.ctrl);
            Assert.Equal("90 00", command.rsp.exp);
            Assert.Equal("<RSP_CHECK_9000><RSP_CHECK_DATA>", command.rsp.ctrl);
            // The \c entry carries its parameter with a two-digit length in front: 03 for "ABC".
            Assert.Equal("\\f<FMT_HH>\\c<03ABC>\\d<>", command.format.seq);
            Assert.Equal("<FMT_VALUE>", command.format.ctrl);

            // The confirmation is answered Yes by Answer, so the command is deleted.
            Assert.Equal(new[] { "Delete APDU #2?" }, Click("btnRemoveAPDU"));
            Assert.Single(Script.script);
            Assert.Equal("APDU# 1 of 1", index.Text);
        }

        [Fact]
        public void ApplySendsTheCompiledScriptAndTheUidTabDisablesIt()
        {
            Start("Script Reader PICC 0");
            Connect();
            Get<TabControl>("Tbc1").SelectedIndex = 1;
            Assert.Empty(Click("BtnSend"));
            StandInReader reader = StandInReader.open("Script Reader PICC 0");
            // The reader keeps every script byte from the length field on. 0x1B = 27 bytes follow
            // 001B, 0x18 = 24 bytes follow 0018, 0005 counts the five-byte APDU FFCA000000, and
            // 000A counts the ten bytes at the end.
            Assert.Equal(FormMain.ToByteArray("001B 01 0018 01 0005 0000 000A 60 01 FFCA000000 015C66005C645C780028"), reader.script);

            Get<TabControl>("Tbc1").SelectedIndex = 0;
            Assert.Empty(Click("BtnSend"));
            // Applying from the UID tab sends one data byte 00, the same command ToByteArray
            // builds in HexInputChecks.
            Assert.Equal(new byte[] { 0x01, 0x00 }, reader.script);

            // A language entry's one-digit parameter is sent as one byte.
            Get<TabControl>("Tbc1").SelectedIndex = 1;
            Script.script[0].format.seq = "\\l<3>\\d<>";
            Assert.Empty(Click("BtnSend"));
            // The totals shrink with the sequence: 0x17 = 23, 0x14 = 20, and 0006 counts the six
            // bytes at the end.
            Assert.Equal(FormMain.ToByteArray("0017 01 0014 01 0005 0000 0006 60 01 FFCA000000 015C6C035C64"), reader.script);
        }

        [Fact]
        public void SavedScriptLoadsIntoANewWindow()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".dat");
            try
            {
                Start();
                Connect();
                Get<TabControl>("Tbc1").SelectedIndex = 1;
                Click("btnAddAPDU");
                Assert.Empty(Click("BtnSaveScript", path));
                // The file is encrypted, so it is read through ReadAndDecrypt; FF CA 00 00 00 is
                // the APDU that a new command starts with.
                Assert.Contains("\"apdu\": \"FF CA 00 00 00\"", FormMain.ReadAndDecrypt(path));

                form.Dispose();
                Start();
                Connect();
                Get<TabControl>("Tbc1").SelectedIndex = 1;
                Assert.Empty(Click("BtnLoadScript", path));
                // The default command plus the added one; loading goes back to the first.
                Assert.Equal(2, Script.script.Length);
                Assert.Equal("APDU# 1 of 2", Get<Label>("lblCommandIndex").Text);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void KeyCodeDialogOpens()
        {
            Start();
            Connect();
            Get<TabControl>("Tbc1").SelectedIndex = 1;
            // The Info button opens KeycodeDialog modally; Answer records its name and closes it.
            Assert.Equal(new[] { "KeycodeDialog" }, Click("btnInfoFormat"));
        }

        [Fact]
        public void ClearResetAndQuit()
        {
            Start();
            Connect();
            Click("ButtonClear");
            Assert.Equal("", Log);
            // Reset runs the start-up steps again, which clears the firmware and hides the script
            // tab.
            Assert.Empty(Click("ButtonReset"));
            Assert.Contains("Program Ready", Log);
            Assert.Contains("Initialize Success", Log);
            Assert.Equal("", Get<Label>("LabelFirmware").Text);
            Assert.Equal(1, Get<TabControl>("Tbc1").TabCount);
            Assert.True(Get<Button>("ButtonConnect").Enabled);
            Click("ButtonQuit");
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void HexInputChecks()
        {
            Start();
            // Hex digits in whole bytes are accepted and spaces are ignored. An odd digit count, a
            // non-hex digit or blank input gives -1.
            Assert.Equal(1, Call("checkAPDUInput", "ff ca 00"));
            Assert.Equal(-1, Call("checkAPDUInput", "FFC"));
            Assert.Equal(-1, Call("checkAPDUInput", "FFCG"));
            Assert.Equal(-1, Call("checkAPDUInput", " "));
            // An empty expected response is allowed, and XX is a wildcard byte, but lowercase xx
            // and odd digit counts are refused.
            Assert.Equal(1, Call("checkRspInput", ""));
            Assert.Equal(1, Call("checkRspInput", "90 XX"));
            Assert.Equal(-1, Call("checkRspInput", "90xx"));
            Assert.Equal(-1, Call("checkRspInput", "900"));
            // Text from '#' on is ignored.
            Assert.Equal(new byte[] { 0xE0, 0x00, 0x00, 0xE6, 0x01, 0x00 }, FormMain.ToByteArray("E0 00 00 E6 01 00 # disable script"));
        }

        [Fact]
        public void FirmwareListsDecideCompatibilityAndFeatures()
        {
            Start();
            // 1.04.05 gives 1*10000 + 4*100 + 5 = 10405. A version joined to a letter, as in
            // K1.04.05, comes back negative, and a name without a version gives 99999999.
            Assert.Equal(10405, Call("strFwToInt", "ACR1552 M1 1.04.05"));
            Assert.Equal(-10405, Call("strFwToInt", "ACR1552 K1.04.05"));
            Assert.Equal(99999999, Call("strFwToInt", "ACR1552"));

            Environment.SetEnvironmentVariable("STANDIN_FIRMWARE", "ACR1552 K1.04.05");
            Connect();
            Assert.Equal(2, Get<TabControl>("Tbc1").TabCount);

            Environment.SetEnvironmentVariable("STANDIN_FIRMWARE", "ACR1552 M1 1.03.00");
            Click("ButtonRefresh");
            Connect();
            // On this firmware the script tab and key info are hidden, and the start list lacks
            // the Customized entry found at index 9 elsewhere.
            Assert.Equal(1, Get<TabControl>("Tbc1").TabCount);
            Assert.False(Get<RichTextBox>("rtbxKeyInfo").Visible);
            Assert.Equal(9, Get<ComboBox>("cmbxCharStart").Items.Count);

            Environment.SetEnvironmentVariable("STANDIN_FIRMWARE", "ACR1552 M1 1.01.00");
            Click("ButtonRefresh");
            // Firmware 1.01.00 is refused, and the settings tabs stay disabled.
            Assert.Equal(new[] { "Reader is not compatible..." }, Click("ButtonConnect"));
            Assert.False(Get<TabControl>("Tbc1").Enabled);
        }

        [Fact]
        public void MissingInitFileIsReported()
        {
            string dir = Directory.GetCurrentDirectory();
            // The init file is looked up from the current directory, so starting from the temp
            // directory makes the load report it missing.
            Directory.SetCurrentDirectory(Path.GetTempPath());
            try
            {
                Start();
                Assert.Equal(new[] { "Read Init File Fail" }, startDialogs);
            }
            finally
            {
                Directory.SetCurrentDirectory(dir);
            }
        }

        [Fact]
        public void BadInputIsRefusedBeforeAnythingIsSent()
        {
            Start();
            Connect();
            Select("cmbxCharStart", 9);
            Get<TextBox>("tbxCusStart").Text = "2C28";
            // Clearing the log first lets the check below prove that nothing was sent.
            Click("ButtonClear");
            Assert.Equal(new[] { "Character Start customized key code value input error!" }, Click("BtnSend"));
            Assert.DoesNotContain("<< ", Log);

            Get<TabControl>("Tbc1").SelectedIndex = 1;
            Get<TextBox>("tbxAPDU").Text = "FFC";
            Assert.Equal(new[] { "APDU input error!" }, Click("btnSetSeq"));
            // The refused APDU leaves the stored command unchanged.
            Assert.Equal("FF CA 00 00 00", Script.script[0].cmd.apdu);
        }

        [Fact]
        public void EscapeCommandEscapesWildcardsAndRefusesOverCapacity()
        {
            Start();
            Script.script[0].rsp.exp = "90XXAA";
            // In the expected response 90XXAA, the wildcard XX becomes AA FF and the literal AA is
            // doubled to AA AA, giving five bytes, hence 0005.
            Assert.Contains("00050005000A6001FFCA00000090AAFFAAAA", (string)Call("Convert2EscapeCommand"));
            Script.script[0].cmd.apdu = new string('0', 1000);
            string result = null;
            // A 500-byte APDU exceeds capacity; the method shows the message and returns an empty
            // string.
            Assert.Equal(new[] { "Script length over capacity" }, Answer(() => result = (string)Call("Convert2EscapeCommand")));
            Assert.Equal("", result);
        }
    }
}
