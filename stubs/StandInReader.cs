// Stand-in for the USB NFC reader device, which cannot be had here. It answers the escape
// commands of Acr1251U_1252U, keeps what was last written (from plain defaults) for as long as
// the program runs, and takes script commands as they come. The reader names and the firmware
// string come from the STANDIN_READERS (names split on ';') and STANDIN_FIRMWARE settings.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Ralnono.Readers.Pcsc
{
    public class StandInReader
    {
        const string DEFAULT_READERS = "ACS ACR1552 1S CL Reader PICC 0";
        const string DEFAULT_FIRMWARE = "ACR1552 ZW 4.01.05";
        static readonly byte[] REPLY_HEADER = { 0xE1, 0x00, 0x00, 0x00 };
        static readonly Dictionary<string, StandInReader> opened = new Dictionary<string, StandInReader>();

        /// <summary>
        /// Defaults: hex output of any UID length, English layout, no start character, space
        /// between and after, both buzzers on, keyboard mode, on-screen keyboard off.
        /// </summary>
        readonly Dictionary<byte, byte[]> settings = new Dictionary<byte, byte[]>()
        {
            { Acr1251U_1252U.CMD_OUTPUT_FORMAT, new byte[] { 0x20, 0x00 } },
            { Acr1251U_1252U.CMD_KEYBOARD_LAYOUT, new byte[] { 0x00 } },
            { Acr1251U_1252U.CMD_CHARACTERS, new byte[] { 0x2C, 0x2C, 0xFF } },
            { Acr1251U_1252U.CMD_BUZZER_LED, new byte[] { 0xFB } },
            { Acr1251U_1252U.CMD_HOST_MODE, new byte[] { 0x00 } },
            { Acr1251U_1252U.CMD_EJECT, new byte[] { 0x00 } },
        };
        /// <summary>
        /// The last script command, from its length field on.
        /// </summary>
        public byte[] script = new byte[0];

        public static string[] listReaders()
        {
            string names = Environment.GetEnvironmentVariable("STANDIN_READERS") ?? DEFAULT_READERS;
            return names.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
        }

        public static StandInReader open(string name)
        {
            if (!listReaders().Contains(name))
            {
                throw new PcscException("Reader not found: " + name);
            }
            if (!opened.ContainsKey(name))
            {
                opened[name] = new StandInReader();
            }
            return opened[name];
        }

        internal byte[] control(byte[] command)
        {
            if (command.Length < 5 || command[0] != 0xE0 || command[1] != 0x00 || command[2] != 0x00)
            {
                throw new PcscException("Command not supported by the reader");
            }
            byte code = command[3];
            byte[] data = command.Skip(5).Take(command[4]).ToArray();
            if (code == Acr1251U_1252U.CMD_SCRIPT)
            {
                script = command.Skip(4).ToArray();
                data = new byte[0];
            }
            else if (code == Acr1251U_1252U.CMD_FIRMWARE)
            {
                data = Encoding.ASCII.GetBytes(Environment.GetEnvironmentVariable("STANDIN_FIRMWARE") ?? DEFAULT_FIRMWARE);
            }
            else if (!settings.ContainsKey(code))
            {
                throw new PcscException("Command not supported by the reader");
            }
            else if (data.Length == 0)
            {
                data = settings[code];
            }
            else
            {
                settings[code] = data;
            }
            return REPLY_HEADER.Concat(new byte[] { (byte)data.Length }).Concat(data).ToArray();
        }
    }
}
