/*
 * Keeps each macro of the active profile in fixed byte ranges of FullData[ProfileNum], reached
 * through a Name, Data and DataFile property per macro number. Name properties store a 30-byte
 * UTF-16 field and raise PropertyChanged so bound controls refresh. Data properties copy MacroSize
 * bytes in or out. On write they also pass a zero-padded copy to SetMacroData and bind a button
 * through WriteButtonFunction. DataFile setters read a text file from MacroFolder, turn its lines
 * into bytes with Loadmacrofile, then assign the Data property before the Name property. Every
 * accessor reads ProfileNum at the moment of the call, so it must already point at the intended
 * profile.
 */
using System.ComponentModel;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Effects;
using Microsoft.Win32;
using NLog;
using Zalvazo;

using Newtonsoft.Json;

namespace ConfigAp.handle;
public partial class API
{
    public partial class ProfileStData : INotifyPropertyChanged
    {
        #region プロファイル構造体
        /// <summary>
        /// Raw bytes of the third macro, kept at Macro3DataAddress in the active profile's buffer.
        /// The getter builds a new array on every call, so changing an element of the returned
        /// array leaves FullData as it was; to store a change, assign a whole array.
        /// </summary>
        public byte[] Macro3Data
        {
            get
            {
                // The window is always exactly MacroSize bytes long, starting at
                // Macro3DataAddress. FullData[ProfileNum] must hold at least Macro3DataAddress +
                // MacroSize bytes, or the loop throws IndexOutOfRangeException partway through.
                byte[] cdata = new byte[MacroSize];
                for (int sp = 0; cdata.Length > sp; sp++)
                {
                    cdata[sp] = FullData[ProfileNum][Macro3DataAddress + sp];
                }
                return cdata;
            }
            set
            {
                // cdata starts as MacroSize zeros, so a shorter value reaches SetMacroData padded
                // with zeros. For example, a 5-byte value arrives as those 5 bytes followed by
                // MacroSize - 5 zeros.
                byte[] cdata = new byte[MacroSize];
                // The loop is bounded by value.Length, not MacroSize. A value longer than
                // MacroSize throws at cdata[MacroSize], before FullData is touched. A null value
                // throws NullReferenceException before anything is written. The whole buffer, zero
                // tail included, is then stored in FullData.
                for (int sp = 0; value.Length > sp; sp++)
                {
                    cdata[sp] = value[sp];
                }
                for (int sp = 0; cdata.Length > sp; sp++)
                {
                    FullData[ProfileNum][Macro3DataAddress + sp] = cdata[sp];
                }
                // The slot is ProfileNum * UseMacro + 2, so each profile owns UseMacro consecutive
                // slots and this macro is the third of its block; if UseMacro were 20, profile 1
                // would use slot 22. The (byte) cast keeps only the low 8 bits, so a sum above 255
                // wraps, e.g. 260 becomes 4.
                SetMacroData((byte)(ProfileNum * UseMacro + 2), cdata);
                // Called after SetMacroData, with the same slot expression, button 3 and the
                // "Macro" function string. Here the slot is passed as an int, without the byte
                // cast used in the line above.
                WriteButtonFunction(3, "Macro", ProfileNum * UseMacro + 2);
            }
        }
        /// <summary>
        /// Write-only: assigning a name loads MacroFolder + name + MacroExt, stores its bytes
        /// through Macro3Data, then writes the same text to Macro3Name. The path is plain
        /// concatenation, so MacroFolder needs a trailing separator. A name with no matching file
        /// leaves both data and name unchanged and reports no error.
        /// </summary>
        public string Macro3DataFile
        {
            set
            {
                if (File.Exists(MacroFolder + value + MacroExt))
                {
                    // Exists and ReadAllLines are two separate calls, so a file that is removed or
                    // locked in between makes ReadAllLines throw. The lines are handed whole to
                    // Loadmacrofile, which yields the bytes stored below.
                    string[] list = File.ReadAllLines(MacroFolder + value + MacroExt);
                    byte[] cdata = Loadmacrofile(list);
                    // Data is assigned before the name. If Loadmacrofile or the Data setter
                    // throws, Macro3Name keeps its old text and no PropertyChanged is raised for
                    // it.
                    Macro3Data = cdata;
                    Macro3Name = value;
                }
            }
        }
        /// <summary>
        /// Name of the fourth macro, held as 30 bytes at Macro4NameAdd. The getter copies those
        /// bytes into a buffer of length DPI7X_High, whose remaining bytes stay zero, and
        /// GettheNameString produces the string from that buffer.
        /// </summary>
        public string Macro4Name
        {
            get
            {
                byte[] cdata = new byte[DPI7X_High];
                // Only 30 bytes are read, whatever the buffer length. At two UTF-16 bytes per
                // character, the field holds at most 15 characters.
                for (int sp = 0; 30 > sp; sp++)
                {
                    cdata[sp] = FullData[ProfileNum][Macro4NameAdd + sp];
                }
                return GettheNameString(cdata);
            }
            set
            {
                byte[] cbase = new byte[DPI7X_High];
                // Encoding.Unicode gives UTF-16 little-endian with no byte-order mark, so "Fire"
                // becomes 8 bytes. Because cbase starts cleared, bytes 8 to 29 of the field are
                // written as zeros, which also erases the tail of any longer earlier name.
                byte[] cdata = Encoding.Unicode.GetBytes(value);
                // cbase must hold all of cdata. A name whose encoded length exceeds DPI7X_High
                // throws IndexOutOfRangeException before FullData is touched. A null name throws
                // ArgumentNullException from GetBytes.
                for (int sp = 0; cdata.Length > sp; sp++)
                {
                    cbase[sp] = cdata[sp];
                }
                // Exactly 30 bytes are written, so a name longer than 15 characters is cut to its
                // first 15. For example, 20 characters encode to 40 bytes, and the last 10 bytes
                // are dropped.
                for (int sp = 0; 30 > sp; sp++)
                {
                    FullData[ProfileNum][Macro4NameAdd + sp] = cbase[sp];
                }
                // Raised only after FullData holds the new bytes, so a bound control that re-reads
                // through the getter sees the stored, possibly shortened text. The Data setters
                // here raise no event.
                OnPropertyChanged(nameof(Macro4Name));
            }
        }
        /// <summary>
        /// Fourth macro's bytes. It uses the same copy-in and copy-out scheme as Macro3Data, but at
        /// Macro4DataAddress.
        /// </summary>
        public byte[] Macro4Data
        {
            get
            {
                byte[] cdata = new byte[MacroSize];
                for (int sp = 0; cdata.Length > sp; sp++)
                {
                    cdata[sp] = FullData[ProfileNum][Macro4DataAddress + sp];
                }
                return cdata;
            }
            set
            {
                byte[] cdata = new byte[MacroSize];
                for (int sp = 0; value.Length > sp; sp++)
                {
                    cdata[sp] = value[sp];
                }
                for (int sp = 0; cdata.Length > sp; sp++)
                {
                    FullData[ProfileNum][Macro4DataAddress + sp] = cdata[sp];
                }
                // Slot offset 3 pairs with button 4. From macro 3 (offset 2) to macro 10 (offset
                // 9), the offset is always one less than the macro number.
                SetMacroData((byte)(ProfileNum * UseMacro + 3), cdata);
                WriteButtonFunction(4, "Macro", ProfileNum * UseMacro + 3);
            }
        }
        /// <summary>
        /// Same load sequence as Macro3DataFile. After a successful load, Macro4Name holds the
        /// file's base name, shortened to 15 characters by the name setter if needed.
        /// </summary>
        public string Macro4DataFile
        {
            set
            {
                if (File.Exists(MacroFolder + value + MacroExt))
                {
                    string[] list = File.ReadAllLines(MacroFolder + value + MacroExt);
                    byte[] cdata = Loadmacrofile(list);
                    Macro4Data = cdata;
                    Macro4Name = value;
                }
            }
        }

