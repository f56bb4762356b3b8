/*
 * Presents one profile of the mouse's settings, held as raw bytes in FullData[ProfileNum], as
 * properties a WPF view can bind to, read and write. The resolution properties store a 16-bit
 * value split into a low and a high byte. On write they pass it through UpdateUIDatatoSensor and
 * on read through UpdateSensorDatatoUI, and the _User variants also divide or multiply by
 * API.DPIStep. Each button and wheel direction maps to five bytes, a function code followed by
 * four parameters, and its _Key_Name companion gets a display name for them from Get_Key_Name.
 * Every setter writes into the shared profile row first and only then calls OnPropertyChanged, so
 * bound controls re-read the new bytes. ProfileNum must point at a valid row before any property
 * is touched, because all of them index FullData with it.
 */
using Microsoft.Win32;
using Newtonsoft.Json;
using NLog;
using System.ComponentModel;
using System.Timers;
using System.Windows;

namespace ConfigAp.handle;
public partial class API
{

    public partial class ProfileStData : INotifyPropertyChanged
    {
        /// <summary>
        /// DPI7X shows the DPI7X_Low/DPI7X_High pair as a sensor-converted integer with no DPIStep
        /// scaling. DPI7X_User reads and writes the same two bytes, so the two are views of one
        /// stored value.
        /// </summary>
        public int DPI7X
        {
            get
            {
                // The pair is little-endian: the low byte plus the high byte times 256. For low 64
                // and high 6 the raw value is 64 + 6 × 256 = 1600, which goes through
                // UpdateSensorDatatoUI and is returned as that method gives it.
                return UpdateSensorDatatoUI(FullData[ProfileNum][DPI7X_Low] + FullData[ProfileNum][DPI7X_High] * 0x100);
            }
            set
            {
                // The UI value is converted before it is split, so the bytes hold the value
                // UpdateUIDatatoSensor returns, not the number that was passed in.
                int tic = UpdateUIDatatoSensor(value);
                // % 0x100 keeps the low eight bits and / 0x100 the rest, so 1600 gives 1600 % 256
                // = 64 and 1600 / 256 = 6. In the default unchecked context a value above 65535
                // does not fit: 70000 / 256 = 273, and the byte cast keeps only 17. A negative
                // value gives a negative remainder, which the cast turns into a byte above 127.
                FullData[ProfileNum][DPI7X_Low] = (byte)(tic % 0x100);
                FullData[ProfileNum][DPI7X_High] = (byte)(tic / 0x100);
                // Only the DPI7X name is raised here, although DPI7X_User reads the same two
                // bytes.
                OnPropertyChanged("DPI7X");
            }
        }
        /// <summary>
        /// Same two bytes as DPI7X, expressed in user units: the sensor-converted value multiplied
        /// by API.DPIStep.
        /// </summary>
        public int DPI7X_User
        {
            get
            {
                // If DPIStep were 50 and UpdateSensorDatatoUI returned 32, this getter would
                // report 32 × 50 = 1600.
                return UpdateSensorDatatoUI(FullData[ProfileNum][DPI7X_Low] + FullData[ProfileNum][DPI7X_High] * 0x100) * API.DPIStep;
            }
            set
            {
                // Integer division truncates, so an input that is not a multiple of DPIStep is
                // rounded down before conversion: with a step of 50, 1625 becomes 32, the same as
                // 1600. A DPIStep of zero throws DivideByZeroException here, before any byte is
                // written.
                int tic = value / API.DPIStep;
                tic = UpdateUIDatatoSensor(tic);
                FullData[ProfileNum][DPI7X_Low] = (byte)(tic % 0x100);
                FullData[ProfileNum][DPI7X_High] = (byte)(tic / 0x100);
                // Both names are raised because DPI7X and DPI7X_User present the same two bytes,
                // so a control bound to either one is refreshed.
                OnPropertyChanged("DPI7X_User");
                OnPropertyChanged("DPI7X");
            }
        }

        /// <summary>
        /// DPI7Y works like DPI7X but on the DPI7Y_Low/DPI7Y_High pair, with the same byte split
        /// and conversion, so the two axes hold independent values.
        /// </summary>
        public int DPI7Y
        {
            get
            {
                return UpdateSensorDatatoUI(FullData[ProfileNum][DPI7Y_Low] + FullData[ProfileNum][DPI7Y_High] * 0x100);
            }
            set
            {
                int tic = UpdateUIDatatoSensor(value);
                FullData[ProfileNum][DPI7Y_Low] = (byte)(tic % 0x100);
                FullData[ProfileNum][DPI7Y_High] = (byte)(tic / 0x100);
                OnPropertyChanged("DPI7Y");
            }
        }
        /// <summary>
        /// User-unit view of the DPI7Y bytes. Its setter truncates through DPIStep exactly as
        /// DPI7X_User does and raises both Y names.
        /// </summary>
        public int DPI7Y_User
        {
            get
            {
                return UpdateSensorDatatoUI(FullData[ProfileNum][DPI7Y_Low] + FullData[ProfileNum][DPI7Y_High] * 0x100) * API.DPIStep;
            }
            set
            {
                int tic = value / API.DPIStep;
                tic = UpdateUIDatatoSensor(tic);
                FullData[ProfileNum][DPI7Y_Low] = (byte)(tic % 0x100);
                FullData[ProfileNum][DPI7Y_High] = (byte)(tic / 0x100);
                OnPropertyChanged("DPI7Y_User");
                OnPropertyChanged("DPI7Y");
            }
        }

