/*
 * Maps each profile's macro slots onto byte ranges of that profile's memory image in FullData,
 * selected by ProfileNum. Name properties read and write fixed 30-byte UTF-16 fields, and data
 * properties read and write MacroSize-byte blocks. Setting a data property also sends the block to
 * the device with SetMacroData and binds a button to that macro through WriteButtonFunction, so
 * the image and the device change together. File properties load a macro file by base name, parse
 * it with Loadmacrofile, and set the data before the name. The index helpers reach all twenty-six
 * names, and the profile methods write the raw image to disk or copy a saved image back and resend
 * every macro that the loaded buttons use.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Text;


namespace ConfigAp.handle;
public partial class API

{
    #region Class
    public partial class ProfileStData : INotifyPropertyChanged
    {
        #region Macro21 (alt3x)
        /// <summary>
        /// Returns the macro21 block as a fresh copy, so editing the returned array changes nothing
        /// until it is assigned back.
        /// </summary>
        public byte[] Macro21Data
        {
            get
            {
                // Reads exactly MacroSize bytes starting at Macro21DataAddress in the current
                // profile's image, so FullData must already hold an image for ProfileNum.
                var temp = new byte[MacroSize];
                for (int i = 0; (i < temp.Length); i++)
                {
                    temp[i] = FullData[ProfileNum][Macro21DataAddress + i];
                }
                return temp;
            }
            set
            {
                // temp is what goes to the device: value's bytes followed by zeros up to
                // MacroSize. With a MacroSize of 20, a 12-byte value sends 12 data bytes and 8
                // zero bytes.
                byte[] temp = new byte[MacroSize];
                for (int i = 0; (i < value.Length); i++)
                {
                    temp[i] = value[i];
                    // The same bytes also go into the image, so a later read of Macro21Data
                    // returns the new macro.
                    FullData[ProfileNum][Macro21DataAddress + i] = value[i];
                }
                for (int i = value.Length; (i < temp.Length); i++)
                {
                    FullData[ProfileNum][Macro21DataAddress + i] = 0;
                }
                // The slot number is ProfileNum * UseMacro plus a per-macro offset, which gives
                // each profile its own run of UseMacro slots. With ProfileNum 2, for example, the
                // slot is 2 * UseMacro + DPIONOFF. The byte cast keeps only the low eight bits of
                // that sum.
                SetMacroData((byte)(ProfileNum * UseMacro + DPIONOFF), temp);
                // The button is bound to the slot only after the data has been sent, using the
                // same slot number. The button code and the slot offset form a pair that must
                // change together, and each Macro2x setter uses its own pair.
                WriteButtonFunction(DPI1X_Low, "Macro", ProfileNum * UseMacro + DPIONOFF, 0);
            }
        }
        /// <summary>
        /// Write-only. The value is a macro file's base name, not a path.
        /// </summary>
        public string Macro21DataFile
        {
            set
            {
                var temp = value;
                // The path is built by plain concatenation, so MacroFolder must end with a
                // separator. If the file is missing, the assignment silently does nothing and
                // leaves both name and data unchanged.
                if (File.Exists(MacroFolder + temp + MacroExt))
                {
                    // Loadmacrofile turns the file's text lines into the byte block. Any exception
                    // from the read or the parse reaches the caller.
                    string[] str = System.IO.File.ReadAllLines(MacroFolder + temp + MacroExt);
                    var result = API.Loadmacrofile(str);
                    // Data is set before the name, so the name is stored only after the parsed
                    // macro has been written to the image and sent. This assignment triggers the
                    // device write and button binding in the data setter.
                    Macro21Data = result;
                    // The file's base name becomes the macro name, cut to whatever fits in the
                    // 30-byte name field.
                    Macro21Name = value;
                }
            }
        }
        #endregion

        #region Macro22 (alt4x)
        /// <summary>
        /// The macro22 name lives in a fixed 30-byte field at Macro22NameAdd in the current
        /// profile's image.
        /// </summary>
        public string Macro22Name
        {
            get
            {
                var temp = new byte[30];
                for (int i = 0; (i < 30); i++)
                {
                    temp[i] = FullData[ProfileNum][Macro22NameAdd + i];
                }
                // GettheNameString turns the raw 30 bytes back into text.
                return API.GettheNameString(temp);
            }
            set
            {
                var temp = new byte[30];
                // Encoding.Unicode is UTF-16 little-endian, two bytes per ordinary character, so
                // the field holds at most 15 characters. "Fire" takes 8 bytes and leaves 22 zeros,
                // while a 20-character name gives 40 bytes, of which only the first 30 are kept.
                var value1 = System.Text.Encoding.Unicode.GetBytes(value);
                for (int i = 0; (i < value1.Length && i < temp.Length); i++)
                {
                    temp[i] = value1[i];
                }
                // All 30 bytes are written, including the zero tail, so a shorter new name fully
                // replaces a longer old one.
                for (int i = 0; (i < 30); i++)
                {
                    FullData[ProfileNum][Macro22NameAdd + i] = temp[i];
                }
                // Raised after the image is updated, so bound views that read Macro22Name see the
                // new text. The data setters raise no notification of their own.
                OnPropertyChanged("Macro22Name");
            }
        }
        /// <summary>
        /// Same copy-out and copy-in layout as Macro21Data, at Macro22DataAddress.
        /// </summary>
        public byte[] Macro22Data
        {
            get
            {
                var temp = new byte[MacroSize];
                for (int i = 0; (i < temp.Length); i++)
                {
                    temp[i] = FullData[ProfileNum][Macro22DataAddress + i];
                }
                return temp;
            }
            set
            {
                byte[] temp = new byte[MacroSize];
                for (int i = 0; (i < value.Length); i++)
                {
                    temp[i] = value[i];
                    FullData[ProfileNum][Macro22DataAddress + i] = value[i];
                }
                for (int i = value.Length; (i < temp.Length); i++)
                {
                    FullData[ProfileNum][Macro22DataAddress + i] = 0;
                }
                // Uses slot offset DPI1X_Low, the constant that Macro21Data uses as its button
                // code. Here the button code is DPI1X_High.
                SetMacroData((byte)(ProfileNum * UseMacro + DPI1X_Low), temp);
                WriteButtonFunction(DPI1X_High, "Macro", ProfileNum * UseMacro + DPI1X_Low, 0);
            }
        }
        /// <summary>
        /// Same file loading as Macro21DataFile, feeding Macro22Data and then Macro22Name.
        /// </summary>
        public string Macro22DataFile
        {
            set
            {
                var temp = value;
                if (File.Exists(MacroFolder + temp + MacroExt))
                {
                    string[] str = System.IO.File.ReadAllLines(MacroFolder + temp + MacroExt);
                    var result = API.Loadmacrofile(str);
                    Macro22Data = result;
                    Macro22Name = value;
                }
            }
        }
        #endregion

        #region Macro23 (search3x)
        /// <summary>
        /// Same 30-byte UTF-16 field as Macro22Name, at Macro23NameAdd.
        /// </summary>
        public string Macro23Name
        {
            get
            {
                var temp = new byte[30];
                for (int i = 0; (i < 30); i++)
                {
                    temp[i] = FullData[ProfileNum][Macro23NameAdd + i];
                }
                return API.GettheNameString(temp);
            }
            set
            {
                var temp = new byte[30];
                var value1 = System.Text.Encoding.Unicode.GetBytes(value);
                for (int i = 0; (i < value1.Length && i < temp.Length); i++)
                {
                    temp[i] = value1[i];
                }
                for (int i = 0; (i < 30); i++)
                {
                    FullData[ProfileNum][Macro23NameAdd + i] = temp[i];
                }
                OnPropertyChanged("Macro23Name");
            }
        }
        /// <summary>
        /// Same layout as Macro21Data, at Macro23DataAddress.
        /// </summary>
        public byte[] Macro23Data
        {
            get
            {
                var temp = new byte[MacroSize];
                for (int i = 0; (i < temp.Length); i++)
                {
                    temp[i] = FullData[ProfileNum][Macro23DataAddress + i];
                }
                return temp;
            }
            set
            {
                byte[] temp = new byte[MacroSize];
                for (int i = 0; (i < value.Length); i++)
                {
                    temp[i] = value[i];
                    FullData[ProfileNum][Macro23DataAddress + i] = value[i];
                }
                for (int i = value.Length; (i < temp.Length); i++)
                {
                    FullData[ProfileNum][Macro23DataAddress + i] = 0;
                }
                // Slot offset DPI1X_High, paired with button code DPI1Y_Low.
                SetMacroData((byte)(ProfileNum * UseMacro + DPI1X_High), temp);
                WriteButtonFunction(DPI1Y_Low, "Macro", ProfileNum * UseMacro + DPI1X_High, 0);
            }
        }
        /// <summary>
        /// Loads a named macro file into Macro23Data, then sets Macro23Name; a missing file is
        /// ignored.
        /// </summary>
        public string Macro23DataFile
        {
            set
            {
                var temp = value;
                if (File.Exists(MacroFolder + temp + MacroExt))
                {
                    string[] str = System.IO.File.ReadAllLines(MacroFolder + temp + MacroExt);
                    var result = API.Loadmacrofile(str);
                    Macro23Data = result;
                    Macro23Name = value;
                }
            }
        }
        #endregion

        #region Macro24 (search4x)
        /// <summary>
        /// Same 30-byte UTF-16 field as Macro22Name, at Macro24NameAdd.
        /// </summary>
        public string Macro24Name
        {
            get
            {
                var temp = new byte[30];
                for (int i = 0; (i < 30); i++)
                {
                    temp[i] = FullData[ProfileNum][Macro24NameAdd + i];
                }
                return API.GettheNameString(temp);
            }
            set
            {
                var temp = new byte[30];
                var value1 = System.Text.Encoding.Unicode.GetBytes(value);
                for (int i = 0; (i < value1.Length && i < temp.Length); i++)
                {
                    temp[i] = value1[i];
                }
                for (int i = 0; (i < 30); i++)
                {
                    FullData[ProfileNum][Macro24NameAdd + i] = temp[i];
                }
                OnPropertyChanged("Macro24Name");
            }
        }
        /// <summary>
        /// Same layout as Macro21Data, at Macro24DataAddress.
        /// </summary>
        public byte[] Macro24Data
        {
            get
            {
                var temp = new byte[MacroSize];
                for (int i = 0; (i < temp.Length); i++)
                {
                    temp[i] = FullData[ProfileNum][Macro24DataAddress + i];
                }
                return temp;
            }
            set
            {
                byte[] temp = new byte[MacroSize];
                for (int i = 0; (i < value.Length); i++)
                {
                    temp[i] = value[i];
                    FullData[ProfileNum][Macro24DataAddress + i] = value[i];
                }
                for (int i = value.Length; (i < temp.Length); i++)
                {
                    FullData[ProfileNum][Macro24DataAddress + i] = 0;
                }
                // Slot offset DPI1Y_Low, paired with button code DPI1Y_High.
                SetMacroData((byte)(ProfileNum * UseMacro + DPI1Y_Low), temp);
                WriteButtonFunction(DPI1Y_High, "Macro", ProfileNum * UseMacro + DPI1Y_Low, 0);
            }
        }
        /// <summary>
        /// Loads a named macro file into Macro24Data, then sets Macro24Name; a missing file is
        /// ignored.
        /// </summary>
        public string Macro24DataFile
        {
            set
            {
                var temp = value;
                if (File.Exists(MacroFolder + temp + MacroExt))
                {
                    string[] str = System.IO.File.ReadAllLines(MacroFolder + temp + MacroExt);
                    var result = API.Loadmacrofile(str);
                    Macro24Data = result;
                    Macro24Name = value;
                }
            }
        }
        #endregion

        #region Macro25 (search5)
        /// <summary>
        /// Same 30-byte UTF-16 field as Macro22Name, at Macro25NameAdd.
        /// </summary>
        public string Macro25Name
        {
            get
            {
                var temp = new byte[30];
                for (int i = 0; (i < 30); i++)
                {
                    temp[i] = FullData[ProfileNum][Macro25NameAdd + i];
                }
                return API.GettheNameString(temp);
            }
            set
            {
                var temp = new byte[30];
                var value1 = System.Text.Encoding.Unicode.GetBytes(value);
                for (int i = 0; (i < value1.Length && i < temp.Length); i++)
                {
                    temp[i] = value1[i];
                }
                for (int i = 0; (i < 30); i++)
                {
                    FullData[ProfileNum][Macro25NameAdd + i] = temp[i];
                }
                OnPropertyChanged("Macro25Name");
            }
        }
        /// <summary>
        /// Same layout as Macro21Data, at Macro25DataAddress.
        /// </summary>
        public byte[] Macro25Data
        {
            get
            {
                var temp = new byte[MacroSize];
                for (int i = 0; (i < temp.Length); i++)
                {
                    temp[i] = FullData[ProfileNum][Macro25DataAddress + i];
                }
                return temp;
            }
            set
            {
                byte[] temp = new byte[MacroSize];
                for (int i = 0; (i < value.Length); i++)
                {
                    temp[i] = value[i];
                    FullData[ProfileNum][Macro25DataAddress + i] = value[i];
                }
                for (int i = value.Length; (i < temp.Length); i++)
                {
                    FullData[ProfileNum][Macro25DataAddress + i] = 0;
                }
                // Slot offset DPI1Y_High, paired with button code DPI2X_Low.
                SetMacroData((byte)(ProfileNum * UseMacro + DPI1Y_High), temp);
                WriteButtonFunction(DPI2X_Low, "Macro", ProfileNum * UseMacro + DPI1Y_High, 0);
            }
        }
        /// <summary>
        /// Loads a named macro file into Macro25Data, then sets Macro25Name; a missing file is
        /// ignored.
        /// </summary>
        public string Macro25DataFile
        {
            set
            {
                var temp = value;
                if (File.Exists(MacroFolder + temp + MacroExt))
                {
                    string[] str = System.IO.File.ReadAllLines(MacroFolder + temp + MacroExt);
                    var result = API.Loadmacrofile(str);
                    Macro25Data = result;
                    Macro25Name = value;
                }
            }
        }
        #endregion

        #region Macro26 (sniper)
        /// <summary>
        /// Same 30-byte UTF-16 field as Macro22Name, at Macro26NameAdd.
        /// </summary>
        public string Macro26Name
        {
            get
            {
                var temp = new byte[30];
                for (int i = 0; (i < 30); i++)
                {
                    temp[i] = FullData[ProfileNum][Macro26NameAdd + i];
                }
                return API.GettheNameString(temp);
            }
            set
            {
                var temp = new byte[30];
                var value1 = System.Text.Encoding.Unicode.GetBytes(value);
                for (int i = 0; (i < value1.Length && i < temp.Length); i++)
                {
                    temp[i] = value1[i];
                }
                for (int i = 0; (i < 30); i++)
                {
                    FullData[ProfileNum][Macro26NameAdd + i] = temp[i];
                }
                OnPropertyChanged("Macro26Name");
            }
        }
        /// <summary>
        /// Same layout as Macro21Data, at Macro26DataAddress.
        /// </summary>
        public byte[] Macro26Data
        {
            get
            {
                var temp = new byte[MacroSize];
                for (int i = 0; (i < temp.Length); i++)
                {
                    temp[i] = FullData[ProfileNum][Macro26DataAddress + i];
                }
                return temp;
            }
            set
            {
                byte[] temp = new byte[MacroSize];
                for (int i = 0; (i < value.Length); i++)
                {
                    temp[i] = value[i];
                    FullData[ProfileNum][Macro26DataAddress + i] = value[i];
                }
                for (int i = value.Length; (i < temp.Length); i++)
                {
                    FullData[ProfileNum][Macro26DataAddress + i] = 0;
                }
                SetMacroData((byte)(ProfileNum * UseMacro + DPI2X_Low), temp);
                // Unlike the other setters, the button code here is the literal 26, paired with
                // slot offset DPI2X_Low.
                WriteButtonFunction(26, "Macro", ProfileNum * UseMacro + DPI2X_Low, 0);
            }
        }
        /// <summary>
        /// Loads a named macro file into Macro26Data, then sets Macro26Name; a missing file is
        /// ignored.
        /// </summary>
        public string Macro26DataFile
        {
            set
            {
                var temp = value;
                if (File.Exists(MacroFolder + temp + MacroExt))
                {
                    string[] str = System.IO.File.ReadAllLines(MacroFolder + temp + MacroExt);
                    var result = API.Loadmacrofile(str);
                    Macro26Data = result;
                    Macro26Name = value;
                }
            }
        }
        #endregion

        #region Macro Functions
        /// <summary>
        /// Maps a zero-based index to the one-based macro name, so 0 gives Macro1Name and 25 gives
        /// Macro26Name. Any other index, including a negative one, returns String.Empty instead of
        /// throwing.
        /// </summary>
        public String getMacroName(int idx)
        {
            switch (idx)
            {
                case 0: return Macro1Name;
                case 1: return Macro2Name;
                case 2: return Macro3Name;
                case 3: return Macro4Name;
                case 4: return Macro5Name;
                case 5: return Macro6Name;
                case 6: return Macro7Name;
                case 7: return Macro8Name;
                case 8: return Macro9Name;
                case 9: return Macro10Name;
                case 10: return Macro11Name;
                case 11: return Macro12Name;
                case 12: return Macro13Name;
                case 13: return Macro14Name;
                case 14: return Macro15Name;
                case 15: return Macro16Name;
                case 16: return Macro17Name;
                case 17: return Macro18Name;
                case 18: return Macro19Name;
                case 19: return Macro20Name;
                case 20: return Macro21Name;
                case 21: return Macro22Name;
                case 22: return Macro23Name;
                case 23: return Macro24Name;
                case 24: return Macro25Name;
                case 25: return Macro26Name;
            }
            return String.Empty;
        }

        public void setMacroName(int idx, string name)
        {
            // A null name becomes empty because the name setters pass the value to
            // Encoding.GetBytes, which throws on null. An empty name then writes 30 zero bytes.
            if (name == null) name = String.Empty;
            // Indices outside 0 to 25 are ignored without error, so nothing is written and no
            // change is raised.
            switch (idx)
            {
                case 0: Macro1Name = name; break;
                case 1: Macro2Name = name; break;
                case 2: Macro3Name = name; break;
                case 3: Macro4Name = name; break;
                case 4: Macro5Name = name; break;
                case 5: Macro6Name = name; break;
                case 6: Macro7Name = name; break;
                case 7: Macro8Name = name; break;
                case 8: Macro9Name = name; break;
                case 9: Macro10Name = name; break;
                case 10: Macro11Name = name; break;
                case 11: Macro12Name = name; break;
                case 12: Macro13Name = name; break;
                case 13: Macro14Name = name; break;
                case 14: Macro15Name = name; break;
                case 15: Macro16Name = name; break;
                case 16: Macro17Name = name; break;
                case 17: Macro18Name = name; break;
                case 18: Macro19Name = name; break;
                case 19: Macro20Name = name; break;
                case 20: Macro21Name = name; break;
                case 21: Macro22Name = name; break;
                case 22: Macro23Name = name; break;
                case 23: Macro24Name = name; break;
                case 24: Macro25Name = name; break;
                case 25: Macro26Name = name; break;
            }
        }

        /// <summary>
        /// Writes the raw memory image of ProfileData's current profile unchanged, so the file
        /// holds exactly the image's bytes and LoadProfileToMouse can copy it straight back.
        /// </summary>
        public bool SaveProfileToFile()
        {
            try
            {
                // An empty ProfileFolder leaves nowhere to save, and the method returns false.
                if (ProfileFolder != "")
                {
                    if (Directory.Exists(ProfileFolder) == false)
                    {
                        Directory.CreateDirectory(ProfileFolder);
                    }
                    // The file name is ProfileFolder + ProfileName + ProfileExt by plain
                    // concatenation, so the folder needs its trailing separator. An existing file
                    // with that name is overwritten.
                    var FileName = ProfileFolder + ProfileData.ProfileName + ProfileExt;
                    System.IO.File.WriteAllBytes(FileName, ProfileData.FullData[ProfileData.ProfileNum]);
                    return true;
                }
            }
            catch (Exception)
            { }
            // Reached for an empty folder or after any exception, which is swallowed, so the
            // caller only ever sees false.
            return false;
        }

        /// <summary>
        /// FileName is a path without extension, and ProfileExt is appended to it. Write is passed
        /// unchanged to UpdateAllStatus and defaults to false.
        /// </summary>
        public bool LoadProfileToMouse(String FileName, bool Write = false)
        {
            try
            {
                if (File.Exists(FileName + API.ProfileExt) == true)
                {
                    var filedata = System.IO.File.ReadAllBytes(FileName + API.ProfileExt);
                    // Copies the file over the current profile's image starting at index 0. A
                    // shorter file leaves the image's remaining bytes as they were. A longer file
                    // throws partway, leaving the copied prefix in place and returning false
                    // through the catch.
                    for (int i = 0; (i < filedata.Length); i++)
                    {
                        FullData[ProfileNum][i] = filedata[i];
                    }

                    // Each macro whose button has 6 in its first byte is resent by assigning its
                    // data property to itself. The getter reads the freshly loaded block, and the
                    // setter sends it with SetMacroData and rebinds its button. Buttons B1 to B24
                    // map to Macro1 to Macro24.
                    if (B1[0] == 6)
                    {
                        Macro1Data = Macro1Data;
                    }
                    if (B2[0] == 6)
                    {
                        Macro2Data = Macro2Data;
                    }
                    if (B3[0] == 6)
                    {
                        Macro3Data = Macro3Data;
                    }
                    if (B4[0] == 6)
                    {
                        Macro4Data = Macro4Data;
                    }
                    if (B5[0] == 6)
                    {
                        Macro5Data = Macro5Data;
                    }
                    if (B6[0] == 6)
                    {
                        Macro6Data = Macro6Data;
                    }
                    if (B7[0] == 6)
                    {
                        Macro7Data = Macro7Data;
                    }
                    if (B8[0] == 6)
                    {
                        Macro8Data = Macro8Data;
                    }
                    if (B9[0] == 6)
                    {
                        Macro9Data = Macro9Data;
                    }
                    if (B10[0] == 6)
                    {
                        Macro10Data = Macro10Data;
                    }
                    if (B11[0] == 6)
                    {
                        Macro11Data = Macro11Data;
                    }
                    if (B12[0] == 6)
                    {
                        Macro12Data = Macro12Data;
                    }
                    if (B13[0] == 6)
                    {
                        Macro13Data = Macro13Data;
                    }
                    if (B14[0] == 6)
                    {
                        Macro14Data = Macro14Data;
                    }
                    if (B15[0] == 6)
                    {
                        Macro15Data = Macro15Data;
                    }
                    if (B16[0] == 6)
                    {
                        Macro16Data = Macro16Data;
                    }
                    if (B17[0] == 6)
                    {
                        Macro17Data = Macro17Data;
                    }
                    if (B18[0] == 6)
                    {
                        Macro18Data = Macro18Data;
                    }
                    if (B19[0] == 6)
                    {
                        Macro19Data = Macro19Data;
                    }
                    if (B20[0] == 6)
                    {
                        Macro20Data = Macro20Data;
                    }
                    if (B21[0] == 6)
                    {
                        Macro21Data = Macro21Data;
                    }
                    if (B22[0] == 6)
                    {
                        Macro22Data = Macro22Data;
                    }
                    if (B23[0] == 6)
                    {
                        Macro23Data = Macro23Data;
                    }
                    if (B24[0] == 6)
                    {
                        Macro24Data = Macro24Data;
                    }
                    // WheelUp selects Macro25 and WheelDown selects Macro26 for the same resend.
                    if (WheelUp[0] == 6)
                    {
                        Macro25Data = Macro25Data;
                    }
                    if (WheelDown[0] == 6)
                    {
                        Macro26Data = Macro26Data;
                    }
                    // Runs only after the image is loaded and the macros resent, and passes the
                    // Write flag on.
                    UpdateAllStatus(Write);
                    return true;
                }
            }
            catch (Exception)
            { }
            // A missing file or any exception gives false, and the error is not reported in any
            // other way.
            return false;
        }
        #endregion
    }
    #endregion
}