        /// <summary>
        /// Fifth macro's 30-byte name at Macro5NameAdd. Every access indexes FullData with the
        /// current ProfileNum, so changing profiles changes what this returns without raising any
        /// event.
        /// </summary>
        public string Macro5Name
        {
            get
            {
                // The buffer is zero-filled beyond the 30 copied bytes, so GettheNameString always
                // sees zeros after the name field.
                byte[] cdata = new byte[DPI7X_High];
                for (int sp = 0; 30 > sp; sp++)
                {
                    cdata[sp] = FullData[ProfileNum][Macro5NameAdd + sp];
                }
                return GettheNameString(cdata);
            }
            set
            {
                byte[] cbase = new byte[DPI7X_High];
                byte[] cdata = Encoding.Unicode.GetBytes(value);
                for (int sp = 0; cdata.Length > sp; sp++)
                {
                    cbase[sp] = cdata[sp];
                }
                for (int sp = 0; 30 > sp; sp++)
                {
                    FullData[ProfileNum][Macro5NameAdd + sp] = cbase[sp];
                }
                OnPropertyChanged(nameof(Macro5Name));
            }
        }
        /// <summary>
        /// Fifth macro's bytes at Macro5DataAddress. The getter returns a fresh MacroSize copy on
        /// every call.
        /// </summary>
        public byte[] Macro5Data
        {
            get
            {
                byte[] cdata = new byte[MacroSize];
                for (int sp = 0; cdata.Length > sp; sp++)
                {
                    cdata[sp] = FullData[ProfileNum][Macro5DataAddress + sp];
                }
                return cdata;
            }
            set
            {
                byte[] cdata = new byte[MacroSize];
                for (int sp = 0; value.Length > sp; sp++)
                {
                    cdata[sp] = value[sp];
                }
                for (int sp = 0; cdata.Length > sp; sp++)
                {
                    FullData[ProfileNum][Macro5DataAddress + sp] = cdata[sp];
                }
                // For profile 0 the slot is 4, and each further profile adds UseMacro to it.
                SetMacroData((byte)(ProfileNum * UseMacro + 4), cdata);
                WriteButtonFunction(5, "Macro", ProfileNum * UseMacro + 4);
            }
        }
        /// <summary>
        /// File.Exists returns false for an empty or invalid path instead of throwing, so such
        /// names are ignored just as a missing file is.
        /// </summary>
        public string Macro5DataFile
        {
            set
            {
                if (File.Exists(MacroFolder + value + MacroExt))
                {
                    string[] list = File.ReadAllLines(MacroFolder + value + MacroExt);
                    byte[] cdata = Loadmacrofile(list);
                    Macro5Data = cdata;
                    Macro5Name = value;
                }
            }
        }

        /// <summary>
        /// Sixth macro's name. Its encode, pad and 30-byte copy steps match every other Name
        /// property, so a change to the field width must be repeated in all of them.
        /// </summary>
        public string Macro6Name
        {
            get
            {
                byte[] cdata = new byte[DPI7X_High];
                for (int sp = 0; 30 > sp; sp++)
                {
                    cdata[sp] = FullData[ProfileNum][Macro6NameAdd + sp];
                }
                return GettheNameString(cdata);
            }
            set
            {
                byte[] cbase = new byte[DPI7X_High];
                byte[] cdata = Encoding.Unicode.GetBytes(value);
                for (int sp = 0; cdata.Length > sp; sp++)
                {
                    cbase[sp] = cdata[sp];
                }
                for (int sp = 0; 30 > sp; sp++)
                {
                    FullData[ProfileNum][Macro6NameAdd + sp] = cbase[sp];
                }
                OnPropertyChanged(nameof(Macro6Name));
            }
        }
        /// <summary>
        /// Sixth macro's bytes at Macro6DataAddress. Writes reach FullData byte by byte before any
        /// call to the device-side helpers.
        /// </summary>
        public byte[] Macro6Data
        {
            get
            {
                byte[] cdata = new byte[MacroSize];
                for (int sp = 0; cdata.Length > sp; sp++)
                {
                    cdata[sp] = FullData[ProfileNum][Macro6DataAddress + sp];
                }
                return cdata;
            }
            set
            {
                byte[] cdata = new byte[MacroSize];
                for (int sp = 0; value.Length > sp; sp++)
                {
                    cdata[sp] = value[sp];
                }
                for (int sp = 0; cdata.Length > sp; sp++)
                {
                    FullData[ProfileNum][Macro6DataAddress + sp] = cdata[sp];
                }
                // Slot offset 5 goes with button 6. The steps run in a fixed order: FullData
                // first, then SetMacroData, then WriteButtonFunction.
                SetMacroData((byte)(ProfileNum * UseMacro + 5), cdata);
                WriteButtonFunction(6, "Macro", ProfileNum * UseMacro + 5);
            }
        }
        /// <summary>
        /// Loads the named file into Macro6Data, then sets Macro6Name. The name is set only when
        /// the file exists.
        /// </summary>
        public string Macro6DataFile
        {
            set
            {
                if (File.Exists(MacroFolder + value + MacroExt))
                {
                    string[] list = File.ReadAllLines(MacroFolder + value + MacroExt);
                    byte[] cdata = Loadmacrofile(list);
                    Macro6Data = cdata;
                    Macro6Name = value;
                }
            }
        }