        /// <summary>
        /// DPI8XY sets both axes of the DPI8 entry at once. Its getter reads only bytes 49 and 50,
        /// the pair DPI8X also uses, so once the axes differ it reports just the X value.
        /// </summary>
        public int DPI8XY
        {
            get
            {
                return UpdateSensorDatatoUI(FullData[ProfileNum][49] + FullData[ProfileNum][50] * 0x100);
            }
            set
            {
                // One converted value feeds both byte pairs, so after this setter DPI8X and DPI8Y
                // hold identical bytes.
                int tic = UpdateUIDatatoSensor(value);
                FullData[ProfileNum][49] = (byte)(tic % 0x100);
                FullData[ProfileNum][50] = (byte)(tic / 0x100);
                // The DPI8Y pair receives the same low and high bytes just written to 49 and 50,
                // which keeps the two axes equal.
                FullData[ProfileNum][DPI8Y_Low] = (byte)(tic % 0x100);
                FullData[ProfileNum][DPI8Y_High] = (byte)(tic / 0x100);
                // Only "DPI8XY" is raised, while DPI8X, DPI8Y and their _User forms now read the
                // changed bytes as well.
                OnPropertyChanged("DPI8XY");
            }
        }
        /// <summary>
        /// User-unit form of DPI8XY. The getter multiplies the X pair's converted value by
        /// API.DPIStep, and the setter divides by it first and then writes both pairs.
        /// </summary>
        public int DPI8XY_User
        {
            get
            {
                return UpdateSensorDatatoUI(FullData[ProfileNum][49] + FullData[ProfileNum][50] * 0x100) * API.DPIStep;
            }
            set
            {
                // Truncation works as in DPI7X_User: with a step of 50, an input of 1649 becomes
                // 32 before conversion, and that one converted value goes to both axes.
                int tic = value / API.DPIStep;
                tic = UpdateUIDatatoSensor(tic);
                FullData[ProfileNum][49] = (byte)(tic % 0x100);
                FullData[ProfileNum][50] = (byte)(tic / 0x100);
                FullData[ProfileNum][DPI8Y_Low] = (byte)(tic % 0x100);
                FullData[ProfileNum][DPI8Y_High] = (byte)(tic / 0x100);
                OnPropertyChanged("DPI8XY_User");
                OnPropertyChanged("DPI8XY");
            }
        }

        /// <summary>
        /// DPI8X edits only bytes 49 and 50 and leaves the DPI8Y pair as it was, so it is the way
        /// to give the DPI8 entry different X and Y values.
        /// </summary>
        public int DPI8X
        {
            get
            {
                return UpdateSensorDatatoUI(FullData[ProfileNum][49] + FullData[ProfileNum][50] * 0x100);
            }
            set
            {
                int tic = UpdateUIDatatoSensor(value);
                FullData[ProfileNum][49] = (byte)(tic % 0x100);
                FullData[ProfileNum][50] = (byte)(tic / 0x100);
                // Raising DPI8X leaves DPI8XY unannounced, although both read bytes 49 and 50.
                OnPropertyChanged("DPI8X");
            }
        }
        /// <summary>
        /// User-unit form of DPI8X over bytes 49 and 50. It scales by API.DPIStep like the other
        /// _User properties and raises both DPI8X_User and DPI8X.
        /// </summary>
        public int DPI8X_User
        {
            get
            {
                return UpdateSensorDatatoUI(FullData[ProfileNum][49] + FullData[ProfileNum][50] * 0x100) * API.DPIStep;
            }
            // This setter leaves the DPI8Y pair untouched, while DPI8XY_User writes both pairs.
            set
            {
                int tic = value / API.DPIStep;
                tic = UpdateUIDatatoSensor(tic);
                FullData[ProfileNum][49] = (byte)(tic % 0x100);
                FullData[ProfileNum][50] = (byte)(tic / 0x100);
                OnPropertyChanged("DPI8X_User");
                OnPropertyChanged("DPI8X");
            }
        }

