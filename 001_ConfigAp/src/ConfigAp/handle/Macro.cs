/*
 * Holds the static key tables and shared state for macro recording and playback, as one part of
 * the partial Macro class. Each key row is a string array that pairs a display name with several
 * codes for the same key. Internal rows are visible to the rest of the assembly, and private rows
 * are visible only inside Macro. Recorded steps go into MacroList as Macrox entries, and Watchtime
 * with the Time fields holds shared timing values. Every member is static, so all callers share
 * one set of values for the life of the process.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows;
using static ConfigAp.handle.API;

namespace ConfigAp.handle
{
    internal partial class Macro
    {
        #region 参数

        /// <summary>
        /// Starts at 0 and, being static, is shared by every use of Macro.
        /// </summary>
        private static short lan = 0;

        /// <summary>
        /// Each row reads { display name, two-digit hex code, decimal code, hex code }, and the
        /// field name repeats the second entry, so B04 holds "04". The second entry rises by one
        /// per row: B04 "A" through B1D "Z", then B1E "1" through B26 "9", with B27 "0" last.
        /// </summary>
        private static string[] B04 = { "A", "04", "65", "1E" };
        private static string[] B05 = { "B", "05", "66", "30" };
        private static string[] B06 = { "C", "06", "67", "2E" };
        private static string[] B07 = { "D", "07", "68", "20" };
        private static string[] B08 = { "E", "08", "69", "12" };
        private static string[] B09 = { "F", "09", "70", "21" };
        private static string[] B0A = { "G", "0A", "71", "22" };
        private static string[] B0B = { "H", "0B", "72", "23" };
        private static string[] B0C = { "I", "0C", "73", "17" };
        private static string[] B0D = { "J", "0D", "74", "24" };
        private static string[] B0E = { "K", "0E", "75", "25" };
        private static string[] B0F = { "L", "0F", "76", "26" };
        private static string[] B10 = { "M", "10", "77", "32" };
        private static string[] B11 = { "N", "11", "78", "31" };
        private static string[] B12 = { "O", "12", "79", "18" };
        private static string[] B13 = { "P", "13", "80", "19" };
        private static string[] B14 = { "Q", "14", "81", "10" };
        private static string[] B15 = { "R", "15", "82", "13" };
        private static string[] B16 = { "S", "16", "83", "1F" };
        private static string[] B17 = { "T", "17", "84", "14" };
        private static string[] B18 = { "U", "18", "85", "16" };
        private static string[] B19 = { "V", "19", "86", "2F" };
        private static string[] B1A = { "W", "1A", "87", "11" };
        private static string[] B1B = { "X", "1B", "88", "2D" };
        private static string[] B1C = { "Y", "1C", "89", "15" };
        private static string[] B1D = { "Z", "1D", "90", "2C" };
        private static string[] B1E = { "1", "1E", "49", "02" };
        private static string[] B1F = { "2", "1F", "50", "03" };
        private static string[] B20 = { "3", "20", "51", "04" };
        private static string[] B21 = { "4", "21", "52", "05" };
        private static string[] B22 = { "5", "22", "53", "06" };
        private static string[] B23 = { "6", "23", "54", "07" };
        private static string[] B24 = { "7", "24", "55", "08" };
        private static string[] B25 = { "8", "25", "56", "09" };
        private static string[] B26 = { "9", "26", "57", "0A" };
        private static string[] B27 = { "0", "27", "48", "0B" };
        /// <summary>
        /// Enter, Esc, Backspace, Tab, CapsLock and the editing and lock rows below are internal,
        /// so code outside Macro can read them, while the neighbouring rows stay private to this
        /// class.
        /// </summary>
        internal static string[] B28 = { "Enter", "28", "13", "1C" };
        internal static string[] B29 = { "Esc", "29", "27", "01" };
        internal static string[] B2A = { "Backspace", "2A", "08", "0E" };
        internal static string[] B2B = { "Tab", "2B", "09", "0F" };
        private static string[] B2C = { "Space", "2C", "32", "39" };
        private static string[] B2D = { "-", "2D", "189", "0C" };
        private static string[] B2E = { "=", "2E", "187", "0D" };
        private static string[] B2F = { "[", "2F", "219", "1A" };
        private static string[] B30 = { "]", "30", "221", "1B" };
        private static string[] B31 = { "\\", "31", "220", "2B" };
        /// <summary>
        /// The second-entry sequence skips 32 between B31 and B33.
        /// </summary>
        private static string[] B33 = { ";", "33", "186", "27" };
        private static string[] B34 = { "'", "34", "222", "28" };
        private static string[] B35 = { "`", "35", "192", "29" };
        private static string[] B36 = { ",", "36", "188", "33" };
        private static string[] B37 = { ".", "37", "190", "34" };
        private static string[] B38 = { "/", "38", "191", "35" };
        internal static string[] B39 = { "CapsLock", "39", "20", "3A" };
        private static string[] B3A = { "F1", "3A", "112", "3B" };
        private static string[] B3B = { "F2", "3B", "113", "3C" };
        private static string[] B3C = { "F3", "3C", "114", "3D" };
        private static string[] B3D = { "F4", "3D", "115", "3E" };
        private static string[] B3E = { "F5", "3E", "116", "3F" };
        private static string[] B3F = { "F6", "3F", "117", "40" };
        private static string[] B40 = { "F7", "40", "118", "41" };
        private static string[] B41 = { "F8", "41", "119", "42" };
        private static string[] B42 = { "F9", "42", "120", "43" };
        private static string[] B43 = { "F10", "43", "121", "44" };
        private static string[] B44 = { "F11", "44", "122", "57" };
        private static string[] B45 = { "F12", "45", "123", "58" };
        internal static string[] B46 = { "PrintScreen", "46", "44", "2A" };
        /// <summary>
        /// B461 repeats the PrintScreen name and decimal 44, but its second entry "C6" is "46" with
        /// the high bit set (0x46 + 0x80 = 0xC6), and its last entry differs, so a lookup by name
        /// or by 44 matches both this row and B46.
        /// </summary>
        internal static string[] B461 = { "PrintScreen", "C6", "44", "37" };
        internal static string[] B47 = { "ScrollLock", "47", "145", "46" };
        internal static string[] B48 = { "Break/Pause", "48", "19", "1D" };
        internal static string[] B49 = { "Insert", "49", "45", "52" };
        internal static string[] B4A = { "Home", "4A", "36", "47" };
        internal static string[] B4B = { "PageUp", "4B", "33", "49" };
        internal static string[] B4C = { "Delete", "4C", "46", "53" };
        internal static string[] B4D = { "End", "4D", "35", "4F" };
        internal static string[] B4E = { "PageDown", "4E", "34", "51" };
        private static string[] B4F = { "Right", "4F", "39", "4D" };
        private static string[] B50 = { "Left", "50", "37", "4B" };
        private static string[] B51 = { "Down", "51", "40", "50" };
        private static string[] B52 = { "Up", "52", "38", "48" };
        internal static string[] B53 = { "NumLock", "53", "144", "45" };
        /// <summary>
        /// KeyPad/ shares its last entry "35" with B38 "/", and KeyPad* shares "37" with B461, so
        /// that column alone does not identify these keys.
        /// </summary>
        private static string[] B54 = { "KeyPad/", "54", "111", "35" };
        private static string[] B55 = { "KeyPad*", "55", "106", "37" };
        private static string[] B56 = { "KeyPad-", "56", "109", "4A" };
        private static string[] B57 = { "KeyPad+", "57", "107", "4E" };
        /// <summary>
        /// KeyPad Enter shares decimal 13 and hex 1C with B28 Enter, so only the second entry, 58
        /// against 28, tells the two keys apart.
        /// </summary>
        private static string[] B58 = { "KeyPad Enter", "58", "13", "1C" };
        private static string[] B59 = { "KeyPad1", "59", "97", "4F" };
        private static string[] B5A = { "KeyPad2", "5A", "98", "50" };
        private static string[] B5B = { "KeyPad3", "5B", "99", "51" };
        private static string[] B5C = { "KeyPad4", "5C", "100", "4B" };
        private static string[] B5D = { "KeyPad5", "5D", "101", "4C" };
        private static string[] B5E = { "KeyPad6", "5E", "102", "4D" };
        private static string[] B5F = { "KeyPad7", "5F", "103", "47" };
        private static string[] B60 = { "KeyPad8", "60", "104", "48" };
        private static string[] B61 = { "KeyPad9", "61", "105", "49" };
        private static string[] B62 = { "KeyPad0", "62", "96", "52" };
        private static string[] B63 = { "KeyPad.", "63", "110", "53" };
        /// <summary>
        /// This row has the same name, "\\", as B31, but every code differs, so a lookup by name
        /// alone can pick either row.
        /// </summary>
        private static string[] B64 = { "\\", "64", "226", "56" };
        internal static string[] B89 = { "Keyboard Int'l 2", "89", "FF", "7D" };
        internal static string[] B8B = { "Keyboard Int'l 5", "8B", "FF", "7B" };
        internal static string[] B8A = { "Keyboard Int'l 4", "8A", "FF", "79" };
        internal static string[] B88 = { "Keyboard Intl'2", "88", "FF", "70" };
        internal static string[] B87 = { "Keyboard Int'l 1", "87", "C1", "73" };
        internal static string[] B65 = { "App", "65", "93", "5D" };
        /// <summary>
        /// BE0 to BE7 hold only three entries (name, hex code and decimal code), so index 3 is out
        /// of range on them. BE01 to BE71 repeat the same three values and add a fourth. The
        /// modifier hex codes run from 70 to 77 in the order L-Ctrl, L-Shift, L-Alt, L-Win, then
        /// the same order for the right-hand keys.
        /// </summary>
        internal static string[] BE0 = { "L-Ctrl", "70", "162" };
        internal static string[] BE1 = { "L-Shift", "71", "160" };
        internal static string[] BE2 = { "L-Alt", "72", "164" };
        internal static string[] BE3 = { "L-Win", "73", "91" };
        internal static string[] BE4 = { "R-Ctrl", "74", "163" };
        internal static string[] BE5 = { "R-Shift", "75", "161" };
        internal static string[] BE6 = { "R-Alt", "76", "165" };
        internal static string[] BE7 = { "R-Win", "77", "92" };
        private static string[] BE01 = { "L-Ctrl", "70", "162", "1D" };
        private static string[] BE11 = { "L-Shift", "71", "160", "2A" };
        private static string[] BE21 = { "L-Alt", "72", "164", "38" };
        private static string[] BE31 = { "L-Win", "73", "91", "5B" };
        /// <summary>
        /// L-Ctrl and R-Ctrl share the last entry "1D", and L-Alt and R-Alt share "38", so that
        /// column alone cannot separate the left key from the right.
        /// </summary>
        private static string[] BE41 = { "R-Ctrl", "74", "163", "1D" };
        private static string[] BE51 = { "R-Shift", "75", "161", "36" };
        private static string[] BE61 = { "R-Alt", "76", "165", "38" };
        private static string[] BE71 = { "R-Win", "77", "92", "5C" };
        /// <summary>
        /// In the mouse rows, the decimal and final hex entries are the same number written twice,
        /// e.g. Left Click 301 = 0x12D and Scroll Down 306 = 0x132. Scroll Up's "FE" is Scroll
        /// Down's "7E" with the high bit set, while the button rows use 78 to 7C.
        /// </summary>
        private static string[] BFF1 = { "Scroll Down", "7E", "306", "132" };
        private static string[] BFF2 = { "Scroll Up", "FE", "307", "133" };
        private static string[] BFF3 = { "Left Click", "78", "301", "12D" };
        private static string[] BFF4 = { "Right Click", "79", "302", "12E" };
        private static string[] BFF5 = { "Scroll Click", "7A", "303", "12F" };
        private static string[] BFF6 = { "Backward", "7B", "304", "130" };
        private static string[] BFF7 = { "Forward", "7C", "305", "131" };
        /// <summary>
        /// KEY_NAME and VIRTUAL_KEY_CODE have the same 17 by 8 shape, so one [row, column] index
        /// addresses both. They hold nulls and zeros until something fills them.
        /// </summary>
        internal static string[,] KEY_NAME = new string[17, 8];
        internal static int[,] VIRTUAL_KEY_CODE = new int[17, 8];
        /// <summary>
        /// Shared ordered list of recorded steps. It starts empty and, being static, keeps its
        /// contents across calls until cleared.
        /// </summary>
        internal static List<Macrox> MacroList = new List<Macrox>();

        /// <summary>
        /// Every value except IsMouse is held as a string, so numbers such as Delay and Kcode must
        /// be parsed by whatever reads them.
        /// </summary>
        internal class Macrox
        {
            internal string No { get; set; }
            internal string Button { get; set; }
            internal string Action { get; set; }
            internal string Delay { get; set; }
            internal string Kcode { get; set; }
            internal string VisualKcode { get; set; }
            internal bool IsMouse { get; set; }
        }

        /// <summary>
        /// Text001 to Text005 and S77 to S84 repeat names from the BFF and BE rows. They are plain
        /// statics rather than readonly, so a reassignment at run time leaves them out of step with
        /// the table rows.
        /// </summary>
        internal static string Text001 = "Left Click";
        internal static string Text002 = "Right Click";
        internal static string Text003 = "Scroll Click";
        internal static string Text004 = "Backward";
        internal static string Text005 = "Forward";
        internal static string S75 = "Key down";
        internal static string S76 = "Key up";
        internal static string S85 = "Scroll Down";
        internal static string S100 = "Scroll Up";
        internal static string S77 = "L-Ctrl";
        internal static string S78 = "L-Shift";
        internal static string S79 = "L-Alt";
        internal static string S80 = "L-Win";
        internal static string S81 = "R-Ctrl";
        internal static string S82 = "R-Shift";
        internal static string S83 = "R-Alt";
        internal static string S84 = "R-Win";

        /// <summary>
        /// Each array has five slots that stay null until an ArrayList is assigned, so calling a
        /// member on a slot fails until then. KeyboardData is private, while KeyboardDatax is
        /// visible to the rest of the assembly.
        /// </summary>
        private static ArrayList[] KeyboardData = new ArrayList[5];
        internal static ArrayList[] KeyboardDatax = new ArrayList[5];

        /// <summary>
        /// Watchtime is a single Stopwatch shared by every caller. frequency holds ticks per
        /// second, so a tick difference divided by it gives seconds: 30,000,000 ticks at a
        /// frequency of 10,000,000 is 3 s.
        /// </summary>
        internal static Stopwatch Watchtime = new Stopwatch();
        private static long frequency = Stopwatch.Frequency;
        internal static long Time1 = 0, Time2 = 0, Time3 = 0;
        internal static int MacroCount = 1;

        /// <summary>
        /// FixMacroTime keeps a number as text and starts at "0". LoopTimes starts at 1 and
        /// WithDelay at true.
        /// </summary>
        internal static string FixMacroTime = "0";
        internal static int LoopTimes = 1;
        internal static bool WithDelay = true;

        #endregion
    }
}
