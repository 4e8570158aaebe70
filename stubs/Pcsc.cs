// Replacement of the outside Ralnono PC/SC library (not served by any registry): only the
// members that FormMain calls. Commands go to StandInReader, the stand-in for the device.
using System;

namespace Ralnono.Readers.Pcsc
{
    public static class PcscHelper
    {
        public static string[] getAllReaders()
        {
            return StandInReader.listReaders();
        }
    }

    /// <summary>
    /// Sends escape commands "E0 00 00 code length data" to the connected reader and returns its
    /// reply "E1 00 00 00 length data". A command with length 0 reads a setting back; one with
    /// data writes it. Every command and reply is raised through OnSendCommand and
    /// OnReceivedCommand.
    /// </summary>
    public class Acr1251U_1252U
    {
        internal const byte CMD_FIRMWARE = 0x18;
        internal const byte CMD_OUTPUT_FORMAT = 0x60;
        internal const byte CMD_KEYBOARD_LAYOUT = 0x61;
        internal const byte CMD_CHARACTERS = 0x62;
        internal const byte CMD_BUZZER_LED = 0x63;
        internal const byte CMD_HOST_MODE = 0x64;
        internal const byte CMD_EJECT = 0x65;
        internal const byte CMD_SCRIPT = 0xE6;

        public event TransmitApduDelegate OnSendCommand;
        public event TransmitApduDelegate OnReceivedCommand;
        public string readerName { get; set; }

        StandInReader reader = null;
        bool deviceConnected = false;
        /// <summary>
        /// A direct connection negotiates no protocol, so no PPS is set.
        /// </summary>
        uint ppsSetting = 0;

        public void connectDirect()
        {
            reader = StandInReader.open(readerName);
            deviceConnected = true;
        }

        public void disconnect()
        {
            reader = null;
            deviceConnected = false;
        }

        public void setDeviceConnected(bool connected)
        {
            deviceConnected = connected;
        }

        public bool isDeviceConnected()
        {
            return deviceConnected;
        }

        public uint getPPSSetting()
        {
            return ppsSetting;
        }

        public byte[] getFirmwareVersion() { return sendCommand(CMD_FIRMWARE); }
        public byte[] readC2OutputFormat() { return sendCommand(CMD_OUTPUT_FORMAT); }
        public byte[] readC2KeyboardLayout() { return sendCommand(CMD_KEYBOARD_LAYOUT); }
        public byte[] readC2Characters2Add() { return sendCommand(CMD_CHARACTERS); }
        public byte[] readC2BuzzerLEDCtrl() { return sendCommand(CMD_BUZZER_LED); }
        public byte[] readC2HostMode() { return sendCommand(CMD_HOST_MODE); }
        public byte[] readEject() { return sendCommand(CMD_EJECT); }

        public byte[] sendC2OutputFormat(uint format, uint order) { return sendCommand(CMD_OUTPUT_FORMAT, (byte)format, (byte)order); }
        public byte[] sendC2KeyboardLayout(byte layout) { return sendCommand(CMD_KEYBOARD_LAYOUT, layout); }
        public byte[] sendC2HostMode(byte mode) { return sendCommand(CMD_HOST_MODE, mode); }
        public byte[] sendC2BuzzerLEDCtrl(byte ctrl) { return sendCommand(CMD_BUZZER_LED, ctrl); }
        public byte[] sendEjectSetting(byte eject) { return sendCommand(CMD_EJECT, eject); }

        /// <summary>
        /// The reader keeps the characters in the order between, end, start.
        /// </summary>
        public byte[] SendC2Characters2Add(byte start, byte between, byte end)
        {
            return sendCommand(CMD_CHARACTERS, between, end, start);
        }

        /// <summary>
        /// Selectors as in SendC2Characters2Add, then the custom between, end and start codes.
        /// </summary>
        public byte[] SendC2CharactersCus(byte start, byte between, byte end, byte[] cusStart, byte[] cusBetween, byte[] cusEnd)
        {
            byte[] data = new byte[3 + cusBetween.Length + cusEnd.Length + cusStart.Length];
            data[0] = between;
            data[1] = end;
            data[2] = start;
            cusBetween.CopyTo(data, 3);
            cusEnd.CopyTo(data, 3 + cusBetween.Length);
            cusStart.CopyTo(data, 3 + cusBetween.Length + cusEnd.Length);
            return sendCommand(CMD_CHARACTERS, data);
        }

        public byte[] sendEscapeCommand(byte[] command)
        {
            if (reader == null)
            {
                throw new PcscException("Reader is not connected");
            }
            OnSendCommand?.Invoke(this, new TransmitApduEventArg(command));
            byte[] reply = reader.control(command);
            OnReceivedCommand?.Invoke(this, new TransmitApduEventArg(reply));
            return reply;
        }

        byte[] sendCommand(byte code, params byte[] data)
        {
            byte[] command = new byte[5 + data.Length];
            command[0] = 0xE0;
            command[3] = code;
            command[4] = (byte)data.Length;
            data.CopyTo(command, 5);
            return sendEscapeCommand(command);
        }
    }
}