        /// <summary>
        /// DPI8Y edits only the DPI8Y_Low/DPI8Y_High pair. DPI8XY also writes these bytes, so a
        /// later DPI8XY write replaces whatever was set here.
        /// </summary>
        public int DPI8Y
        {
            get
            {
                return UpdateSensorDatatoUI(FullData[ProfileNum][DPI8Y_Low] + FullData[ProfileNum][DPI8Y_High] * 0x100);
            }
            set
            {
                int tic = UpdateUIDatatoSensor(value);
                FullData[ProfileNum][DPI8Y_Low] = (byte)(tic % 0x100);
                FullData[ProfileNum][DPI8Y_High] = (byte)(tic / 0x100);
                OnPropertyChanged("DPI8Y");
            }
        }
        /// <summary>
        /// User-unit view of the DPI8Y pair, scaled by API.DPIStep on read and truncated through it
        /// on write, raising both Y names.
        /// </summary>
        public int DPI8Y_User
        {
            get
            {
                return UpdateSensorDatatoUI(FullData[ProfileNum][DPI8Y_Low] + FullData[ProfileNum][DPI8Y_High] * 0x100) * API.DPIStep;
            }
            set
            {
                int tic = value / API.DPIStep;
                tic = UpdateUIDatatoSensor(tic);
                FullData[ProfileNum][DPI8Y_Low] = (byte)(tic % 0x100);
                FullData[ProfileNum][DPI8Y_High] = (byte)(tic / 0x100);
                OnPropertyChanged("DPI8Y_User");
                OnPropertyChanged("DPI8Y");
            }
        }
        /// <summary>
        /// B1 is the five-byte assignment of a button: the function code first, then four
        /// parameters, each taken from a named offset in the current profile row.
        /// </summary>
        public byte[] B1
        {
            get
            {
                // A new array is built on every read, so changing an element of the returned array
                // does not touch FullData. To change the button, a caller must assign a whole
                // array back through the setter.
                return new byte[] {
                    FullData[ProfileNum][B1Function], FullData[ProfileNum][B1Parameter1],
                    FullData[ProfileNum][B1Parameter2], FullData[ProfileNum][B1Parameter3],
                    FullData[ProfileNum][B1Parameter4] };
            }
            set
            {
                // The setter needs at least five elements. With three, bytes 0 to 2 are written
                // and value[3] throws IndexOutOfRangeException, so no notification is raised. A
                // null array throws NullReferenceException, and elements past index 4 are ignored.
                FullData[ProfileNum][B1Function] = value[0];
                FullData[ProfileNum][B1Parameter1] = value[1];
                FullData[ProfileNum][B1Parameter2] = value[2];
                FullData[ProfileNum][B1Parameter3] = value[3];
                FullData[ProfileNum][B1Parameter4] = value[4];
                OnPropertyChanged("B1");
                // B1_Key_Name has no setter, so raising its name here is how a bound label learns
                // that the display name may have changed.
                OnPropertyChanged("B1_Key_Name");
            }
        }
        /// <summary>
        /// The name is computed on every read from button number 1 and the five bytes returned by
        /// ProfileData.B1. Nothing is cached.
        /// </summary>
        public string B1_Key_Name
        {
            get { return Get_Key_Name(1, ProfileData.B1); }
        }
        /// <summary>
        /// B2 repeats B1's layout on its own B2 offsets. Each of B2 through B24 does the same and
        /// passes its own number to Get_Key_Name.
        /// </summary>
        public byte[] B2
        {
            get
            {
                return new byte[] {
                    FullData[ProfileNum][B2Function], FullData[ProfileNum][B2Parameter1],
                    FullData[ProfileNum][B2Parameter2], FullData[ProfileNum][B2Parameter3],
                    FullData[ProfileNum][B2Parameter4] };
            }
            set
            {
                FullData[ProfileNum][B2Function] = value[0];
                FullData[ProfileNum][B2Parameter1] = value[1];
                FullData[ProfileNum][B2Parameter2] = value[2];
                FullData[ProfileNum][B2Parameter3] = value[3];
                FullData[ProfileNum][B2Parameter4] = value[4];
                OnPropertyChanged("B2");
                OnPropertyChanged("B2_Key_Name");
            }
        }
        public string B2_Key_Name
        {
            get { return Get_Key_Name(2, ProfileData.B2); }
        }
        /// <summary>
        /// B3's third byte is read and written at fixed index 65 of the row, while its function
        /// code and other parameters use B3 offsets.
        /// </summary>
        public byte[] B3
        {
            get
            {
                return new byte[] {
                    FullData[ProfileNum][B3Function], FullData[ProfileNum][B3Parameter1],
                    FullData[ProfileNum][65], FullData[ProfileNum][B3Parameter3],
                    FullData[ProfileNum][B3Parameter4] };
            }
            set
            {
                FullData[ProfileNum][B3Function] = value[0];
                FullData[ProfileNum][B3Parameter1] = value[1];
                FullData[ProfileNum][65] = value[2];
                FullData[ProfileNum][B3Parameter3] = value[3];
                FullData[ProfileNum][B3Parameter4] = value[4];
                OnPropertyChanged("B3");
                OnPropertyChanged("B3_Key_Name");
            }
        }
        public string B3_Key_Name
        {
            get { return Get_Key_Name(3, ProfileData.B3); }
        }
        /// <summary>
        /// In B4 the third byte lives at fixed index 70, and the other four bytes use named B4
        /// offsets.
        /// </summary>
        public byte[] B4
        {
            get
            {
                return new byte[] {
                    FullData[ProfileNum][B4Function], FullData[ProfileNum][B4Parameter1],
                    FullData[ProfileNum][70], FullData[ProfileNum][B4Parameter3],
                    FullData[ProfileNum][B4Parameter4] };
            }
            set
            {
                FullData[ProfileNum][B4Function] = value[0];
                FullData[ProfileNum][B4Parameter1] = value[1];
                FullData[ProfileNum][70] = value[2];
                FullData[ProfileNum][B4Parameter3] = value[3];
                FullData[ProfileNum][B4Parameter4] = value[4];
                OnPropertyChanged("B4");
                OnPropertyChanged("B4_Key_Name");
            }
        }
        public string B4_Key_Name
        {
            get { return Get_Key_Name(4, ProfileData.B4); }
        }
        public byte[] B5
        {
            get
            {
                return new byte[] {
                    FullData[ProfileNum][B5Function], FullData[ProfileNum][B5Parameter1],
                    FullData[ProfileNum][B5Parameter2], FullData[ProfileNum][B5Parameter3],
                    FullData[ProfileNum][B5Parameter4] };
            }
            set
            {
                FullData[ProfileNum][B5Function] = value[0];
                FullData[ProfileNum][B5Parameter1] = value[1];
                FullData[ProfileNum][B5Parameter2] = value[2];
                FullData[ProfileNum][B5Parameter3] = value[3];
                FullData[ProfileNum][B5Parameter4] = value[4];
                OnPropertyChanged("B5");
                OnPropertyChanged("B5_Key_Name");
            }
        }
        public string B5_Key_Name
        {
            get { return Get_Key_Name(5, ProfileData.B5); }
        }
        public byte[] B6
        {
            get
            {
                return new byte[] {
                    FullData[ProfileNum][B6Function], FullData[ProfileNum][B6Parameter1],
                    FullData[ProfileNum][B6Parameter2], FullData[ProfileNum][B6Parameter3],
                    FullData[ProfileNum][B6Parameter4] };
            }
            set
            {
                FullData[ProfileNum][B6Function] = value[0];
                FullData[ProfileNum][B6Parameter1] = value[1];
                FullData[ProfileNum][B6Parameter2] = value[2];
                FullData[ProfileNum][B6Parameter3] = value[3];
                FullData[ProfileNum][B6Parameter4] = value[4];
                OnPropertyChanged("B6");
                OnPropertyChanged("B6_Key_Name");
            }
        }
        public string B6_Key_Name
        {
            get { return Get_Key_Name(6, ProfileData.B6); }
        }
        public byte[] B7
        {
            get
            {
                return new byte[] {
                    FullData[ProfileNum][B7Function], FullData[ProfileNum][B7Parameter1],
                    FullData[ProfileNum][B7Parameter2], FullData[ProfileNum][B7Parameter3],
                    FullData[ProfileNum][B7Parameter4] };
            }
            set
            {
                FullData[ProfileNum][B7Function] = value[0];
                FullData[ProfileNum][B7Parameter1] = value[1];
                FullData[ProfileNum][B7Parameter2] = value[2];
                FullData[ProfileNum][B7Parameter3] = value[3];
                FullData[ProfileNum][B7Parameter4] = value[4];
                OnPropertyChanged("B7");
                OnPropertyChanged("B7_Key_Name");
            }
        }
        public string B7_Key_Name
        {
            get { return Get_Key_Name(7, ProfileData.B7); }
        }
        public byte[] B8
        {
            get
            {
                return new byte[] {
                    FullData[ProfileNum][B8Function], FullData[ProfileNum][B8Parameter1],
                    FullData[ProfileNum][B8Parameter2], FullData[ProfileNum][B8Parameter3],
                    FullData[ProfileNum][B8Parameter4] };
            }
            set
            {
                FullData[ProfileNum][B8Function] = value[0];
                FullData[ProfileNum][B8Parameter1] = value[1];
                FullData[ProfileNum][B8Parameter2] = value[2];
                FullData[ProfileNum][B8Parameter3] = value[3];
                FullData[ProfileNum][B8Parameter4] = value[4];
                OnPropertyChanged("B8");
                OnPropertyChanged("B8_Key_Name");
            }
        }
        public string B8_Key_Name
        {
            get { return Get_Key_Name(8, ProfileData.B8); }
        }
        public byte[] B9
        {
            get
            {
                return new byte[] {
                    FullData[ProfileNum][B9Function], FullData[ProfileNum][B9Parameter1],
                    FullData[ProfileNum][B9Parameter2], FullData[ProfileNum][B9Parameter3],
                    FullData[ProfileNum][B9Parameter4] };
            }
            set
            {
                FullData[ProfileNum][B9Function] = value[0];
                FullData[ProfileNum][B9Parameter1] = value[1];
                FullData[ProfileNum][B9Parameter2] = value[2];
                FullData[ProfileNum][B9Parameter3] = value[3];
                FullData[ProfileNum][B9Parameter4] = value[4];
                OnPropertyChanged("B9");
                OnPropertyChanged("B9_Key_Name");
            }
        }
        public string B9_Key_Name
        {
            get { return Get_Key_Name(9, ProfileData.B9); }
        }
        public byte[] B10
        {
            get
            {
                return new byte[] {
                    FullData[ProfileNum][B10Function], FullData[ProfileNum][B10Parameter1],
                    FullData[ProfileNum][B10Parameter2], FullData[ProfileNum][B10Parameter3],
                    FullData[ProfileNum][B10Parameter4] };
            }
            set
            {
                FullData[ProfileNum][B10Function] = value[0];
                FullData[ProfileNum][B10Parameter1] = value[1];
                FullData[ProfileNum][B10Parameter2] = value[2];
                FullData[ProfileNum][B10Parameter3] = value[3];
                FullData[ProfileNum][B10Parameter4] = value[4];
                OnPropertyChanged("B10");
                OnPropertyChanged("B10_Key_Name");
            }
        }
        public string B10_Key_Name
        {
            get { return Get_Key_Name(10, ProfileData.B10); }
        }
        public byte[] B11
        {
            get
            {
                return new byte[] {
                    FullData[ProfileNum][B11Function], FullData[ProfileNum][B11Parameter1],
                    FullData[ProfileNum][B11Parameter2], FullData[ProfileNum][B11Parameter3],
                    FullData[ProfileNum][B11Parameter4] };
            }
            set
            {
                FullData[ProfileNum][B11Function] = value[0];
                FullData[ProfileNum][B11Parameter1] = value[1];
                FullData[ProfileNum][B11Parameter2] = value[2];
                FullData[ProfileNum][B11Parameter3] = value[3];
                FullData[ProfileNum][B11Parameter4] = value[4];
                OnPropertyChanged("B11");
                OnPropertyChanged("B11_Key_Name");
            }
        }
        public string B11_Key_Name
        {
            get { return Get_Key_Name(11, ProfileData.B11); }
        }
        public byte[] B12
        {
            get
            {
                return new byte[] {
                    FullData[ProfileNum][B12Function], FullData[ProfileNum][B12Parameter1],
                    FullData[ProfileNum][B12Parameter2], FullData[ProfileNum][B12Parameter3],
                    FullData[ProfileNum][B12Parameter4] };
            }
            set
            {
                FullData[ProfileNum][B12Function] = value[0];
                FullData[ProfileNum][B12Parameter1] = value[1];
                FullData[ProfileNum][B12Parameter2] = value[2];
                FullData[ProfileNum][B12Parameter3] = value[3];
                FullData[ProfileNum][B12Parameter4] = value[4];
                OnPropertyChanged("B12");
                OnPropertyChanged("B12_Key_Name");
            }
        }
        public string B12_Key_Name
        {
            get { return Get_Key_Name(12, ProfileData.B12); }
        }
        public byte[] B13
        {
            get
            {
                return new byte[] {
                    FullData[ProfileNum][B13Function], FullData[ProfileNum][B13Parameter1],
                    FullData[ProfileNum][B13Parameter2], FullData[ProfileNum][B13Parameter3],
                    FullData[ProfileNum][B13Parameter4] };
            }
            set
            {
                FullData[ProfileNum][B13Function] = value[0];
                FullData[ProfileNum][B13Parameter1] = value[1];
                FullData[ProfileNum][B13Parameter2] = value[2];
                FullData[ProfileNum][B13Parameter3] = value[3];
                FullData[ProfileNum][B13Parameter4] = value[4];
                OnPropertyChanged("B13");
                OnPropertyChanged("B13_Key_Name");
            }
        }
        public string B13_Key_Name
        {
            get { return Get_Key_Name(13, ProfileData.B13); }
        }
        public byte[] B14
        {
            get
            {
                return new byte[] {
                    FullData[ProfileNum][B14Function], FullData[ProfileNum][B14Parameter1],
                    FullData[ProfileNum][B14Parameter2], FullData[ProfileNum][B14Parameter3],
                    FullData[ProfileNum][B14Parameter4] };
            }
            set
            {
                FullData[ProfileNum][B14Function] = value[0];
                FullData[ProfileNum][B14Parameter1] = value[1];
                FullData[ProfileNum][B14Parameter2] = value[2];
                FullData[ProfileNum][B14Parameter3] = value[3];
                FullData[ProfileNum][B14Parameter4] = value[4];
                OnPropertyChanged("B14");
                OnPropertyChanged("B14_Key_Name");
            }
        }
        public string B14_Key_Name
        {
            get { return Get_Key_Name(14, ProfileData.B14); }
        }
        public byte[] B15
        {
            get
            {
                return new byte[] {
                    FullData[ProfileNum][B15Function], FullData[ProfileNum][B15Parameter1],
                    FullData[ProfileNum][B15Parameter2], FullData[ProfileNum][B15Parameter3],
                    FullData[ProfileNum][B15Parameter4] };
            }
            set
            {
                FullData[ProfileNum][B15Function] = value[0];
                FullData[ProfileNum][B15Parameter1] = value[1];
                FullData[ProfileNum][B15Parameter2] = value[2];
                FullData[ProfileNum][B15Parameter3] = value[3];
                FullData[ProfileNum][B15Parameter4] = value[4];
                OnPropertyChanged("B15");
                OnPropertyChanged("B15_Key_Name");
            }
        }
        public string B15_Key_Name
        {
            get { return Get_Key_Name(15, ProfileData.B15); }
        }
        /// <summary>
        /// B16's function code sits at fixed index 128, and its four parameters use named B16
        /// offsets.
        /// </summary>
        public byte[] B16
        {
            get
            {
                return new byte[] {
                    FullData[ProfileNum][128], FullData[ProfileNum][B16Parameter1],
                    FullData[ProfileNum][B16Parameter2], FullData[ProfileNum][B16Parameter3],
                    FullData[ProfileNum][B16Parameter4] };
            }
            set
            {
                FullData[ProfileNum][128] = value[0];
                FullData[ProfileNum][B16Parameter1] = value[1];
                FullData[ProfileNum][B16Parameter2] = value[2];
                FullData[ProfileNum][B16Parameter3] = value[3];
                FullData[ProfileNum][B16Parameter4] = value[4];
                OnPropertyChanged("B16");
                OnPropertyChanged("B16_Key_Name");
            }
        }
        public string B16_Key_Name
        {
            get { return Get_Key_Name(16, ProfileData.B16); }
        }
        /// <summary>
        /// In B17 the first parameter is at fixed index 134, while the function code and the
        /// remaining parameters use B17 names.
        /// </summary>
        public byte[] B17
        {
            get
            {
                return new byte[] {
                    FullData[ProfileNum][B17Function], FullData[ProfileNum][134],
                    FullData[ProfileNum][B17Parameter2], FullData[ProfileNum][B17Parameter3],
                    FullData[ProfileNum][B17Parameter4] };
            }
            set
            {
                FullData[ProfileNum][B17Function] = value[0];
                FullData[ProfileNum][134] = value[1];
                FullData[ProfileNum][B17Parameter2] = value[2];
                FullData[ProfileNum][B17Parameter3] = value[3];
                FullData[ProfileNum][B17Parameter4] = value[4];
                OnPropertyChanged("B17");
                OnPropertyChanged("B17_Key_Name");
            }
        }
        public string B17_Key_Name
        {
            get { return Get_Key_Name(17, ProfileData.B17); }
        }
        public byte[] B18
        {
            get
            {
                return new byte[] {
                    FullData[ProfileNum][B18Function], FullData[ProfileNum][B18Parameter1],
                    FullData[ProfileNum][B18Parameter2], FullData[ProfileNum][B18Parameter3],
                    FullData[ProfileNum][B18Parameter4] };
            }
            set
            {
                FullData[ProfileNum][B18Function] = value[0];
                FullData[ProfileNum][B18Parameter1] = value[1];
                FullData[ProfileNum][B18Parameter2] = value[2];
                FullData[ProfileNum][B18Parameter3] = value[3];
                FullData[ProfileNum][B18Parameter4] = value[4];
                OnPropertyChanged("B18");
                OnPropertyChanged("B18_Key_Name");
            }
        }
        public string B18_Key_Name
        {
            get { return Get_Key_Name(18, ProfileData.B18); }
        }
        /// <summary>
        /// B19 keeps its four parameters at fixed indices 144 through 147, in order, after the
        /// named function offset.
        /// </summary>
        public byte[] B19
        {
            get
            {
                return new byte[] {
                    FullData[ProfileNum][B19Function], FullData[ProfileNum][144],
                    FullData[ProfileNum][145], FullData[ProfileNum][146],
                    FullData[ProfileNum][147] };
            }
            set
            {
                FullData[ProfileNum][B19Function] = value[0];
                FullData[ProfileNum][144] = value[1];
                FullData[ProfileNum][145] = value[2];
                FullData[ProfileNum][146] = value[3];
                FullData[ProfileNum][147] = value[4];
                OnPropertyChanged("B19");
                OnPropertyChanged("B19_Key_Name");
            }
        }
        public string B19_Key_Name
        {
            get { return Get_Key_Name(19, ProfileData.B19); }
        }
        /// <summary>
        /// B20's function code is at fixed index 148, followed by named B20 parameter offsets.
        /// </summary>
        public byte[] B20
        {
            get
            {
                return new byte[] {
                    FullData[ProfileNum][148], FullData[ProfileNum][B20Parameter1],
                    FullData[ProfileNum][B20Parameter2], FullData[ProfileNum][B20Parameter3],
                    FullData[ProfileNum][B20Parameter4] };
            }
            set
            {
                FullData[ProfileNum][148] = value[0];
                FullData[ProfileNum][B20Parameter1] = value[1];
                FullData[ProfileNum][B20Parameter2] = value[2];
                FullData[ProfileNum][B20Parameter3] = value[3];
                FullData[ProfileNum][B20Parameter4] = value[4];
                OnPropertyChanged("B20");
                OnPropertyChanged("B20_Key_Name");
            }
        }
        public string B20_Key_Name
        {
            get { return Get_Key_Name(20, ProfileData.B20); }
        }
        public byte[] B21
        {
            get
            {
                return new byte[] {
                    FullData[ProfileNum][B21Function], FullData[ProfileNum][B21Parameter1],
                    FullData[ProfileNum][B21Parameter2], FullData[ProfileNum][B21Parameter3],
                    FullData[ProfileNum][B21Parameter4] };
            }
            set
            {
                FullData[ProfileNum][B21Function] = value[0];
                FullData[ProfileNum][B21Parameter1] = value[1];
                FullData[ProfileNum][B21Parameter2] = value[2];
                FullData[ProfileNum][B21Parameter3] = value[3];
                FullData[ProfileNum][B21Parameter4] = value[4];
                OnPropertyChanged("B21");
                OnPropertyChanged("B21_Key_Name");
            }
        }
        public string B21_Key_Name
        {
            get { return Get_Key_Name(21, ProfileData.B21); }
        }
        public byte[] B22
        {
            get
            {
                return new byte[] {
                    FullData[ProfileNum][B22Function], FullData[ProfileNum][B22Parameter1],
                    FullData[ProfileNum][B22Parameter2], FullData[ProfileNum][B22Parameter3],
                    FullData[ProfileNum][B22Parameter4] };
            }
            set
            {
                FullData[ProfileNum][B22Function] = value[0];
                FullData[ProfileNum][B22Parameter1] = value[1];
                FullData[ProfileNum][B22Parameter2] = value[2];
                FullData[ProfileNum][B22Parameter3] = value[3];
                FullData[ProfileNum][B22Parameter4] = value[4];
                OnPropertyChanged("B22");
                OnPropertyChanged("B22_Key_Name");
            }
        }
        public string B22_Key_Name
        {
            get { return Get_Key_Name(22, ProfileData.B22); }
        }
        public byte[] B23
        {
            get
            {
                return new byte[] {
                    FullData[ProfileNum][B23Function], FullData[ProfileNum][B23Parameter1],
                    FullData[ProfileNum][B23Parameter2], FullData[ProfileNum][B23Parameter3],
                    FullData[ProfileNum][B23Parameter4] };
            }
            set
            {
                FullData[ProfileNum][B23Function] = value[0];
                FullData[ProfileNum][B23Parameter1] = value[1];
                FullData[ProfileNum][B23Parameter2] = value[2];
                FullData[ProfileNum][B23Parameter3] = value[3];
                FullData[ProfileNum][B23Parameter4] = value[4];
                OnPropertyChanged("B23");
                OnPropertyChanged("B23_Key_Name");
            }
        }
        public string B23_Key_Name
        {
            get { return Get_Key_Name(23, ProfileData.B23); }
        }
        /// <summary>
        /// B24 is the highest numbered button and passes 24 to Get_Key_Name, so the wheel entries
        /// continue from 25.
        /// </summary>
        public byte[] B24
        {
            get
            {
                return new byte[] {
                    FullData[ProfileNum][B24Function], FullData[ProfileNum][B24Parameter1],
                    FullData[ProfileNum][B24Parameter2], FullData[ProfileNum][B24Parameter3],
                    FullData[ProfileNum][B24Parameter4] };
            }
            set
            {
                FullData[ProfileNum][B24Function] = value[0];
                FullData[ProfileNum][B24Parameter1] = value[1];
                FullData[ProfileNum][B24Parameter2] = value[2];
                FullData[ProfileNum][B24Parameter3] = value[3];
                FullData[ProfileNum][B24Parameter4] = value[4];
                OnPropertyChanged("B24");
                OnPropertyChanged("B24_Key_Name");
            }
        }
        public string B24_Key_Name
        {
            get { return Get_Key_Name(24, ProfileData.B24); }
        }
        /// <summary>
        /// The wheel directions use the same five-byte layout as the buttons, a function code plus
        /// four parameters, under WheelUp offsets, with the same five-element rule on write.
        /// </summary>
        public byte[] WheelUp
        {
            get
            {
                return new byte[] {
                    FullData[ProfileNum][WheelUpFunction], FullData[ProfileNum][WheelUpParameter1],
                    FullData[ProfileNum][WheelUpParameter2], FullData[ProfileNum][WheelUpParameter3],
                    FullData[ProfileNum][WheelUpParameter4] };
            }
            set
            {
                FullData[ProfileNum][WheelUpFunction] = value[0];
                FullData[ProfileNum][WheelUpParameter1] = value[1];
                FullData[ProfileNum][WheelUpParameter2] = value[2];
                FullData[ProfileNum][WheelUpParameter3] = value[3];
                FullData[ProfileNum][WheelUpParameter4] = value[4];
                OnPropertyChanged("WheelUp");
                OnPropertyChanged("WheelUp_Key_Name");
            }
        }
        /// <summary>
        /// WheelUp passes 25 to Get_Key_Name, continuing the numbering after B24, so one name
        /// lookup serves buttons and wheel alike.
        /// </summary>
        public string WheelUp_Key_Name
        {
            get { return Get_Key_Name(25, ProfileData.WheelUp); }
        }
        /// <summary>
        /// WheelDown mirrors WheelUp on its own offsets and raises its own pair of names.
        /// </summary>
        public byte[] WheelDown
        {
            get
            {
                return new byte[] {
                    FullData[ProfileNum][WheelDownFunction], FullData[ProfileNum][WheelDownParameter1],
                    FullData[ProfileNum][WheelDownParameter2], FullData[ProfileNum][WheelDownParameter3],
                    FullData[ProfileNum][WheelDownParameter4] };
            }
            set
            {
                FullData[ProfileNum][WheelDownFunction] = value[0];
                FullData[ProfileNum][WheelDownParameter1] = value[1];
                FullData[ProfileNum][WheelDownParameter2] = value[2];
                FullData[ProfileNum][WheelDownParameter3] = value[3];
                FullData[ProfileNum][WheelDownParameter4] = value[4];
                OnPropertyChanged("WheelDown");
                OnPropertyChanged("WheelDown_Key_Name");
            }
        }
        /// <summary>
        /// WheelDown passes 26, one past WheelUp.
        /// </summary>
        public string WheelDown_Key_Name
        {
            get { return Get_Key_Name(26, ProfileData.WheelDown); }
        }


