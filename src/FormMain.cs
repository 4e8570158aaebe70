/*
 * Drives a single window that configures a reader over PC/SC. resetApplication loads the firmware
 * allow and deny lists from InitFile.ini, and initialUI lists readers whose names contain "PICC".
 * ButtonConnect_Click reads the firmware string, lets checkSetCompatibility decide from those
 * lists which controls to show, then loads the reader's stored settings into them. BtnSend_Click
 * writes the UID-tab settings back, or on the Script tab compiles rootObject through
 * Convert2EscapeCommand into one escape command; the script editor edits rootObject.script at the
 * current_command cursor and redraws through UpdateCurrentCommand. FWVersionStr, set at connect, is
 * read again by Apply and by the reverse-option checkbox handlers, so those depend on a prior
 * connect, and scripts are stored as AES-encrypted JSON with a fixed key and IV.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Ralnono;
using Ralnono.Readers.Pcsc;
using BasicDeviceProgramming;
using System.Runtime.CompilerServices;
using System.Linq;
using System.Resources;
using System.Text;
using System.Security.Cryptography;
using System.Xml.Linq;

namespace UsbNfcBasicDeviceProgramming
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// Key and IV are the UTF-8 bytes of fixed strings and are shared by BtnSaveScript_Click
        /// and ReadAndDecrypt, so a saved .dat file reads back only while both strings stay as they
        /// are. Aes accepts only 16, 24 or 32 key bytes and a 16-byte IV, so any edit must keep
        /// each string's UTF-8 byte count at a valid size.
        /// </summary>
        private static readonly byte[] Key = Encoding.UTF8.GetBytes("REPLACE_WITH_32_BYTE_AES_KEY_000"); // 256 bits
        private static readonly byte[] IV = Encoding.UTF8.GetBytes("REPLACE_IV_16B00"); // 128 bits
        /// <summary>
        /// Created anew by every initialUI call; all device reads and writes go through it, and its
        /// send and receive events feed the APDU log.
        /// </summary>
        Acr1251U_1252U _nfcReader = null;
        const uint DEFAULT_FWVERSION = 0x10;
        /// <summary>
        /// Settings as last read from or written to the reader; ButtonConnect_Click fills them from
        /// readback replies and BtnSend_Click recomputes most of them from the controls before
        /// sending.
        /// </summary>
        uint C2_OutputOrder, C2_KeyboardLayout, C2_CharStart, C2_CharBetween, C2_CharEnd, C2_Host_Mode, EjectSetting;


        /// <summary>
        /// Tag names stored in a script's ctrl strings as "&lt;NAME&gt;" and looked up in
        /// CTRL_MAPPING when compiling. Tests use string.Contains, so a new tag must not be a
        /// substring of an existing one.
        /// </summary>
        const string STR_APDU_SLOT_PICC = "APDU_SLOT_PICC";
        const string STR_APDU_SLOT_ICC = "APDU_SLOT_ICC";
        const string STR_APDU_SLOT_SAM = "APDU_SLOT_SAM";
        const string STR_APDU_ESCAPE_BIT = "APDU_ESCAPE_BIT";
        const string STR_APDU_CARD_RESET = "APDU_CARD_RESET";
        const string STR_APDU_STOP_AT_ERROR = "APDU_STOP_AT_ERROR";
        const string STR_APDU_DELAY_100MS = "APDU_DELAY_100MS";
        const string STR_RSP_CHECK_9000 = "RSP_CHECK_9000";
        const string STR_RSP_CHECK_DATA = "RSP_CHECK_DATA";
        /// <summary>
        /// Format-control tags: FMT_VALUE marks a value encoding, and the other FMT_VAL_ tags are
        /// the Value Control options that btnSetSeq_Click writes.
        /// </summary>
        const string STR_FMT_VALUE = "FMT_VALUE";
        const string STR_FMT_VAL_REVERSED = "FMT_VAL_REVERSED";
        const string STR_FMT_VAL_REVERSEN15693 = "FMT_VAL_REVERSEN15693";
        const string STR_FMT_VAL_REVERSE15693 = "FMT_VAL_REVERSE15693";
        const string STR_FMT_VAL_REMOVE_0 = "FMT_VAL_REMOVE_0";
        const string STR_FMT_VAL_CAP = "FMT_VAL_CAP";
        
        /// <summary>
        /// Raw-encoding options, written only when the chosen encoding is FMT_RAW_HH or
        /// FMT_RAW_ASCII.
        /// </summary>
        const string STR_FMT_RAW_SW = "FMT_RAW_SW";
        const string STR_FMT_RAW_CAP = "FMT_RAW_CAP";
        
        /// <summary>
        /// Encoding names used inside \f&lt;...&gt;. Each must also be the text before '(' of a
        /// cmbxEncode item, or btnSetSeq_Click and UpdateCurrentCommand cannot pick it up.
        /// </summary>
        const string STR_FMT_LANG_DEFAULT = "FMT_LANG_DEFAULT";
        const string STR_FMT_SEP_DEFAULT = "FMT_SEP_DEFAULT";
        const string STR_FMT_NO_OUTPUT = "FMT_NO_OUTPUT";
        const string STR_FMT_HH = "FMT_HH";
        const string STR_FMT_DD = "FMT_DD";
        const string STR_FMT_DDDD = "FMT_DDDD";
        const string STR_FMT_6H6H = "FMT_6H6H";
        const string STR_FMT_8H8H = "FMT_8H8H";
        const string STR_FMT_10H10H = "FMT_10H10H";
        const string STR_FMT_14H14H = "FMT_14H14H";
        const string STR_FMT_20H20H = "FMT_20H20H";
        const string STR_FMT_6H_8D = "FMT_6H_8D";
        const string STR_FMT_6H_10D = "FMT_6H_10D";
        const string STR_FMT_8H_10D = "FMT_8H_10D";
        const string STR_FMT_10H_14D = "FMT_10H_14D";
        const string STR_FMT_2H4H_8D = "FMT_2H4H_8D";
        const string STR_FMT_14H_17D = "FMT_14H_17D";
        const string STR_FMT_RAW_HH = "FMT_RAW_HH";
        const string STR_FMT_RAW_ASCII = "FMT_RAW_ASCII";

        /// <summary>
        /// Two-character entry prefixes of a format sequence, a backslash and a letter. Entries are
        /// stored as prefix + "&lt;" + param + "&gt;", as in "\f&lt;FMT_HH&gt;\d&lt;&gt;", and
        /// parsers recognise them by the three characters prefix plus "&lt;".
        /// </summary>
        const string STR_FMT_SET_LANG = "\\l";
        const string STR_FMT_SET_FORMAT = "\\f";
        const string STR_FMT_SET_SEP = "\\s";
        const string STR_FMT_SEND_SPECIAL = "\\x";
        const string STR_FMT_SEND_CHAR = "\\c";
        const string STR_FMT_SEND_DATA = "\\d";
        const string STR_FMT_BEEP = "\\b";

        /// <summary>
        /// Maps tag names to the numbers written into a script. Values repeat across groups, such
        /// as 0x01 for ICC slot, RSP_CHECK_9000, FMT_VALUE and FMT_DD, because each group ends up
        /// in a different byte: APDU control, response control, format control, or the code after
        /// \f.
        /// </summary>
        public static class CTRL_MAPPING
        {
            /// <summary>
            /// STR_FMT_NO_OUTPUT has no entry, so \f&lt;FMT_NO_OUTPUT&gt; makes TryGetValue fail
            /// and Convert2EscapeCommand emits nothing for it.
            /// </summary>
            public static readonly Dictionary<string, int> BIT_MASK_DICTIONARY = new Dictionary<string, int>()
            {
                { STR_APDU_SLOT_PICC, 0x00},
                { STR_APDU_SLOT_ICC, 0x01},
                { STR_APDU_SLOT_SAM, 0x02},
                { STR_APDU_ESCAPE_BIT, 0x04},
                { STR_APDU_CARD_RESET, 0x08},
                { STR_APDU_STOP_AT_ERROR, 0x20},
                { STR_APDU_DELAY_100MS, 0x40},
                { STR_RSP_CHECK_9000, 0x01},
                { STR_RSP_CHECK_DATA, 0x02},
                { STR_FMT_VALUE, 0x01},
                { STR_FMT_VAL_REVERSEN15693, 0x02},
                { STR_FMT_VAL_REVERSE15693, 0x04},
                { STR_FMT_VAL_REVERSED, 0x08},
                { STR_FMT_VAL_REMOVE_0, 0x10},
                { STR_FMT_VAL_CAP, 0x20},
                { STR_FMT_RAW_SW, 0x08},
                { STR_FMT_RAW_CAP, 0x20},
                { STR_FMT_LANG_DEFAULT, 0x00},
                { STR_FMT_SEP_DEFAULT, 0x00},
                { STR_FMT_HH, 0x00},
                { STR_FMT_DD, 0x01 },
                { STR_FMT_DDDD, 0x02},
                { STR_FMT_6H6H, 0x03},
                { STR_FMT_8H8H, 0x04},
                { STR_FMT_10H10H, 0x05},
                { STR_FMT_14H14H, 0x06},
                { STR_FMT_20H20H, 0x07},
                { STR_FMT_6H_8D, 0x08},
                { STR_FMT_6H_10D, 0x09},
                { STR_FMT_8H_10D, 0x0A},
                { STR_FMT_10H_14D, 0x0B},
                { STR_FMT_2H4H_8D, 0x0C},
                { STR_FMT_14H_17D, 0x0D},
                { STR_FMT_RAW_HH, 0x20},
                { STR_FMT_RAW_ASCII, 0x21},
 
            };
        }


        /// <summary>
        /// Builds the manifest name as namespace + "." + file name and returns the whole stream as
        /// text. A name with no matching resource gives a null stream, which StreamReader rejects
        /// with ArgumentNullException.
        /// </summary>
        public string GetEmbeddedResource(string namespacename, string filename)
        {
            var assembly = System.Reflection.Assembly.GetExecutingAssembly();

            var resourceName = namespacename + "." + filename;
            using (var resource = assembly.GetManifestResourceStream(resourceName))
            {
                using (var reader = new StreamReader(resource))
                {
                    return reader.ReadToEnd();
                }
            }
        }

        /// <summary>
        /// Highest valid indexes of cmbxFormat and cmbxKBLayout. initSettingUI sets them to 13 and
        /// 2 to match the items it adds, and readback values above them are replaced by 0.
        /// </summary>
        uint max_outputformat = 13, max_KBLayout = 3;
        uint FWVersion = DEFAULT_FWVERSION;
        /// <summary>
        /// Bit layout used by BtnSend_Click: the low nibble is the cmbxFormat index, 0x10 is Cap
        /// Lock, 0x20 is set when "Only Support 4 Byte UID" is unchecked, and 0x40 removes leading
        /// zeros.
        /// </summary>
        UInt32 C2_OutputFormat = 0x20;
        /// <summary>
        /// Apply only sets or clears bits 0x08 and 0x10. Every other bit is sent back as last read
        /// from the reader, or as this starting value if no readback reply had one data byte.
        /// </summary>
        uint C2_BuzzerLEDCtrl = 0xFB;						// Card event, enter fwup event buzzer ctrl
        /// <summary>
        /// Four key-code bytes each for the custom start, between and end characters, shown as
        /// eight hex digits in tbxCusStart, tbxCusBetween and tbxCusEnd.
        /// </summary>
        byte[] C2_CusStart = new byte[4];
        byte[] C2_CusBetween = new byte[4];
        byte[] C2_CusEnd = new byte[4];

        /// <summary>
        /// Position in each table equals the index of the matching combo item: BtnSend_Click sends
        /// table[index], and Char2Index turns a reply byte back into an index. The two tables
        /// differ only in their first two entries, matching the swapped first two labels of the
        /// start and between lists, and the last entry 0xfe pairs with "Customized".
        /// </summary>
        byte[] CharStartTable = { 0xff, 0x2c, 0x2b, 0x2d, 0x28, 0x2a, 0x33, 0x36, 0x27, 0xfe };                                                          //use
        byte[] CharBetweenTable = { 0x2c, 0xff, 0x2b, 0x2d, 0x28, 0x2a, 0x33, 0x36, 0x27, 0xfe };                                                        //use

        /// <summary>
        /// Must equal the last item text in the combo lists below, since the SelectedIndexChanged
        /// handlers and BtnSend_Click compare item text against it.
        /// </summary>
        string strCustomized = "Customized";
        /// <summary>
        /// Order must match CharBetweenTable. The _noCus lists drop the final "Customized" item, so
        /// index 9 (code 0xfe) cannot be picked on firmware without custom key support.
        /// </summary>
        object[] charaCBXObj = { "Spacebar(Default)", "No Space", "TAB", "Hyphen(-)", "Enter", "Backspace", "Semi-colon(;)", "Comma(,)", "Zero(0)", "Customized" };
        object[] charaCBXObj_noCus = { "Spacebar(Default)", "No Space", "TAB", "Hyphen(-)", "Enter", "Backspace", "Semi-colon(;)", "Comma(,)", "Zero(0)" };
        object[] charaStartCBXObj = { "No Character(Default)", "Spacebar", "TAB", "Hyphen(-)", "Enter", "Backspace", "Semi-colon(;)", "Comma(,)", "Zero(0)", "Customized" };
        object[] charaStartCBXObj_noCus = { "No Character(Default)", "Spacebar", "TAB", "Hyphen(-)", "Enter", "Backspace", "Semi-colon(;)", "Comma(,)", "Zero(0)" };
        /// <summary>
        /// The selected index is sent unchanged as the host mode byte.
        /// </summary>
        object[] hostInterfaceCBXObj = { "Only HID Keyboard","Only CCID Reader","HID Keyboard + CCID Reader"};
        object[] hostInterfaceCBXObj_noDualMode = { "Only HID Keyboard", "Only CCID Reader"};
        /// <summary>
        /// Resets the connection side of the UI: a new reader object with log hooks, group boxes
        /// disabled, the reader list refilled, the script tab hidden and the key-code hint text
        /// loaded.
        /// </summary>
        private void initialUI()
        {
            enableDisableGroupBox(false);
            // A new object replaces any earlier one; callers that may hold a connection disconnect
            // it before calling here.
            _nfcReader = new Acr1251U_1252U();
            _nfcReader.OnReceivedCommand += new TransmitApduDelegate(NfcReaderOnReceivedCommand);
            _nfcReader.OnSendCommand += new TransmitApduDelegate(NfcReaderOnSendCommand);

            RichTextBoxLogs.Clear();
            addMsgToLog("Program Ready" + "\r\n");

            // Enable UI control
            cmbxReader.Enabled = true;
            ButtonRefresh.Enabled = true;
            ButtonConnect.Enabled = false;
            LabelFirmware.Text = "";
            // Init object
            cmbxReader.Items.Clear();
            _nfcReader.setDeviceConnected(false);

            try
            {
                // Only reader names containing "PICC" (any case) are offered, minus names rejected
                // by NOT_SUPPORTED_READER entries.
                string[] PICCReaders = RejectNotSupportReader(getSpecificReaders("PICC"));
                cmbxReader.Items.AddRange(PICCReaders);
                // With an empty list this assignment throws ArgumentOutOfRangeException. The empty
                // catch below absorbs it, and ButtonConnect stays disabled because the enabling
                // line is not reached.
                cmbxReader.SelectedIndex = 0;

                if (cmbxReader.Items.Count > 0)
                {
                    cmbxReader.SelectedIndex = 0;
                }
                ButtonConnect.Enabled = true;
            }
            catch (Exception)
            {

            }

            // The script tab stays hidden until checkSetCompatibility finds the connected firmware
            // in the script list.
            hideTabScript();
            rtbxKeyInfo.Text = BasicDeviceProgramming.Properties.Resources.uid_scan_key_code_hints.ToString();
            rtbxKeyInfo.Text += BasicDeviceProgramming.Properties.Resources.scan_key_code.ToString();
            addMsgToLog("Initialize Success" + "\r\n");
        }

        /// <summary>
        /// Full restart used on form load and by the Reset button. It disconnects, reloads
        /// InitFile.ini, rebuilds the UI, then loads the default one-command script with the cursor
        /// on it.
        /// </summary>
        private void resetApplication()
        {
            cmbxReader.Items.Clear();
            if (_nfcReader != null)
            {
                try
                {
                    _nfcReader.disconnect();
                }
                catch (Exception ex)
                {
                    showSystemException("Reset failed." + "\r\n" + ex.Message);
                }
            }
            // The lists must be loaded before initialUI, because RejectNotSupportReader filters
            // the reader names with notSupportedReader.
            LoadInitFile();
            initialUI();
            // rootObject must be set before the handlers below are attached, since
            // Tbc1_SelectedIndexChanged reaches UpdateCurrentCommand, which reads
            // rootObject.script.
            rootObject = JsonConvert.DeserializeObject<RootObject>(default_jsonString);
            current_command = 0;

            // These three handlers are attached here rather than in InitializeComponent, so tab
            // and combo changes made during the first setup do not run them. Each is detached
            // first, so a Reset does not attach it twice.
            Tbc1.SelectedIndexChanged -= new EventHandler(Tbc1_SelectedIndexChanged);
            cmbxEncode.SelectedIndexChanged -= new EventHandler(cmbxEncode_SelectedIndexChanged);
            cmbxSeqCmd.SelectedIndexChanged -= new EventHandler(cmbxSeqCmd_SelectedIndexChanged);
            Tbc1.SelectedIndexChanged += new EventHandler(Tbc1_SelectedIndexChanged);
            cmbxEncode.SelectedIndexChanged += new EventHandler(cmbxEncode_SelectedIndexChanged);
            cmbxSeqCmd.SelectedIndexChanged += new EventHandler(cmbxSeqCmd_SelectedIndexChanged);
        }
        private const int FW_ACR1581_C1_START = 10000;
        private const int FW_ACR1552_M1_START = 10000;
        private const int FW_ACR1552_A2_START = 20000;
        private const int FW_ACR1552_ZW_START = 40000;
        private const string FW_CUS_PREFIX = "K";

        private const int FW_ACR1581_C1_SUPPORT_SCRIPT = 10900;
        private const int FW_ACR1552_M1_SUPPORT_SCRIPT = 10400;
        private const int FW_ACR1552_A2_SUPPORT_SCRIPT = 20400;
        private const int FW_ACR1552_ZW_SUPPORT_SCRIPT = 40100;
        private const int FW_CUS_ACR1552_SUPPORT_SCRIPT = 10000;

        private const int FW_ACR1581_C1_SUPPORT_CUS_KEY = 19900;
        private const int FW_ACR1552_M1_SUPPORT_CUS_KEY = 19900;
        private const int FW_ACR1552_A2_SUPPORT_CUS_KEY = 29900;
        private const int FW_ACR1552_ZW_SUPPORT_CUS_KEY = 39900;
        private const int FW_CUS_ACR1552_SUPPORT_CUS_KEY = 10000;
        
        /// <summary>
        /// FWVersionStr holds the ASCII firmware string read at connect; feature checks in
        /// BtnSend_Click and the reverse checkbox handlers read it again later.
        /// </summary>
        string FWVersionNumberStr = "";
        string FWVersionStr = "";
        /// <summary>
        /// Section keys in InitFile.ini. Each line is "KEY%entry%entry...", and LoadInitFile
        /// appends the entries of a matching key to the array of the same name below.
        /// </summary>
        const string SUPPORTEDFW_TEXT = "SUPPORTED_FW";
        const string SCRIPT_SUPPORTEDFW_TEXT = "SCRIPT_SUPPORTED_FW";
        const string NOT_SUPPORTEDFW_TEXT = "NOT_SUPPORTED_FW";
        const string REVERSE_15693_FW_TEXT = "REVERSE_15693_FW";
        const string SUPPORT_CUS_KEY_TEXT = "SUPPORT_CUS_KEY_FW";
        const string NOT_SUPPORTED_READER_TEXT = "NOT_SUPPORTED_READER";
        const string SUPPORT_EJECT_TEXT = "SUPPORT_EJECT";
        string fw_support = "",fw_no_support="";
        /// <summary>
        /// Empty until LoadInitFile runs; an empty list makes every check against it return false.
        /// </summary>
        string[] supportedFW = new string[0];
        string[] notSupportedFW = new string[0];
        string[] scriptSupportedFW = new string[0];
        string[] reverse15693FW = new string[0];
        string[] supportCusKeyFW = new string[0];
        string[] notSupportedReader = new string[0];
        string[] supportedEjectFW = new string[0]; 
        string njsonString = "", jsonOutput = "";
        public FormMain()
        {
            InitializeComponent();
        }

        private void FormMain_Load(object sender, EventArgs e)
        {
            resetApplication();
        }

        /// <summary>
        /// Validates an expected-response string. Spaces are dropped, the length must be even, and
        /// each character must be 0-9, A-F or the wildcard X; lowercase is rejected, so callers
        /// upper-case first. An empty string passes, meaning no data check, and "90XX" passes, with
        /// Convert2EscapeCommand later turning its "XX" into the escape pair AAFF.
        /// </summary>
        private int checkRspInput(string apdu)
        {
            string hexStr = apdu.Trim().Replace(" ", "");
            if (hexStr.Length % 2 != 0)
            {
                return -1;
            }
            foreach (char ch in hexStr)
            {
                bool isHex = (ch >= '0' && ch <= '9') || (ch >= 'A' && ch <= 'F');
                if (!isHex && ch != 'X')
                {
                    return -1;
                }
            }
            return 1;
        }

        /// <summary>
        /// Returns 1 for a non-empty, even-length hex string once spaces are removed and letters
        /// upper-cased, else -1. Besides APDUs it validates custom key codes and separator
        /// parameters; for example "ff ca 00" passes as FFCA00.
        /// </summary>
        private int checkAPDUInput(string apdu)
        {
            string hexStr = apdu.ToUpper().Trim().Replace(" ", "");
            if (hexStr.Length == 0)
            {
                return -1;
            }
            if (hexStr.Length % 2 != 0)
            {
                return -1;
            }
            foreach (char ch in hexStr)
            {
                bool isHex = (ch >= '0' && ch <= '9') || (ch >= 'A' && ch <= 'F');
                if (!isHex)
                {
                    return -1;
                }
            }
            return 1;
        }

        /// <summary>
        /// Looks the byte up in the table and returns its position. A missing byte (-1) and a match
        /// at position 0 both return 0, so an unknown reply byte selects the first combo item; for
        /// example 0x2b in CharBetweenTable gives 2.
        /// </summary>
        private byte Char2Index(byte character, byte[] CharacterTable)
        {
            int index = Array.IndexOf(CharacterTable, character);
            if (index > 0)
            {
                return (byte)index;
            }
            return 0;
        }

        /// <summary>
        /// Turns a hex string into bytes. Text from the first '#' onward is dropped when the '#' is
        /// not the first character, whitespace is removed, and each pair of digits becomes one
        /// byte, so "E00000E60100" yields E0 00 00 E6 01 00. An odd digit count makes the last
        /// Substring throw, and a non-hex pair makes Convert.ToByte throw FormatException.
        /// </summary>
        public static byte[] ToByteArray(string HexString)
        {
            string hexStr = HexString;
            int commentIndex = hexStr.IndexOf('#');
            if (commentIndex < hexStr.Length && commentIndex > 0)
            {
                hexStr = hexStr.Remove(commentIndex, hexStr.Length - commentIndex);
            }
            hexStr = Helper.removeWhiteSpaces(hexStr);
            int length = hexStr.Length;
            byte[] bytes = new byte[length / 2];
            for (int i = 0; i < length; i += 2)
            {
                bytes[i / 2] = Convert.ToByte(hexStr.Substring(i, 2), 16);
            }
            return bytes;
        }

        /// <summary>
        /// Case-insensitive substring filter over every reader name PC/SC reports.
        /// </summary>
        private string[] getSpecificReaders(string str)
        {
            string[] allReaders = PcscHelper.getAllReaders();
            string filter = str.ToUpper();
            return allReaders.Where(reader => reader.ToUpper().Contains(filter)).ToArray();
        }

        /// <summary>
        /// Applies each rejected name in turn, dropping readers whose upper-cased name contains it;
        /// entries reach notSupportedReader only when longer than five characters.
        /// </summary>
        private string[] RejectNotSupportReader(string[] readers)
        {
            string[] result = readers;
            foreach (string notSupported in notSupportedReader)
            {
                string rejectName = notSupported.ToUpper();
                result = result.Where(s => !s.ToUpper().Contains(rejectName)).ToArray();
            }
            return result;
        }

        private void initGroupBoxConfiguration(bool enable)
        {
            grpKeyboardOutput.Enabled = enable;
            BtnSend.Enabled = enable;
        }

        /// <summary>
        /// Refills the format and layout lists. The index order matters: BtnSend_Click writes the
        /// cmbxFormat index into the low nibble of the format byte, and sends cmbxKBLayout index 2
        /// as layout 3.
        /// </summary>
        private void initSettingUI()
        {
            string[] formatItems = { "Hexadecimal (Default)", "Decimal in Byte", "Decimal Word", "6H-6H", "8H-8H", "10H-10H", "14H-14H", "20H-20H", "6H-8D", "6H-10D", "8H-10D", "10H-14D", "2H4H-8D", "14H-17D" };
            string[] layoutItems = { "English (Default)", "French", "Lithuanian" };

            cmbxFormat.Items.Clear();
            cmbxKBLayout.Items.Clear();
            cmbxCharStart.Enabled = true;
            cbxRemoveLeading0s.Enabled = true;
            // Loop bounds are inclusive, so 13 gives all 14 format items and 2 gives all three
            // layouts; larger values would run past the arrays.
            max_outputformat = 13;
            max_KBLayout = 2;

            for (int i = 0; i <= max_outputformat; i++)
            {
                cmbxFormat.Items.Add(formatItems[i]);
            }
            for (int i = 0; i <= max_KBLayout; i++)
            {
                cmbxKBLayout.Items.Add(layoutItems[i]);
            }
        }

        /// <summary>
        /// Reads InitFile.ini from the working directory line by line. Each line is split on '%',
        /// and the first field, trimmed and upper-cased, selects the list. Every later field is
        /// upper-cased and kept only if longer than five characters, so short or empty fields are
        /// dropped. A missing file shows a message and leaves the lists as they were.
        /// </summary>
        private void LoadInitFile()
        {
            try
            {
                FileStream LoadFileStream = new FileStream("InitFile.ini", FileMode.Open, FileAccess.Read);
                StreamReader LoadStreamReader = new StreamReader(LoadFileStream);


                while (!LoadStreamReader.EndOfStream)
                {
                    string[] UidLine = LoadStreamReader.ReadLine().Split('%');

                    if (UidLine[0].ToUpper().Trim() == SUPPORTEDFW_TEXT)
                    {
                        for (int i = 1; i < UidLine.Length; i++)
                        {
                            string newString = UidLine[i].TrimEnd().TrimStart().ToUpper();
                            if (newString.Length > 5)
                            {

                                Array.Resize(ref supportedFW, supportedFW.Length + 1);
                                supportedFW[supportedFW.Length - 1] = newString;
                            }
                        }
                    }
                    if (UidLine[0].ToUpper().Trim() == NOT_SUPPORTEDFW_TEXT)
                    {
                        for (int i = 1; i < UidLine.Length; i++)
                        {
                            string newString = UidLine[i].TrimEnd().TrimStart().ToUpper();
                            if (newString.Length > 5)
                            {

                                Array.Resize(ref notSupportedFW, notSupportedFW.Length + 1);
                                notSupportedFW[notSupportedFW.Length - 1] = newString;
                            }
                        }
                    }
                    if (UidLine[0].ToUpper().Trim() == SCRIPT_SUPPORTEDFW_TEXT)
                    {
                        for (int i = 1; i < UidLine.Length; i++)
                        {
                            string newString = UidLine[i].TrimEnd().TrimStart().ToUpper();
                            if (newString.Length > 5)
                            {

                                Array.Resize(ref scriptSupportedFW, scriptSupportedFW.Length + 1);
                                scriptSupportedFW[scriptSupportedFW.Length - 1] = newString;
                            }
                        }
                    }
                    if (UidLine[0].ToUpper().Trim() == REVERSE_15693_FW_TEXT)
                    {
                        for (int i = 1; i < UidLine.Length; i++)
                        {
                            string newString = UidLine[i].TrimEnd().TrimStart().ToUpper();
                            if (newString.Length > 5)
                            {

                                Array.Resize(ref reverse15693FW, reverse15693FW.Length + 1);
                                reverse15693FW[reverse15693FW.Length - 1] = newString;
                            }
                        }
                    }
                    if (UidLine[0].ToUpper().Trim() == SUPPORT_CUS_KEY_TEXT)
                    {
                        for (int i = 1; i < UidLine.Length; i++)
                        {
                            string newString = UidLine[i].TrimEnd().TrimStart().ToUpper();
                            if (newString.Length > 5)
                            {

                                Array.Resize(ref supportCusKeyFW, supportCusKeyFW.Length + 1);
                                supportCusKeyFW[supportCusKeyFW.Length - 1] = newString;
                            }
                        }
                    }
                    if (UidLine[0].ToUpper().Trim() == NOT_SUPPORTED_READER_TEXT)
                    {
                        for (int i = 1; i < UidLine.Length; i++)
                        {
                            string newString = UidLine[i].TrimEnd().TrimStart().ToUpper();
                            if (newString.Length > 5)
                            {

                                Array.Resize(ref notSupportedReader, notSupportedReader.Length + 1);
                                notSupportedReader[notSupportedReader.Length - 1] = newString;
                            }
                        }
                    }
                    if (UidLine[0].ToUpper().Trim() == SUPPORT_EJECT_TEXT)
                    {
                        for (int i = 1; i < UidLine.Length; i++)
                        {
                            string newString = UidLine[i].TrimEnd().TrimStart().ToUpper();
                            if (newString.Length > 5)
                            {

                                Array.Resize(ref supportedEjectFW, supportedEjectFW.Length + 1);
                                supportedEjectFW[supportedEjectFW.Length - 1] = newString;
                            }
                        }
                    }
                }
                LoadStreamReader.Close();
                LoadFileStream.Close();

            }
            catch
            {
                MessageBox.Show("Read Init File Fail");
            }

        }
        /// <summary>
        /// Logs each APDU sent to the reader as hex after "&lt;&lt; ".
        /// </summary>
        private void NfcReaderOnSendCommand(object sender, TransmitApduEventArg e)
        {
            addMsgToLog("<< ", e.data, "", e.data.Length, false, false);
        }

        /// <summary>
        /// Logs each reply as hex after "&gt;&gt; ", followed by an extra blank line that separates
        /// one exchange from the next.
        /// </summary>
        private void NfcReaderOnReceivedCommand(object sender, TransmitApduEventArg e)
        {
            addMsgToLog(">> ", e.data, "", e.data.Length, false, true);
        }

        /// <summary>
        /// Appends a black line, bold or regular. When called from another thread it re-enters
        /// itself on the UI thread through Invoke and returns.
        /// </summary>
        private void addTitleToLog(bool isBold, string msg)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(
                    delegate ()
                    {
                        addTitleToLog(isBold, msg);
                    }));
                return;
            }

            if (isBold)
            {
                RichTextBoxLogs.SelectionFont = new Font(RichTextBoxLogs.Font.Name, RichTextBoxLogs.Font.Size, FontStyle.Bold);
            }
            else
            {
                RichTextBoxLogs.SelectionFont = new Font(RichTextBoxLogs.Font.Name, RichTextBoxLogs.Font.Size, FontStyle.Regular);
            }

            // Add text and color it
            RichTextBoxLogs.Select(RichTextBoxLogs.Text.Length, 0);
            RichTextBoxLogs.SelectionColor = Color.Black;
            RichTextBoxLogs.SelectedText = msg + "\r\n";
            RichTextBoxLogs.ScrollToCaret();
        }

        /// <summary>
        /// Appends a regular black line, re-entering on the UI thread when needed, like
        /// addTitleToLog.
        /// </summary>
        private void addMsgToLog(string msg)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(
                delegate ()
                {
                    addMsgToLog(msg);
                }));
                return;
            }
            // Moving the caret to the end first makes the colour and font settings apply only to
            // the text appended next.
            RichTextBoxLogs.Select(RichTextBoxLogs.Text.Length, 0);
            RichTextBoxLogs.SelectionColor = Color.Black;
            RichTextBoxLogs.SelectionFont = new Font(RichTextBoxLogs.Font.Name, RichTextBoxLogs.Font.Size, FontStyle.Regular);
            RichTextBoxLogs.SelectedText = msg + "\r\n";
            RichTextBoxLogs.ScrollToCaret();
        }

        /// <summary>
        /// Same as addMsgToLog but in red; the show* helpers use it so each message box also leaves
        /// a log line.
        /// </summary>
        private void addErrMsgToLog(string msg)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(
                delegate ()
                {
                    addErrMsgToLog(msg);
                }));
                return;
            }
            RichTextBoxLogs.Select(RichTextBoxLogs.Text.Length, 0);
            RichTextBoxLogs.SelectionColor = Color.Red;
            RichTextBoxLogs.SelectionFont = new Font(RichTextBoxLogs.Font.Name, RichTextBoxLogs.Font.Size, FontStyle.Regular);
            RichTextBoxLogs.SelectedText = msg + "\r\n";
            RichTextBoxLogs.ScrollToCaret();
        }

        /// <summary>
        /// Appends the first buffLen bytes as space-separated two-digit hex in green, for example
        /// {0x90, 0x00} as "90 00 ". Unlike the string overloads it does not marshal through
        /// Invoke, so callers must be on the UI thread.
        /// </summary>
        private void addMsgToLog(string prefixStr, byte[] buff, string postfixStr, int buffLen, bool isIndented, bool isSpace)
        {
            String outStr = string.Empty;

            // A length past the buffer end logs nothing.
            if (buff.Length < buffLen)
            {
                return;
            }
            RichTextBoxLogs.Select(RichTextBoxLogs.Text.Length, 0);
            if (isIndented == true)
            {
                // The indent applies to the appended paragraph only, because the selection is the
                // empty range at the end.
                RichTextBoxLogs.SelectionIndent = 10;
            }
            else
            {
                RichTextBoxLogs.SelectionIndent = 0;
            }

            for (int i = 0; i < buffLen; i++)
            {
                outStr += string.Format("{0:X2}", buff[i]) + " ";
            }

            RichTextBoxLogs.SelectionColor = Color.Green;
            RichTextBoxLogs.SelectionFont = new Font(RichTextBoxLogs.Font.Name, RichTextBoxLogs.Font.Size, FontStyle.Regular);
            if (isSpace == true)
            {
                RichTextBoxLogs.SelectedText = prefixStr + outStr + postfixStr + "\r\n" + "\n";
            }
            else
            {
                RichTextBoxLogs.SelectedText = prefixStr + outStr + postfixStr + "\r\n";
            }

            RichTextBoxLogs.ScrollToCaret();
        }

        /// <summary>
        /// Enables or disables the firmware box, reader configuration and tab control together;
        /// ButtonConnect_Click enables them only at the end of a connect that threw nothing.
        /// </summary>
        private void enableDisableGroupBox(bool enable)
        {
            GroupBoxFirmware.Enabled = enable;

            grpReaderConfig.Enabled = enable;
            Tbc1.Enabled = enable;
        }

        private void showPcscException(string msg)
        {
            addErrMsgToLog(msg);
            MessageBox.Show(msg, "PCSC Exception", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        private void showSystemException(string msg)
        {
            addErrMsgToLog(msg);
            MessageBox.Show(msg, "System Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void showWarningMessage(string msg)
        {
            addErrMsgToLog(msg);
            MessageBox.Show(msg, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Refresh button. Drops any open connection, then re-lists readers and rebuilds the reader
        /// object through initialUI, leaving the settings controls disabled until the next Connect.
        /// </summary>
        private void ButtonInitialize_Click(object sender, EventArgs e)
        {
            try
            {
                string[] PICCReaders = RejectNotSupportReader(getSpecificReaders("PICC"));
                if ((_nfcReader != null) && (_nfcReader.isDeviceConnected()))
                {
                    // Disconnect reader                
                    _nfcReader.disconnect();
                }

                cmbxReader.Items.Clear();
                cmbxReader.Items.AddRange(PICCReaders);
                if (cmbxReader.Items.Count > 0)
                {
                    cmbxReader.SelectedIndex = 0;
                }
                initialUI();
                initGroupBoxConfiguration(false);
            }
            catch (PcscException pe)
            {
                showPcscException("List reader failed." + "\r\n" + pe.Message);
            }
            catch (Exception ex)
            {
                showSystemException("List reader failed." + "\r\n" + ex.Message);
            }


        }
        /// <summary>
        /// Removes the page at index 1; the tabScript field keeps the page so addTabScript can put
        /// it back.
        /// </summary>
        void hideTabScript()
        {
            if (Tbc1.TabCount > 1)
                Tbc1.TabPages.RemoveAt(1);
        }
        /// <summary>
        /// Re-adds the script page only when just one page is present, so repeated calls do not add
        /// it twice.
        /// </summary>
        void addTabScript()
        {
            if (Tbc1.TabCount == 1)
                Tbc1.TabPages.Add(tabScript);
        }
        /// <summary>
        /// Model tests are plain substring checks on the firmware string.
        /// </summary>
        bool isACR1555(string strFW)
        {
            return (strFW.Contains("ACR1555") ? true : false);
        }
        bool isACR1581(string strFW)
        {
            return (strFW.Contains("ACR1581") ? true : false);
        }
        bool isACR1552(string strFW)
        {
            return (strFW.Contains("ACR1552") ? true : false);
        }

        const int FW_TEST_STR= 99999999;
        /// <summary>
        /// Converts the version token to one integer for ordering. The last space-separated token
        /// is split on '.', and with at least three parts gives major*10000 + minor*100 + the first
        /// two characters of the third part, so "MODEL 1.04.05" gives 10405. A leading non-digit on
        /// the major part is dropped and the result negated, so "MODEL K1.04.05" gives -10405, and
        /// callers use the sign to spot such versions. Without a space or three parts it returns
        /// FW_TEST_STR; non-numeric parts, or a third part shorter than two characters, throw.
        /// </summary>
        int strFwToInt(string strFw)
        {
            int version = FW_TEST_STR;
            string[] str = strFw.Trim().Split(' ');
            if (str.Length > 1)
            {

                var versionParts = str[str.Length - 1].Trim().Split('.');
                if (versionParts.Length > 2)
                {
                    version = 1;
                    if (!Char.IsDigit(versionParts[0][0])) { 
                        versionParts[0] = versionParts[0].Substring(1);
                        version = -1;
                    }
                    version *= (int.Parse(versionParts[0]) * 10000) + (int.Parse(versionParts[1]) * 100) + int.Parse(versionParts[2].Substring(0, 2));
                }

            }

            return version;
        }
        /// <summary>
        /// Reads the entry's range suffix: "--" gives -1 (device version must be at or below), "++"
        /// gives 1 (at or above), and anything else, or a string of three characters or fewer,
        /// gives 0 (exact match). The else binds to the inner if, so both tests sit under the
        /// length check.
        /// </summary>
        int isBroadVersionSupport(string strFw)
        {
            if(strFw.Length>3)
            if (strFw.Substring(strFw.Length - 2, 2) == "--")
            {
                return -1;
            }
            else if (strFw.Substring(strFw.Length - 2, 2) == "++")
            {
                return 1;
            }
            return 0;
        }
        /// <summary>
        /// Compares the first space-separated token of both strings, case-sensitively. List entries
        /// are upper-cased on load, so a device model token containing lower-case letters does not
        /// match any entry.
        /// </summary>
        bool isSameModel(string strFW, string FW_Ver)
        {
            if (strFW.Split(' ')[0].Equals(FW_Ver.Split(' ')[0]))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// First character of the last token, such as "K" for "K1.04.05" or "1" for "1.04.05";
        /// empty when there is no space.
        /// </summary>
        string getCusChar(string strFw)
        {
            string[] str = strFw.Trim().Split(' ');
            if (str.Length > 1)
            {
                return str[str.Length - 1].Trim().Substring(0, 1);
            }
            return "";
        }
        /// <summary>
        /// Everything before the last space, upper-cased, so entries and device strings are
        /// compared on model text without the version token.
        /// </summary>
        string getPrefix(string strFw)
        {
            string newStr = strFw.TrimEnd().TrimStart().ToUpper();

            var lastIndex=newStr.LastIndexOf(' ');
            if(lastIndex== -1)
            {
                return newStr;
            }
            return newStr.Substring(0, lastIndex);
        }

        /// <summary>
        /// Returns true as soon as one list entry matches the device string. For each entry it
        /// reads and removes the suffix, converts both versions with strFwToInt, and requires
        /// matching models by isSameModel. Exact entries match when the upper-cased device string
        /// contains the entry; range entries also need equal getPrefix results and, unless either
        /// version carried a letter prefix, equal first version characters, before the absolute
        /// values are compared. Example: entry "MODEL 1.05.00++" against device "MODEL 1.06.02"
        /// gives 10500 and 10602 with the same model, prefix and first character, and 10602 &gt;=
        /// 10500 returns true.
        /// </summary>
        bool checkFWIsSupported(string[] supportedFW, string FW_Ver)
        {
            string upperFW_Ver = FW_Ver.TrimEnd().TrimStart().ToUpper();
            for (int i = 0; i < supportedFW.Length; i++)
            {
                bool neg_set = false;
                string newString = supportedFW[i].TrimEnd().TrimStart().ToUpper();
                var broadVersion = isBroadVersionSupport(newString);
                newString = newString.Replace("--", "").Replace("++", "");
                int fw_support = strFwToInt(newString);
                int fw_input = strFwToInt(FW_Ver);
                if (fw_support < 0 || fw_input < 0)
                {
                    neg_set = true;
                }
                fw_support = Math.Abs(fw_support);
                fw_input = Math.Abs(fw_input);
                if (isSameModel(supportedFW[i], FW_Ver))
                {
                    if (broadVersion == 0)
                    {

                        if (upperFW_Ver.Contains(newString))
                        {
                            return true;
                        }
                    }
                    else if (broadVersion == -1)
                    {
                        // A letter-prefixed version on either side skips the first-character test,
                        // so such versions are compared by number alone.
                        if (!neg_set && getCusChar(newString)!=getCusChar(FW_Ver))
                        {
                            continue;
                        }
                        if ( getPrefix(newString)!=getPrefix(FW_Ver))
                        {
                            continue;
                        }
                        if (fw_input <= fw_support)
                        {
                            return true;
                        }
                    }
                    else if (broadVersion == 1)
                    {
                        if (!neg_set && getCusChar(newString) != getCusChar(FW_Ver))
                        {
                            continue;
                        }
                        if (getPrefix(newString) != getPrefix(FW_Ver))
                        {
                            continue;
                        }
                        if (fw_input >= fw_support)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }
        bool checkFWSupportCusKey(string FW_Ver)
        {
            if (checkFWIsSupported(supportCusKeyFW, FW_Ver))
            {
                return true;
            }
            return false;
        }
        bool checkFWSupportScript(string FW_Ver)
        {
            if (checkFWIsSupported(scriptSupportedFW, FW_Ver))
            {
                return true;
            }
            return false;
        }
        bool checkReverse_15693(string FW_Ver)
        {
            if (checkFWIsSupported(reverse15693FW, FW_Ver))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// An entry in the not-supported list wins over the supported list; firmware in neither
        /// list counts as unsupported.
        /// </summary>
        bool checkFWSupport_noSupport(string FW_Ver)
        {
            if (checkFWIsSupported(notSupportedFW, FW_Ver))
            {
                return false;
            }
            if (checkFWIsSupported(supportedFW, FW_Ver))
            {
                return true;
            }

            return false;
        }
        bool checkSupportEject(string FW_Ver)
        {
            if (checkFWIsSupported(supportedEjectFW, FW_Ver))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns -1 without touching any control when the firmware is unsupported; otherwise it
        /// sets up host mode, separator, script and reverse controls and returns 0.
        /// ButtonConnect_Click calls it before any readback, because the readback sets
        /// SelectedIndex on the lists filled here and reads the Visible flags set here.
        /// </summary>
        private int checkSetCompatibility(string FW_Ver)
		{
            if (!checkFWSupport_noSupport(FW_Ver))
            {
                return -1;
            }

            // Firmware matching isACR1555 gets a two-item host list labelled "BLE HID MODE"; other
            // firmware gets the three items of hostInterfaceCBXObj.
            if (isACR1555(FW_Ver))
			{
				lblHostInterface.Visible = true;
				cmbxHostInterface.Visible = true;
				cmbxHostInterface.Items.Clear();
				cmbxHostInterface.Items.AddRange(new object[2] { "HID Keyboard", "CCID Reader" });
				cmbxHostInterface.SelectedIndex = 0;
				lblHostInterface.Text = "BLE HID MODE";
				cmbxCharStart.Items.Clear();
				cmbxCharBetween.Items.Clear();
				cmbxCharEnd.Items.Clear();
                
            }
            else
            {
                lblHostInterface.Visible = true;
                cmbxHostInterface.Visible = true;
                cmbxHostInterface.Items.Clear();
                cmbxHostInterface.Items.AddRange(hostInterfaceCBXObj);
                cmbxHostInterface.SelectedIndex = 0;
                lblHostInterface.Text = "MODE";
                cmbxCharStart.Items.Clear();
                cmbxCharBetween.Items.Clear();
                cmbxCharEnd.Items.Clear();
                // The list is cleared and refilled after SelectedIndex = 0, which leaves it with
                // no selection until the host mode readback in ButtonConnect_Click sets one.
                cmbxHostInterface.Items.Clear();
                cmbxHostInterface.Items.AddRange(hostInterfaceCBXObj);
            }
            // Firmware with custom key support gets the lists ending in "Customized" plus the hex
            // boxes and key-code hints; other firmware gets the shorter lists with the boxes
            // hidden.
            if (checkFWSupportCusKey(FW_Ver))
            {
                tbxCusStart.Visible = true;
                tbxCusBetween.Visible = true;
                tbxCusEnd.Visible = true;
                rtbxKeyInfo.Visible = true;
                cmbxCharStart.Items.AddRange(charaStartCBXObj);
                cmbxCharBetween.Items.AddRange(charaCBXObj);
                cmbxCharEnd.Items.AddRange(charaCBXObj);
            }else
            {
                tbxCusStart.Visible = false;
                tbxCusBetween.Visible = false;
                tbxCusEnd.Visible = false;
                rtbxKeyInfo.Visible = false;
                cmbxCharStart.Items.AddRange(charaStartCBXObj_noCus);
                cmbxCharBetween.Items.AddRange(charaCBXObj_noCus);
                cmbxCharEnd.Items.AddRange(charaCBXObj_noCus);
            }

            // Script-capable firmware shows the script tab; within it, 15693-aware firmware swaps
            // the single Reversed option for the two protocol-specific ones.
            if (checkFWSupportScript(FW_Ver))
            {
                addTabScript();
                if (checkReverse_15693(FW_Ver))
                {
                    cbxByteReverseN15693.Visible = true;
                    cbxByteReverse15693.Visible = true;
                    cbxByteReversed.Visible = false;
                }
                else
                {
                    cbxByteReverseN15693.Visible = false;
                    cbxByteReverse15693.Visible = false;
                    cbxByteReversed.Visible = true;
                }
            }
            else
            {
                hideTabScript();
            }
            // Same swap for the UID tab's reverse options, decided independently of script
            // support.
            if (checkReverse_15693(FW_Ver))
            {
                cbxReversedN15693.Visible = true;
                cbxReversed15693.Visible = true;
                cbxReversed.Visible = false;
            }
            else
            {
                cbxReversedN15693.Visible = false;
                cbxReversed15693.Visible = false;
                cbxReversed.Visible = true;
            }

            return 0;
        }

        /// <summary>
        /// Connect: opens a direct connection, reads the firmware string, prepares the controls
        /// from it, then reads each stored setting and mirrors it into the controls. Each reply is
        /// checked through byte 4, which must equal the number of data bytes the branch then reads
        /// from byte 5; a reply with another count leaves that setting's controls untouched. Any
        /// exception aborts the rest, closes the connection and shows a message, leaving the
        /// firmware, reader configuration and tab groups disabled and Connect enabled.
        /// </summary>
        private void ButtonConnect_Click(object sender, EventArgs e)
        {
            // Called before the reader selection is checked, so it runs even when Connect ends
            // early with the warning.
            _nfcReader.getPPSSetting();
            if (cmbxReader.SelectedIndex < 0)
            {
                showWarningMessage("Please select smartcard reader");
                return;
            }

            try
            {
                _nfcReader.readerName = cmbxReader.SelectedItem.ToString();
                _nfcReader.connectDirect();
                addMsgToLog("Connected to " + cmbxReader.SelectedItem.ToString() + "\r\n");

                // Get Firmware Version

                byte[] recvBuff = _nfcReader.getFirmwareVersion();

                // The firmware text starts at byte 5 of the reply and runs to its end.
                FWVersionStr = Encoding.ASCII.GetString(recvBuff, 5, recvBuff.Length - 5);
                LabelFirmware.Text = FWVersionStr;
                // Takes two characters starting four from the end; a firmware string shorter than
                // four characters makes Substring throw, which the catch below reports.
                int fwSub = FWVersionStr.Length - 4;
                FWVersionNumberStr = FWVersionStr.Substring(fwSub, 2);
                

                // The combo lists are filled before checkSetCompatibility and the readbacks,
                // because both set SelectedIndex on them.
                initSettingUI();
                initGroupBoxConfiguration(true);
                if (checkSetCompatibility(FWVersionStr) <0)
				{
                    _nfcReader.disconnect();
                    showWarningMessage("Reader is not compatible...");
                    return;
                }

				recvBuff = _nfcReader.readC2OutputFormat();
				// Two data bytes: byte 5 is the format byte (laid out as C2_OutputFormat), and
				// byte 6 holds the order bits, 0x01 reversed and 0x02 and 0x04 the two
				// protocol-specific reverse options.
				if (recvBuff[4] == 2)
				{
					C2_OutputFormat = recvBuff[5];
                    C2_OutputOrder = recvBuff[6];
                    if ((C2_OutputOrder & 1) == 1)
                    {
                        cbxReversed.Checked = true;
                    }
                    else
                    {
                        cbxReversed.Checked = false;
                    }
                    // The protocol-specific bits are taken only when checkSetCompatibility made
                    // those boxes visible. Control.Visible also reads false while a parent is
                    // hidden, so this relies on the UID tab being shown.
                    if (((C2_OutputOrder & 2) == 2) && (cbxReversedN15693.Visible))
                    {
                        cbxReversedN15693.Checked = true;
                    }
                    else
                    {
                        cbxReversedN15693.Checked = false;
                    }
                    if (((C2_OutputOrder & 4) == 4) && (cbxReversed15693.Visible))
                    {
                        cbxReversed15693.Checked = true;
                    }
                    else
                    {
                        cbxReversed15693.Checked = false;
                    }
                    // Bit 0x10 is the Cap Lock flag.
                    if ((C2_OutputFormat & 0x10) != 0) 
						cbxCapLock.Checked = true;
					else 
						cbxCapLock.Checked = false;

					// The 0x20 bit is inverted: when it is clear only 4-byte UIDs are output, so
					// the box is checked.
					if ((C2_OutputFormat & 0x20) == 0) 
						cbx4UIDOnly.Checked = true;
					else 
						cbx4UIDOnly.Checked = false;

					// With FWVersion at its starting value DEFAULT_FWVERSION the second test
					// passes, so bit 0x40 alone decides this box.
					if (((C2_OutputFormat & 0x40) != 0) && (FWVersion >= DEFAULT_FWVERSION)) 
						cbxRemoveLeading0s.Checked = true;
					else 
						cbxRemoveLeading0s.Checked = false;

					// The low nibble is the format index, and values above 13 fall back to 0; for
					// example a format byte 0x2E has nibble 14 and shows Hexadecimal (Default).
					UInt32 format = C2_OutputFormat & 0x0F;
					if (format > max_outputformat)
					{
						format = 0;
					}
					cmbxFormat.SelectedIndex = (int)format;
					
				}

				recvBuff = _nfcReader.readC2KeyboardLayout();
				// One data byte, of which only the low nibble is used. Device layout 3 is shown as
				// the third item (index 2), mirroring BtnSend_Click, which sends index 2 as 3;
				// other values show directly when 0 to 2 and as 0 otherwise.
				if (recvBuff[4] == 1)
				{
					C2_KeyboardLayout = (byte)(recvBuff[5] & 0x0F);

					if (C2_KeyboardLayout == 3)
					{
						// Inside this branch the value is 3, which exceeds max_KBLayout, so the
						// cached C2_KeyboardLayout becomes 0 while the combo shows index 2;
						// BtnSend_Click reads the combo, not this field.
						if (C2_KeyboardLayout > max_KBLayout)
						{
							C2_KeyboardLayout = 0;
						}

						cmbxKBLayout.SelectedIndex = 2;
					}
					else
					{
						if (C2_KeyboardLayout > max_KBLayout)
						{
							C2_KeyboardLayout = 0;
						}

						cmbxKBLayout.SelectedIndex = (int)C2_KeyboardLayout;
					}
				}

				// Three reply sizes: 2 bytes (between and end, with start forced to the first
				// item), 3 bytes (plus start), or 15 bytes (plus three custom 4-byte codes). End
				// characters use CharBetweenTable, since the end and between lists share the same
				// items.
				recvBuff = _nfcReader.readC2Characters2Add();
				if (recvBuff[4] == 2)
				{
					C2_CharBetween = Char2Index(recvBuff[5], CharBetweenTable);
					cmbxCharBetween.SelectedIndex = (int)C2_CharBetween;
					C2_CharEnd = Char2Index(recvBuff[6], CharBetweenTable);
					cmbxCharEnd.SelectedIndex = (int)C2_CharEnd;
					C2_CharStart = 0;
					cmbxCharStart.SelectedIndex = (int)C2_CharStart;
				}
				else if (recvBuff[4] == 3)
				{
					C2_CharBetween = Char2Index(recvBuff[5], CharBetweenTable);
					cmbxCharBetween.SelectedIndex = (int)C2_CharBetween;
					C2_CharEnd = Char2Index(recvBuff[6], CharBetweenTable);
					cmbxCharEnd.SelectedIndex = (int)C2_CharEnd;
					C2_CharStart = Char2Index(recvBuff[7], CharStartTable);
					cmbxCharStart.SelectedIndex = (int)C2_CharStart;
					// Without custom codes in the reply, hex left from an earlier connection is
					// cleared.
					tbxCusStart.Text = "";
					tbxCusBetween.Text = "";
					tbxCusEnd.Text = "";
				}
				else if (recvBuff[4] == 15)
				{
					C2_CharBetween = Char2Index(recvBuff[5], CharBetweenTable);
					cmbxCharBetween.SelectedIndex = (int)C2_CharBetween;
					C2_CharEnd = Char2Index(recvBuff[6], CharBetweenTable);
					cmbxCharEnd.SelectedIndex = (int)C2_CharEnd;
					C2_CharStart = Char2Index(recvBuff[7], CharStartTable);
					cmbxCharStart.SelectedIndex = (int)C2_CharStart;

					// Data bytes 5 to 19: selectors at 5, 6 and 7, then custom between at 8-11,
					// end at 12-15 and start at 16-19, an order different from the selectors.
					for (int i = 0; i < 4; i++)
					{
						C2_CusStart[i] = recvBuff[16 + i];
					}
					for (int i = 0; i < 4; i++)
					{
						C2_CusBetween[i] = recvBuff[8 + i];
					}
					for (int i = 0; i < 4; i++)
					{
						C2_CusEnd[i] = recvBuff[12 + i];
					}


					// Each code shows as eight upper-case hex digits, the same form BtnSend_Click
					// validates and parses back.
					tbxCusStart.Text = C2_CusStart[0].ToString("X2") + C2_CusStart[1].ToString("X2") + C2_CusStart[2].ToString("X2") + C2_CusStart[3].ToString("X2");
					tbxCusBetween.Text = C2_CusBetween[0].ToString("X2") + C2_CusBetween[1].ToString("X2") + C2_CusBetween[2].ToString("X2") + C2_CusBetween[3].ToString("X2");
					tbxCusEnd.Text = C2_CusEnd[0].ToString("X2") + C2_CusEnd[1].ToString("X2") + C2_CusEnd[2].ToString("X2") + C2_CusEnd[3].ToString("X2");

					// Each hex box stays editable only when its selector byte is 0xFE, the code of
					// "Customized".
					if (recvBuff[5] != 0xFE)
					{
						tbxCusBetween.Enabled = false;
					}
					if (recvBuff[6] != 0xFE)
					{
						tbxCusEnd.Enabled = false;
					}
					if (recvBuff[7] != 0xFE)
					{
						tbxCusStart.Enabled = false;
					}
				}

				recvBuff = _nfcReader.readC2BuzzerLEDCtrl();
				// One data byte: bit 0x08 is the insertion buzzer and bit 0x10 the removal
				// buzzer. The whole byte is kept so Apply can send the other bits back
				// unchanged.
				if (recvBuff[4] == 1)
				{
					C2_BuzzerLEDCtrl = recvBuff[5];

					if ((C2_BuzzerLEDCtrl & 0x08) == 0x08)
					{
						cbxBuzzerOn.Checked = true;
					}
					else
					{
						cbxBuzzerOn.Checked = false;
					}

					if ((C2_BuzzerLEDCtrl & 0x10) == 0x10)
					{
						cbxBuzzerOnRemove.Checked = true;
					}
					else
					{
						cbxBuzzerOnRemove.Checked = false;
					}
				}

				// Both branches read the same setting and differ only in the clamp, which matches
				// the list sizes checkSetCompatibility chose. Three items allow 0-2 and two items
				// allow 0-1, and an out-of-range value selects index 1.
				if (!isACR1555(FWVersionStr))
				{
					// Get PID for host mode
					recvBuff = _nfcReader.readC2HostMode();
					if (recvBuff[4] == 1)
					{
						C2_Host_Mode = recvBuff[5];
						if (C2_Host_Mode > 2)
						{
							C2_Host_Mode = 1;
						}
						cmbxHostInterface.SelectedIndex = (int)C2_Host_Mode;

					}
				}
				else
				{
					// Get PID for host mode
					recvBuff = _nfcReader.readC2HostMode();
					if (recvBuff[4] == 1)
					{
						C2_Host_Mode = recvBuff[5];
						if (C2_Host_Mode > 1)
						{
							C2_Host_Mode = 1;
						}
						cmbxHostInterface.SelectedIndex = (int)C2_Host_Mode;

					}
				}

                // The on-screen keyboard option is shown and read only for firmware in the
                // SUPPORT_EJECT list; the reply byte is used directly as the index into
                // Disable/Enable.
                if (checkSupportEject(FWVersionStr))
                {
                    lblShowOnScreenKeyboard.Visible = true;
                    cmbxEject.Visible = true;
                    recvBuff = _nfcReader.readEject();

                    if (recvBuff[4] == 1)
                    {
                        EjectSetting = recvBuff[5];
                        cmbxEject.SelectedIndex = (int)EjectSetting;
                    }
                }
                else
                {
                    lblShowOnScreenKeyboard.Visible = false;
                    cmbxEject.Visible = false;
                }

                // Reached only when every call above returned without an exception; from here on
                // the form counts as connected.
                enableDisableGroupBox(true);
                ButtonConnect.Enabled = false;

                _nfcReader.setDeviceConnected(true);
            }
            catch (PcscException pe)
            {
                _nfcReader.disconnect();
                showPcscException(pe.Message);
            }
            catch (Exception ex)
            {
                _nfcReader.disconnect();
                showSystemException(ex.Message);
            }
        }

        /// <summary>
        /// Reads and shows the firmware string again. FWVersionStr is not updated, so feature checks
        /// keep the value read at connect.
        /// </summary>
        private void ButtonGetFirmware_Click(object sender, EventArgs e)
        {
            if (_nfcReader == null)
            {
                showWarningMessage("Please connect ACR1281U reader");
                return;
            }

            addTitleToLog(false, "Get Firmware Version");
            try
            {
                byte[] recvBuff = _nfcReader.getFirmwareVersion();

                LabelFirmware.Text = Encoding.ASCII.GetString(recvBuff, 5, recvBuff.Length - 5);
            }
            catch (PcscException pe)
            {
                showPcscException(pe.Message);
            }
            catch (Exception ex)
            {
                showSystemException(ex.Message);
            }
        }

        // Clear Activity Log
        private void ButtonClear_Click(object sender, EventArgs e)
        {
            RichTextBoxLogs.Clear();
        }

        // Restart Application
        private void ButtonReset_Click(object sender, EventArgs e)
        {
            resetApplication();
        }

        // Quit Application
        private void ButtonQuit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Enables the custom hex box only while "Customized" is selected. The comparison is by
        /// item text, so it works with both the full and the shortened lists.
        /// </summary>
        private void cmbxCharStart_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (((ComboBox)sender).SelectedItem.ToString() == strCustomized)
            {
                tbxCusStart.Enabled = true;
            }
            else
            {
                tbxCusStart.Enabled = false;
            }
        }

        private void cmbxCharBetween_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (((ComboBox)sender).SelectedItem.ToString() == strCustomized)
            {
                tbxCusBetween.Enabled = true;
            }
            else
            {
                tbxCusBetween.Enabled = false;
            }
        }

        private void cmbxCharEnd_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (((ComboBox)sender).SelectedItem.ToString() == strCustomized)
            {
                tbxCusEnd.Enabled = true;
            }
            else
            {
                tbxCusEnd.Enabled = false;
            }
        }
        /// <summary>
        /// Opens the key-code help dialog 50 pixels right of and below the form's top-left corner.
        /// </summary>
        private void btnInfo1_Click(object sender, EventArgs e)
        {
            KeycodeDialog keyCodeDlg = new KeycodeDialog()
            {
                StartPosition = FormStartPosition.Manual
            };
            keyCodeDlg.Location = new Point(Location.X + 50, Location.Y + 50);
            keyCodeDlg.ShowDialog();
        }

        /// <summary>
        /// Inserts an empty command right after the cursor and moves the cursor to it. For a script
        /// of 3 with the cursor at 1, entries 0 and 1 are copied, the new one goes to 2, old entry
        /// 2 moves to 3, and the cursor becomes 2. Every field is set to "" because later code
        /// calls Contains and Replace on them.
        /// </summary>
        private void btnAddAPDU_Click(object sender, EventArgs e)
        {
            int i;
            CommandObject[] tmp_obj = new CommandObject[rootObject.script.Length + 1];
            for (i = 0; i <= current_command; i++)
            {
                tmp_obj[i] = rootObject.script[i];
            }
            tmp_obj[current_command + 1] = new CommandObject();
            for (i = current_command + 1; i < rootObject.script.Length; i++)
            {
                tmp_obj[i + 1] = rootObject.script[i];
            }
            current_command += 1;
            rootObject.script = tmp_obj;
            rootObject.script[current_command].cmd = new CmdObject();
            rootObject.script[current_command].cmd.ctrl = "";
            rootObject.script[current_command].cmd.apdu = "";
            rootObject.script[current_command].rsp = new RspObject();
            rootObject.script[current_command].rsp.ctrl = "";
            rootObject.script[current_command].rsp.exp = "";
            rootObject.script[current_command].format = new FormatObject();
            rootObject.script[current_command].format.ctrl = "";
            rootObject.script[current_command].format.seq = "";
            UpdateCurrentCommand(current_command);
        }
        /// <summary>
        /// Validates the APDU box and stores it with spaces kept, since Convert2EscapeCommand
        /// strips them. It then rebuilds the command's control tags from the two checkboxes,
        /// replacing any earlier tags.
        /// </summary>
        private void btnSetAPDU_Click(object sender, EventArgs e)
        {
            string ctrl = "";
            string apdu = tbxAPDU.Text.ToString().ToUpper().Trim();

            if (checkAPDUInput(apdu) < 0)
            {
                MessageBox.Show("APDU error!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            rootObject.script[current_command].cmd.apdu = apdu;
            if (cbx100mSDelay.Checked)
            {
                ctrl += "<" + STR_APDU_DELAY_100MS + ">";
            }
            if (cbxStopAtError.Checked)
            {
                ctrl += "<" + STR_APDU_STOP_AT_ERROR + ">";
            }
            rootObject.script[current_command].cmd.ctrl = ctrl;
            UpdateCurrentCommand(current_command);
        }

        /// <summary>
        /// Apply. On the UID tab it validates custom codes, then writes format, layout, separator
        /// characters, host mode and buzzer in that order; on the Script tab it sends the compiled
        /// script plus host mode and buzzer. On supporting firmware the on-screen keyboard setting
        /// is written afterwards in both cases. Any exception shows one generic connection message.
        /// </summary>
        private void BtnSend_Click(object sender, EventArgs e)
        {
            try
            {

                if (Tbc1.SelectedIndex == 0)
                {

                    // A custom code must be exactly 8 characters of hex; TextLength counts the raw
                    // text, so spaces use up characters.
                    if (cmbxCharStart.Text == strCustomized)
                    {
                        if (checkAPDUInput(tbxCusStart.Text.ToString()) != 1 || tbxCusStart.TextLength != 8)
                        {
                            MessageBox.Show("Character Start customized key code value input error!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                    }
                    if (cmbxCharBetween.Text == strCustomized)
                    {
                        if (checkAPDUInput(tbxCusBetween.Text.ToString()) != 1 || tbxCusBetween.TextLength != 8)
                        {
                            MessageBox.Show("Character Between customized key code value input error!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }


                    }
                    if (cmbxCharEnd.Text == strCustomized)
                    {
                        if (checkAPDUInput(tbxCusEnd.Text.ToString()) != 1 || tbxCusEnd.TextLength != 8)
                        {
                            MessageBox.Show("Character End customized key code value input error!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                    }

                    // Both bytes are rebuilt from zero, so values read at connect survive only
                    // through the controls. Example: Cap Lock checked, 4-byte-only unchecked,
                    // remove-zeros unchecked and format index 3 give 0x10 | 0x20 | 0x03 = 0x33.
                    C2_OutputFormat = 0;
                    C2_OutputOrder = 0;
                    if (cbxReversed.Checked)
                    {
                        C2_OutputOrder |= 0x01;
                    }
                    // Protocol-specific bits are sent only when their boxes are shown, so checks
                    // left on hidden boxes are ignored.
                    if (cbxReversedN15693.Visible && cbxReversedN15693.Checked)
                    {
                        C2_OutputOrder |= 0x02;
                    }
                    if (cbxReversed15693.Visible && cbxReversed15693.Checked)
                    {
                        C2_OutputOrder |= 0x04;
                    }
                    if (cbxCapLock.Checked) C2_OutputFormat |= 0x10;
                    if (!cbx4UIDOnly.Checked) C2_OutputFormat |= 0x20;
                    if (cbxRemoveLeading0s.Checked) C2_OutputFormat |= 0x40;
                    UInt32 format = (UInt32)cmbxFormat.SelectedIndex;
                    C2_OutputFormat |= format & 0x0F;
                    _nfcReader.sendC2OutputFormat(C2_OutputFormat, C2_OutputOrder);


                    // The third layout item is stored on the reader as 3, matching the readback
                    // mapping in ButtonConnect_Click.
                    UInt32 kbLayout = (UInt32)cmbxKBLayout.SelectedIndex;
                    if (kbLayout == 2)
                    {
                        kbLayout = 3;
                    }
                    _nfcReader.sendC2KeyboardLayout((byte)kbLayout);


                    // Combo indexes select table codes; for example start "Customized" (index 9)
                    // sends 0xfe and between "TAB" (index 2) sends 0x2b.
                    UInt32 charStart = (UInt32)cmbxCharStart.SelectedIndex;
                    UInt32 charBetween = (UInt32)cmbxCharBetween.SelectedIndex;
                    UInt32 charEnd = (UInt32)cmbxCharEnd.SelectedIndex;
                    // If any of the three is "Customized", all three custom codes are sent, with
                    // "00000000" for an empty box; otherwise the shorter command with selectors
                    // only is used.
                    if ((cmbxCharStart.SelectedItem.ToString() == strCustomized) ||
                        (cmbxCharBetween.SelectedItem.ToString() == strCustomized) ||
                        (cmbxCharEnd.SelectedItem.ToString() == strCustomized))
                    {
                        if (tbxCusStart.Text.Length != 0)
                            C2_CusStart = ToByteArray(tbxCusStart.Text);
                        else
                            C2_CusStart = ToByteArray("00000000");
                        if (tbxCusBetween.Text.Length != 0)
                            C2_CusBetween = ToByteArray(tbxCusBetween.Text);
                        else
                            C2_CusBetween = ToByteArray("00000000");
                        if (tbxCusEnd.Text.Length != 0)
                            C2_CusEnd = ToByteArray(tbxCusEnd.Text);
                        else
                            C2_CusEnd = ToByteArray("00000000");

                        _nfcReader.SendC2CharactersCus(CharStartTable[charStart], CharBetweenTable[charBetween], CharBetweenTable[charEnd], C2_CusStart, C2_CusBetween, C2_CusEnd);
                    }
                    else
                    {
                        _nfcReader.SendC2Characters2Add(CharStartTable[charStart], CharBetweenTable[charBetween], CharBetweenTable[charEnd]);
                    }

                    // Both branches send the selected index, because the host list itself already
                    // differs by model.
                    if (!isACR1555(FWVersionStr))
                    {
                        C2_Host_Mode = (UInt32)cmbxHostInterface.SelectedIndex;
                        _nfcReader.sendC2HostMode((byte)C2_Host_Mode);
                    }
                    else
                    {
                        C2_Host_Mode = (UInt32)cmbxHostInterface.SelectedIndex;
                        _nfcReader.sendC2HostMode((byte)C2_Host_Mode);
                    }



                    // Only bits 0x08 and 0x10 change; the rest of C2_BuzzerLEDCtrl is sent as last
                    // held.
                    if (cbxBuzzerOn.Checked)
                        C2_BuzzerLEDCtrl |= 0x08;
                    else
                        C2_BuzzerLEDCtrl &= ~0x08u;

                    if (cbxBuzzerOnRemove.Checked)
                        C2_BuzzerLEDCtrl |= 0x10;
                    else
                        C2_BuzzerLEDCtrl &= ~0x10u;
                    _nfcReader.sendC2BuzzerLEDCtrl((byte)C2_BuzzerLEDCtrl);

                    // When isACR1555 is false and the firmware is script-capable, the UID settings
                    // are followed by the fixed escape command labelled Disable Script.
                    if (!isACR1555(FWVersionStr) && checkFWSupportScript(FWVersionStr))
                    {
                        byte[] DisSC = ToByteArray("E00000E60100");		//Disable Script
                        _nfcReader.sendEscapeCommand(DisSC);
                    }
                    // Focus moves to the Test Window box so keystrokes the reader types next land
                    // there.
                    richTextBox1.Focus();
                }
                else
                {
                    // An empty string means no commands or a script over capacity, and in that
                    // case nothing is sent.
                    string strCmd = Convert2EscapeCommand();
                    if (strCmd.Length > 0)
                    {
                        byte[] EscpCmd = ToByteArray(strCmd);
                        _nfcReader.sendEscapeCommand(EscpCmd);
                        C2_Host_Mode = (UInt32)cmbxHostInterface.SelectedIndex;
                        _nfcReader.sendC2HostMode((byte)C2_Host_Mode);

                        if (cbxBuzzerOn.Checked)
                            C2_BuzzerLEDCtrl |= 0x08;
                        else
                            C2_BuzzerLEDCtrl &= ~0x08u;

                        if (cbxBuzzerOnRemove.Checked)
                            C2_BuzzerLEDCtrl |= 0x10;
                        else
                            C2_BuzzerLEDCtrl &= ~0x10u;
                        _nfcReader.sendC2BuzzerLEDCtrl((byte)C2_BuzzerLEDCtrl);
                        richTextBox1.Focus();
                    }
                }
                // Writes the on-screen keyboard choice, then reads it back and shows what the
                // reader stored.
                if (checkSupportEject(FWVersionStr))
                {
                    EjectSetting = (UInt32)cmbxEject.SelectedIndex;
                    _nfcReader.sendEjectSetting((byte)EjectSetting);

                    byte[] recvBuff = _nfcReader.readEject();

                    if (recvBuff[4] == 1)
                    {
                        EjectSetting = recvBuff[5];
                        cmbxEject.SelectedIndex = (int)EjectSetting;
                    }
                }
            }
            catch (System.Exception)
            {
                MessageBox.Show("Reader connection error! try \"Refresh\" to renew reader list and connect again", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Parses one entry starting at i, where the three characters at i are a prefix plus
        /// "&lt;". The parameter ends at the first "&gt;\" after it, or at the last '&gt;' when no
        /// entry follows, and the method returns the index of the closing '&gt;' so the caller's
        /// loop increment lands on the next entry. Example: for
        /// "\f&lt;FMT_HH&gt;\d&lt;&gt;\x&lt;0028&gt;" at i = 0 the param is "FMT_HH" and 9 is
        /// returned, at 10 the param is "" and 13 is returned, and at 14 the param is "0028". With
        /// no '&gt;' at all, param is "" and i comes back unchanged.
        /// </summary>
        int getFormatCmd(int i, string _str_seq, ref string param, Boolean addToListBox)
        {
            String tmp_seqRest = _str_seq.Substring(i + 3);
            int end = tmp_seqRest.IndexOf(">\\");
            if (end == -1) end = tmp_seqRest.LastIndexOf(">");
            param = "";
            if (end != -1)
            {
                String tmp_seq = _str_seq.Substring(i, end + 3 + 1);
                // The list gets the whole entry text, such as "\f<FMT_HH>", which btnSetSeq_Click
                // later concatenates back into the sequence.
                if (addToListBox) lbxOutputSeq.Items.Add(tmp_seq);
                i += (3 + end);
                param = tmp_seqRest.Substring(0, end);
            }
            return i;
        }

        private void btnInfo1_Click_1(object sender, EventArgs e)
        {
            KeycodeDialog keyCodeDlg = new KeycodeDialog()
            {
                StartPosition = FormStartPosition.Manual
            };
            keyCodeDlg.Location = new Point(Location.X + 50, Location.Y + 50);
            keyCodeDlg.ShowDialog();
        }
        /// <summary>
        /// Returns the byte as two upper-case hex digits by mapping each nibble to '0'-'9' or
        /// 'A'-'F', e.g. 0x3A gives "3A" and 0x05 gives "05".
        /// </summary>
        String Byte2ASCIIStr(byte b)
        {
            String Result = "";
            byte tmp = (byte)((b >> 4) & 0x0F);
            if (tmp >= 10) Result += ((char)(tmp - 10 + 0x41)).ToString(); else Result += ((char)(tmp + 0x30)).ToString();
            tmp = (byte)(b & 0x0F);
            if (tmp >= 10) Result += ((char)(tmp - 10 + 0x41)).ToString(); else Result += ((char)(tmp + 0x30)).ToString();
            return Result;
        }
        /// <summary>
        /// Enables the control groups that fit the encoding chosen in cmbxEncode, using the tag
        /// before '(' in the item text. No output disables all three, raw encodings enable raw
        /// control and sequence, and any other encoding enables value control and sequence.
        /// </summary>
        void CheckEnableFormatGroup()
        {
            string encode_cmd = cmbxEncode.Text.ToString().Split('(')[0];

            if (encode_cmd == STR_FMT_NO_OUTPUT)
            {
                grpRawCtrl.Enabled = false;
                grpValueCtrl.Enabled = false;
                grpSequence.Enabled = false;
                return;
            }
            if ((encode_cmd == STR_FMT_RAW_ASCII) || (encode_cmd == STR_FMT_RAW_HH))
            {
                grpRawCtrl.Enabled = true;
                grpValueCtrl.Enabled = false;
                grpSequence.Enabled = true;
                return;
            }
            grpRawCtrl.Enabled = false;
            grpValueCtrl.Enabled = true;
            grpSequence.Enabled = true;
        }
        /// <summary>
        /// Compiles rootObject.script into one hex escape command. Each command becomes a record of
        /// three 2-byte lengths (APDU, expected data, format), an APDU control byte and a response
        /// control byte, followed by the three byte strings. The whole is prefixed by E0 00 00 E6,
        /// a 2-byte length of what follows it, a byte 01, a 2-byte totalLen and the command count.
        /// Returns "" for an empty script or when totalLen exceeds 500.
        /// </summary>
        String Convert2EscapeCommand()
        {
            String Result;
            if (rootObject != null)
            {
                if (rootObject.script.Length == 0) return "";

                int totalLen = 0;
                byte script_cmd_len = 1;

                int tmp_script_cmd_len = rootObject.script.Length;
                int no = 0;
                string[] str_apdu = new string[tmp_script_cmd_len];
                string[] str_exp = new string[tmp_script_cmd_len];
                string[] str_fmt = new string[tmp_script_cmd_len];
                byte[] ctrl_apdu = new byte[tmp_script_cmd_len];
                byte[] ctrl_exp = new byte[tmp_script_cmd_len];
                byte[] ctrl_fmt = new byte[tmp_script_cmd_len];
                int[] apdu_len = new int[tmp_script_cmd_len];
                int[] exp_len = new int[tmp_script_cmd_len];
                int[] fmt_len = new int[tmp_script_cmd_len];
                int[] total_cmd_len = new int[tmp_script_cmd_len];

                foreach (CommandObject s in rootObject.script)
                {
                    // Spaces are removed so that the length in bytes is half the character count.
                    str_apdu[no] = s.cmd.apdu.Replace(" ", "");
                    ctrl_apdu[no] = 0x00;
                    // Only the stop-at-error (0x20) and 100 ms delay (0x40) tags are compiled into
                    // the APDU control byte.
                    if (s.cmd.ctrl.Contains(STR_APDU_STOP_AT_ERROR))
                        if (CTRL_MAPPING.BIT_MASK_DICTIONARY.TryGetValue(STR_APDU_STOP_AT_ERROR, out int value))
                            ctrl_apdu[no] |= (byte) (value & 0xFF);
                    if (s.cmd.ctrl.Contains(STR_APDU_DELAY_100MS))
                        if (CTRL_MAPPING.BIT_MASK_DICTIONARY.TryGetValue(STR_APDU_DELAY_100MS, out int value))
                            ctrl_apdu[no] |= (byte)(value & 0xFF);
                    apdu_len[no] = str_apdu[no].Length / 2;

                    str_exp[no] = "";
                    String tmp = s.rsp.exp.Replace(" ", "");
                    if (tmp.Length > 0)
                    {
                        // Byte AA is the escape in expected data: a wildcard XX is written as AA
                        // FF and a literal AA as AA AA. So "90XXAA" becomes "90AAFFAAAA" and
                        // counts as 5 bytes.
                        for (int c = 0; c < tmp.Length; c += 2)
                        {
                            String hex_str = tmp.Substring(c, 2).ToUpper();
                            if (hex_str == "XX") str_exp[no] += "AAFF";
                            else if (hex_str == "AA") str_exp[no] += "AAAA";
                            else str_exp[no] += hex_str;
                        }
                    }
                    // Check 9000 sets 0x01 and a data check sets 0x02 in the response control
                    // byte.
                    if (s.rsp.ctrl.Contains(STR_RSP_CHECK_9000))
                        if (CTRL_MAPPING.BIT_MASK_DICTIONARY.TryGetValue(STR_RSP_CHECK_9000, out int value))
                            ctrl_exp[no] |= (byte)(value & 0xFF);

                    if (s.rsp.ctrl.Contains(STR_RSP_CHECK_DATA))
                        if (CTRL_MAPPING.BIT_MASK_DICTIONARY.TryGetValue(STR_RSP_CHECK_DATA, out int value))
                            ctrl_exp[no] |= (byte)(value & 0xFF);                    

                    exp_len[no] = str_exp[no].Length / 2;

                    String seq = s.format.seq;
                    fmt_len[no] = 0;
                    str_fmt[no] = "";
                    string param = "";

                    // Walks the sequence. An entry is recognised only when more than three
                    // characters remain from its start, and any unrecognised character is stepped
                    // over one at a time.
                    for (int i = 0; i < seq.Length; i++)
                    {
                        if ((seq.Length - i) > 3)
                        {
                            String tmp_str = seq.Substring(i, 3);
                            if (tmp_str == STR_FMT_SET_FORMAT + "<")
                            {
                                i = getFormatCmd(i, seq, ref param, false);
                                if (CTRL_MAPPING.BIT_MASK_DICTIONARY.TryGetValue(param, out int value))
                                {
                                    // Every entry starts with its two prefix characters as ASCII
                                    // hex, e.g. "\f" becomes "5C66", followed here by the format
                                    // code from CTRL_MAPPING as one byte, so \f<FMT_HH> compiles
                                    // to "5C6600".
                                    string HexValue = BitConverter.ToString(Encoding.ASCII.GetBytes(STR_FMT_SET_FORMAT)).Replace("-", "");
                                    str_fmt[no] += HexValue + Byte2ASCIIStr((byte)value);
                                }
                            }
                            else if (tmp_str == STR_FMT_SET_LANG + "<")
                            {
                                // The one-digit language parameter is padded to one byte and the
                                // separator parameter is copied as typed, so both must be hex digits.
                                i = getFormatCmd(i, seq, ref param, false);
                                string HexValue = BitConverter.ToString(Encoding.ASCII.GetBytes(STR_FMT_SET_LANG)).Replace("-", "");
                                str_fmt[no] += HexValue + param.PadLeft(2, '0');
                            }
                            else if (tmp_str == STR_FMT_SET_SEP + "<")
                            {
                                i = getFormatCmd(i, seq, ref param, false);
                                string HexValue = BitConverter.ToString(Encoding.ASCII.GetBytes(STR_FMT_SET_SEP)).Replace("-", "");
                                str_fmt[no] += HexValue + param;
                            }
                            else if (tmp_str == STR_FMT_SEND_SPECIAL + "<")
                            {
                                // '@' is written as its ASCII code 40, and the rest of the
                                // parameter is copied as typed.
                                i = getFormatCmd(i, seq, ref param, false);
                                string HexValue = BitConverter.ToString(Encoding.ASCII.GetBytes(STR_FMT_SEND_SPECIAL)).Replace("-", "");
                                str_fmt[no] += HexValue + param.Replace("@", "40");
                            }
                            else if (tmp_str == STR_FMT_SEND_CHAR + "<")
                            {
                                // The parameter holds a two-hex-digit length written by
                                // btnAddOutput_Click, followed by the text. The length is kept and
                                // the text becomes ASCII hex, so "03ABC" compiles to "5C63" + "03"
                                // + "414243".
                                i = getFormatCmd(i, seq, ref param, false);
                                string HexValue = BitConverter.ToString(Encoding.ASCII.GetBytes(STR_FMT_SEND_CHAR)).Replace("-", "");
                                string len_str = param.Substring(0, 2);
                                string asciiVal = BitConverter.ToString(Encoding.ASCII.GetBytes(param.Substring(2))).Replace("-", "");
                                str_fmt[no] += HexValue + len_str + asciiVal;
                            }
                            else if (tmp_str == STR_FMT_SEND_DATA + "<")
                            {
                                // \d and \b carry no data; only their two prefix bytes are
                                // written.
                                i = getFormatCmd(i, seq, ref param, false);
                                string HexValue = BitConverter.ToString(Encoding.ASCII.GetBytes(STR_FMT_SEND_DATA)).Replace("-", "");
                                str_fmt[no] += HexValue;
                            }
                            else if (tmp_str == STR_FMT_BEEP + "<")
                            {
                                i = getFormatCmd(i, seq, ref param, false);
                                string HexValue = BitConverter.ToString(Encoding.ASCII.GetBytes(STR_FMT_BEEP)).Replace("-", "");
                                str_fmt[no] += HexValue;
                            }
                        }
                    }

                    // All selected format tags are ORed into one control byte; for example
                    // FMT_VALUE with FMT_VAL_CAP gives 0x21.
                    if (s.format.ctrl.Contains(STR_FMT_VALUE))
                        if (CTRL_MAPPING.BIT_MASK_DICTIONARY.TryGetValue(STR_FMT_VALUE, out int value))
                            ctrl_fmt[no] |= (byte)(value & 0xFF);
                    if (s.format.ctrl.Contains(STR_FMT_RAW_SW))
                        if (CTRL_MAPPING.BIT_MASK_DICTIONARY.TryGetValue(STR_FMT_RAW_SW, out int value))
                            ctrl_fmt[no] |= (byte)(value & 0xFF);
                    if (s.format.ctrl.Contains(STR_FMT_RAW_CAP))
                        if (CTRL_MAPPING.BIT_MASK_DICTIONARY.TryGetValue(STR_FMT_RAW_CAP, out int value))
                            ctrl_fmt[no] |= (byte)(value & 0xFF);
                    if (s.format.ctrl.Contains(STR_FMT_VAL_CAP))
                        if (CTRL_MAPPING.BIT_MASK_DICTIONARY.TryGetValue(STR_FMT_VAL_CAP, out int value))
                            ctrl_fmt[no] |= (byte) (value & 0xFF);
                    if (s.format.ctrl.Contains(STR_FMT_VAL_REVERSED))
                        if (CTRL_MAPPING.BIT_MASK_DICTIONARY.TryGetValue(STR_FMT_VAL_REVERSED, out int value))
                            ctrl_fmt[no] |= (byte) (value & 0xFF);
                    if (s.format.ctrl.Contains(STR_FMT_VAL_REVERSEN15693))
                        if (CTRL_MAPPING.BIT_MASK_DICTIONARY.TryGetValue(STR_FMT_VAL_REVERSEN15693, out int value))
                            ctrl_fmt[no] |= (byte) (value & 0xFF);
                    if (s.format.ctrl.Contains(STR_FMT_VAL_REVERSE15693))
                        if (CTRL_MAPPING.BIT_MASK_DICTIONARY.TryGetValue(STR_FMT_VAL_REVERSE15693, out int value))
                            ctrl_fmt[no] |= (byte) (value & 0xFF);
                    if (s.format.ctrl.Contains(STR_FMT_VAL_REMOVE_0))
                        if (CTRL_MAPPING.BIT_MASK_DICTIONARY.TryGetValue(STR_FMT_VAL_REMOVE_0, out int value))
                            ctrl_fmt[no] |= (byte) (value & 0xFF);

                    // The format control byte goes in front of the compiled sequence and counts
                    // toward fmt_len.
                    str_fmt[no] = Byte2ASCIIStr((byte)(ctrl_fmt[no] & 0xFF)) + str_fmt[no];
                    fmt_len[no] = str_fmt[no].Length / 2;
                    total_cmd_len[no]=apdu_len[no] + exp_len[no] + fmt_len[no];
                    // The 8 covers the record header: three 2-byte lengths and the two control
                    // bytes.
                    total_cmd_len[no] += 8;
                    no++;
                }


                for (int i = 0; i < tmp_script_cmd_len; i++)
                {
                    totalLen += total_cmd_len[i];
                }

                // One more byte for the command count written ahead of the records.
                totalLen += 1;

                // The first length field is totalLen + 3 because it also covers the byte 01 and
                // the 2-byte totalLen that follow it. Traced on the default script: APDU
                // FFCA000000 is 5 bytes with control 0x60, expected data is 0 bytes with control
                // 0x01, and format "01" + "5C6600" + "5C64" + "5C780028" is 10 bytes. The record
                // is therefore 23 bytes, totalLen is 24, and this field is 001B (27).
                Result = "E00000E6" + (Byte2ASCIIStr((byte)((totalLen + 3) >> 8))) + (Byte2ASCIIStr((byte)((totalLen + 3) & 0xFF)));
                Result += (Byte2ASCIIStr(script_cmd_len));
                Result += (Byte2ASCIIStr((byte)((totalLen) >> 8))) + (Byte2ASCIIStr((byte)((totalLen) & 0xFF)));
                // The count is a single byte, so only the low 8 bits of the command count are
                // written.
                Result += (Byte2ASCIIStr((byte)(tmp_script_cmd_len)));

                for (int i = 0; i < tmp_script_cmd_len; i++)
                {
                    // Continuing the trace, the record is written as "0005 0000 000A 60 01"
                    // followed by "FFCA000000" and "015C66005C645C780028".
                    Result += (Byte2ASCIIStr((byte)((apdu_len[i]) >> 8))) + (Byte2ASCIIStr((byte)((apdu_len[i]) & 0xFF)));
                    Result += (Byte2ASCIIStr((byte)((exp_len[i]) >> 8))) + (Byte2ASCIIStr((byte)((exp_len[i]) & 0xFF)));
                    Result += (Byte2ASCIIStr((byte)((fmt_len[i]) >> 8))) + (Byte2ASCIIStr((byte)((fmt_len[i]) & 0xFF)));
                    Result += (Byte2ASCIIStr((byte)(ctrl_apdu[i] & 0xFF)));
                    Result += (Byte2ASCIIStr((byte)(ctrl_exp[i] & 0xFF)));
                    Result += (str_apdu[i] + str_exp[i] + str_fmt[i]);
                }
                // The limit is checked on totalLen, which leaves out the nine bytes before the
                // command count; the default script's 24 is well inside it.
                const int atr_len_threshold = 500;
                if (totalLen > atr_len_threshold)
                {
                    MessageBox.Show("Script length over capacity", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return "";
                }
            }
            else
            {
                Result = "";
            }

            return Result;
        }

        /// <summary>
        /// Index of the command shown in the editor. Every edit handler writes through
        /// rootObject.script[current_command], so it must stay between 0 and Length - 1.
        /// </summary>
        CommandObject command = null;
        int current_command = 0;
        /// <summary>
        /// Redraws the editor for one command: three summary lines, the APDU and response boxes,
        /// the option checkboxes from the ctrl tags, and lbxOutputSeq re-parsed from format.seq. An
        /// empty script returns before anything is cleared.
        /// </summary>
        void UpdateCurrentCommand(int _current_cmd)
        {
            int tmp_script_cmd_len = 0;
            tmp_script_cmd_len = rootObject.script.Length;
            if (tmp_script_cmd_len == 0) return;
            {
                lbxCommands.Items.Clear();
                command = rootObject.script[_current_cmd];
                lbxCommands.Items.Add("APDU: " + command.cmd.apdu + ", Ctrl: " + command.cmd.ctrl);
                lbxCommands.Items.Add("RSP: " + command.rsp.exp + ", Ctrl: " + command.rsp.ctrl);
                lbxCommands.Items.Add("FORMAT: " + command.format.seq + ", Ctrl: " + command.format.ctrl);
                lblCommandIndex.Text = "APDU# " + (_current_cmd + 1).ToString() + " of " + tmp_script_cmd_len.ToString();
                tbxAPDU.Text = command.cmd.apdu;
                cbxStopAtError.Checked = command.cmd.ctrl.Contains(STR_APDU_STOP_AT_ERROR);
                cbx100mSDelay.Checked = command.cmd.ctrl.Contains(STR_APDU_DELAY_100MS);
                tbxRespond.Text = command.rsp.exp;
                cbxCheck9000.Checked = command.rsp.ctrl.Contains(STR_RSP_CHECK_9000);
                cbxShowSW.Checked = command.format.ctrl.Contains(STR_FMT_RAW_SW);
                cbxRawCap.Checked = command.format.ctrl.Contains(STR_FMT_RAW_CAP);
                cbxCap.Checked = command.format.ctrl.Contains(STR_FMT_VAL_CAP);
                cbxByteReversed.Checked = command.format.ctrl.Contains(STR_FMT_VAL_REVERSED);

                // The 15693 options are loaded only when shown, leaving hidden boxes as they were.
                if (cbxByteReverseN15693.Visible)
                {
                    cbxByteReverseN15693.Checked = command.format.ctrl.Contains(STR_FMT_VAL_REVERSEN15693);
                }
                if (cbxByteReverse15693.Visible)
                {
                    cbxByteReverse15693.Checked = command.format.ctrl.Contains(STR_FMT_VAL_REVERSE15693);
                }

                cbxRemove0.Checked = command.format.ctrl.Contains(STR_FMT_VAL_REMOVE_0);
                lbxOutputSeq.Items.Clear();
                string seq = command.format.seq, param = "";
                // An empty sequence selects the first encoding item, "FMT_NO_OUTPUT(No output)".
                if (seq.Length == 0) cmbxEncode.SelectedIndex = 0;
                for (int i = 0; i < seq.Length; i++)
                {
                    if ((seq.Length - i) > 3)
                    {
                        String tmp_str = seq.Substring(i, 3);
                        if (tmp_str == STR_FMT_SET_FORMAT + "<")
                        {
                            i = getFormatCmd(i, seq, ref param, true);
                            // FindString matches the start of item text, case-insensitively, and
                            // returns the first hit, so item order matters: "FMT_DD" finds
                            // "FMT_DD(...)" at index 2 before "FMT_DDDD(...)" at 3.
                            int FoundIdx = cmbxEncode.FindString(param);
                            if (FoundIdx != -1) cmbxEncode.SelectedIndex = FoundIdx;
                        }
                        else if (tmp_str == STR_FMT_SET_LANG + "<")
                        {
                            i = getFormatCmd(i, seq, ref param, true);
                        }
                        else if (tmp_str == STR_FMT_SET_SEP + "<")
                        {
                            i = getFormatCmd(i, seq, ref param, true);
                        }
                        else if (tmp_str == STR_FMT_SEND_SPECIAL + "<")
                        {
                            i = getFormatCmd(i, seq, ref param, true);
                        }
                        else if (tmp_str == STR_FMT_SEND_CHAR + "<")
                        {
                            i = getFormatCmd(i, seq, ref param, true);
                        }
                        else if (tmp_str == STR_FMT_SEND_DATA + "<")
                        {
                            i = getFormatCmd(i, seq, ref param, true);
                        }
                        else if (tmp_str == STR_FMT_BEEP + "<")
                        {
                            i = getFormatCmd(i, seq, ref param, true);
                        }
                    }
                }
                if (lbxOutputSeq.Items.Count > 0) lbxOutputSeq.SelectedIndex = 0;
            }
        }
        /// <summary>
        /// Stores the expected response. RSP_CHECK_DATA is added whenever the expected data is
        /// non-empty, so the data check follows from the content rather than from a checkbox.
        /// </summary>
        private void btnSetRespond_Click(object sender, EventArgs e)
        {
            string ctrl = "";
            string rspDat = tbxRespond.Text.ToString().ToUpper().Trim();

            if (checkRspInput(rspDat) < 0)
            {
                MessageBox.Show("Expected respond error!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            rootObject.script[current_command].rsp.exp = rspDat;
            if (cbxCheck9000.Checked)
            {
                ctrl += "<" + STR_RSP_CHECK_9000 + ">";
            }
            if (rootObject.script[current_command].rsp.exp.Length > 0)
            {
                ctrl += "<" + STR_RSP_CHECK_DATA + ">";
            }
            rootObject.script[current_command].rsp.ctrl = ctrl;
            UpdateCurrentCommand(current_command);
        }
        /// <summary>
        /// Saves the whole current command from the editor: APDU, then response, then format. Each
        /// part is written as soon as it validates, so a bad response returns after the new APDU
        /// has already been stored and leaves the format as before.
        /// </summary>
        private void btnSetSeq_Click(object sender, EventArgs e)
        {
            string ctrl = "";
            string apdu = tbxAPDU.Text.ToString().ToUpper().Trim();

            if (checkAPDUInput(apdu) < 0)
            {
                MessageBox.Show("APDU input error!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            rootObject.script[current_command].cmd.apdu = apdu;
            if (cbx100mSDelay.Checked)
            {
                ctrl += "<" + STR_APDU_DELAY_100MS + ">";
            }
            if (cbxStopAtError.Checked)
            {
                ctrl += "<" + STR_APDU_STOP_AT_ERROR + ">";
            }
            rootObject.script[current_command].cmd.ctrl = ctrl;
            ctrl = "";
            apdu = "";
            apdu = tbxRespond.Text.ToString().ToUpper().Trim();

            if (checkRspInput(apdu) < 0)
            {
                MessageBox.Show("Expected respond input error!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            rootObject.script[current_command].rsp.exp = apdu;
            if (cbxCheck9000.Checked)
            {
                ctrl += "<" + STR_RSP_CHECK_9000 + ">";
            }
            if (rootObject.script[current_command].rsp.exp.Length > 0)
            {
                ctrl += "<" + STR_RSP_CHECK_DATA + ">";
            }
            rootObject.script[current_command].rsp.ctrl = ctrl;

            string fmt_ctrl = "";
            string fmt_cmd = "";
            // The tag before '(' in the selected item text is the encoding, e.g. "FMT_HH" from
            // "FMT_HH(Value in Hex byte)".
            string encode_cmd = cmbxEncode.Text.ToString().Split('(')[0];
            // No output clears the format tags and leaves the sequence empty, so any listed
            // entries are dropped.
            if (encode_cmd == STR_FMT_NO_OUTPUT)
            {
                rootObject.script[current_command].format.ctrl = fmt_ctrl;
            }
            else if ((encode_cmd == STR_FMT_RAW_HH) || (encode_cmd == STR_FMT_RAW_ASCII))
            {
                if (cbxShowSW.Checked) fmt_ctrl += "<" + STR_FMT_RAW_SW + ">";
                if (cbxRawCap.Checked) fmt_ctrl += "<" + STR_FMT_RAW_CAP + ">";
                rootObject.script[current_command].format.ctrl = fmt_ctrl;
                // The sequence is rebuilt as a fresh \f entry for the chosen encoding, followed by
                // every listed entry except old \f ones, which keeps exactly one \f at the front.
                fmt_cmd = fmt_cmd + STR_FMT_SET_FORMAT + "<" + encode_cmd + ">";
                foreach (var item in lbxOutputSeq.Items)
                {
                    if (item.ToString().Substring(0, 2) != STR_FMT_SET_FORMAT)
                    {
                        fmt_cmd += item.ToString();
                    }
                }
            }
            else
            {
                fmt_ctrl += "<" + STR_FMT_VALUE + ">";
                if (cbxCap.Checked) fmt_ctrl += "<" + STR_FMT_VAL_CAP + ">";
                if (cbxByteReversed.Checked) fmt_ctrl += "<" + STR_FMT_VAL_REVERSED + ">";
                if (cbxByteReverseN15693.Visible && cbxByteReverseN15693.Checked) fmt_ctrl += "<" + STR_FMT_VAL_REVERSEN15693 + ">";
                // The two 15693 boxes are shown and hidden together, so the visibility of one
                // stands for both.
                if (cbxByteReverseN15693.Visible && cbxByteReverse15693.Checked) fmt_ctrl += "<" + STR_FMT_VAL_REVERSE15693 + ">";
                if (cbxRemove0.Checked) fmt_ctrl += "<" + STR_FMT_VAL_REMOVE_0 + ">";
                rootObject.script[current_command].format.ctrl = fmt_ctrl;
                fmt_cmd = fmt_cmd + STR_FMT_SET_FORMAT + "<" + encode_cmd + ">";
                foreach (var item in lbxOutputSeq.Items)
                {
                    if (item.ToString().Substring(0, 2) != STR_FMT_SET_FORMAT)
                    {
                        fmt_cmd += item.ToString();
                    }
                }
            }

            rootObject.script[current_command].format.seq = fmt_cmd;
            UpdateCurrentCommand(current_command);
        }
        /// <summary>
        /// Deletes the selected entry, then keeps the selection at the same position or on the new
        /// last item. \f entries cannot be deleted here; the encoding is changed through cmbxEncode
        /// instead.
        /// </summary>
        private void btnRemoveOutput_Click(object sender, EventArgs e)
        {
            if (lbxOutputSeq.Items.Count > 0)
            {
                if (lbxOutputSeq.SelectedItem.ToString().Substring(0, 2) != STR_FMT_SET_FORMAT)
                {
                    int index = lbxOutputSeq.SelectedIndex;
                    lbxOutputSeq.Items.Remove(lbxOutputSeq.SelectedItems[0]);
                    if (index < lbxOutputSeq.Items.Count - 1)
                        lbxOutputSeq.SelectedIndex = index;
                    else lbxOutputSeq.SelectedIndex = lbxOutputSeq.Items.Count - 1;
                }
                lbxOutputSeq.Refresh();
            }
        }

        /// <summary>
        /// Entering the script tab always starts at the first command and sets the control groups
        /// for the current encoding.
        /// </summary>
        private void Tbc1_SelectedIndexChanged(object sender, EventArgs e)
        {
            int selectedIndex = Tbc1.SelectedIndex;

            if (selectedIndex == 1)
            {
                current_command = 0;
                UpdateCurrentCommand(current_command);
                CheckEnableFormatGroup();
            }
        }

        /// <summary>
        /// Inserts an entry after the selected one, or at the top when nothing is selected, and
        /// selects it. Parameters are checked per command and invalid ones are ignored without a
        /// message: \s needs 4 hex digits, \x nine characters that leave an even count of hex
        /// digits once spaces are removed (or five, two hex digits either side of '@'), and \c
        /// any non-empty text.
        /// </summary>
        private void btnAddOutput_Click(object sender, EventArgs e)
        {
            if (cmbxSeqCmd.Text.ToString().Length > 0)
            {
                String cmd = cmbxSeqCmd.Text.ToString();
                String param = tbxSeqParam.Text.ToString();

                if ((cmd == STR_FMT_SET_LANG) && (param.Length == 1))
                {
                    lbxOutputSeq.Items.Insert(lbxOutputSeq.SelectedIndex + 1, cmd + "<" + param + ">");
                    lbxOutputSeq.SelectedIndex = lbxOutputSeq.SelectedIndex + 1;
                    lbxOutputSeq.Refresh();
                    lbxOutputSeq.Update();
                }
                else if ((cmd == STR_FMT_SET_SEP) && (param.Length == 4))
                {
                    if (checkAPDUInput(param) == 1)
                    {
                        lbxOutputSeq.Items.Insert(lbxOutputSeq.SelectedIndex + 1, cmd + "<" + param.ToUpper() + ">");
                        lbxOutputSeq.SelectedIndex = lbxOutputSeq.SelectedIndex + 1;
                        lbxOutputSeq.Refresh();
                        lbxOutputSeq.Update();
                    }
                }
                else if (cmd == STR_FMT_SEND_SPECIAL)
                {
                    if (param.Contains("@") == false)
                    {
                        if ((param.Length == 9) && (checkAPDUInput(param) == 1))
                        {
                            lbxOutputSeq.Items.Insert(lbxOutputSeq.SelectedIndex + 1, cmd + "<" + param.ToUpper() + ">");
                            lbxOutputSeq.SelectedIndex = lbxOutputSeq.SelectedIndex + 1;
                            lbxOutputSeq.Refresh();
                            lbxOutputSeq.Update();
                        }
                    }
                    else
                    {
                        if (param.Length == 5)
                        {
                            string[] strTmp;
                            strTmp = param.Split('@');
                            if ((cmd.Length == 2) && (checkAPDUInput(strTmp[0]) == 1) && (checkAPDUInput(strTmp[1]) == 1))
                            {
                                lbxOutputSeq.Items.Insert(lbxOutputSeq.SelectedIndex + 1, cmd + "<" + param.ToUpper() + ">");
                                lbxOutputSeq.SelectedIndex = lbxOutputSeq.SelectedIndex + 1;
                                lbxOutputSeq.Refresh();
                                lbxOutputSeq.Update();
                            }
                        }
                    }

                }
                else if ((cmd == STR_FMT_SEND_CHAR) && (param.Length > 0))
                {
                    // The text is stored behind its length as two hex digits, e.g. "ABC" becomes
                    // "\c<03ABC>"; the 20-character box limit keeps that length within one byte.
                    lbxOutputSeq.Items.Insert(lbxOutputSeq.SelectedIndex + 1, cmd + "<" + Byte2ASCIIStr((byte)param.Length) + param + ">");
                    lbxOutputSeq.SelectedIndex = lbxOutputSeq.SelectedIndex + 1;
                    lbxOutputSeq.Refresh();
                    lbxOutputSeq.Update();
                }
                else if (cmd == STR_FMT_SEND_DATA)
                {
                    lbxOutputSeq.Items.Insert(lbxOutputSeq.SelectedIndex + 1, cmd + "<>");
                    lbxOutputSeq.SelectedIndex = lbxOutputSeq.SelectedIndex + 1;
                    lbxOutputSeq.Refresh();
                    lbxOutputSeq.Update();
                }
                else if (cmd == STR_FMT_BEEP)
                {
                    lbxOutputSeq.Items.Insert(lbxOutputSeq.SelectedIndex + 1, cmd + "<>");
                    lbxOutputSeq.SelectedIndex = lbxOutputSeq.SelectedIndex + 1;
                    lbxOutputSeq.Refresh();
                    lbxOutputSeq.Update();
                }
            }
        }

        private void cmbxEncode_SelectedIndexChanged(object sender, EventArgs e)
        {
            CheckEnableFormatGroup();
        }

        /// <summary>
        /// Steps back, stopping at the first command.
        /// </summary>
        private void btnPrevAPDU_Click(object sender, EventArgs e)
        {
            if (current_command > 0)
            {
                current_command--;
                UpdateCurrentCommand(current_command);
            }
        }

        /// <summary>
        /// Moves forward only while another command exists; with a single command nothing happens.
        /// </summary>
        private void btnNextAPDU_Click(object sender, EventArgs e)
        {
            int cmdLen = rootObject.script.Length;
            if (cmdLen > 1)
            {
                current_command++;
                if (current_command >= cmdLen)
                {
                    current_command--;
                    return;
                }
                UpdateCurrentCommand(current_command);
            }
        }

        /// <summary>
        /// Removes the command under the cursor after confirmation, always keeping at least one.
        /// For a script of 3 with the cursor on the last entry, the copy has 2 entries and the
        /// cursor moves back to 1; otherwise the cursor stays put and now shows the following
        /// command.
        /// </summary>
        private void btnRemoveAPDU_Click(object sender, EventArgs e)
        {
            if (rootObject.script.Length > 1)
            {
                if (MessageBox.Show("Delete APDU #" + (current_command + 1).ToString() + "?", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    return;
                int i;
                CommandObject[] tmp_obj = new CommandObject[rootObject.script.Length - 1];
                for (i = 0; i < current_command; i++)
                {
                    tmp_obj[i] = rootObject.script[i];
                }
                if (current_command != rootObject.script.Length - 1)
                {
                    for (i = current_command + 1; i < rootObject.script.Length; i++)
                    {
                        tmp_obj[i - 1] = rootObject.script[i];
                    }
                }
                rootObject.script = tmp_obj;
                if (current_command == rootObject.script.Length)
                {
                    current_command = rootObject.script.Length - 1;
                }
                UpdateCurrentCommand(current_command);
            }
        }

        /// <summary>
        /// Serialises rootObject to indented JSON and writes it AES-encrypted with Key and IV to
        /// the chosen file, replacing any existing one.
        /// </summary>
        private void BtnSaveScript_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDlg = new SaveFileDialog();
            saveFileDlg.InitialDirectory = Directory.GetCurrentDirectory();
            saveFileDlg.FileName = "data.dat";
            saveFileDlg.Filter = "Data files (*.dat)|*.dat";
            saveFileDlg.DefaultExt = ".dat";
            if (saveFileDlg.ShowDialog() == DialogResult.OK)
            {
                string fileName = saveFileDlg.FileName;
                string jsonString = JsonConvert.SerializeObject(rootObject, Newtonsoft.Json.Formatting.Indented);

                using (Aes aesAlg = Aes.Create())
                {
                    aesAlg.Key = Key;
                    aesAlg.IV = IV;

                    using (ICryptoTransform encryptor = aesAlg.CreateEncryptor(aesAlg.Key, aesAlg.IV))
                    {
                        using (FileStream fs = new FileStream(fileName, FileMode.Create))
                        {
                            using (CryptoStream cs = new CryptoStream(fs, encryptor, CryptoStreamMode.Write))
                            {
                                // Disposing the writer closes the CryptoStream, which flushes the
                                // final padded block to the file.
                                using (StreamWriter swEncrypt = new StreamWriter(cs))
                                {
                                    swEncrypt.Write(jsonString);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Decrypts a file written by BtnSaveScript_Click and returns its text. A different Key or
        /// IV, or a damaged file, makes decryption fail or yield unusable text.
        /// </summary>
        public static string ReadAndDecrypt(string filePath)
        {
            // Open the file for reading and create a CryptoStream for decryption


            using (Aes aesAlg = Aes.Create())
            {
                aesAlg.Key = Key;
                aesAlg.IV = IV;

                using (FileStream fs = new FileStream(filePath, FileMode.Open))
                {
                    using (ICryptoTransform decryptor = aesAlg.CreateDecryptor(aesAlg.Key, aesAlg.IV))
                    {
                        using (CryptoStream cs = new CryptoStream(fs, decryptor, CryptoStreamMode.Read))
                        {
                            using (StreamReader sr = new StreamReader(cs))
                            {
                                return sr.ReadToEnd();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The default script: one command that sends FF CA 00 00 00 with the 100 ms delay and
        /// stop-at-error tags and checks 9000 with no expected data. It formats the value as hex,
        /// followed by \d&lt;&gt; and \x&lt;0028&gt;.
        /// </summary>
        private string default_jsonString = "{\r\n                                              \"script\": [\r\n                                                {\r\n                                                  \"cmd\": {\r\n                                                    \"apdu\": \"FF CA 00 00 00\",\r\n                                                    \"ctrl\": \"<APDU_DELAY_100MS><APDU_STOP_AT_ERROR>\"\r\n                                                  },\r\n                                                  \"rsp\": {\r\n                                                    \"exp\": \"\",\r\n                                                    \"ctrl\": \"<RSP_CHECK_9000>\"\r\n                                                  },\r\n                                                  \"format\": {\r\n                                                    \"seq\": \"\\\\f<FMT_HH>\\\\d<>\\\\x<0028>\",\r\n                                                    \"ctrl\": \"<FMT_VALUE>\"\r\n                                                  }\r\n                                                }\r\n                                              ]\r\n                                            }";
        /// <summary>
        /// Null until resetApplication deserialises the default script; the editor handlers assume
        /// it is set.
        /// </summary>
        RootObject rootObject = null;
        /// <summary>
        /// Replaces the whole script with the decrypted file's JSON and moves the cursor to the
        /// first command; an empty file leaves the current script in place, and a file that cannot
        /// be decrypted or parsed is reported and leaves it too.
        /// </summary>
        private void BtnLoadScript_Click(object sender, EventArgs e)
        {
            string currentDir = Directory.GetCurrentDirectory();
            OpenFileDialog openFileDlg = new OpenFileDialog();
            openFileDlg.InitialDirectory = currentDir;
            openFileDlg.Filter = "Data files (*.dat)|*.dat|All files (*.*)|*.*";
            openFileDlg.FilterIndex = 1;
            openFileDlg.RestoreDirectory = true;

            if (openFileDlg.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    string readText = ReadAndDecrypt(openFileDlg.FileName);
                    if (readText.Length > 0)
                    {
                        rootObject = JsonConvert.DeserializeObject<RootObject>(readText);
                        current_command = 0;
                        UpdateCurrentCommand(current_command);
                    }
                }
                catch (Exception ex)
                {
                    showSystemException(ex.Message);
                }
            }
        }

        private void btnInfoFormat_Click(object sender, EventArgs e)
        {
            KeycodeDialog keyCodeDlg = new KeycodeDialog()
            {
                StartPosition = FormStartPosition.Manual
            };
            keyCodeDlg.Location = new Point(Location.X + 50, Location.Y + 50);
            keyCodeDlg.ShowDialog();
        }

        /// <summary>
        /// On 15693-aware firmware, plain Reversed and the two protocol-specific options exclude
        /// each other, so checking this clears and locks the other two. Clearing them fires their
        /// handlers, which re-enable this box once both are clear.
        /// </summary>
        private void cbxReversed_CheckedChanged(object sender, EventArgs e)
        {
            if (checkReverse_15693(FWVersionStr))
            {
                if (cbxReversed.Checked)
                {
                    cbxReversed15693.Enabled = false;
                    cbxReversedN15693.Enabled = false;
                    cbxReversed15693.Checked = false;
                    cbxReversedN15693.Checked = false;
                }
                else
                {
                    cbxReversed15693.Enabled = true;
                    cbxReversedN15693.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Checking either protocol-specific option clears and locks plain Reversed; it unlocks
        /// only when both are clear again.
        /// </summary>
        private void cbxReversedN15693_CheckedChanged(object sender, EventArgs e)
        {
            if (cbxReversedN15693.Checked)
            {
                cbxReversed.Checked = false;
                cbxReversed.Enabled = false;
            }
            if ((cbxReversedN15693.Checked == false) && (cbxReversed15693.Checked == false))
            {
                cbxReversed.Enabled = true;
            }
        }

        private void cbxReversed15693_CheckedChanged(object sender, EventArgs e)
        {
            if (cbxReversed15693.Checked)
            {
                cbxReversed.Checked = false;
                cbxReversed.Enabled = false;
            }
            if ((cbxReversedN15693.Checked == false) && (cbxReversed15693.Checked == false))
            {
                cbxReversed.Enabled = true;
            }
        }

        /// <summary>
        /// Script-tab counterpart of cbxReversed_CheckedChanged, applied to the Value Control
        /// options.
        /// </summary>
        private void cbxByteReversed_CheckedChanged(object sender, EventArgs e)
        {
            if (checkReverse_15693(FWVersionStr))
            {
                if (cbxByteReversed.Checked)
                {
                    cbxByteReverse15693.Enabled = false;
                    cbxByteReverseN15693.Enabled = false;
                    cbxByteReverse15693.Checked = false;
                    cbxByteReverseN15693.Checked = false;
                }
                else
                {
                    cbxByteReverse15693.Enabled = true;
                    cbxByteReverseN15693.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Script-tab counterpart of cbxReversedN15693_CheckedChanged.
        /// </summary>
        private void cbxByteReverseN15693_CheckedChanged(object sender, EventArgs e)
        {
            if (cbxByteReverseN15693.Checked)
            {
                cbxByteReversed.Checked = false;
                cbxByteReversed.Enabled = false;
            }
            if ((cbxByteReverse15693.Checked == false) && (cbxByteReverseN15693.Checked == false))
            {
                cbxByteReversed.Enabled = true;
            }
        }

        private void cbxByteReverse15693_CheckedChanged(object sender, EventArgs e)
        {
            if (cbxByteReverse15693.Checked)
            {
                cbxByteReversed.Checked = false;
                cbxByteReversed.Enabled = false;
            }
            if ((cbxByteReverse15693.Checked == false) && (cbxByteReverseN15693.Checked == false))
            {
                cbxByteReversed.Enabled = true;
            }
        }

        /// <summary>
        /// Sets the parameter box length for the chosen entry type, matching btnAddOutput_Click's
        /// checks: 1 character for \l, 4 for \s, 9 for \x, up to 20 for \c, and none for \d and \b.
        /// The box is cleared each time.
        /// </summary>
        private void cmbxSeqCmd_SelectedIndexChanged(object sender, EventArgs e)
        {
            string str_seq = cmbxSeqCmd.Text.ToString();
            if (str_seq == STR_FMT_SET_LANG)
            {
                tbxSeqParam.Enabled = true;
                tbxSeqParam.MaxLength = 1;
                tbxSeqParam.Clear();
            }
            else if (str_seq == STR_FMT_SET_SEP)
            {
                tbxSeqParam.Enabled = true;
                tbxSeqParam.MaxLength = 4;
                tbxSeqParam.Clear();
            }
            else if (str_seq == STR_FMT_SEND_SPECIAL)
            {
                tbxSeqParam.Enabled = true;
                tbxSeqParam.MaxLength = 9;
                tbxSeqParam.Clear();
            }
            else if (str_seq == STR_FMT_SEND_CHAR)
            {
                tbxSeqParam.Enabled = true;
                tbxSeqParam.MaxLength = 20;
                tbxSeqParam.Clear();
            }
            else if (str_seq == STR_FMT_SEND_DATA)
            {
                tbxSeqParam.Enabled = false;
                tbxSeqParam.Clear();
            }
            else if (str_seq == STR_FMT_BEEP)
            {
                tbxSeqParam.Enabled = false;
                tbxSeqParam.Clear();
            }
        }

        /// <summary>
        /// One script step as stored in the JSON file; the property names are the JSON keys that
        /// BtnSaveScript_Click writes.
        /// </summary>
        public class CommandObject
        {
            public CmdObject cmd { get; set; }
            public RspObject rsp { get; set; }
            public FormatObject format { get; set; }
        }

        /// <summary>
        /// apdu is hex text that may contain spaces; ctrl is a run of "&lt;TAG&gt;" names from the
        /// STR_APDU_ constants.
        /// </summary>
        public class CmdObject
        {
            public string apdu { get; set; }
            public string ctrl { get; set; }
        }

        /// <summary>
        /// exp is hex with optional XX wildcards; ctrl holds STR_RSP_ tags.
        /// </summary>
        public class RspObject
        {
            public string exp { get; set; }
            public string ctrl { get; set; }
        }

        /// <summary>
        /// seq is the run of format entries such as "\f&lt;FMT_HH&gt;\d&lt;&gt;"; ctrl holds
        /// STR_FMT_ tags.
        /// </summary>
        public class FormatObject
        {
            public string seq { get; set; }
            public string ctrl { get; set; }
        }

        /// <summary>
        /// Top-level JSON object; script is the ordered command array that current_command indexes.
        /// </summary>
        public class RootObject
        {
            public CommandObject[] script { get; set; }
        }
    }
}
