/*
 * Turns saved macro text into the byte buffer the device stores, records raw keyboard and mouse
 * reports as Macrox events with measured delays, and keeps macro files in API.MacroFolder with a
 * copy in API.MacroCacheFolder. A saved file has one comma-separated line per event (down/up, key,
 * delay ms, down/up, scan code, mouse flag) and a last footer line holding method, repeat count,
 * delay mode and command delay. HDD_MacroSave writes that file, and LoadMacroDataToUI and
 * Loadmacrofile read it back. Recording shares KeyboardDatax, MacroCount, Watchtime and
 * Time1/Time2, so call initKeyDatax, then StartRecord, feed each report to RecordMacro, and finish
 * with StopRecord.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using System.Runtime.InteropServices;
using System.Windows;

namespace ConfigAp.handle;
partial class Macro
{
    private const int RID_INPUT = 0x10000003;
    private static string Datax;
    /// <summary>
    /// SetLastError lets a caller read the Win32 error through Marshal.GetLastWin32Error after a
    /// failed raw-input read.
    /// </summary>
    [DllImport("User32.dll", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.I4)]
    private static extern unsafe int GetRawInputData(void* hRawInput, uint uiCommand, byte* pData, uint* pcbSize, uint cbSizeHeader);

    [DllImport("kernel32.dll")]
    private static extern ushort GetSystemDefaultLangID();


    /// <summary>
    /// Expects the lines of a saved macro file whose last line is the footer, so an empty array
    /// fails on the footer index. Output is a five-byte header (method code, repeat count, 1, body
    /// length low, body length high) followed by each event's bytes. Every element goes through
    /// Convert.ToByte, so any value above 255 throws OverflowException.
    /// </summary>
    internal static byte[] Loadmacrofile(string[] MacroTxtData)
    {
        string[] MacroData = MacroTxtData;
        ArrayList List = new ArrayList();
        // txt is reused for each event below, while txt2 keeps the footer fields for the
        // delay-mode choice in every iteration.
        string[] txt = MacroTxtData[MacroTxtData.Length - 1].Split(',');
        string[] txt2 = MacroTxtData[MacroTxtData.Length - 1].Split(',');
        if (txt2.Length < 4)
            txt2 = new string[4] { (txt2[0]), (txt2[1]), (API.Macro_DelayMode.WithDelay), (1.ToString()) };

        // Method codes are Repeat 8, RUN_PRESSED 7 and RUN_LOOP 4, each followed by the repeat
        // count text, which Convert.ToByte later parses as decimal, so counts must be 0 to 255;
        // any other method falls back to 1, 1.
        if (txt[0] == API.Macro_Method.Repeat) {
            List.Add(8);
            List.Add(txt[1]);
        }
        else if (txt[0] == API.Macro_Method.RUN_PRESSED) {
            List.Add(7);
            List.Add(txt[1]);
        }
        else if (txt[0] == API.Macro_Method.RUN_LOOP) {
            List.Add(4);
            List.Add(txt[1]);
        } else {
            List.Add(01);
            List.Add(01);
        }

        // Header byte 2 is always 1, and bytes 3 and 4 are placeholders overwritten with the body
        // length after the loop.
        List.Add(01);
        List.Add(00);
        List.Add(00);

        // Stops before the last line so the footer is not encoded as an event.
        for (int x = 0; x < MacroData.Length - 1; x++)
        {
            txt = MacroData[x].Split(',');

            // A key that is itself a comma splits into an extra empty field:
            // "Down,,,12,Down,51,False" gives 7 fields, and the shift puts key ",", delay "12",
            // down/up "Down" and scan code "51" back in positions 1 to 4.
            if (txt.Length == 7) {
                txt[1] = ",";
                txt[2] = txt[3];
                txt[3] = txt[4];
                txt[4] = txt[5];
                txt[5] = txt[6];
            }

            // A mouse move is 128, then X and Y from the "x&y" text as 16-bit little-endian
            // values; a negative value is wrapped by adding 65536, so -3 gives 65533, bytes 253
            // and 255. Only -65536 to 65535 fits in two bytes.
            if (txt[0] == "Move")
            {
                List.Add(128);
                string[] txtxy = txt[1].Split('&');
                int valuex = Convert.ToInt32(txtxy[0]);
                int valuey = Convert.ToInt32(txtxy[1]);
                if (valuex >= 0)
                {
                    List.Add(valuex % 256);
                    List.Add(valuex / 256);
                }
                else
                {
                    List.Add((65536 + valuex) % 256);
                    List.Add((65536 + valuex) / 256);
                }

                if (valuey >= 0)
                {
                    List.Add(valuey % 256);
                    List.Add(valuey / 256);
                }
                else
                {
                    List.Add((65536 + valuey) % 256);
                    List.Add((65536 + valuey) / 256);
                }
            }
            else
            {
                // A key event adds the single value GetKeyScanCode gives for the key name, the
                // down/up text and the scan code.
                List.Add(GetKeyScanCode(txt[1], txt[3], Convert.ToInt32(txt[4])));
            }
            // Every event, move or key, is followed by a 1 and then two delay bytes.
            List.Add(01);

            // A zero delay becomes 1, so no event is sent with a zero wait; this only changes the
            // WithDelay output.
            if (Convert.ToInt32(txt[2]) == 0)
                txt[2] = "1";
            

            // WithDelay uses each event's own time, SetDelay uses the footer's command delay for
            // all events, and NoDelay uses a fixed 1. For example, 300 ms gives bytes 44 and 1. A
            // footer delay mode matching none of these adds no delay bytes at all.
            if (txt2[2] == API.Macro_DelayMode.WithDelay)
            {
                List.Add((Convert.ToInt32(txt[2])) % 256);
                List.Add((Convert.ToInt32(txt[2])) / 256);
            }
            else if (txt2[2] == API.Macro_DelayMode.SetDelay)
            {
                List.Add((Convert.ToInt32(txt2[3])) % 256);
                List.Add((Convert.ToInt32(txt2[3])) / 256);
            }
            else if (txt2[2] == API.Macro_DelayMode.NoDelay)
            {
                List.Add(01);
                List.Add(00);
            }
        }
        // The body length excludes the five header bytes. Two key events of four bytes each give
        // 8, stored as 8 and 0; one move (eight bytes) plus one key give 12.
        int Count = List.Count - 5;
        List[3] = Count % 256;
        List[4] = Count / 256;
        

        byte[] Data = new byte[List.Count];
        for (int x = 0; x < List.Count ; x++)
            Data[x] = Convert.ToByte(List[x]);
        return Data;
    }



    /// <summary>
    /// Begins a recording whose next event number is Count. Selects the current input language
    /// through LanguageSelect and keeps the low 16 bits of its handle in lan. With Count above 0
    /// the timer starts now, so the first new event's delay runs from this call; with Count 0,
    /// RecordMacro starts the timer at the first event.
    /// </summary>
    internal static void StartRecord(int Count)
    {
        MacroCount = Count;
        InputLanguageCollection languages = InputLanguage.InstalledInputLanguages;
        InputLanguage myLanguage = InputLanguage.CurrentInputLanguage;
        LanguageSelect(myLanguage.Handle);
        lan = (short)myLanguage.Handle;
        Time1 = 0;
        Time2 = 0;
        Time3 = 0;
        Watchtime.Reset();
        if (MacroCount > 0) Watchtime.Start();
    }

    /// <summary>
    /// Zeroes the time marks and stops the timer at zero, so a later StartRecord begins a fresh
    /// time base.
    /// </summary>
    internal static void StopRecord()
    {

        Time1 = 0;
        Time2 = 0;
        Time3 = 0;

        Watchtime.Reset();
        Watchtime.Stop();
    }



    //錄製鍵盤資料   
    internal static Macrox[] RecordMacro(int[][] KeyboardData)
    {
        // Slot 0 returns a key or mouse-button event and slot 1 a mouse move; a null input returns
        // both slots null. KeyboardData[0][1] chooses the path, 1 for keyboard (row 2) and 0 for
        // mouse (row 1), and any other value returns both slots null.
        Macrox[] FullA = new Macrox[2];

        if (KeyboardData == null) return FullA;
        if (Convert.ToInt32(KeyboardData[0][1]) == 1)
        {
            Macrox FullMacro = new Macrox();



            // A report with virtual key 255 and scan code 0x2e yields an empty Macrox and does not
            // update KeyboardDatax.
            if (Convert.ToInt32(KeyboardData[2][5]) == 255)
            {
                if (Convert.ToInt32(KeyboardData[2][2]) == 0x2e)
                {                   
                    FullA[0] = FullMacro;
                    return FullA;
                }
            }

            // Only a report whose row-2 fields 1 to 5 differ from the last stored report becomes
            // an event, so an identical repeated report is dropped.
            if (Convert.ToInt32(KeyboardData[2][1]) != Convert.ToInt32(KeyboardDatax[2][1]) || Convert.ToInt32(KeyboardData[2][2]) != Convert.ToInt32(KeyboardDatax[2][2]) || Convert.ToInt32(KeyboardData[2][3]) != Convert.ToInt32(KeyboardDatax[2][3]) || Convert.ToInt32(KeyboardData[2][4]) != Convert.ToInt32(KeyboardDatax[2][4]) || (Convert.ToInt32(KeyboardData[2][5]) != Convert.ToInt32(KeyboardDatax[2][5])))
            {
                    // RFC comes from the scan-code table: [0] button name, [1] hex code text, [2]
                    // visual code, [3] Kcode. An unknown key gives four nulls.
                    string[] RFC = RetuenKeyboardHScanCode(Convert.ToInt32(KeyboardData[2][5]), Convert.ToInt32(KeyboardData[2][2]), Convert.ToInt32(KeyboardData[2][1]), Convert.ToInt32(KeyboardData[2][3]));

                    FullMacro.VisualKcode = KeyboardData[2][5].ToString();
                    FullMacro.Kcode = RFC[3];
                    FullMacro.Button = RFC[0];


                    // For virtual keys 0x11, 16 and 18 the visual code is taken from the table
                    // entry instead of the raw virtual key, for both the left and the right button
                    // names.
                    if (Convert.ToInt32(KeyboardData[2][5]) == 0x11)
                    {
                        if (FullMacro.Button == "L-Ctrl")
                        {
                            FullMacro.VisualKcode = RFC[2];
                        }
                        else
                        {
                            FullMacro.VisualKcode = RFC[2];
                        }
                    }

                    if (Convert.ToInt32(KeyboardData[2][5]) == 16)
                    {
                        if (FullMacro.Button == "L-Shift")
                        {
                            FullMacro.VisualKcode = RFC[2];
                        }
                        else
                        {
                            FullMacro.VisualKcode = RFC[2];
                        }
                    }

                    if (Convert.ToInt32(KeyboardData[2][5]) == 18)
                    {
                        if (FullMacro.Button == "L-Alt")
                        {
                            FullMacro.VisualKcode = RFC[2];
                        }
                        else
                        {
                            FullMacro.VisualKcode = RFC[2];
                        }
                    }
                

                    // The descriptor is looked up again with GetKeyData, using RFC[1] read as hex.
                    // Flag values 1, 3 and 5 add 128 first, so "2C" becomes 44 + 128 = 172, and a
                    // code of 0x80 or more then overflows Convert.ToByte. Flag values outside 0 to
                    // 5 keep the first descriptor.
                    if (Convert.ToInt32(KeyboardData[2][5]) == 243 || Convert.ToInt32(KeyboardData[2][5]) == 244)
                    {
                        RFC = GetKeyData(Convert.ToByte(RFC[1], 16));
                    }
                    else if (Convert.ToInt32(KeyboardData[2][1]) == 0x00 || Convert.ToInt32(KeyboardData[2][1]) == 0x04)
                        RFC = GetKeyData(Convert.ToByte(RFC[1], 16));
                    else if (Convert.ToInt32(KeyboardData[2][1]) == 0x01 || Convert.ToInt32(KeyboardData[2][1]) == 0x05)
                        RFC = GetKeyData(Convert.ToByte((Convert.ToInt32(RFC[1], 16) + 128)));
                    else if (Convert.ToInt32(KeyboardData[2][1]) == 0x02)
                        RFC = GetKeyData(Convert.ToByte(RFC[1], 16));
                    else if (Convert.ToInt32(KeyboardData[2][1]) == 0x03)
                        RFC = GetKeyData(Convert.ToByte((Convert.ToInt32(RFC[1], 16) + 128)));

                    // No button name means the key is unknown: an empty Macrox is returned and
                    // KeyboardDatax keeps the older report.
                    if (RFC[0] == null || RFC[0] == "")
                    {                       
                        FullA[0] = new Macrox();
                        return FullA;
                    }
                    FullMacro.Action = RFC[1];
                    FullMacro.No = MacroCount.ToString();
                    FullMacro.IsMouse = false;
                    // The first event starts the timer and leaves Delay unset, and each later
                    // event stores the milliseconds since the previous one. Events at 0, 120 and
                    // 300 ms get no delay, 120 and 180.
                    if (MacroCount == 0)
                    {
                        Watchtime.Start();
                    }
                    else
                    {
                        Time2 = Watchtime.ElapsedMilliseconds;
                        FullMacro.Delay = (Time2 - Time1).ToString();
                        Time1 = Time2;
                    }
                    MacroCount = MacroCount + 1;
            }
            // Rows 0 to 2 are copied element by element into KeyboardDatax for the next
            // comparison. Each row of KeyboardData must therefore be no longer than the rows
            // initKeyDatax created (3, 8 and 6).
            for (int I = 0; 3 > I; I++)
            {
                for (int j = 0; KeyboardData[I].Length > j; j++)
                {
                    KeyboardDatax[I][j] = KeyboardData[I][j];
                }
            }
            FullA[0] = FullMacro;
            return FullA;
        }
        else if (Convert.ToInt32(KeyboardData[0][1]) == 0)
        {
            Macrox Full_Macro = new Macrox();
            Macrox FullMouseMcro = new Macrox();
            // Row 1 fields 5 and 6 are the X and Y movement, and any nonzero movement becomes a
            // "Move" event whose Button text "x&y" Loadmacrofile later splits. Its delay is
            // measured from Time1, but neither Time1 nor MacroCount advances, so a move never
            // shifts the time base or the numbering.
            if (Convert.ToInt32(KeyboardData[1][5]) != 0 || Convert.ToInt32(KeyboardData[1][6]) != 0)
            {
                FullMouseMcro.VisualKcode = "0";
                FullMouseMcro.Kcode = "0";
                FullMouseMcro.Button = Convert.ToInt32(KeyboardData[1][5]).ToString() + "&" + Convert.ToInt32(KeyboardData[1][6]).ToString();
                FullMouseMcro.Action = "Move";
                FullMouseMcro.No = MacroCount.ToString();
                FullMouseMcro.IsMouse = true;
                Time2 = Watchtime.ElapsedMilliseconds;
                FullMouseMcro.Delay = (Time2 - Time1).ToString();
            }


            // A button event is built when row-1 field 1 or 2 changes from the last report or when
            // field 0 is nonzero.
            if (Convert.ToInt32(KeyboardData[1][1]) != Convert.ToInt32(KeyboardDatax[1][1]) || Convert.ToInt32(KeyboardData[1][2]) != Convert.ToInt32(KeyboardDatax[1][2]) || Convert.ToInt32(KeyboardData[1][0]) != 0)
            {
                string[] Mouse_Data = GetMouseData(Convert.ToInt32(KeyboardData[1][1]), Convert.ToInt32(KeyboardData[1][0]));

                // An empty action from GetMouseData returns an empty Macrox in slot 1 and leaves
                // slot 0 null, without updating KeyboardDatax.
                if (Mouse_Data[1] == "")
                {                    
                    FullA[1] = new Macrox();
                    return FullA;
                }
                Full_Macro.VisualKcode = Mouse_Data[2];
                Full_Macro.Kcode = Mouse_Data[3];
                Full_Macro.Button = Mouse_Data[0];

                Full_Macro.Action = Mouse_Data[1];
                Full_Macro.No = MacroCount.ToString();
                Full_Macro.IsMouse = true;
                // Follows the same delay rule as the keyboard path, so button events and key
                // events share MacroCount and Time1.
                if (MacroCount == 0)
                {
                    Watchtime.Start();
                }
                else
                {
                    Time2 = Watchtime.ElapsedMilliseconds;
                    Full_Macro.Delay = (Time2 - Time1).ToString();
                    Time1 = Time2;
                }
                MacroCount = MacroCount + 1;
            }
            for (int I = 0; 3 > I; I++)
            {
                for (int j = 0; KeyboardData[I].Length > j; j++)
                {
                    KeyboardDatax[I][j] = KeyboardData[I][j];
                }
            }

            // When a button event and a move arrive in one report, the button carries the elapsed
            // time and the move gets 0.
            if (Full_Macro.Button != null)
            {
                FullMouseMcro.Delay = "0";
            }



            // Either slot may hold a Macrox with no fields set when the report had no button
            // change or no movement.
            FullA[0] = Full_Macro;
            FullA[1] = FullMouseMcro;

            return FullA;
        }
        return FullA;
    }

    /// <summary>
    /// Writes API.MacroUIData plus a footer line as text lines, and returns false without writing
    /// for an unknown method or delay mode. The file name is MacroName plus API.MacroExt appended
    /// directly to each folder path, so the folder strings must end in a separator. An existing
    /// file of that name is overwritten.
    /// </summary>
    internal static bool HDD_MacroSave(string MacroName,   string Method , string DelayMode, int RepeatCount ,int CommandDelay)
    {
        string[] MacroTempData;
        // Holds one line per UI row plus one for the footer.
        MacroTempData = new string[API.MacroUIData.Count + 1];

        for (int x = 0; x < MacroTempData.Length - 1; x++)
        {
            string KeyOrDelay = "", DownOrUp = "";
            KeyOrDelay = API.MacroUIData[x].KeyOrDelay;
            DownOrUp = API.MacroUIData[x].DownOrUp;
            // Line layout is down/up, key, delay ms, down/up again, scan code and mouse flag. A
            // comma key yields the seven-field form that both readers realign.
            MacroTempData[x] = DownOrUp + "," + KeyOrDelay + "," + API.MacroUIData[x].ms + "," + DownOrUp + "," + API.MacroUIData[x].ScanCode + "," + API.MacroUIData[x].IsMouse;              
        }

        if (Method == API.Macro_Method.Repeat)
        {   
            MacroTempData[MacroTempData.Length - 1] = API.Macro_Method.Repeat + "," + RepeatCount.ToString();
        }
        else if(Method == API.Macro_Method.RUN_PRESSED)
        {
            MacroTempData[MacroTempData.Length - 1] = API.Macro_Method.RUN_PRESSED+ "," + RepeatCount.ToString();
        }
        else if (Method == API.Macro_Method.RUN_LOOP)
        {
            MacroTempData[MacroTempData.Length - 1] = API.Macro_Method.RUN_LOOP + "," + RepeatCount.ToString();
        }
        else
        {
            return false;
        }

        // The footer gains ",mode,delay", giving the four fields method, count, mode and delay
        // that Loadmacrofile and LoadMacroDataToUI read.
        if (DelayMode == API.Macro_DelayMode.WithDelay)
        {
            MacroTempData[MacroTempData.Length - 1] += "," + API.Macro_DelayMode.WithDelay + "," + CommandDelay.ToString();           
        }
        else if (DelayMode == API.Macro_DelayMode.SetDelay)
        {
            MacroTempData[MacroTempData.Length - 1] += "," + API.Macro_DelayMode.SetDelay + "," + CommandDelay.ToString();
        }
        else if (DelayMode == API.Macro_DelayMode.NoDelay)
        {
            MacroTempData[MacroTempData.Length - 1] += "," + API.Macro_DelayMode.NoDelay + "," + CommandDelay.ToString();
        }
        else
        {
            return false;
        }

        string LinkName = MacroName + API.MacroExt;

        if (!Directory.Exists(API.MacroFolder))
        {
            Directory.CreateDirectory(API.MacroFolder);
        }

        if (!Directory.Exists(API.MacroCacheFolder))
        {
            Directory.CreateDirectory(API.MacroCacheFolder);
        }


        // The same lines go to both folders; HDD_MacroOpen starts its dialog in the cache folder.
        string SaveStr = API.MacroFolder + LinkName;
        File.WriteAllLines(SaveStr, MacroTempData);
        SaveStr = API.MacroCacheFolder + LinkName;
        File.WriteAllLines(SaveStr, MacroTempData);
        return true;

    }

    /// <summary>
    /// Refills API.MacroUIData from a saved macro and passes back its footer settings.
    /// File.ReadAllLines runs before the try, so a missing file throws to the caller. An empty file
    /// returns true with the ref values unchanged.
    /// </summary>
    internal static bool LoadMacroDataToUI(string MacroSelectName, ref string Method, ref string DelayMode, ref int RepeatCount, ref int CommandDelay)
    {
        string[] LoadMacroData = File.ReadAllLines(API.MacroFolder + MacroSelectName + API.MacroExt);
        API.MacroUIData.Clear();
        if (LoadMacroData.Length < 1)
        {
            return true;
        }


        try
        {
            string[] MacroDATA;
            for (int x = 0; x < LoadMacroData.Length - 1; x++)
            {
                API.Data NewData = new API.Data();
                MacroDATA = LoadMacroData[x].Split(',');
                // A seven-field line is realigned for a comma key as in Loadmacrofile, and a line
                // with fewer than six fields rejects the whole file with an empty list.
                if (MacroDATA.Length == 7)
                {
                    MacroDATA[1] = ",";
                    MacroDATA[2] = MacroDATA[3];
                    MacroDATA[3] = MacroDATA[4];
                    MacroDATA[4] = MacroDATA[5];
                    MacroDATA[5] = MacroDATA[6];
                }
                else if (MacroDATA.Length < 6)
                {
                    API.MacroUIData.Clear();
                    return false;
                }
                // Action joins field 0 with the upper-cased mouse flag, so "Down" and "False" give
                // "DownFALSE".
                NewData.Action = MacroDATA[0] + MacroDATA[5].ToUpper();
                NewData.KeyOrDelay = MacroDATA[1];
                NewData.ms = MacroDATA[2];
                NewData.DownOrUp = MacroDATA[3];

                // A scan code that is not a number leaves ScanCode unset instead of failing the
                // load.
                try
                {
                    NewData.ScanCode = Convert.ToInt32(MacroDATA[4]).ToString();
                }
                catch (System.SystemException) { }
                // A mouse flag other than a boolean text throws; the outer catch then returns
                // false but keeps the rows already added.
                NewData.IsMouse = Convert.ToBoolean(MacroDATA[5]);
                // Row numbers are 1-based.
                NewData.No = (x + 1).ToString();
                API.MacroUIData.Add(NewData);
            }

            MacroDATA = LoadMacroData[LoadMacroData.Length - 1].Split(',');

            // A footer with only method and count gets WithDelay and 1 as defaults. A footer with
            // a single field throws, and the load returns false.
            if(MacroDATA.Length<4)
                MacroDATA = new string[4] { (MacroDATA[0]), (MacroDATA[1]), (API.Macro_DelayMode.WithDelay), (1.ToString()) };

            // Unknown method text falls back to Repeat, and an unknown delay mode falls back to
            // WithDelay.
            if (MacroDATA[0]== API.Macro_Method.Repeat)
            {
                Method = API.Macro_Method.Repeat;
            }
            else if (MacroDATA[0] == API.Macro_Method.RUN_PRESSED)
            {
                Method = API.Macro_Method.RUN_PRESSED;
            }
            else if (MacroDATA[0] == API.Macro_Method.RUN_LOOP)
            {
                Method = API.Macro_Method.RUN_LOOP;
            }
            else
            {
                Method = API.Macro_Method.Repeat;
            }
            // Method is already assigned when a bad count or delay throws, so a false result can
            // come with some ref values updated.
            RepeatCount = Convert.ToInt32(MacroDATA[1]);

            if (MacroDATA[2] == API.Macro_DelayMode.WithDelay)
            {
                DelayMode = API.Macro_DelayMode.WithDelay;
            }
            else if (MacroDATA[2] == API.Macro_DelayMode.SetDelay)
            {
                DelayMode = API.Macro_DelayMode.SetDelay;
            }
            else if (MacroDATA[2] == API.Macro_DelayMode.NoDelay)
            {
                DelayMode = API.Macro_DelayMode.NoDelay;
            }
            else
            {
                DelayMode = API.Macro_DelayMode.WithDelay;
            }
            CommandDelay = Convert.ToInt32(MacroDATA[3]);
            return true;
        }

        catch (System.Exception ex) { return false; }
    }

    /// <summary>
    /// Lets the user pick a .mac file in a dialog owned by W that starts in the cache folder, then
    /// copies it into API.MacroFolder under the same name. Cancel returns false, and so does any
    /// delete or copy failure.
    /// </summary>
    internal static bool HDD_MacroOpen(Window W)
    {

        Microsoft.Win32.OpenFileDialog openFileDialog1 = new Microsoft.Win32.OpenFileDialog();
        openFileDialog1.InitialDirectory = API.MacroCacheFolder;
        
        openFileDialog1.Filter = "Macro File(*.MAC)|*.mac;*.Mac";

        bool? result = openFileDialog1.ShowDialog(W);
        if (result == true)
        {

            try
            {
                // SafeFileName is the bare name, so an existing macro with that name is deleted
                // and replaced; the 100 ms pause separates the delete from the copy.
                if (string.Equals(Path.GetFullPath(openFileDialog1.FileName), Path.GetFullPath(API.MacroFolder + openFileDialog1.SafeFileName), StringComparison.OrdinalIgnoreCase))
                    return true;
                if (File.Exists(API.MacroFolder + openFileDialog1.SafeFileName))
                {
                    File.Delete(API.MacroFolder + openFileDialog1.SafeFileName);
                    Thread.Sleep(100);
                }

                File.Copy(openFileDialog1.FileName, API.MacroFolder + openFileDialog1.SafeFileName);

                return true;
            }
            catch (System.Exception ex) { return false; }
        }
        return false;
    }
    /// <summary>
    /// File.Delete does not throw for a missing file, so a missing macro still returns true; other
    /// IO errors return false.
    /// </summary>
    internal static bool HDD_MacroDelete(string MacroName)
    {
        try
        {
            File.Delete(API.MacroFolder + MacroName + API.MacroExt);
            return true;
        }
        catch (System.Exception ex) { return false; }
    }

    /// <summary>
    /// Returns macro names usable with LoadMacroDataToUI and HDD_MacroDelete. Both folders are
    /// created first, so an empty folder gives an empty list rather than an exception.
    /// </summary>
    internal static string[] LoadMacroFileList()
    {
        if (!Directory.Exists(API.MacroFolder))
        {
            Directory.CreateDirectory(API.MacroFolder);
        }

        if (!Directory.Exists(API.MacroCacheFolder))
        {
            Directory.CreateDirectory(API.MacroCacheFolder);
        }

        // The search is recursive, so a file in a subfolder keeps that subfolder part in its name.
        string[] OldImageList = Directory.GetFiles(API.MacroFolder, "*" + API.MacroExt, SearchOption.AllDirectories);
        if (OldImageList.Length != 0)
        {
            for (int x = 0; x < OldImageList.Length; x++)
            {
                // Doubled backslashes collapse, then the folder prefix and the extension in its
                // given and upper-case forms are removed, so folder + "Fire" + ext yields "Fire".
                // The extension text is removed wherever it appears, not only at the end.
                OldImageList[x] = OldImageList[x].Replace("\\\\", "\\").Replace(API.MacroFolder, "").Replace(API.MacroExt, "").Replace(API.MacroExt.ToUpper(), "");
            }
        }
        return OldImageList;
    }

    /// <summary>
    /// Builds the stored previous-report rows that RecordMacro compares against and copies into,
    /// with 3, 8, 6, 1 and 1 zeros. It must run before recording, and resetting to zeros makes the
    /// next nonzero report count as a change.
    /// </summary>
    internal static void initKeyDatax()
    {
        KeyboardDatax[0] = new ArrayList();
        KeyboardDatax[1] = new ArrayList();
        KeyboardDatax[2] = new ArrayList();
        KeyboardDatax[3] = new ArrayList();
        KeyboardDatax[4] = new ArrayList();
        KeyboardDatax[0].Add(0);
        KeyboardDatax[0].Add(0);
        KeyboardDatax[0].Add(0);

        KeyboardDatax[1].Add(0);
        KeyboardDatax[1].Add(0);
        KeyboardDatax[1].Add(0);
        KeyboardDatax[1].Add(0);
        KeyboardDatax[1].Add(0);
        KeyboardDatax[1].Add(0);
        KeyboardDatax[1].Add(0);
        KeyboardDatax[1].Add(0);

        KeyboardDatax[2].Add(0);
        KeyboardDatax[2].Add(0);
        KeyboardDatax[2].Add(0);
        KeyboardDatax[2].Add(0);
        KeyboardDatax[2].Add(0);
        KeyboardDatax[2].Add(0);

        KeyboardDatax[3].Add(0);
        KeyboardDatax[4].Add(0);
    }

    /// <summary>
    /// Maps a scan code to one of the key descriptor arrays (button name, hex code, visual code,
    /// Kcode). Code1 values 0/1 and 2/3 pick different descriptors for scan codes shared by two
    /// keys, and VirtualKeyCode does the same where Code1 cannot. For example, 0x47 with virtual
    /// key 36 gives B4A and with 103 gives B5F. Code2 is not read, and every unmatched case returns
    /// a new array of four nulls.
    /// </summary>
    internal static string[] RetuenKeyboardHScanCode(int VirtualKeyCode, int KeyScanCode, int Code1, int Code2)
    {

        switch (KeyScanCode)
        {
            case 0x1E: return B04; //  A
            case 0x30: return B05; // B
            case 0x2E: return B06; // Ｃ
            case 0x20: return B07; // D
            case 0x12: return B08;// E
            case 0x21: return B09; //  F
            case 0x22: return B0A; // G
            case 0x23: return B0B; // H
            case 0x17: return B0C; // I
            case 0x24: return B0D; // J
            case 0x25: return B0E; // K
            case 0x26: return B0F; // L
            case 0x32: return B10; // M
            case 0x31: return B11; // N
            case 0x18: return B12; // O
            case 0x19: return B13;// P
            case 0x10: return B14; // Q
            case 0x13: return B15; // R
            case 0x1F: return B16; // S
            case 0x14: return B17; // T
            case 0x16: return B18;// U
            case 0x2F: return B19; // V
            case 0x11: return B1A; // W
            case 0x2D: return B1B; // X
            case 0x15: return B1C;//  Y
            case 0x2C: return B1D; // Z

            case 0x02: return B1E;//  1
            case 0x03: return B1F; // 2
            case 0x04: return B20; // 3
            case 0x05: return B21; // 4
            case 0x06: return B22;// 5
            case 0x07: return B23; // 6
            case 0x08: return B24; // 7
            case 0x09: return B25; // 8
            case 0x0A: return B26;//  9
            case 0x0B: return B27; // 0

            // Enter and the slash key (0x35) split on Code1: 0/1 and 2/3 give different
            // descriptors, and other values give none.
            case 0x1C: if (Code1 == 0 || Code1 == 1) return B28; else if (Code1 == 2 || Code1 == 3)
                    return B58;//  Enter
                    return new string[4];

            case 0x01: return B29; // Esc
            case 0x0E: return B2A;//  Backspace or Delete
            case 0x0F: return B2B;// Tab
            case 0x39: return B2C;//  Space 
            case 0x0C: return B2D;//  減
            case 0x0D: return B2E;
            case 0x1A: return B2F;//  [
            case 0x1B: return B30;//  ]
            case 0x2B: return B31;//  \
            case 0x27: return B33;//   ;
            case 0x28: return B34;//   '
            case 0x29: return B35;//   ~
            case 0x33: return B36;//  ,
            case 0x34: return B37;//  .
            case 0x35: if (Code1 == 0 || Code1 == 1) return B38; else if (Code1 == 2 || Code1 == 3)
                    return B54;// / 斜線
                    return new string[4];

            case 0x3A: return B39;// CapsLock
            case 0x3B: return B3A;// F1
            case 0x3C: return B3B;//  F2
            case 0x3D: return B3C;//  F3
            case 0x3E: return B3D;//  F4
            case 0x3F: return B3E;//  F5
            case 0x40: return B3F;//  F6
            case 0x41: return B40;//  F7
            case 0x42: return B41;//  F8
            case 0x43: return B42;//  F9
            case 0x44: return B43;//  F10
            case 0x57: return B44;//  F11
            case 0x58: return B45;//  F12



            // For 0x2A, Code1 2/3 gives B46 and 0/1 gives BE11, while 0x37 only matches with Code1
            // 0/1.
            case 0x2A: if (Code1 == 2 || Code1 == 3) return B46; else if (Code1 == 0 || Code1 == 1) return BE11;
                    return new string[4]; // Shift

            case 0x37: if (Code1 == 0 || Code1 == 1) return B55;
                    return new string[4];




            case 0x46: return B47;//  ScrollLock
            // For 0x1D, Code1 2/3 gives BE41 and 0/1 gives BE01, while 4/5 gives B48 only with
            // virtual key 19.
            case 0x1D:
                switch (Code1)
                {
                    case 2:
                    case 3:
                        return BE41;
                    case 0:
                    case 1:
                        return BE01;
                    case 4:
                    case 5:
                        switch (VirtualKeyCode)
                        {
                            case 19:
                                return B48;
                        }
                        return new string[4];
                }
                return new string[4];

            case 0x52:
                switch (VirtualKeyCode)
                {
                    case 45: return B49; // insert
                    case 96: return B62; //  insert(7)
                }
                return new string[4];


            case 0x47:  // 7
                switch (Code1)
                {
                    case 0:
                    case 1:
                    case 2:
                    case 3:
                        switch (VirtualKeyCode)
                        {
                            case 36:
                                return B4A;
                            case 103:
                                return B5F;
                            default:
                                return new string[4];
                        }

                    default:
                        return new string[4];
                }



            case 0x49: // 9
                switch (Code1)
                {
                    case 0:
                    case 1:
                    case 2:
                    case 3:
                        switch (VirtualKeyCode)
                        {
                            case 33:
                                return B4B;
                            case 105:
                                return B61;
                            default:
                                return new string[4];
                        }

                    default:
                        return new string[4];
                }

            case 0x53:
                switch (VirtualKeyCode)
                {
                    case 46: return B4C;
                    case 110: return B63;
                }
                return new string[4];

            case 0x4F:  // 1
                switch (VirtualKeyCode)
                {
                    case 35: return B4D;
                    case 97: return B59;

                    default: return new string[4];
                }

            case 0x51: // 3
                switch (VirtualKeyCode)
                {
                    case 34: return B4E;
                    case 99: return B5B;
                    default: return new string[4];
                }

            case 0x4D: // 6
                switch (VirtualKeyCode)
                {
                    case 39: return B4F;
                    case 102: return B5E;
                    default: return new string[4];
                }

            case 0x4B: //4
                switch (VirtualKeyCode)
                {
                    case 37: return B50;
                    case 100: return B5C;

                    default: return new string[4];
                }

            case 0x50:  // 2
                switch (VirtualKeyCode)
                {
                    case 40: return B51;
                    case 98: return B5A;
                    default: return new string[4];
                }

            case 0x48:   // 8
                switch (VirtualKeyCode)
                {
                    case 38: return B52;
                    case 104: return B60;
                    default: return new string[4];
                }

            // 0x45 matches only with Code1 0/1 and a virtual key other than 255.
            case 0x45:
                switch (Code1)
                {
                    case 0:
                    case 1:
                        switch (VirtualKeyCode)
                        {
                            case 255:
                                return new string[4];
                            default:
                                return B53;
                        }

                    default:
                        return new string[4];
                }

            case 0x4A: return B56;
            case 0x4E: return B57; // +


            case 0x4C:
                switch (VirtualKeyCode)
                {
                    case 101: return B5D;
                    case 38: return new string[4];
                }
                return new string[4];

            case 0x56: return B64;
            case 0x5D: return B65;
            case 0x38:
                switch (Code1)
                {
                    case 0:
                    case 1:
                        return BE21;
                    case 2:
                    case 3:
                        return BE61;
                }
                return new string[4];
            case 91: return BE31;
            case 0x36: return BE51; // RShift
            case 0x5C: return BE71; // RWin



            // Codes above 0xFF are not keyboard scan codes; they are the values
            // RetuenMouseUserDefineCode returns, so user-defined mouse buttons reuse this table.
            case 0x132: return BFF1; // S4
            case 0x133: return BFF2;// S5
            case 0x12D: return BFF3; // Left1
            case 0x12E: return BFF4; // Left2
            case 0x12F: return BFF5; // Left3
            case 0x130: return BFF6; // Left4
            case 0x131: return BFF7; // Left5


            case 0x73: return B87;//  Ro
            case 0x70: return B88;//  KANA
            case 0x79: return B8A;//  Henkan
            case 0x7B: return B8B;//  半全角
            case 0x7D: return B89;//  ￥


            // These scan codes are listed only to return no descriptor, the same result as an
            // unlisted code.
            case 0x54:
            case 0x55:
            case 0x59:
            case 0x5A:

            case 0x5E:
            case 0x5F:

            case 0x60:
            case 0x61:
            case 0x62:
            case 0x63:
            case 0x64:
            case 0x65:
            case 0x66:
            case 0x67:
            case 0x68:
            case 0x69:
            case 0x6A:
            case 0x6B:
            case 0x6C:
            case 0x6D:
            case 0x6E:
            case 0x6F:
            case 0x71:
            case 0x72:
            case 0x74:
            case 0x75:
            case 0x76:
            case 0x77:
            case 0x78:
            case 0x7A:
            case 0x7C: return new string[4];
        }
        return new string[4];
    }

    /// <summary>
    /// Turns a mouse button display name into a code that RetuenKeyboardHScanCode maps back to a
    /// descriptor. Text001 to Text005 give 0x12D to 0x131 (BFF3 to BFF7), and the names in BFF1[0]
    /// and BFF2[0] give 0x132 and 0x133. Any other name gives 0x12C, which that table does not
    /// list.
    /// </summary>
    internal static int RetuenMouseUserDefineCode(string Key)
    {
        int key = GetSystemDefaultLangID();
        if (Text001 == Key) return 0x12D;
        else if (Text002 == Key) return 0x12E;
        else if (Text003 == Key) return 0x12F;
        else if (Text004 == Key) return 0x130;
        else if (Text005 == Key) return 0x131;
        else if (BFF1[0] == Key) return 0x132;
        else if (BFF2[0] == Key) return 0x133;
        else return 0x12C;
    }
}