        /// <summary>
        /// Seventh macro's 30-byte name at Macro7NameAdd. It is read back through GettheNameString,
        /// like the other names.
        /// </summary>
        public string Macro7Name
        {
            get
            {
                byte[] cdata = new byte[DPI7X_High];
                for (int sp = 0; 30 > sp; sp++)
                {
                    cdata[sp] = FullData[ProfileNum][Macro7NameAdd + sp];
                }
                return GettheNameString(cdata);
            }
            set
            {
                byte[] cbase = new byte[DPI7X_High];
                byte[] cdata = Encoding.Unicode.GetBytes(value);
                for (int sp = 0; cdata.Length > sp; sp++)
                {
                    cbase[sp] = cdata[sp];
                }
                for (int sp = 0; 30 > sp; sp++)
                {
                    FullData[ProfileNum][Macro7NameAdd + sp] = cbase[sp];
                }
                OnPropertyChanged(nameof(Macro7Name));
            }
        }
        /// <summary>
        /// Seventh macro's bytes at Macro7DataAddress. The layout is the same MacroSize window used
        /// for every macro.
        /// </summary>
        public byte[] Macro7Data
        {
            get
            {
                byte[] cdata = new byte[MacroSize];
                for (int sp = 0; cdata.Length > sp; sp++)
                {
                    cdata[sp] = FullData[ProfileNum][Macro7DataAddress + sp];
                }
                return cdata;
            }
            set
            {
                byte[] cdata = new byte[MacroSize];
                for (int sp = 0; value.Length > sp; sp++)
                {
                    cdata[sp] = value[sp];
                }
                for (int sp = 0; cdata.Length > sp; sp++)
                {
                    FullData[ProfileNum][Macro7DataAddress + sp] = cdata[sp];
                }
                // Slot offset 6 goes with button 7, following the one-less-than-the-number
                // pattern.
                SetMacroData((byte)(ProfileNum * UseMacro + 6), cdata);
                WriteButtonFunction(7, "Macro", ProfileNum * UseMacro + 6);
            }
        }
        /// <summary>
        /// File load for macro 7. It assigns Macro7Data first, so the device calls happen before
        /// the name changes.
        /// </summary>
        public string Macro7DataFile
        {
            set
            {
                if (File.Exists(MacroFolder + value + MacroExt))
                {
                    string[] list = File.ReadAllLines(MacroFolder + value + MacroExt);
                    byte[] cdata = Loadmacrofile(list);
                    Macro7Data = cdata;
                    Macro7Name = value;
                }
            }
        }

        /// <summary>
        /// Eighth macro's name at Macro8NameAdd. Setting it raises PropertyChanged for Macro8Name
        /// only.
        /// </summary>
        public string Macro8Name
        {
            get
            {
                byte[] cdata = new byte[DPI7X_High];
                for (int sp = 0; 30 > sp; sp++)
                {
                    cdata[sp] = FullData[ProfileNum][Macro8NameAdd + sp];
                }
                return GettheNameString(cdata);
            }
            set
            {
                byte[] cbase = new byte[DPI7X_High];
                byte[] cdata = Encoding.Unicode.GetBytes(value);
                for (int sp = 0; cdata.Length > sp; sp++)
                {
                    cbase[sp] = cdata[sp];
                }
                for (int sp = 0; 30 > sp; sp++)
                {
                    FullData[ProfileNum][Macro8NameAdd + sp] = cbase[sp];
                }
                OnPropertyChanged(nameof(Macro8Name));
            }
        }
        /// <summary>
        /// Eighth macro's bytes at Macro8DataAddress, returned as a copy.
        /// </summary>
        public byte[] Macro8Data
        {
            get
            {
                byte[] cdata = new byte[MacroSize];
                for (int sp = 0; cdata.Length > sp; sp++)
                {
                    cdata[sp] = FullData[ProfileNum][Macro8DataAddress + sp];
                }
                return cdata;
            }
            set
            {
                byte[] cdata = new byte[MacroSize];
                for (int sp = 0; value.Length > sp; sp++)
                {
                    cdata[sp] = value[sp];
                }
                for (int sp = 0; cdata.Length > sp; sp++)
                {
                    FullData[ProfileNum][Macro8DataAddress + sp] = cdata[sp];
                }
                // Slot offset 7 with button 8. The byte cast matters only once ProfileNum *
                // UseMacro + 7 passes 255.
                SetMacroData((byte)(ProfileNum * UseMacro + 7), cdata);
                WriteButtonFunction(8, "Macro", ProfileNum * UseMacro + 7);
            }
        }
        /// <summary>
        /// Loads the named file for macro 8. A missing file leaves both name and data as they were.
        /// </summary>
        public string Macro8DataFile
        {
            set
            {
                if (File.Exists(MacroFolder + value + MacroExt))
                {
                    string[] list = File.ReadAllLines(MacroFolder + value + MacroExt);
                    byte[] cdata = Loadmacrofile(list);
                    Macro8Data = cdata;
                    Macro8Name = value;
                }
            }
        }

