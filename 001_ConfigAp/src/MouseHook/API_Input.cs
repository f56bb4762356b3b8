/*
 * Decodes raw input packets from the configured mouse into button-test, profile and
 * macro-recording events, and writes macros and LED test colours to the device as feature reports.
 * Each Raw* handler takes the jagged Data array from the raw-input layer, reading row 1 for mouse
 * fields, row 2 for keyboard fields and row 3 for HID report bytes. Most handlers only accept
 * device names that contain both DeviceInfo[4] and DeviceInfo[5]. Button decoders update the
 * shared static ButtonState array and pass that same array to ButtonTesMode. Recording runs
 * through RawInput_Record_Mouse_Keyboard, which grows MacroUIData while the modifier flags and the
 * Macro stopwatch carry state between calls, and checkMacroLength trims the list once it passes
 * 510 entries. File work is handed to Macro, and the device writers frame a payload, send it with
 * SetFeature and judge success from the reply read with GetFeature.
 */
using System;
using System.Windows.Input;

namespace ConfigAp.handle
{
    public partial class API
    {
        /// <summary>
        /// Decodes one HID report from the configured device, with Data[3][0] and Data[3][1]
        /// selecting the packet kind. Returns true only when a known kind was decoded and its event
        /// raised. Reports from other devices and unknown codes return false.
        /// </summary>
        public static bool RawinputData(int[][] Data, string deviceName)
        {
            // Once DeviceInfo is non-empty, the entries at index 4 and 5 are read, so the list
            // must then hold at least six entries.
            if (DeviceInfo == null || DeviceInfo.Count == 0) return false;
            // The device name must contain both strings. A name that contains only one of them is
            // ignored.
            if (deviceName.Contains(DeviceInfo[4].ToString()) && deviceName.Contains(DeviceInfo[5].ToString()))
            {
                byte Byte1, Byte2, Byte3;
                switch (Data[3][0])
                {
                    // Kind 0x03 packets are split further by the sub-code in Data[3][1].
                    case 0x03:
                        switch (Data[3][1])
                        {
                            case 0xA0:
                                // Builds six values: the high and low nibbles of bytes 2 and 3,
                                // then two little-endian 16-bit values from bytes 4–5 and 6–7,
                                // each plus one and times 100. For example, bytes 4 and 5 of 0x0F
                                // and 0x00 give (15 + 0 + 1) * 100 = 1600.
                                ProfileDPI?.Invoke(new int[6] {
                            (Data[3][2] >> 4) & 0x0F,
                            Data[3][2] & 0x0F,
                            (Data[3][3] >> 4) & 0x0F,
                            Data[3][3] & 0x0F,
                            (Data[3][4] + Data[3][5] * 256 + 1)*100,
                            (Data[3][6] + Data[3][7] * 256+1)*100
                        });
                                return true;
                            case 0xA6:
                                // These three report bytes carry 24 button bits, most significant
                                // bit first. Bit 7 of Byte1 maps to ButtonState[0] and bit 0 of
                                // Byte3 maps to ButtonState[23].
                                Byte1 = (byte)Data[3][2];
                                Byte2 = (byte)Data[3][3];
                                Byte3 = (byte)Data[3][4];


                                // Each pair of checks sets the entry when the bit is set and
                                // clears it when the bit is clear, so after the pair the entry
                                // equals the bit. For example, Byte1 = 0x81 leaves ButtonState[0]
                                // and ButtonState[7] true and entries 1 to 6 false.
                                if (GetBitState(Byte1, 7) == true && ButtonState[0] == false)
                                    ButtonState[0] = true;
                                if (GetBitState(Byte1, 7) == false && ButtonState[0] == true)
                                    ButtonState[0] = false;
                                if (GetBitState(Byte1, 6) == true && ButtonState[1] == false)
                                    ButtonState[1] = true;
                                if (GetBitState(Byte1, 6) == false && ButtonState[1] == true)
                                    ButtonState[1] = false;
                                if (GetBitState(Byte1, 5) == true && ButtonState[2] == false)
                                    ButtonState[2] = true;
                                if (GetBitState(Byte1, 5) == false && ButtonState[2] == true)
                                    ButtonState[2] = false;
                                if (GetBitState(Byte1, 4) == true && ButtonState[3] == false)
                                    ButtonState[3] = true;
                                if (GetBitState(Byte1, 4) == false && ButtonState[3] == true)
                                    ButtonState[3] = false;
                                if (GetBitState(Byte1, 3) == true && ButtonState[4] == false)
                                    ButtonState[4] = true;
                                if (GetBitState(Byte1, 3) == false && ButtonState[4] == true)
                                    ButtonState[4] = false;
                                if (GetBitState(Byte1, 2) == true && ButtonState[5] == false)
                                    ButtonState[5] = true;
                                if (GetBitState(Byte1, 2) == false && ButtonState[5] == true)
                                    ButtonState[5] = false;
                                if (GetBitState(Byte1, 1) == true && ButtonState[6] == false)
                                    ButtonState[6] = true;
                                if (GetBitState(Byte1, 1) == false && ButtonState[6] == true)
                                    ButtonState[6] = false;
                                if (GetBitState(Byte1, 0) == true && ButtonState[7] == false)
                                    ButtonState[7] = true;
                                if (GetBitState(Byte1, 0) == false && ButtonState[7] == true)
                                    ButtonState[7] = false;



                                // Byte2 continues the same mapping for entries 8 to 15.
                                if (GetBitState(Byte2, 7) == true && ButtonState[8] == false)
                                    ButtonState[8] = true;
                                if (GetBitState(Byte2, 7) == false && ButtonState[8] == true)
                                    ButtonState[8] = false;
                                if (GetBitState(Byte2, 6) == true && ButtonState[9] == false)
                                    ButtonState[9] = true;
                                if (GetBitState(Byte2, 6) == false && ButtonState[9] == true)
                                    ButtonState[9] = false;
                                if (GetBitState(Byte2, 5) == true && ButtonState[10] == false)
                                    ButtonState[10] = true;
                                if (GetBitState(Byte2, 5) == false && ButtonState[10] == true)
                                    ButtonState[10] = false;
                                if (GetBitState(Byte2, 4) == true && ButtonState[11] == false)
                                    ButtonState[11] = true;
                                if (GetBitState(Byte2, 4) == false && ButtonState[11] == true)
                                    ButtonState[11] = false;
                                if (GetBitState(Byte2, 3) == true && ButtonState[12] == false)
                                    ButtonState[12] = true;
                                if (GetBitState(Byte2, 3) == false && ButtonState[12] == true)
                                    ButtonState[12] = false;
                                if (GetBitState(Byte2, 2) == true && ButtonState[13] == false)
                                    ButtonState[13] = true;
                                if (GetBitState(Byte2, 2) == false && ButtonState[13] == true)
                                    ButtonState[13] = false;
                                if (GetBitState(Byte2, 1) == true && ButtonState[14] == false)
                                    ButtonState[14] = true;
                                if (GetBitState(Byte2, 1) == false && ButtonState[14] == true)
                                    ButtonState[14] = false;
                                if (GetBitState(Byte2, 0) == true && ButtonState[15] == false)
                                    ButtonState[15] = true;
                                if (GetBitState(Byte2, 0) == false && ButtonState[15] == true)
                                    ButtonState[15] = false;


                                // Byte3 fills entries 16 to 23, so ButtonState must hold at least
                                // 24 entries.
                                if (GetBitState(Byte3, 7) == true && ButtonState[16] == false)
                                    ButtonState[16] = true;
                                if (GetBitState(Byte3, 7) == false && ButtonState[16] == true)
                                    ButtonState[16] = false;
                                if (GetBitState(Byte3, 6) == true && ButtonState[17] == false)
                                    ButtonState[17] = true;
                                if (GetBitState(Byte3, 6) == false && ButtonState[17] == true)
                                    ButtonState[17] = false;
                                if (GetBitState(Byte3, 5) == true && ButtonState[18] == false)
                                    ButtonState[18] = true;
                                if (GetBitState(Byte3, 5) == false && ButtonState[18] == true)
                                    ButtonState[18] = false;
                                if (GetBitState(Byte3, 4) == true && ButtonState[19] == false)
                                    ButtonState[19] = true;
                                if (GetBitState(Byte3, 4) == false && ButtonState[19] == true)
                                    ButtonState[19] = false;
                                if (GetBitState(Byte3, 3) == true && ButtonState[20] == false)
                                    ButtonState[20] = true;
                                if (GetBitState(Byte3, 3) == false && ButtonState[20] == true)
                                    ButtonState[20] = false;
                                if (GetBitState(Byte3, 2) == true && ButtonState[21] == false)
                                    ButtonState[21] = true;
                                if (GetBitState(Byte3, 2) == false && ButtonState[21] == true)
                                    ButtonState[21] = false;
                                if (GetBitState(Byte3, 1) == true && ButtonState[22] == false)
                                    ButtonState[22] = true;
                                if (GetBitState(Byte3, 1) == false && ButtonState[22] == true)
                                    ButtonState[22] = false;
                                if (GetBitState(Byte3, 0) == true && ButtonState[23] == false)
                                    ButtonState[23] = true;
                                if (GetBitState(Byte3, 0) == false && ButtonState[23] == true)
                                    ButtonState[23] = false;

                                // The array itself is passed, not a snapshot, so listeners that
                                // keep it will see later updates to ButtonState.
                                ButtonTesMode?.Invoke(ButtonState);
                                return true;
                            case 0xA5:
                                // Passes the two nibbles of byte 2 and the whole of byte 3. For
                                // example, byte 2 = 0x2B gives 2 and 11.
                                LaunchAP?.Invoke(new int[3] {
                            (Data[3][2] >> 4) & 0x0F,
                            Data[3][2] & 0x0F,
                            Data[3][3]
                        });
                                return true;
                            // For sub-codes 1 to 6 only byte 3 is read, and its bits map onto
                            // ButtonState[0] to [7] in the same way as above. Entries 8 and above
                            // keep their last values.
                            case 0x01:
                            case 0x02:
                            case 0x03:
                            case 0x04:
                            case 0x05:
                            case 0x06:
                                Byte1 = (byte)Data[3][3];
                                if (GetBitState(Byte1, 7) == true && ButtonState[0] == false)
                                    ButtonState[0] = true;
                                if (GetBitState(Byte1, 7) == false && ButtonState[0] == true)
                                    ButtonState[0] = false;
                                if (GetBitState(Byte1, 6) == true && ButtonState[1] == false)
                                    ButtonState[1] = true;
                                if (GetBitState(Byte1, 6) == false && ButtonState[1] == true)
                                    ButtonState[1] = false;
                                if (GetBitState(Byte1, 5) == true && ButtonState[2] == false)
                                    ButtonState[2] = true;
                                if (GetBitState(Byte1, 5) == false && ButtonState[2] == true)
                                    ButtonState[2] = false;
                                if (GetBitState(Byte1, 4) == true && ButtonState[3] == false)
                                    ButtonState[3] = true;
                                if (GetBitState(Byte1, 4) == false && ButtonState[3] == true)
                                    ButtonState[3] = false;
                                if (GetBitState(Byte1, 3) == true && ButtonState[4] == false)
                                    ButtonState[4] = true;
                                if (GetBitState(Byte1, 3) == false && ButtonState[4] == true)
                                    ButtonState[4] = false;
                                if (GetBitState(Byte1, 2) == true && ButtonState[5] == false)
                                    ButtonState[5] = true;
                                if (GetBitState(Byte1, 2) == false && ButtonState[5] == true)
                                    ButtonState[5] = false;
                                if (GetBitState(Byte1, 1) == true && ButtonState[6] == false)
                                    ButtonState[6] = true;
                                if (GetBitState(Byte1, 1) == false && ButtonState[6] == true)
                                    ButtonState[6] = false;
                                if (GetBitState(Byte1, 0) == true && ButtonState[7] == false)
                                    ButtonState[7] = true;
                                if (GetBitState(Byte1, 0) == false && ButtonState[7] == true)
                                    ButtonState[7] = false;
                                ButtonTesMode?.Invoke(ButtonState);
                                return true;
                        }
                        // Sub-codes not listed in the switch come here, and the method then
                        // returns false.
                        break;
                    // Each report of this kind describes one button: Byte1 is its index from 0x00
                    // to 0x0B, and Byte2 is 0x01 to set the entry or 0x00 to clear it. For
                    // example, 0x05 then 0x01 sets ButtonState[5]. An index above 0x0B, or any
                    // other Byte2, changes nothing but still raises the event and returns true.
                    case 0xA6:
                        Byte1 = (byte)Data[3][1];
                        Byte2 = (byte)Data[3][2];
                        Byte3 = (byte)Data[3][3];

                        if (Byte1 == 0x00 && Byte2 == 0x01 && ButtonState[0] == false)
                            ButtonState[0] = true;
                        if (Byte1 == 0x00 && Byte2 == 0x00 && ButtonState[0] == true)
                            ButtonState[0] = false;
                        if (Byte1 == 0x01 && Byte2 == 0x01 && ButtonState[1] == false)
                            ButtonState[1] = true;
                        if (Byte1 == 0x01 && Byte2 == 0x00 && ButtonState[1] == true)
                            ButtonState[1] = false;
                        if (Byte1 == 0x02 && Byte2 == 0x01 && ButtonState[2] == false)
                            ButtonState[2] = true;
                        if (Byte1 == 0x02 && Byte2 == 0x00 && ButtonState[2] == true)
                            ButtonState[2] = false;
                        if (Byte1 == 0x03 && Byte2 == 0x01 && ButtonState[3] == false)
                            ButtonState[3] = true;
                        if (Byte1 == 0x03 && Byte2 == 0x00 && ButtonState[3] == true)
                            ButtonState[3] = false;
                        if (Byte1 == 0x04 && Byte2 == 0x01 && ButtonState[4] == false)
                            ButtonState[4] = true;
                        if (Byte1 == 0x04 && Byte2 == 0x00 && ButtonState[4] == true)
                            ButtonState[4] = false;
                        if (Byte1 == 0x05 && Byte2 == 0x01 && ButtonState[5] == false)
                            ButtonState[5] = true;
                        if (Byte1 == 0x05 && Byte2 == 0x00 && ButtonState[5] == true)
                            ButtonState[5] = false;
                        if (Byte1 == 0x06 && Byte2 == 0x01 && ButtonState[6] == false)
                            ButtonState[6] = true;
                        if (Byte1 == 0x06 && Byte2 == 0x00 && ButtonState[6] == true)
                            ButtonState[6] = false;
                        if (Byte1 == 0x07 && Byte2 == 0x01 && ButtonState[7] == false)
                            ButtonState[7] = true;
                        if (Byte1 == 0x07 && Byte2 == 0x00 && ButtonState[7] == true)
                            ButtonState[7] = false;
                        if (Byte1 == 0x08 && Byte2 == 0x01 && ButtonState[8] == false)
                            ButtonState[8] = true;
                        if (Byte1 == 0x08 && Byte2 == 0x00 && ButtonState[8] == true)
                            ButtonState[8] = false;
                        if (Byte1 == 0x09 && Byte2 == 0x01 && ButtonState[9] == false)
                            ButtonState[9] = true;
                        if (Byte1 == 0x09 && Byte2 == 0x00 && ButtonState[9] == true)
                            ButtonState[9] = false;
                        if (Byte1 == 0x0A && Byte2 == 0x01 && ButtonState[10] == false)
                            ButtonState[10] = true;
                        if (Byte1 == 0x0A && Byte2 == 0x00 && ButtonState[10] == true)
                            ButtonState[10] = false;
                        if (Byte1 == 0x0B && Byte2 == 0x01 && ButtonState[11] == false)
                            ButtonState[11] = true;
                        if (Byte1 == 0x0B && Byte2 == 0x00 && ButtonState[11] == true)
                            ButtonState[11] = false;

                        ButtonTesMode?.Invoke(ButtonState);
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the first two mouse fields of row 1 for the configured device. It returns {0, 0}
        /// for other devices or when DeviceInfo is empty.
        /// </summary>
        public static int[] RawInput_Wheel_Data(int[][] Data, string deviceName)
        {
            if (DeviceInfo == null || DeviceInfo.Count == 0) return new int[] { 0, 0 };
            if (deviceName.Contains(DeviceInfo[4].ToString()) && deviceName.Contains(DeviceInfo[5].ToString()))
            {
                return new int[] { Data[1][0], Data[1][1] };
            }
            return new int[] { 0, 0 };
        }

        /// <summary>
        /// When DeviceInfo is populated, always returns the movement pair Data[1][5] and
        /// Data[1][6]. The third element is 1 when filtering is off or the name matches, and 0 when
        /// a filtered name does not match. With DeviceInfo empty the result is all zeros, even
        /// without filtering.
        /// </summary>
        public static int[] RawInput_Mouse_Move(int[][] Data, string deviceName, bool Filiter_Device = false)
        {
            if (DeviceInfo == null || DeviceInfo.Count == 0) return new int[] { 0, 0, 0 };
            // && binds tighter than ||, so with Filiter_Device false the device name is never
            // examined.
            if (Filiter_Device == false || deviceName.Contains(DeviceInfo[4].ToString()) && deviceName.Contains(DeviceInfo[5].ToString()))
            {
                return new int[] { Data[1][5], Data[1][6],1 };
            }
            return new int[] { Data[1][5], Data[1][6],0 };
        }

        /// <summary>
        /// Recognises the device by the substrings "pid_0c05" or "pid_0c08" in the lower-cased name
        /// rather than by DeviceInfo, so it does not depend on DeviceInfo being filled. Returns
        /// true for any report from such a device, even one that changes no button.
        /// </summary>
        public static bool RawinputMouseButtonData(int[][] Data, string deviceName)
        {
            if (deviceName.ToLower().Contains("pid_0c05") || deviceName.ToLower().Contains("pid_0c08"))
            {
                // Only reports with Data[1][0] equal to zero and a non-zero Data[1][1] update
                // buttons and raise the event.
                if (Data[1][0] == 0x00 && Data[1][1] != 0x00)
                {
                    int val = Data[1][1];
                    // Positions come in pairs for buttons 0 to 4, from 15/14 down to 7/6: the
                    // higher position of a pair sets the entry and the lower one clears it. For
                    // example, val = 0x8000 sets ButtonState[0] and val = 0x4000 clears it. If
                    // both positions are set, the set runs first and the clear second, leaving the
                    // entry false.
                    if (Get16BitState(val, 15) == true && ButtonState[0] == false)
                        ButtonState[0] = true;
                    if (Get16BitState(val, 14) == true && ButtonState[0] == true)
                        ButtonState[0] = false;
                    if (Get16BitState(val, 13) == true && ButtonState[1] == false)
                        ButtonState[1] = true;
                    if (Get16BitState(val, 12) == true && ButtonState[1] == true)
                        ButtonState[1] = false;
                    if (Get16BitState(val, 11) == true && ButtonState[2] == false)
                        ButtonState[2] = true;
                    if (Get16BitState(val, 10) == true && ButtonState[2] == true)
                        ButtonState[2] = false;
                    if (Get16BitState(val, 9) == true && ButtonState[3] == false)
                        ButtonState[3] = true;
                    if (Get16BitState(val, 8) == true && ButtonState[3] == true)
                        ButtonState[3] = false;
                    if (Get16BitState(val, 7) == true && ButtonState[4] == false)
                        ButtonState[4] = true;
                    if (Get16BitState(val, 6) == true && ButtonState[4] == true)
                        ButtonState[4] = false;

                    ButtonTesMode?.Invoke(ButtonState);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Converts a keyboard report into strings and forwards them to RawKeyboardInput.
        /// CheckDevice false skips the name filter, but DeviceInfo must still be non-empty. The
        /// method returns false on every path.
        /// </summary>
        public static bool RawKeyboardinputData(int[][] Data, string deviceName, bool CheckDevice)
        {
            if (DeviceInfo == null || DeviceInfo.Count == 0) return false;
            if ((deviceName.Contains(DeviceInfo[4].ToString()) && deviceName.Contains(DeviceInfo[5].ToString())) ||
              CheckDevice == false)
            {
                // Macro.RetuenKeyboardHScanCode receives row 2 fields 5, 2, 1 and 3, in that
                // order.
                string[] ret = Macro.RetuenKeyboardHScanCode(Data[2][5], Data[2][2], Data[2][1], Data[2][3]);
                // The result is copied into an array one element longer, and Data[2][1] goes in
                // the last slot as a decimal string. For example, a two-element result becomes
                // three elements.
                string[] retEx = new string[ret.Length + 1];
                for (int i = 0; i < ret.Length; i++)
                {
                    retEx[i] = ret[i];
                }
                retEx[retEx.Length - 1] = Data[2][1].ToString();
                RawKeyboardInput(retEx);
            }
            return false;
        }

        /// <summary>
        /// Combines Data[3][0] as the low byte and Data[3][1] as the high byte into one number and
        /// forwards it as a single decimal string. For example, 0x34 and 0x12 give 0x1234, sent as
        /// "4660". The method always returns false.
        /// </summary>
        public static bool RawHIDinputData(int[][] Data, string deviceName, bool CheckDevice)
        {
            if (DeviceInfo == null || DeviceInfo.Count == 0) return false;
            if ((deviceName.Contains(DeviceInfo[4].ToString()) && deviceName.Contains(DeviceInfo[5].ToString())) ||
              CheckDevice == false)
            {
                string[] retEx = new string[1];
                retEx[0] = (Data[3][0] + Data[3][1] * 256).ToString();
                RawHIDInputX(retEx);
            }
            return false;
        }

        /// <summary>
        /// Forwards row 1 mouse data through Macro.GetMouseData to the RawMouseInput listeners,
        /// passing field 1 before field 0. The method always returns false.
        /// </summary>
        public static bool RawMouseinputData(int[][] Data, string deviceName, bool CheckDevice)
        {
            if (DeviceInfo == null || DeviceInfo.Count == 0) return false;
            if ((deviceName.Contains(DeviceInfo[4].ToString()) && deviceName.Contains(DeviceInfo[5].ToString())) ||
              CheckDevice == false)
            {
                string[] ret = Macro.GetMouseData(Data[1][1], Data[1][0]);
                RawMouseInput.Invoke(ret);
            }
            return false;
        }

        /// <summary>
        /// Feeds one raw packet to the macro recorder and appends the resulting entries to
        /// MacroUIData. Returns true only when a key or button event was appended and the list
        /// stayed within its limit. Every other outcome returns false, including recording being
        /// off, a repeated modifier press or a conversion error inside the try.
        /// </summary>
        public static bool RawInput_Record_Mouse_Keyboard(int[][] RawData, bool WithDelay, bool SetDelay, string Delay, bool RecordMove)
        {
            // With recording off, the timers and the Macro stopwatch are cleared so that the next
            // recording measures its delays from zero.
            if (Enable_Macro_Record == false)
            {
                Macro.Time1 = 0;
                Macro.Time2 = 0;
                Macro.Time3 = 0;
                Macro.Watchtime.Stop();
                Macro.Watchtime.Reset();
                return false;
            }

            if (Enable_Macro_Record == true)
            {
                // The stopwatch starts on the first packet after recording is enabled and keeps
                // running between calls, which gives Macro.RecordMacro a running clock across
                // packets.
                if (Macro.Watchtime.IsRunning == false)
                {
                    Macro.Watchtime.Reset();
                    Macro.Watchtime.Start();
                }
            }
            // Macro's keyboard table is built on first use.
            if (Macro.KeyboardDatax[0] == null) Macro.initKeyDatax();
            // KeyData[0] holds the key or button event, and KeyData[1] holds the extra entry that
            // is recorded only when RecordMove is set. Both come from the same packet.
            KeyData = Macro.RecordMacro(RawData);

            // & binds tighter than &&, so a null KeyData[1] makes the left side false and the
            // Action check is never reached.
            if (KeyData[1] != null & RecordMove==true&&KeyData[1].Action!=null)
            {
                Data d = new Data();
                d.IsMouse = KeyData[1].IsMouse;
                d.KeyOrDelay = KeyData[1].Button;//only mouse
                d.DownOrUp = KeyData[1].Action;
                // Action joins the action text with the upper-cased IsMouse flag. For example,
                // "Key down" with false gives "Key downFALSE".
                d.Action = KeyData[1].Action + KeyData[1].IsMouse.ToString().ToUpper();//mouse or keyboard
                d.ms = KeyData[1].Delay;
                // Kcode is parsed as hexadecimal, so "1E" is stored as "30". A non-hex Kcode
                // throws here, outside the try further down.
                d.ScanCode = Convert.ToInt32(KeyData[1].Kcode, 16).ToString();//mouse or keyboard                
                MacroUIData.Add(d);
                // Reaching the length limit after this entry ends the call with false before the
                // key event is handled.
                if (checkMacroLength())
                    return false;
            }


            // A packet that produced no key or button leaves MacroUIData as the step above left
            // it.
            if (KeyData[0].Button == null)
            {
                return false;
            }
            else
            {
                // Each modifier has its own flag, so a further key-down for a modifier that is
                // already held, such as an auto-repeat, returns false and is not recorded twice.
                // The matching key-up clears the flag so that the next press records again.
                if (KeyData[0].IsMouse == false && KeyData[0].Action == "Key down")
                {
                    if (KeyData[0].Button == "L-Ctrl")
                    {
                        if (Lctrl == true)
                        {
                            return false;
                        }
                        Lctrl = true;
                    }
                    else if (KeyData[0].Button == "L-Shift")
                    {
                        if (Lshift == true)
                        {
                            return false;
                        }
                        Lshift = true;
                    }
                    else if (KeyData[0].Button == "L-Alt")
                    {
                        if (Lalt == true)
                        {
                            return false;
                        }
                        Lalt = true;
                    }
                    else if (KeyData[0].Button == "L-Win")
                    {
                        if (Lwin == true)
                        {
                            return false;
                        }
                        Lwin = true;
                    }
                    else if (KeyData[0].Button == "R-Ctrl")
                    {
                        if (Rctrl == true)
                        {
                            return false;
                        }
                        Rctrl = true;
                    }
                    else if (KeyData[0].Button == "R-Shift")
                    {
                        if (Rshift == true)
                        {
                            return false;
                        }
                        Rshift = true;
                    }
                    else if (KeyData[0].Button == "R-Alt")
                    {
                        if (Ralt == true)
                        {
                            return false;
                        }
                        Ralt = true;
                    }
                    else if (KeyData[0].Button == "R-Win")
                    {
                        if (Rwin == true)
                        {
                            return false;
                        }
                        Rwin = true;
                    }
                }
                else if (KeyData[0].IsMouse == false && KeyData[0].Action == "Key up")
                {
                    if (KeyData[0].Button == "L-Ctrl")
                    {
                        if (Lctrl == true)
                        {
                            Lctrl = false;
                        }
                    }
                    else if (KeyData[0].Button == "L-Shift")
                    {
                        if (Lshift == true)
                        {
                            Lshift = false;
                        }
                    }
                    else if (KeyData[0].Button == "L-Alt")
                    {
                        if (Lalt == true)
                        {
                            Lalt = false;
                        }
                    }
                    else if (KeyData[0].Button == "L-Win")
                    {
                        if (Lwin == true)
                        {
                            Lwin = false;
                        }
                    }
                    else if (KeyData[0].Button == "R-Ctrl")
                    {
                        if (Rctrl == true)
                        {
                            Rctrl = false;
                        }
                    }
                    else if (KeyData[0].Button == "R-Shift")
                    {
                        if (Rshift == true)
                        {
                            Rshift = false;
                        }
                    }
                    else if (KeyData[0].Button == "R-Alt")
                    {
                        if (Ralt == true)
                        {
                            Ralt = false;
                        }
                    }
                    else if (KeyData[0].Button == "R-Win")
                    {
                        if (Rwin == true)
                        {
                            Rwin = false;
                        }
                    }
                }
                // D is a static field that checkMacroLength also reads, so it is replaced with the
                // new entry before that check runs.
                D = new Data();
                D.ms = "0";
                // Only "Key up" and "Key down" actions are appended. Any other action text returns
                // false.
                if (KeyData[0].Action == "Key up" || KeyData[0].Action == "Key down")
                {
                    try
                    {
                        Data dr;
                        // A non-zero delay is written onto the entry already at the end of
                        // MacroUIData, not onto the new one. With WithDelay it is the recorded
                        // value, with SetDelay it is the caller's Delay text, and otherwise it is
                        // "0". For example, a recorded "120" with SetDelay and Delay "50" rewrites
                        // the last entry's ms to "50".
                        if (KeyData[0].Delay != "0"
                            && KeyData[0].Delay != null)
                        {
                            D.ms = KeyData[0].Delay;
                            if (WithDelay)
                            {
                                D.ms = KeyData[0].Delay;

                            }
                            else if (SetDelay)
                            {
                                D.ms = Delay;
                            }
                            else
                                D.ms = "0";
                            // The last entry is taken out, its ms replaced, and put back at the
                            // end, so its position does not change. An empty MacroUIData throws
                            // here, and the catch below turns that into false.
                            dr = (Data)MacroUIData[MacroUIData.Count - 1];
                            dr.ms = D.ms;
                            MacroUIData.RemoveAt(MacroUIData.Count - 1);
                            MacroUIData.Add(dr);
                        }

                        if (KeyData[0].Action == "Key up")
                            D.DownOrUp = "Key up";
                        else if (KeyData[0].Action == "Key down")
                            D.DownOrUp = "Key down";
                        D.IsMouse = KeyData[0].IsMouse;
                        D.KeyOrDelay = KeyData[0].Button;
                        D.Action = KeyData[0].Action + KeyData[0].IsMouse.ToString().ToUpper();
                        // The new entry always starts with ms "0". Its own delay is written only
                        // when the next event arrives.
                        D.ms = "0";
                        D.ScanCode = Convert.ToInt32(KeyData[0].Kcode, 16).ToString();                        
                        D.No = (1).ToString();
                        MacroUIData.Add(D);
                        if (checkMacroLength())
                            return false;
                        return true;
                    }
                    catch (Exception) { }
                }
                return false;
            }
        }

        /// <summary>
        /// Keeps MacroUIData to 510 entries and returns true whenever the list was over that limit,
        /// which tells the caller to stop. It returns false only when the count is 510 or less on
        /// entry.
        /// </summary>
        static bool checkMacroLength()
        {
            if (MacroUIData.Count > 510)
            {
                Data dx;
                // First removes key-down entries from the end, so the list does not end on a
                // press. The loop stops at the first entry of another kind or when the list is
                // empty.
                for (int s = MacroUIData.Count - 1; MacroUIData.Count > 0; s--)
                {
                    dx = (Data)MacroUIData[MacroUIData.Count - 1];
                    if (dx.DownOrUp == "Key down")
                        MacroUIData.RemoveAt(MacroUIData.Count - 1);
                    else
                        break;
                }

                // If that alone brought the count to 510 or fewer, trimming is finished. An empty
                // list also ends here, so the list cannot be empty below.
                if(MacroUIData.Count <= 510)
                    return true;


                // Otherwise, when the last entry is a key-up, the list is scanned backward and
                // the key-down entries whose key equals the key of D, the event just added, are
                // removed. After each removal, the index moves back up one if the end
                // is still a key-up.
                dx = (Data)MacroUIData[MacroUIData.Count - 1];
                if (dx.DownOrUp == "Key up")
                {
                    for (int s = MacroUIData.Count - 1; s >= 0 && MacroUIData.Count > 0; s--)
                    {
                        if (((Data)MacroUIData[s]).DownOrUp == "Key down" && ((Data)MacroUIData[s]).KeyOrDelay==D.KeyOrDelay)
                        {
                            MacroUIData.RemoveAt(s);
                            dx = (Data)MacroUIData[MacroUIData.Count - 1];
                            if (dx.DownOrUp == "Key up")
                                s++;
                        }
                    }
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Parsing of the macro text lines is done entirely by Macro.Loadmacrofile.
        /// </summary>
        public static byte[] Loadmacrofile(string[] MacroTxtData)
        {
            return Macro.Loadmacrofile(MacroTxtData);
        }        

        /// <summary>
        /// Makes sure MacroFolder and MacroCacheFolder exist, creating either one when it is
        /// missing, and then returns true.
        /// </summary>
        public static bool CreateNewMacroFile(string MacroName)
        {
            if (System.IO.Directory.Exists(MacroFolder) == false)
            {
                System.IO.Directory.CreateDirectory(MacroFolder);
            }
            if (System.IO.Directory.Exists(MacroCacheFolder) == false)
            {
                System.IO.Directory.CreateDirectory(MacroCacheFolder);
            }

            try
            {
                return true;
            }
            catch (Exception)
            { }
            return false;
        }

        public static bool HDD_MacroSave(string MacroName,string Method,string DelayMode,int RepeatCount, int CommandDelay)
        {
            return Macro.HDD_MacroSave(MacroName, Method, DelayMode, RepeatCount, CommandDelay);
        }

        /// <summary>
        /// The ref parameters are passed straight through so that Macro.LoadMacroDataToUI can set
        /// them for the caller.
        /// </summary>
        public static bool LoadMacroDataToUI(string MacroSelectName,ref string Method, ref string DelayMode, ref int RepeatCount,ref int CommandDelay)
        {
            return Macro.LoadMacroDataToUI(MacroSelectName,ref Method,ref DelayMode,ref RepeatCount,ref CommandDelay);
        }

        public static string[] LoadMacroFileList()
        {
            return Macro.LoadMacroFileList();
        }

        public static bool HDD_MacroDelete(string MacroName)
        {
            return Macro.HDD_MacroDelete(MacroName);
        }

        /// <summary>
        /// The WPF window is handed unchanged to Macro.HDD_MacroOpen.
        /// </summary>
        public static bool HDD_MacroOpen(System.Windows.Window W)
        {
            return Macro.HDD_MacroOpen(W);
        }

        #region API SET
        /// <summary>
        /// Lets the user pick a macro text file, builds a macro buffer from it and writes the
        /// buffer to slot MacroNum. When the reply matches, Button is assigned to that macro and
        /// the settings are enabled. Returns false when the dialog is cancelled, no device is in
        /// use or the reply does not match.
        /// </summary>
        public static bool SetTestModeMacroData(byte Button, byte MacroNum, byte Method, byte Repeat)
        {
            System.Windows.Forms.OpenFileDialog ofd = new System.Windows.Forms.OpenFileDialog();
            ofd.FileName = "";
            ofd.InitialDirectory = null;
            ofd.Filter = "Macro txt(*.txt)|*.txt";
            System.Windows.Forms.DialogResult result = ofd.ShowDialog();
            if (result == System.Windows.Forms.DialogResult.OK)
            {
                int macroLength = 0;

                string[] MacroTxtData = System.IO.File.ReadAllLines(ofd.FileName);
                // Each line is split on '#', and every field is parsed as hexadecimal into up to
                // four columns. Missing fields stay 0, and a line with more than four fields
                // throws.
                int[,] Macrodata = new int[MacroTxtData.Length, 4];
                for (int i = 0; i < MacroTxtData.Length; i++)
                {
                    var words = MacroTxtData[i].Split('#');
                    int Index = 0;
                    while (words.Length > Index)
                    {
                        Macrodata[i, Index] = Convert.ToInt32(words[Index], 16);
                        Index++;
                    }
                }

                // This check runs after the file is read, so parsing errors still surface when no
                // device is in use.
                if (UseDevice == "") return false;
                

                // Buffer layout: byte 0 is Method, byte 1 is Repeat, byte 2 is the fixed 0x01,
                // bytes 3 and 4 hold the total record length little-endian, and records start at
                // byte 5.
                byte[] tempTB = new byte[MacroSize];
                for (int i = 0; i < MacroSize; i++)
                    tempTB[i] = 0x0;

                tempTB[0] = Method;
                tempTB[1] = Repeat;
                tempTB[2] = 0x01;

                // Each record starts right after the one before, at offset 5 + macroLength. An
                // entry whose first column is 0x03 writes six bytes: 0x03, column 3 little-endian,
                // 0x01, then column 2 little-endian, and the length grows by 6.
                for (int i = 0; i < Macrodata.GetLength(0); i++)
                {
                    if (Macrodata[i, 0] == 0x03)
                    {
                        tempTB[5 + macroLength + 0] = (byte)Macrodata[i, 0];
                        tempTB[5 + macroLength + 1] = (byte)(Macrodata[i, 3] % 256);
                        tempTB[5 + macroLength + 2] = (byte)(Macrodata[i, 3] / 256);
                        tempTB[5 + macroLength + 3] = 0x01;
                        tempTB[5 + macroLength + 4] = (byte)(Macrodata[i, 2] % 256);
                        tempTB[5 + macroLength + 5] = (byte)(Macrodata[i, 2] / 256);
                        macroLength += 6;
                    }
                    else
                    {
                        // Any other entry writes four bytes: column 0 plus 0x80 times column 1,
                        // then 0x01, then column 2 little-endian. For example, the line "05#1#0A"
                        // gives 0x85, 0x01, 0x0A, 0x00.
                        tempTB[5 + macroLength + 0] = (byte)(Macrodata[i, 0] + Macrodata[i, 1] * 0x80);
                        tempTB[5 + macroLength + 1] = 0x01;
                        tempTB[5 + macroLength + 2] = (byte)(Macrodata[i, 2] % 256);
                        tempTB[5 + macroLength + 3] = (byte)(Macrodata[i, 2] / 256);
                        macroLength += 4;
                    }
                }
                // For example, three four-byte entries give macroLength 12, stored as 0x0C then
                // 0x00.
                tempTB[3] = (byte)(macroLength % 256);
                tempTB[4] = (byte)(macroLength / 256);

                // The byte sum wraps modulo 256 and is then replaced by its two's complement, so
                // the summed bytes plus Checksum come to zero modulo 256. For example, a sum of
                // 0x34 gives 0xFF - 0x34 + 1 = 0xCC, and a sum of 0 stays 0.
                byte Checksum = 0;
                // The sum runs over ProfileMemSize bytes of the MacroSize-long buffer, so
                // ProfileMemSize must not exceed MacroSize.
                for (int i = 0; i < ProfileMemSize; i++)
                {
                    Checksum += tempTB[i];
                }
                if (Convert.ToInt16(Checksum) != 0)
                {
                    Checksum = Convert.ToByte(0xFF - Checksum + 0x01);
                }

                // Report layout: ReportID, 0xC6, 0x01, the slot number and the checksum, followed
                // by the MacroSize-byte buffer.
                byte[] nFeatureSet = new byte[MacroSize + 5];
                nFeatureSet[0] = ReportID; nFeatureSet[1] = 0xC6;
                nFeatureSet[2] = 0x01; nFeatureSet[3] = MacroNum; nFeatureSet[4] = Checksum;
                for (int i = 5; i < (MacroSize + 5); i++)
                {
                    nFeatureSet[i] = tempTB[i - 5];
                }

                // The write result is not used. Success is judged only by the reply read with
                // GetFeature, which must begin with ReportID, 0xB0, 0xC6, 0x01.
                bool GetData = SetFeature(nFeatureSet, MacroWriteDelay);
                GetFeature(out nFeatureSet, 12);
                if ((nFeatureSet[0] == ReportID) && (nFeatureSet[1] == 0xB0) && (nFeatureSet[2] == 0xC6) && (nFeatureSet[3] == 0x01))
                {
                    // The button assignment and EnableSetting run only after that reply has
                    // matched.
                    WriteButtonFunction(Button, "Macro", MacroNum);
                    EnableSetting();
                    return true;
                }
                else
                {
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// Writes an already built macro buffer to slot idx, choosing the framing by the value of
        /// DeviceInfo[1]. Any value other than 134 or 2054 writes nothing and returns false.
        /// </summary>
        internal static bool SetMacroData(byte idx, byte[] MacroData)
        {
            if (Convert.ToInt32(DeviceInfo[1]) == 134)
            {
                // When DeviceInfo[1] is 134, the buffer goes out in 128-byte chunks with the chunk
                // index in byte 4 and no checksum. MacroData must therefore hold at least 256
                // bytes, and MacroSize must be at least 128.
                for (byte index = 0; index < 2; index++)
                {
                    byte[] nFeatureSet = new byte[MacroSize + 5];
                    nFeatureSet[0] = ReportID; nFeatureSet[1] = 0xC6;
                    nFeatureSet[2] = 0x01; nFeatureSet[3] = idx; nFeatureSet[4] = index;

                    for (int i = 0; i < 128; i++)
                    {
                        nFeatureSet[5 + i] = MacroData[i + index * 128];
                    }

                    bool GetData = SetFeature(nFeatureSet, 70);
                    GetFeature(out nFeatureSet, 12);
                    if ((nFeatureSet[0] == ReportID) && (nFeatureSet[1] == 0xB0) && (nFeatureSet[2] == 0xC6) && (nFeatureSet[3] == 0x01))
                    {
                        if (index == 1) return true;
                    }
                }
            }
            else if (Convert.ToInt32(DeviceInfo[1]) == 2054)
            {
                // When DeviceInfo[1] is 2054, the checksum covers all of MacroData with the same
                // two's complement rule used in SetTestModeMacroData. MacroData must be no longer
                // than MacroSize to fit the report.
                byte Checksum = 0;
                for (int i = 0; i < MacroData.Length; i++)
                {
                    Checksum += MacroData[i];
                }
                if (Convert.ToInt16(Checksum) != 0)
                {
                    Checksum = Convert.ToByte(0xFF - Checksum + 0x01);
                }

                byte[] nFeatureSet = new byte[MacroSize + 5];
                nFeatureSet[0] = ReportID; nFeatureSet[1] = 0xC6;
                nFeatureSet[2] = 0x01; nFeatureSet[3] = idx; nFeatureSet[4] = Checksum;
                for (int i = 5; i < (MacroData.Length + 5); i++)
                {
                    nFeatureSet[i] = MacroData[i - 5];
                }

                // As above, success depends only on the reply header that GetFeature reads back.
                bool GetData = SetFeature(nFeatureSet, MacroWriteDelay);
                GetFeature(out nFeatureSet, 12);
                if ((nFeatureSet[0] == ReportID) && (nFeatureSet[1] == 0xB0) && (nFeatureSet[2] == 0xC6) && (nFeatureSet[3] == 0x01))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Sends a test colour for one LED zone through SendCommand, and returns false without
        /// sending when no device is in use. Color must hold at least three bytes, in R, G, B
        /// order.
        /// </summary>
        public static bool SetLEDTestMode(byte LED, byte[] Color)
        {
            if (UseDevice == "") return false;

            return SendCommand(new byte[] {0x0C, 0xC4, 0x3, 2,  //Set
                                                  3,    //DPI LED TestMode
                                                  LED,  //DPI LED Zone
                                                  Color[0], //R
                                                  Color[1], //G
                                                  Color[2]  //B
                                                }, 10);
        }
        #endregion
    }
}