        /// <summary>
        /// LEDZONE1METHOD is a single raw byte of the profile row with no conversion, so any byte
        /// value is stored exactly as given.
        /// </summary>
        public byte LEDZONE1METHOD
        {
            get { return FullData[ProfileNum][LEDZONE1Method]; }
            set
            {
                FullData[ProfileNum][LEDZONE1Method] = value;
                OnPropertyChanged("LEDZONE1METHOD");
            }
        }

        /// <summary>
        /// A 16-bit lighting timing value kept little-endian in the LEDZONE1_Time_Step pair. It is
        /// stored and returned raw, with no sensor or DPIStep conversion.
        /// </summary>
        public int LEDZONE1TimeforStep
        {
            get {
                // For a low byte of 244 and a high byte of 1, the getter returns 244 + 1 × 256 =
                // 500.
                return FullData[ProfileNum][LEDZONE1_Time_Step_Low] + FullData[ProfileNum][LEDZONE1_Time_Step_High] * 0x100;
            }
            set {
                // The split matches the resolution setters: 500 % 256 = 244 and 500 / 256 = 1. A
                // value above 65535 loses its upper bits in the byte cast, and a negative one
                // becomes a wrapped byte.
                FullData[ProfileNum][LEDZONE1_Time_Step_Low] = (byte)(value % 0x100);
                FullData[ProfileNum][LEDZONE1_Time_Step_High] = (byte)(value / 0x100);
                OnPropertyChanged("LEDZONE1TimeforStep");
            }
        }
    }
}