        /// <summary>
        /// Ninth macro's 30-byte name at Macro9NameAdd.
        /// </summary>
        public string Macro9Name
        {
            get
            {
                byte[] cdata = new byte[DPI7X_High];
                for (int sp = 0; 30 > sp; sp++)
                {
                    cdata[sp] = FullData[ProfileNum][Macro9NameAdd + sp];
                }
                return GettheNameString(cdata);
            }
            set
            {
                byte[] cbase = new byte[DPI7X_High];
                byte[] cdata = Encoding.Unicode.GetBytes(value);
                for (int sp = 0; cdata.Length > sp; sp++)
                {
                    cbase[sp] = cdata[sp];
                }
                for (int sp = 0; 30 > sp; sp++)
                {
                    FullData[ProfileNum][Macro9NameAdd + sp] = cbase[sp];
                }
                OnPropertyChanged(nameof(Macro9Name));
            }
        }
        /// <summary>
        /// Ninth macro's bytes at Macro9DataAddress.
        /// </summary>
        public byte[] Macro9Data
        {
            get
            {
                byte[] cdata = new byte[MacroSize];
                for (int sp = 0; cdata.Length > sp; sp++)
                {
                    cdata[sp] = FullData[ProfileNum][Macro9DataAddress + sp];
                }
                return cdata;
            }
            set
            {
                byte[] cdata = new byte[MacroSize];
                for (int sp = 0; value.Length > sp; sp++)
                {
                    cdata[sp] = value[sp];
                }
                for (int sp = 0; cdata.Length > sp; sp++)
                {
                    FullData[ProfileNum][Macro9DataAddress + sp] = cdata[sp];
                }
                // Slot offset 8 with button 9.
                SetMacroData((byte)(ProfileNum * UseMacro + 8), cdata);
                WriteButtonFunction(9, "Macro", ProfileNum * UseMacro + 8);
            }
        }
        /// <summary>
        /// File load for macro 9. The data is stored before the name.
        /// </summary>
        public string Macro9DataFile
        {
            set
            {
                if (File.Exists(MacroFolder + value + MacroExt))
                {
                    string[] list = File.ReadAllLines(MacroFolder + value + MacroExt);
                    byte[] cdata = Loadmacrofile(list);
                    Macro9Data = cdata;
                    Macro9Name = value;
                }
            }
        }

        /// <summary>
        /// Tenth macro's name at Macro10NameAdd. A 15-character name fills the whole 30-byte field
        /// with no zero left inside it.
        /// </summary>
        public string Macro10Name
        {
            get
            {
                byte[] cdata = new byte[DPI7X_High];
                for (int sp = 0; 30 > sp; sp++)
                {
                    cdata[sp] = FullData[ProfileNum][Macro10NameAdd + sp];
                }
                return GettheNameString(cdata);
            }
            set
            {
                byte[] cbase = new byte[DPI7X_High];
                byte[] cdata = Encoding.Unicode.GetBytes(value);
                for (int sp = 0; cdata.Length > sp; sp++)
                {
                    cbase[sp] = cdata[sp];
                }
                for (int sp = 0; 30 > sp; sp++)
                {
                    FullData[ProfileNum][Macro10NameAdd + sp] = cbase[sp];
                }
                OnPropertyChanged(nameof(Macro10Name));
            }
        }
        /// <summary>
        /// Tenth macro's bytes at Macro10DataAddress.
        /// </summary>
        public byte[] Macro10Data
        {
            get
            {
                byte[] cdata = new byte[MacroSize];
                for (int sp = 0; cdata.Length > sp; sp++)
                {
                    cdata[sp] = FullData[ProfileNum][Macro10DataAddress + sp];
                }
                return cdata;
            }
            set
            {
                byte[] cdata = new byte[MacroSize];
                for (int sp = 0; value.Length > sp; sp++)
                {
                    cdata[sp] = value[sp];
                }
                for (int sp = 0; cdata.Length > sp; sp++)
                {
                    FullData[ProfileNum][Macro10DataAddress + sp] = cdata[sp];
                }
                // Offset 9 with button 10 ends the run of literal numbers. Macros 11 to 20 take
                // their slot offsets and button numbers partly from named constants.
                SetMacroData((byte)(ProfileNum * UseMacro + 9), cdata);
                WriteButtonFunction(10, "Macro", ProfileNum * UseMacro + 9);
            }
        }
        /// <summary>
        /// File load for macro 10.
        /// </summary>
        public string Macro10DataFile
        {
            set
            {
                if (File.Exists(MacroFolder + value + MacroExt))
                {
                    string[] list = File.ReadAllLines(MacroFolder + value + MacroExt);
                    byte[] cdata = Loadmacrofile(list);
                    Macro10Data = cdata;
                    Macro10Name = value;
                }
            }
        }

        /// <summary>
        /// Eleventh macro's name at Macro11NameAdd.
        /// </summary>
        public string Macro11Name
        {
            get
            {
                byte[] cdata = new byte[DPI7X_High];
                for (int sp = 0; 30 > sp; sp++)
                {
                    cdata[sp] = FullData[ProfileNum][Macro11NameAdd + sp];
                }
                return GettheNameString(cdata);
            }
            set
            {
                byte[] cbase = new byte[DPI7X_High];
                byte[] cdata = Encoding.Unicode.GetBytes(value);
                for (int sp = 0; cdata.Length > sp; sp++)
                {
                    cbase[sp] = cdata[sp];
                }
                for (int sp = 0; 30 > sp; sp++)
                {
                    FullData[ProfileNum][Macro11NameAdd + sp] = cbase[sp];
                }
                OnPropertyChanged(nameof(Macro11Name));
            }
        }
        /// <summary>
        /// Eleventh macro's bytes at Macro11DataAddress.
        /// </summary>
        public byte[] Macro11Data
        {
            get
            {
                byte[] cdata = new byte[MacroSize];
                for (int sp = 0; cdata.Length > sp; sp++)
                {
                    cdata[sp] = FullData[ProfileNum][Macro11DataAddress + sp];
                }
                return cdata;
            }
            set
            {
                byte[] cdata = new byte[MacroSize];
                for (int sp = 0; value.Length > sp; sp++)
                {
                    cdata[sp] = value[sp];
                }
                for (int sp = 0; cdata.Length > sp; sp++)
                {
                    FullData[ProfileNum][Macro11DataAddress + sp] = cdata[sp];
                }
                SetMacroData((byte)(ProfileNum * UseMacro + 10), cdata);
                // The button argument here is the constant Min_SQUAL_Run_Default, the same
                // constant Macro12Data adds as its slot offset. Changing that constant moves both
                // this button and macro 12's slot.
                WriteButtonFunction(Min_SQUAL_Run_Default, "Macro", ProfileNum * UseMacro + 10);
            }
        }
        /// <summary>
        /// File load for macro 11. A failure inside Loadmacrofile leaves Macro11Name unchanged.
        /// </summary>
        public string Macro11DataFile
        {
            set
            {
                if (File.Exists(MacroFolder + value + MacroExt))
                {
                    string[] list = File.ReadAllLines(MacroFolder + value + MacroExt);
                    byte[] cdata = Loadmacrofile(list);
                    Macro11Data = cdata;
                    Macro11Name = value;
                }
            }
        }
        /// <summary>
        /// Twelfth macro's name at Macro12NameAdd.
        /// </summary>
        public string Macro12Name
        {
            get
            {
                byte[] cdata = new byte[DPI7X_High];
                for (int sp = 0; 30 > sp; sp++)
                {
                    cdata[sp] = FullData[ProfileNum][Macro12NameAdd + sp];
                }
                return GettheNameString(cdata);
            }
            set
            {
                byte[] cbase = new byte[DPI7X_High];
                byte[] cdata = Encoding.Unicode.GetBytes(value);
                for (int sp = 0; cdata.Length > sp; sp++)
                {
                    cbase[sp] = cdata[sp];
                }
                for (int sp = 0; 30 > sp; sp++)
                {
                    FullData[ProfileNum][Macro12NameAdd + sp] = cbase[sp];
                }
                OnPropertyChanged(nameof(Macro12Name));
            }
        }
        /// <summary>
        /// Twelfth macro's bytes at Macro12DataAddress.
        /// </summary>
        public byte[] Macro12Data
        {
            get
            {
                byte[] cdata = new byte[MacroSize];
                for (int sp = 0; cdata.Length > sp; sp++)
                {
                    cdata[sp] = FullData[ProfileNum][Macro12DataAddress + sp];
                }
                return cdata;
            }
            set
            {
                byte[] cdata = new byte[MacroSize];
                for (int sp = 0; value.Length > sp; sp++)
                {
                    cdata[sp] = value[sp];
                }
                for (int sp = 0; cdata.Length > sp; sp++)
                {
                    FullData[ProfileNum][Macro12DataAddress + sp] = cdata[sp];
                }
                // Slot offset Min_SQUAL_Run_Default with button Current_Lift_cut_off.
                // Current_Lift_cut_off is reused as macro 13's slot offset, so each button
                // constant here becomes the next macro's offset.
                SetMacroData((byte)(ProfileNum * UseMacro + Min_SQUAL_Run_Default), cdata);
                WriteButtonFunction(Current_Lift_cut_off, "Macro", ProfileNum * UseMacro + Min_SQUAL_Run_Default);
            }
        }
        /// <summary>
        /// File load for macro 12.
        /// </summary>
        public string Macro12DataFile
        {
            set
            {
                if (File.Exists(MacroFolder + value + MacroExt))
                {
                    string[] list = File.ReadAllLines(MacroFolder + value + MacroExt);
                    byte[] cdata = Loadmacrofile(list);
                    Macro12Data = cdata;
                    Macro12Name = value;
                }
            }
        }
        /// <summary>
        /// Thirteenth macro's name at Macro13NameAdd.
        /// </summary>
        public string Macro13Name
        {
            get
            {
                byte[] cdata = new byte[DPI7X_High];
                for (int sp = 0; 30 > sp; sp++)
                {
                    cdata[sp] = FullData[ProfileNum][Macro13NameAdd + sp];
                }
                return GettheNameString(cdata);
            }
            set
            {
                byte[] cbase = new byte[DPI7X_High];
                byte[] cdata = Encoding.Unicode.GetBytes(value);
                for (int sp = 0; cdata.Length > sp; sp++)
                {
                    cbase[sp] = cdata[sp];
                }
                for (int sp = 0; 30 > sp; sp++)
                {
                    FullData[ProfileNum][Macro13NameAdd + sp] = cbase[sp];
                }
                OnPropertyChanged(nameof(Macro13Name));
            }
        }
        /// <summary>
        /// Thirteenth macro's bytes at Macro13DataAddress.
        /// </summary>
        public byte[] Macro13Data
        {
            get
            {
                byte[] cdata = new byte[MacroSize];
                for (int sp = 0; cdata.Length > sp; sp++)
                {
                    cdata[sp] = FullData[ProfileNum][Macro13DataAddress + sp];
                }
                return cdata;
            }
            set
            {
                byte[] cdata = new byte[MacroSize];
                for (int sp = 0; value.Length > sp; sp++)
                {
                    cdata[sp] = value[sp];
                }
                for (int sp = 0; cdata.Length > sp; sp++)
                {
                    FullData[ProfileNum][Macro13DataAddress + sp] = cdata[sp];
                }
                // Slot offset Current_Lift_cut_off with button Pixel_Threshold_1.
                // Pixel_Threshold_1 in turn becomes macro 14's offset.
                SetMacroData((byte)(ProfileNum * UseMacro + Current_Lift_cut_off), cdata);
                WriteButtonFunction(Pixel_Threshold_1, "Macro", ProfileNum * UseMacro + Current_Lift_cut_off);
            }
        }
        /// <summary>
        /// File load for macro 13.
        /// </summary>
        public string Macro13DataFile
        {
            set
            {
                if (File.Exists(MacroFolder + value + MacroExt))
                {
                    string[] list = File.ReadAllLines(MacroFolder + value + MacroExt);
                    byte[] cdata = Loadmacrofile(list);
                    Macro13Data = cdata;
                    Macro13Name = value;
                }
            }
        }
        /// <summary>
        /// Fourteenth macro's name at Macro14NameAdd.
        /// </summary>
        public string Macro14Name
        {
            get
            {
                byte[] cdata = new byte[DPI7X_High];
                for (int sp = 0; 30 > sp; sp++)
                {
                    cdata[sp] = FullData[ProfileNum][Macro14NameAdd + sp];
                }
                return GettheNameString(cdata);
            }
            set
            {
                byte[] cbase = new byte[DPI7X_High];
                byte[] cdata = Encoding.Unicode.GetBytes(value);
                for (int sp = 0; cdata.Length > sp; sp++)
                {
                    cbase[sp] = cdata[sp];
                }
                for (int sp = 0; 30 > sp; sp++)
                {
                    FullData[ProfileNum][Macro14NameAdd + sp] = cbase[sp];
                }
                OnPropertyChanged(nameof(Macro14Name));
            }
        }
        /// <summary>
        /// Fourteenth macro's bytes at Macro14DataAddress.
        /// </summary>
        public byte[] Macro14Data
        {
            get
            {
                byte[] cdata = new byte[MacroSize];
                for (int sp = 0; cdata.Length > sp; sp++)
                {
                    cdata[sp] = FullData[ProfileNum][Macro14DataAddress + sp];
                }
                return cdata;
            }
            set
            {
                byte[] cdata = new byte[MacroSize];
                for (int sp = 0; value.Length > sp; sp++)
                {
                    cdata[sp] = value[sp];
                }
                for (int sp = 0; cdata.Length > sp; sp++)
                {
                    FullData[ProfileNum][Macro14DataAddress + sp] = cdata[sp];
                }
                // Slot offset Pixel_Threshold_1 with button Min_SQUAL_Run_1, which is macro 15's
                // offset.
                SetMacroData((byte)(ProfileNum * UseMacro + Pixel_Threshold_1), cdata);
                WriteButtonFunction(Min_SQUAL_Run_1, "Macro", ProfileNum * UseMacro + Pixel_Threshold_1);
            }
        }
        /// <summary>
        /// File load for macro 14.
        /// </summary>
        public string Macro14DataFile
        {
            set
            {
                if (File.Exists(MacroFolder + value + MacroExt))
                {
                    string[] list = File.ReadAllLines(MacroFolder + value + MacroExt);
                    byte[] cdata = Loadmacrofile(list);
                    Macro14Data = cdata;
                    Macro14Name = value;
                }
            }
        }
        /// <summary>
        /// Fifteenth macro's name at Macro15NameAdd.
        /// </summary>
        public string Macro15Name
        {
            get
            {
                byte[] cdata = new byte[DPI7X_High];
                for (int sp = 0; 30 > sp; sp++)
                {
                    cdata[sp] = FullData[ProfileNum][Macro15NameAdd + sp];
                }
                return GettheNameString(cdata);
            }
            set
            {
                byte[] cbase = new byte[DPI7X_High];
                byte[] cdata = Encoding.Unicode.GetBytes(value);
                for (int sp = 0; cdata.Length > sp; sp++)
                {
                    cbase[sp] = cdata[sp];
                }
                for (int sp = 0; 30 > sp; sp++)
                {
                    FullData[ProfileNum][Macro15NameAdd + sp] = cbase[sp];
                }
                OnPropertyChanged(nameof(Macro15Name));
            }
        }
        /// <summary>
        /// Fifteenth macro's bytes at Macro15DataAddress.
        /// </summary>
        public byte[] Macro15Data
        {
            get
            {
                byte[] cdata = new byte[MacroSize];
                for (int sp = 0; cdata.Length > sp; sp++)
                {
                    cdata[sp] = FullData[ProfileNum][Macro15DataAddress + sp];
                }
                return cdata;
            }
            set
            {
                byte[] cdata = new byte[MacroSize];
                for (int sp = 0; value.Length > sp; sp++)
                {
                    cdata[sp] = value[sp];
                }
                for (int sp = 0; cdata.Length > sp; sp++)
                {
                    FullData[ProfileNum][Macro15DataAddress + sp] = cdata[sp];
                }
                // Slot offset Min_SQUAL_Run_1 with button Pixel_Threshold_2, which is macro 16's
                // offset.
                SetMacroData((byte)(ProfileNum * UseMacro + Min_SQUAL_Run_1), cdata);
                WriteButtonFunction(Pixel_Threshold_2, "Macro", ProfileNum * UseMacro + Min_SQUAL_Run_1);
            }
        }
        /// <summary>
        /// File load for macro 15.
        /// </summary>
        public string Macro15DataFile
        {
            set
            {
                if (File.Exists(MacroFolder + value + MacroExt))
                {
                    string[] list = File.ReadAllLines(MacroFolder + value + MacroExt);
                    byte[] cdata = Loadmacrofile(list);
                    Macro15Data = cdata;
                    Macro15Name = value;
                }
            }
        }
        /// <summary>
        /// Sixteenth macro's name at Macro16NameAdd.
        /// </summary>
        public string Macro16Name
        {
            get
            {
                byte[] cdata = new byte[DPI7X_High];
                for (int sp = 0; 30 > sp; sp++)
                {
                    cdata[sp] = FullData[ProfileNum][Macro16NameAdd + sp];
                }
                return GettheNameString(cdata);
            }
            set
            {
                byte[] cbase = new byte[DPI7X_High];
                byte[] cdata = Encoding.Unicode.GetBytes(value);
                for (int sp = 0; cdata.Length > sp; sp++)
                {
                    cbase[sp] = cdata[sp];
                }
                for (int sp = 0; 30 > sp; sp++)
                {
                    FullData[ProfileNum][Macro16NameAdd + sp] = cbase[sp];
                }
                OnPropertyChanged(nameof(Macro16Name));
            }
        }
        /// <summary>
        /// Sixteenth macro's bytes at Macro16DataAddress.
        /// </summary>
        public byte[] Macro16Data
        {
            get
            {
                byte[] cdata = new byte[MacroSize];
                for (int sp = 0; cdata.Length > sp; sp++)
                {
                    cdata[sp] = FullData[ProfileNum][Macro16DataAddress + sp];
                }
                return cdata;
            }
            set
            {
                byte[] cdata = new byte[MacroSize];
                for (int sp = 0; value.Length > sp; sp++)
                {
                    cdata[sp] = value[sp];
                }
                for (int sp = 0; cdata.Length > sp; sp++)
                {
                    FullData[ProfileNum][Macro16DataAddress + sp] = cdata[sp];
                }
                // Slot offset Pixel_Threshold_2 with the literal button 16. Macro 17 uses that
                // same literal 16 as its offset, so the chain carries on.
                SetMacroData((byte)(ProfileNum * UseMacro + Pixel_Threshold_2), cdata);
                WriteButtonFunction(16, "Macro", ProfileNum * UseMacro + Pixel_Threshold_2);
            }
        }
        /// <summary>
        /// File load for macro 16.
        /// </summary>
        public string Macro16DataFile
        {
            set
            {
                if (File.Exists(MacroFolder + value + MacroExt))
                {
                    string[] list = File.ReadAllLines(MacroFolder + value + MacroExt);
                    byte[] cdata = Loadmacrofile(list);
                    Macro16Data = cdata;
                    Macro16Name = value;
                }
            }
        }
        /// <summary>
        /// Seventeenth macro's name at Macro17NameAdd.
        /// </summary>
        public string Macro17Name
        {
            get
            {
                byte[] cdata = new byte[DPI7X_High];
                for (int sp = 0; 30 > sp; sp++)
                {
                    cdata[sp] = FullData[ProfileNum][Macro17NameAdd + sp];
                }
                return GettheNameString(cdata);
            }
            set
            {
                byte[] cbase = new byte[DPI7X_High];
                byte[] cdata = Encoding.Unicode.GetBytes(value);
                for (int sp = 0; cdata.Length > sp; sp++)
                {
                    cbase[sp] = cdata[sp];
                }
                for (int sp = 0; 30 > sp; sp++)
                {
                    FullData[ProfileNum][Macro17NameAdd + sp] = cbase[sp];
                }
                OnPropertyChanged(nameof(Macro17Name));
            }
        }
        /// <summary>
        /// Seventeenth macro's bytes at Macro17DataAddress.
        /// </summary>
        public byte[] Macro17Data
        {
            get
            {
                byte[] cdata = new byte[MacroSize];
                for (int sp = 0; cdata.Length > sp; sp++)
                {
                    cdata[sp] = FullData[ProfileNum][Macro17DataAddress + sp];
                }
                return cdata;
            }
            set
            {
                byte[] cdata = new byte[MacroSize];
                for (int sp = 0; value.Length > sp; sp++)
                {
                    cdata[sp] = value[sp];
                }
                for (int sp = 0; cdata.Length > sp; sp++)
                {
                    FullData[ProfileNum][Macro17DataAddress + sp] = cdata[sp];
                }
                // Slot offset 16 with button 17. Macro 18 takes 17 as its offset.
                SetMacroData((byte)(ProfileNum * UseMacro + 16), cdata);
                WriteButtonFunction(17, "Macro", ProfileNum * UseMacro + 16);
            }
        }
        /// <summary>
        /// File load for macro 17.
        /// </summary>
        public string Macro17DataFile
        {
            set
            {
                if (File.Exists(MacroFolder + value + MacroExt))
                {
                    string[] list = File.ReadAllLines(MacroFolder + value + MacroExt);
                    byte[] cdata = Loadmacrofile(list);
                    Macro17Data = cdata;
                    Macro17Name = value;
                }
            }
        }
        /// <summary>
        /// Eighteenth macro's name at Macro18NameAdd.
        /// </summary>
        public string Macro18Name
        {
            get
            {
                byte[] cdata = new byte[DPI7X_High];
                for (int sp = 0; 30 > sp; sp++)
                {
                    cdata[sp] = FullData[ProfileNum][Macro18NameAdd + sp];
                }
                return GettheNameString(cdata);
            }
            set
            {
                byte[] cbase = new byte[DPI7X_High];
                byte[] cdata = Encoding.Unicode.GetBytes(value);
                for (int sp = 0; cdata.Length > sp; sp++)
                {
                    cbase[sp] = cdata[sp];
                }
                for (int sp = 0; 30 > sp; sp++)
                {
                    FullData[ProfileNum][Macro18NameAdd + sp] = cbase[sp];
                }
                OnPropertyChanged(nameof(Macro18Name));
            }
        }
        /// <summary>
        /// Eighteenth macro's bytes at Macro18DataAddress.
        /// </summary>
        public byte[] Macro18Data
        {
            get
            {
                byte[] cdata = new byte[MacroSize];
                for (int sp = 0; cdata.Length > sp; sp++)
                {
                    cdata[sp] = FullData[ProfileNum][Macro18DataAddress + sp];
                }
                return cdata;
            }
            set
            {
                byte[] cdata = new byte[MacroSize];
                for (int sp = 0; value.Length > sp; sp++)
                {
                    cdata[sp] = value[sp];
                }
                for (int sp = 0; cdata.Length > sp; sp++)
                {
                    FullData[ProfileNum][Macro18DataAddress + sp] = cdata[sp];
                }
                SetMacroData((byte)(ProfileNum * UseMacro + 17), cdata);
                // Button Min_SQUAL_Run_3 for slot offset 17. Min_SQUAL_Run_3 is macro 19's offset.
                WriteButtonFunction(Min_SQUAL_Run_3, "Macro", ProfileNum * UseMacro + 17);
            }
        }
        /// <summary>
        /// File load for macro 18.
        /// </summary>
        public string Macro18DataFile
        {
            set
            {
                if (File.Exists(MacroFolder + value + MacroExt))
                {
                    string[] list = File.ReadAllLines(MacroFolder + value + MacroExt);
                    byte[] cdata = Loadmacrofile(list);
                    Macro18Data = cdata;
                    Macro18Name = value;
                }
            }
        }
        /// <summary>
        /// Nineteenth macro's name at Macro19NameAdd.
        /// </summary>
        public string Macro19Name
        {
            get
            {
                byte[] cdata = new byte[DPI7X_High];
                for (int sp = 0; 30 > sp; sp++)
                {
                    cdata[sp] = FullData[ProfileNum][Macro19NameAdd + sp];
                }
                return GettheNameString(cdata);
            }
            set
            {
                byte[] cbase = new byte[DPI7X_High];
                byte[] cdata = Encoding.Unicode.GetBytes(value);
                for (int sp = 0; cdata.Length > sp; sp++)
                {
                    cbase[sp] = cdata[sp];
                }
                for (int sp = 0; 30 > sp; sp++)
                {
                    FullData[ProfileNum][Macro19NameAdd + sp] = cbase[sp];
                }
                OnPropertyChanged(nameof(Macro19Name));
            }
        }
        /// <summary>
        /// Nineteenth macro's bytes at Macro19DataAddress.
        /// </summary>
        public byte[] Macro19Data
        {
            get
            {
                byte[] cdata = new byte[MacroSize];
                for (int sp = 0; cdata.Length > sp; sp++)
                {
                    cdata[sp] = FullData[ProfileNum][Macro19DataAddress + sp];
                }
                return cdata;
            }
            set
            {
                byte[] cdata = new byte[MacroSize];
                for (int sp = 0; value.Length > sp; sp++)
                {
                    cdata[sp] = value[sp];
                }
                for (int sp = 0; cdata.Length > sp; sp++)
                {
                    FullData[ProfileNum][Macro19DataAddress + sp] = cdata[sp];
                }
                // Slot offset Min_SQUAL_Run_3 with button DPI. DPI is then macro 20's offset.
                SetMacroData((byte)(ProfileNum * UseMacro + Min_SQUAL_Run_3), cdata);
                WriteButtonFunction(DPI, "Macro", ProfileNum * UseMacro + Min_SQUAL_Run_3);
            }
        }
        /// <summary>
        /// File load for macro 19.
        /// </summary>
        public string Macro19DataFile
        {
            set
            {
                if (File.Exists(MacroFolder + value + MacroExt))
                {
                    string[] list = File.ReadAllLines(MacroFolder + value + MacroExt);
                    byte[] cdata = Loadmacrofile(list);
                    Macro19Data = cdata;
                    Macro19Name = value;
                }
            }
        }
        /// <summary>
        /// Twentieth macro's name at Macro20NameAdd.
        /// </summary>
        public string Macro20Name
        {
            get
            {
                byte[] cdata = new byte[DPI7X_High];
                for (int sp = 0; 30 > sp; sp++)
                {
                    cdata[sp] = FullData[ProfileNum][Macro20NameAdd + sp];
                }
                return GettheNameString(cdata);
            }
            set
            {
                byte[] cbase = new byte[DPI7X_High];
                byte[] cdata = Encoding.Unicode.GetBytes(value);
                for (int sp = 0; cdata.Length > sp; sp++)
                {
                    cbase[sp] = cdata[sp];
                }
                for (int sp = 0; 30 > sp; sp++)
                {
                    FullData[ProfileNum][Macro20NameAdd + sp] = cbase[sp];
                }
                OnPropertyChanged(nameof(Macro20Name));
            }
        }
        /// <summary>
        /// Twentieth macro's bytes at Macro20DataAddress.
        /// </summary>
        public byte[] Macro20Data
        {
            get
            {
                byte[] cdata = new byte[MacroSize];
                for (int sp = 0; cdata.Length > sp; sp++)
                {
                    cdata[sp] = FullData[ProfileNum][Macro20DataAddress + sp];
                }
                return cdata;
            }
            set
            {
                byte[] cdata = new byte[MacroSize];
                for (int sp = 0; value.Length > sp; sp++)
                {
                    cdata[sp] = value[sp];
                }
                for (int sp = 0; cdata.Length > sp; sp++)
                {
                    FullData[ProfileNum][Macro20DataAddress + sp] = cdata[sp];
                }
                // Slot offset DPI with button DPIONOFF, the last pair in the chain.
                SetMacroData((byte)(ProfileNum * UseMacro + DPI), cdata);
                WriteButtonFunction(DPIONOFF, "Macro", ProfileNum * UseMacro + DPI);
            }
        }
        /// <summary>
        /// File load for macro 20. The data is stored and bound before Macro20Name changes.
        /// </summary>
        public string Macro20DataFile
        {
            set
            {
                if (File.Exists(MacroFolder + value + MacroExt))
                {
                    string[] list = File.ReadAllLines(MacroFolder + value + MacroExt);
                    byte[] cdata = Loadmacrofile(list);
                    Macro20Data = cdata;
                    Macro20Name = value;
                }
            }
        }
        /// <summary>
        /// Twenty-first macro's 30-byte name at Macro21NameAdd. It has the same 15-character limit
        /// and zero padding as the other names.
        /// </summary>
        public string Macro21Name
        {
            get
            {
                byte[] cdata = new byte[DPI7X_High];
                for (int sp = 0; 30 > sp; sp++)
                {
                    cdata[sp] = FullData[ProfileNum][Macro21NameAdd + sp];
                }
                return GettheNameString(cdata);
            }
            set
            {
                // Starts from a cleared DPI7X_High buffer so that bytes beyond the new name are
                // written as zeros.
                byte[] cbase = new byte[DPI7X_High];
                byte[] cdata = Encoding.Unicode.GetBytes(value);
                for (int sp = 0; cdata.Length > sp; sp++)
                {
                    cbase[sp] = cdata[sp];
                }
                // Overwrites all 30 bytes of the field, whatever the new name's length.
                for (int sp = 0; 30 > sp; sp++)
                {
                    FullData[ProfileNum][Macro21NameAdd + sp] = cbase[sp];
                }
                OnPropertyChanged(nameof(Macro21Name));
            }
        }
        #endregion
    }
}
