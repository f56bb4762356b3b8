/*
 * Exposes one profile's LED settings, names and macro slots as bindable properties over the shared
 * byte table FullData, which is indexed first by ProfileNum and then by byte offsets held in API
 * constants. Every getter reads straight from FullData[ProfileNum], and every setter writes back
 * there and then raises OnPropertyChanged with its own name only. Nothing is cached, so once
 * ProfileNum changes, all properties address the other profile's bytes. Colours are stored as
 * three R, G, B bytes, times as a low/high byte pair, and names as 30 bytes of UTF-16. The macro
 * data setters also hand the bytes to SetMacroData and WriteButtonFunction, and the set-only
 * ...DataFile properties load a macro file and push it through the data and name setters, in that
 * order.
 */
using System.ComponentModel;
using System.IO;

namespace ConfigAp.handle;
public partial class API
{
    public partial class ProfileStData : INotifyPropertyChanged
    {

        #region LEDZONE9


        /// <summary>
        /// Packs colour 6 of zone 9 into one array in R, G, B order. The getter builds a new array
        /// on every read, so editing the returned array leaves FullData unchanged; to store a
        /// change, assign a whole array back. The setter reads only value[0], value[1] and
        /// value[2], so extra elements are ignored. A one- or two-element array writes those
        /// channels and then throws IndexOutOfRangeException before any notification, and null
        /// throws before anything is written.
        /// </summary>
        public byte[] LEDZONE9ColorGroup6
        {
            get
            {
                return new byte[] { FullData[ProfileNum][API.LEDZONE9_Color_6_R], FullData[ProfileNum][API.LEDZONE9_Color_6_G], FullData[ProfileNum][API.LEDZONE9_Color_6_B] };
            }
            set
            {
                FullData[ProfileNum][API.LEDZONE9_Color_6_R] = value[0];
                FullData[ProfileNum][API.LEDZONE9_Color_6_G] = value[1];
                FullData[ProfileNum][API.LEDZONE9_Color_6_B] = value[2];
                // Only the group's name is raised, although the three per-channel properties below
                // read the same bytes, so bindings on LEDZONE9Color_6_Red and its siblings are not
                // told of this write.
                OnPropertyChanged(nameof(LEDZONE9ColorGroup6));
            }
        }
        /// <summary>
        /// Reads and writes the single byte LEDZONE9_Color_6_R that the group property also covers,
        /// so a write here changes what LEDZONE9ColorGroup6 returns, yet only this property's own
        /// name is raised.
        /// </summary>
        public byte LEDZONE9Color_6_Red
        {
            get
            {
                return FullData[ProfileNum][API.LEDZONE9_Color_6_R];
            }
            set
            {
                FullData[ProfileNum][API.LEDZONE9_Color_6_R] = value;
                OnPropertyChanged(nameof(LEDZONE9Color_6_Red));
            }
        }
        /// <summary>
        /// Green channel of the same slot; it shares LEDZONE9_Color_6_G with the group property
        /// and, like the red one, notifies only itself.
        /// </summary>
        public byte LEDZONE9Color_6_Green
        {
            get
            {
                return FullData[ProfileNum][API.LEDZONE9_Color_6_G];
            }
            set
            {
                FullData[ProfileNum][API.LEDZONE9_Color_6_G] = value;
                OnPropertyChanged(nameof(LEDZONE9Color_6_Green));
            }
        }
        /// <summary>
        /// Blue channel of colour 6; any byte 0 to 255 is accepted and stored unchanged.
        /// </summary>
        public byte LEDZONE9Color_6_Blue
        {
            get
            {
                return FullData[ProfileNum][API.LEDZONE9_Color_6_B];
            }
            set
            {
                FullData[ProfileNum][API.LEDZONE9_Color_6_B] = value;
                OnPropertyChanged(nameof(LEDZONE9Color_6_Blue));
            }
        }

        /// <summary>
        /// Same three-byte layout and setter rules as colour group 6, over the LEDZONE9_Color_7
        /// offsets.
        /// </summary>
        public byte[] LEDZONE9ColorGroup7
        {
            get
            {
                return new byte[] { FullData[ProfileNum][API.LEDZONE9_Color_7_R], FullData[ProfileNum][API.LEDZONE9_Color_7_G], FullData[ProfileNum][API.LEDZONE9_Color_7_B] };
            }
            set
            {
                FullData[ProfileNum][API.LEDZONE9_Color_7_R] = value[0];
                FullData[ProfileNum][API.LEDZONE9_Color_7_G] = value[1];
                FullData[ProfileNum][API.LEDZONE9_Color_7_B] = value[2];
                OnPropertyChanged(nameof(LEDZONE9ColorGroup7));
            }
        }
        /// <summary>
        /// The per-channel properties of colour 7 follow the same pattern: one shared byte each and
        /// a notification under their own name only.
        /// </summary>
        public byte LEDZONE9Color_7_Red
        {
            get
            {
                return FullData[ProfileNum][API.LEDZONE9_Color_7_R];
            }
            set
            {
                FullData[ProfileNum][API.LEDZONE9_Color_7_R] = value;
                OnPropertyChanged(nameof(LEDZONE9Color_7_Red));
            }
        }
        public byte LEDZONE9Color_7_Green
        {
            get
            {
                return FullData[ProfileNum][API.LEDZONE9_Color_7_G];
            }
            set
            {
                FullData[ProfileNum][API.LEDZONE9_Color_7_G] = value;
                OnPropertyChanged(nameof(LEDZONE9Color_7_Green));
            }
        }
        public byte LEDZONE9Color_7_Blue
        {
            get
            {
                return FullData[ProfileNum][API.LEDZONE9_Color_7_B];
            }
            set
            {
                FullData[ProfileNum][API.LEDZONE9_Color_7_B] = value;
                OnPropertyChanged(nameof(LEDZONE9Color_7_Blue));
            }
        }

        /// <summary>
        /// Colour group 8 of zone 9: a new R, G, B array on read, and exactly the first three
        /// elements stored on write.
        /// </summary>
        public byte[] LEDZONE9ColorGroup8
        {
            get
            {
                return new byte[] { FullData[ProfileNum][API.LEDZONE9_Color_8_R], FullData[ProfileNum][API.LEDZONE9_Color_8_G], FullData[ProfileNum][API.LEDZONE9_Color_8_B] };
            }
            set
            {
                FullData[ProfileNum][API.LEDZONE9_Color_8_R] = value[0];
                FullData[ProfileNum][API.LEDZONE9_Color_8_G] = value[1];
                FullData[ProfileNum][API.LEDZONE9_Color_8_B] = value[2];
                OnPropertyChanged(nameof(LEDZONE9ColorGroup8));
            }
        }
        /// <summary>
        /// Red byte of colour 8, overlapping the first element of LEDZONE9ColorGroup8.
        /// </summary>
        public byte LEDZONE9Color_8_Red
        {
            get
            {
                return FullData[ProfileNum][API.LEDZONE9_Color_8_R];
            }
            set
            {
                FullData[ProfileNum][API.LEDZONE9_Color_8_R] = value;
                OnPropertyChanged(nameof(LEDZONE9Color_8_Red));
            }
        }
        public byte LEDZONE9Color_8_Green
        {
            get
            {
                return FullData[ProfileNum][API.LEDZONE9_Color_8_G];
            }
            set
            {
                FullData[ProfileNum][API.LEDZONE9_Color_8_G] = value;
                OnPropertyChanged(nameof(LEDZONE9Color_8_Green));
            }
        }
        public byte LEDZONE9Color_8_Blue
        {
            get
            {
                return FullData[ProfileNum][API.LEDZONE9_Color_8_B];
            }
            set
            {
                FullData[ProfileNum][API.LEDZONE9_Color_8_B] = value;
                OnPropertyChanged(nameof(LEDZONE9Color_8_Blue));
            }
        }

        /// <summary>
        /// Colour group 9 of zone 9, with the same copy-on-read and three-element write rules.
        /// </summary>
        public byte[] LEDZONE9ColorGroup9
        {
            get
            {
                return new byte[] { FullData[ProfileNum][API.LEDZONE9_Color_9_R], FullData[ProfileNum][API.LEDZONE9_Color_9_G], FullData[ProfileNum][API.LEDZONE9_Color_9_B] };
            }
            set
            {
                FullData[ProfileNum][API.LEDZONE9_Color_9_R] = value[0];
                FullData[ProfileNum][API.LEDZONE9_Color_9_G] = value[1];
                FullData[ProfileNum][API.LEDZONE9_Color_9_B] = value[2];
                OnPropertyChanged(nameof(LEDZONE9ColorGroup9));
            }
        }
        /// <summary>
        /// Red byte of colour 9; writing it does not raise LEDZONE9ColorGroup9, even though that
        /// getter's result changes.
        /// </summary>
        public byte LEDZONE9Color_9_Red
        {
            get
            {
                return FullData[ProfileNum][API.LEDZONE9_Color_9_R];
            }
            set
            {
                FullData[ProfileNum][API.LEDZONE9_Color_9_R] = value;
                OnPropertyChanged(nameof(LEDZONE9Color_9_Red));
            }
        }
        public byte LEDZONE9Color_9_Green
        {
            get
            {
                return FullData[ProfileNum][API.LEDZONE9_Color_9_G];
            }
            set
            {
                FullData[ProfileNum][API.LEDZONE9_Color_9_G] = value;
                OnPropertyChanged(nameof(LEDZONE9Color_9_Green));
            }
        }
        public byte LEDZONE9Color_9_Blue
        {
            get
            {
                return FullData[ProfileNum][API.LEDZONE9_Color_9_B];
            }
            set
            {
                FullData[ProfileNum][API.LEDZONE9_Color_9_B] = value;
                OnPropertyChanged(nameof(LEDZONE9Color_9_Blue));
            }
        }

        /// <summary>
        /// Last colour group of zone 9 in this region, laid out like the others over the
        /// LEDZONE9_Color_10 offsets.
        /// </summary>
        public byte[] LEDZONE9ColorGroup10
        {
            get
            {
                return new byte[] { FullData[ProfileNum][API.LEDZONE9_Color_10_R], FullData[ProfileNum][API.LEDZONE9_Color_10_G], FullData[ProfileNum][API.LEDZONE9_Color_10_B] };
            }
            set
            {
                FullData[ProfileNum][API.LEDZONE9_Color_10_R] = value[0];
                FullData[ProfileNum][API.LEDZONE9_Color_10_G] = value[1];
                FullData[ProfileNum][API.LEDZONE9_Color_10_B] = value[2];
                OnPropertyChanged(nameof(LEDZONE9ColorGroup10));
            }
        }
        /// <summary>
        /// Red byte of colour 10; the green and blue properties below behave the same way on their
        /// own offsets.
        /// </summary>
        public byte LEDZONE9Color_10_Red
        {
            get
            {
                return FullData[ProfileNum][API.LEDZONE9_Color_10_R];
            }
            set
            {
                FullData[ProfileNum][API.LEDZONE9_Color_10_R] = value;
                OnPropertyChanged(nameof(LEDZONE9Color_10_Red));
            }
        }
        public byte LEDZONE9Color_10_Green
        {
            get
            {
                return FullData[ProfileNum][API.LEDZONE9_Color_10_G];
            }
            set
            {
                FullData[ProfileNum][API.LEDZONE9_Color_10_G] = value;
                OnPropertyChanged(nameof(LEDZONE9Color_10_Green));
            }
        }
        public byte LEDZONE9Color_10_Blue
        {
            get
            {
                return FullData[ProfileNum][API.LEDZONE9_Color_10_B];
            }
            set
            {
                FullData[ProfileNum][API.LEDZONE9_Color_10_B] = value;
                OnPropertyChanged(nameof(LEDZONE9Color_10_Blue));
            }
        }

        #endregion




        #region LEDZONE10

        /// <summary>
        /// Raw byte at offset LEDZONE10Method. No range check is made here, so any byte value is
        /// stored exactly as given.
        /// </summary>
        public byte LEDZONE10METHOD
        {
            get { return FullData[ProfileNum][API.LEDZONE10Method]; }
            set
            {
                FullData[ProfileNum][API.LEDZONE10Method] = value;
                OnPropertyChanged(nameof(LEDZONE10METHOD));
            }
        }

        /// <summary>
        /// Presents a time value that is split across two bytes as one int, using
        /// API.LEDZONE2_Color_5_Brightness as the base between the low and high byte. The property
        /// name is the only place that gives the value a meaning; the code simply combines and
        /// splits the two bytes.
        /// </summary>
        public int LEDZONE10TimeforStep
        {
            get
            {
                // The result is built as low + high × base in int arithmetic, so for a base D, a
                // low byte L and a high byte H give L + H·D. For example, with L = 4, H = 2 and D
                // = 10 the result would be 24.
                return FullData[ProfileNum][API.LEDZONE10_Time_Step_Low] + (FullData[ProfileNum][API.LEDZONE10_Time_Step_High] * API.LEDZONE2_Color_5_Brightness);
            }
            set
            {
                // The split mirrors the getter: the low byte takes value % base and the high byte
                // takes value / base. With a base of 10, 24 would store 4 and 2 and read back as
                // 24. A negative value, or a quotient above 255, is cut to its low eight bits by
                // the byte cast and then no longer reads back as written.
                FullData[ProfileNum][API.LEDZONE10_Time_Step_Low] = (byte)(value % API.LEDZONE2_Color_5_Brightness);
                // The high byte is written after the low byte with no lock around the pair, so a
                // reader on another thread could see one half updated and the other not.
                FullData[ProfileNum][API.LEDZONE10_Time_Step_High] = (byte)(value / API.LEDZONE2_Color_5_Brightness);
                OnPropertyChanged(nameof(LEDZONE10TimeforStep));
            }
        }
        /// <summary>
        /// Same low/high split and base as LEDZONE10TimeforStep, over the
        /// LEDZONE10_Time_Breath_High byte pair.
        /// </summary>
        public int LEDZONE10TimeforBreathonLEDHigh
        {
            get
            {
                return FullData[ProfileNum][API.LEDZONE10_Time_Breath_High_Low] + (FullData[ProfileNum][API.LEDZONE10_Time_Breath_High_High] * API.LEDZONE2_Color_5_Brightness);
            }
            set
            {
                FullData[ProfileNum][API.LEDZONE10_Time_Breath_High_Low] = (byte)(value % API.LEDZONE2_Color_5_Brightness);
                FullData[ProfileNum][API.LEDZONE10_Time_Breath_High_High] = (byte)(value / API.LEDZONE2_Color_5_Brightness);
                OnPropertyChanged(nameof(LEDZONE10TimeforBreathonLEDHigh));
            }
        }
        /// <summary>
        /// Same two-byte encoding again, over the LEDZONE10_Time_Breath_Low pair; values that fit
        /// the two bytes round-trip exactly.
        /// </summary>
        public int LEDZONE10TimeforBreathonLEDLow
        {
            get
            {
                return FullData[ProfileNum][API.LEDZONE10_Time_Breath_Low_Low] + (FullData[ProfileNum][API.LEDZONE10_Time_Breath_Low_High] * API.LEDZONE2_Color_5_Brightness);
            }
            set
            {
                FullData[ProfileNum][API.LEDZONE10_Time_Breath_Low_Low] = (byte)(value % API.LEDZONE2_Color_5_Brightness);
                FullData[ProfileNum][API.LEDZONE10_Time_Breath_Low_High] = (byte)(value / API.LEDZONE2_Color_5_Brightness);
                OnPropertyChanged(nameof(LEDZONE10TimeforBreathonLEDLow));
            }
        }

        /// <summary>
        /// Single byte at LEDZONE10_Show_LED_count, stored without any bounds check against the
        /// number of colours or LEDs.
        /// </summary>
        public byte LEDZONE10ShowLEDcount
        {
            get { return FullData[ProfileNum][API.LEDZONE10_Show_LED_count]; }
            set
            {
                FullData[ProfileNum][API.LEDZONE10_Show_LED_count] = value;
                OnPropertyChanged(nameof(LEDZONE10ShowLEDcount));
            }
        }

        /// <summary>
        /// First colour group of zone 10. Like the zone 9 groups, it returns a new R, G, B array
        /// and, on write, stores only the first three elements of the array given.
        /// </summary>
        public byte[] LEDZONE10ColorGroup1
        {
            get
            {
                return new byte[] { FullData[ProfileNum][API.LEDZONE10_Color_1_R], FullData[ProfileNum][API.LEDZONE10_Color_1_G], FullData[ProfileNum][API.LEDZONE10_Color_1_B] };
            }
            set
            {
                // The channels are written one at a time, so if value is too short, the channels
                // already written stay changed when the exception is thrown.
                FullData[ProfileNum][API.LEDZONE10_Color_1_R] = value[0];
                FullData[ProfileNum][API.LEDZONE10_Color_1_G] = value[1];
                FullData[ProfileNum][API.LEDZONE10_Color_1_B] = value[2];
                OnPropertyChanged(nameof(LEDZONE10ColorGroup1));
            }
        }
        /// <summary>
        /// Red byte of zone 10 colour 1. It overlaps element 0 of LEDZONE10ColorGroup1 but raises
        /// only its own name.
        /// </summary>
        public byte LEDZONE10Color_1_Red
        {
            get
            {
                return FullData[ProfileNum][API.LEDZONE10_Color_1_R];
            }
            set
            {
                FullData[ProfileNum][API.LEDZONE10_Color_1_R] = value;
                OnPropertyChanged(nameof(LEDZONE10Color_1_Red));
            }
        }
        public byte LEDZONE10Color_1_Green
        {
            get
            {
                return FullData[ProfileNum][API.LEDZONE10_Color_1_G];
            }
            set
            {
                FullData[ProfileNum][API.LEDZONE10_Color_1_G] = value;
                OnPropertyChanged(nameof(LEDZONE10Color_1_Green));
            }
        }
        public byte LEDZONE10Color_1_Blue
        {
            get
            {
                return FullData[ProfileNum][API.LEDZONE10_Color_1_B];
            }
            set
            {
                FullData[ProfileNum][API.LEDZONE10_Color_1_B] = value;
                OnPropertyChanged(nameof(LEDZONE10Color_1_Blue));
            }
        }

        /// <summary>
        /// Colour group 2 of zone 10, over the LEDZONE10_Color_2 offsets, with the same
        /// three-element rule.
        /// </summary>
        public byte[] LEDZONE10ColorGroup2
        {
            get
            {
                return new byte[] { FullData[ProfileNum][API.LEDZONE10_Color_2_R], FullData[ProfileNum][API.LEDZONE10_Color_2_G], FullData[ProfileNum][API.LEDZONE10_Color_2_B] };
            }
            set
            {
                FullData[ProfileNum][API.LEDZONE10_Color_2_R] = value[0];
                FullData[ProfileNum][API.LEDZONE10_Color_2_G] = value[1];
                FullData[ProfileNum][API.LEDZONE10_Color_2_B] = value[2];
                OnPropertyChanged(nameof(LEDZONE10ColorGroup2));
            }
        }
        /// <summary>
        /// The per-channel properties of colour 2 each map to one of the group's bytes.
        /// </summary>
        public byte LEDZONE10Color_2_Red
        {
            get
            {
                return FullData[ProfileNum][API.LEDZONE10_Color_2_R];
            }
            set
            {
                FullData[ProfileNum][API.LEDZONE10_Color_2_R] = value;
                OnPropertyChanged(nameof(LEDZONE10Color_2_Red));
            }
        }
        public byte LEDZONE10Color_2_Green
        {
            get
            {
                return FullData[ProfileNum][API.LEDZONE10_Color_2_G];
            }
            set
            {
                FullData[ProfileNum][API.LEDZONE10_Color_2_G] = value;
                OnPropertyChanged(nameof(LEDZONE10Color_2_Green));
            }
        }
        public byte LEDZONE10Color_2_Blue
        {
            get
            {
                return FullData[ProfileNum][API.LEDZONE10_Color_2_B];
            }
            set
            {
                FullData[ProfileNum][API.LEDZONE10_Color_2_B] = value;
                OnPropertyChanged(nameof(LEDZONE10Color_2_Blue));
            }
        }

        /// <summary>
        /// Colour group 3 of zone 10.
        /// </summary>
        public byte[] LEDZONE10ColorGroup3
        {
            get
            {
                return new byte[] { FullData[ProfileNum][API.LEDZONE10_Color_3_R], FullData[ProfileNum][API.LEDZONE10_Color_3_G], FullData[ProfileNum][API.LEDZONE10_Color_3_B] };
            }
            set
            {
                FullData[ProfileNum][API.LEDZONE10_Color_3_R] = value[0];
                FullData[ProfileNum][API.LEDZONE10_Color_3_G] = value[1];
                FullData[ProfileNum][API.LEDZONE10_Color_3_B] = value[2];
                OnPropertyChanged(nameof(LEDZONE10ColorGroup3));
            }
        }
        /// <summary>
        /// Red byte of colour 3; the green and blue properties that follow use the _G and _B
        /// offsets in the same way.
        /// </summary>
        public byte LEDZONE10Color_3_Red
        {
            get
            {
                return FullData[ProfileNum][API.LEDZONE10_Color_3_R];
            }
            set
            {
                FullData[ProfileNum][API.LEDZONE10_Color_3_R] = value;
                OnPropertyChanged(nameof(LEDZONE10Color_3_Red));
            }
        }
        public byte LEDZONE10Color_3_Green
        {
            get
            {
                return FullData[ProfileNum][API.LEDZONE10_Color_3_G];
            }
            set
            {
                FullData[ProfileNum][API.LEDZONE10_Color_3_G] = value;
                OnPropertyChanged(nameof(LEDZONE10Color_3_Green));
            }
        }
        public byte LEDZONE10Color_3_Blue
        {
            get
            {
                return FullData[ProfileNum][API.LEDZONE10_Color_3_B];
            }
            set
            {
                FullData[ProfileNum][API.LEDZONE10_Color_3_B] = value;
                OnPropertyChanged(nameof(LEDZONE10Color_3_Blue));
            }
        }

        /// <summary>
        /// Colour group 4 of zone 10; reading it twice gives two separate arrays with the same
        /// content.
        /// </summary>
        public byte[] LEDZONE10ColorGroup4
        {
            get
            {
                return new byte[] { FullData[ProfileNum][API.LEDZONE10_Color_4_R], FullData[ProfileNum][API.LEDZONE10_Color_4_G], FullData[ProfileNum][API.LEDZONE10_Color_4_B] };
            }
            set
            {
                FullData[ProfileNum][API.LEDZONE10_Color_4_R] = value[0];
                FullData[ProfileNum][API.LEDZONE10_Color_4_G] = value[1];
                FullData[ProfileNum][API.LEDZONE10_Color_4_B] = value[2];
                OnPropertyChanged(nameof(LEDZONE10ColorGroup4));
            }
        }
        public byte LEDZONE10Color_4_Red
        {
            get
            {
                return FullData[ProfileNum][API.LEDZONE10_Color_4_R];
            }
            set
            {
                FullData[ProfileNum][API.LEDZONE10_Color_4_R] = value;
                OnPropertyChanged(nameof(LEDZONE10Color_4_Red));
            }
        }
        public byte LEDZONE10Color_4_Green
        {
            get
            {
                return FullData[ProfileNum][API.LEDZONE10_Color_4_G];
            }
            set
            {
                FullData[ProfileNum][API.LEDZONE10_Color_4_G] = value;
                OnPropertyChanged(nameof(LEDZONE10Color_4_Green));
            }
        }
        public byte LEDZONE10Color_4_Blue
        {
            get
            {
                return FullData[ProfileNum][API.LEDZONE10_Color_4_B];
            }
            set
            {
                FullData[ProfileNum][API.LEDZONE10_Color_4_B] = value;
                OnPropertyChanged(nameof(LEDZONE10Color_4_Blue));
            }
        }

        /// <summary>
        /// Colour group 5 of zone 10, over the LEDZONE10_Color_5 offsets.
        /// </summary>
        public byte[] LEDZONE10ColorGroup5
        {
            get
            {
                return new byte[] { FullData[ProfileNum][API.LEDZONE10_Color_5_R], FullData[ProfileNum][API.LEDZONE10_Color_5_G], FullData[ProfileNum][API.LEDZONE10_Color_5_B] };
            }
            set
            {
                FullData[ProfileNum][API.LEDZONE10_Color_5_R] = value[0];
                FullData[ProfileNum][API.LEDZONE10_Color_5_G] = value[1];
                FullData[ProfileNum][API.LEDZONE10_Color_5_B] = value[2];
                OnPropertyChanged(nameof(LEDZONE10ColorGroup5));
            }
        }
        public byte LEDZONE10Color_5_Red
        {
            get
            {
                return FullData[ProfileNum][API.LEDZONE10_Color_5_R];
            }
            set
            {
                FullData[ProfileNum][API.LEDZONE10_Color_5_R] = value;
                OnPropertyChanged(nameof(LEDZONE10Color_5_Red));
            }
        }
        public byte LEDZONE10Color_5_Green
        {
            get
            {
                return FullData[ProfileNum][API.LEDZONE10_Color_5_G];
            }
            set
            {
                FullData[ProfileNum][API.LEDZONE10_Color_5_G] = value;
                OnPropertyChanged(nameof(LEDZONE10Color_5_Green));
            }
        }
        public byte LEDZONE10Color_5_Blue
        {
            get
            {
                return FullData[ProfileNum][API.LEDZONE10_Color_5_B];
            }
            set
            {
                FullData[ProfileNum][API.LEDZONE10_Color_5_B] = value;
                OnPropertyChanged(nameof(LEDZONE10Color_5_Blue));
            }
        }

        /// <summary>
        /// Colour group 6 of zone 10.
        /// </summary>
        public byte[] LEDZONE10ColorGroup6
        {
            get
            {
                return new byte[] { FullData[ProfileNum][API.LEDZONE10_Color_6_R], FullData[ProfileNum][API.LEDZONE10_Color_6_G], FullData[ProfileNum][API.LEDZONE10_Color_6_B] };
            }
            set
            {
                FullData[ProfileNum][API.LEDZONE10_Color_6_R] = value[0];
                FullData[ProfileNum][API.LEDZONE10_Color_6_G] = value[1];
                FullData[ProfileNum][API.LEDZONE10_Color_6_B] = value[2];
                OnPropertyChanged(nameof(LEDZONE10ColorGroup6));
            }
        }
        public byte LEDZONE10Color_6_Red
        {
            get
            {
                return FullData[ProfileNum][API.LEDZONE10_Color_6_R];
            }
            set
            {
                FullData[ProfileNum][API.LEDZONE10_Color_6_R] = value;
                OnPropertyChanged(nameof(LEDZONE10Color_6_Red));
            }
        }
        public byte LEDZONE10Color_6_Green
        {
            get
            {
                return FullData[ProfileNum][API.LEDZONE10_Color_6_G];
            }
            set
            {
                FullData[ProfileNum][API.LEDZONE10_Color_6_G] = value;
                OnPropertyChanged(nameof(LEDZONE10Color_6_Green));
            }
        }
        public byte LEDZONE10Color_6_Blue
        {
            get
            {
                return FullData[ProfileNum][API.LEDZONE10_Color_6_B];
            }
            set
            {
                FullData[ProfileNum][API.LEDZONE10_Color_6_B] = value;
                OnPropertyChanged(nameof(LEDZONE10Color_6_Blue));
            }
        }

        /// <summary>
        /// Colour group 7 of zone 10.
        /// </summary>
        public byte[] LEDZONE10ColorGroup7
        {
            get
            {
                return new byte[] { FullData[ProfileNum][API.LEDZONE10_Color_7_R], FullData[ProfileNum][API.LEDZONE10_Color_7_G], FullData[ProfileNum][API.LEDZONE10_Color_7_B] };
            }
            set
            {
                FullData[ProfileNum][API.LEDZONE10_Color_7_R] = value[0];
                FullData[ProfileNum][API.LEDZONE10_Color_7_G] = value[1];
                FullData[ProfileNum][API.LEDZONE10_Color_7_B] = value[2];
                OnPropertyChanged(nameof(LEDZONE10ColorGroup7));
            }
        }
        public byte LEDZONE10Color_7_Red
        {
            get
            {
                return FullData[ProfileNum][API.LEDZONE10_Color_7_R];
            }
            set
            {
                FullData[ProfileNum][API.LEDZONE10_Color_7_R] = value;
                OnPropertyChanged(nameof(LEDZONE10Color_7_Red));
            }
        }
        public byte LEDZONE10Color_7_Green
        {
            get
            {
                return FullData[ProfileNum][API.LEDZONE10_Color_7_G];
            }
            set
            {
                FullData[ProfileNum][API.LEDZONE10_Color_7_G] = value;
                OnPropertyChanged(nameof(LEDZONE10Color_7_Green));
            }
        }
        public byte LEDZONE10Color_7_Blue
        {
            get
            {
                return FullData[ProfileNum][API.LEDZONE10_Color_7_B];
            }
            set
            {
                FullData[ProfileNum][API.LEDZONE10_Color_7_B] = value;
                OnPropertyChanged(nameof(LEDZONE10Color_7_Blue));
            }
        }

        /// <summary>
        /// Colour group 8 of zone 10.
        /// </summary>
        public byte[] LEDZONE10ColorGroup8
        {
            get
            {
                return new byte[] { FullData[ProfileNum][API.LEDZONE10_Color_8_R], FullData[ProfileNum][API.LEDZONE10_Color_8_G], FullData[ProfileNum][API.LEDZONE10_Color_8_B] };
            }
            set
            {
                FullData[ProfileNum][API.LEDZONE10_Color_8_R] = value[0];
                FullData[ProfileNum][API.LEDZONE10_Color_8_G] = value[1];
                FullData[ProfileNum][API.LEDZONE10_Color_8_B] = value[2];
                OnPropertyChanged(nameof(LEDZONE10ColorGroup8));
            }
        }
        public byte LEDZONE10Color_8_Red
        {
            get
            {
                return FullData[ProfileNum][API.LEDZONE10_Color_8_R];
            }
            set
            {
                FullData[ProfileNum][API.LEDZONE10_Color_8_R] = value;
                OnPropertyChanged(nameof(LEDZONE10Color_8_Red));
            }
        }
        public byte LEDZONE10Color_8_Green
        {
            get
            {
                return FullData[ProfileNum][API.LEDZONE10_Color_8_G];
            }
            set
            {
                FullData[ProfileNum][API.LEDZONE10_Color_8_G] = value;
                OnPropertyChanged(nameof(LEDZONE10Color_8_Green));
            }
        }
        public byte LEDZONE10Color_8_Blue
        {
            get
            {
                return FullData[ProfileNum][API.LEDZONE10_Color_8_B];
            }
            set
            {
                FullData[ProfileNum][API.LEDZONE10_Color_8_B] = value;
                OnPropertyChanged(nameof(LEDZONE10Color_8_Blue));
            }
        }

        /// <summary>
        /// Colour group 9 of zone 10.
        /// </summary>
        public byte[] LEDZONE10ColorGroup9
        {
            get
            {
                return new byte[] { FullData[ProfileNum][API.LEDZONE10_Color_9_R], FullData[ProfileNum][API.LEDZONE10_Color_9_G], FullData[ProfileNum][API.LEDZONE10_Color_9_B] };
            }
            set
            {
                FullData[ProfileNum][API.LEDZONE10_Color_9_R] = value[0];
                FullData[ProfileNum][API.LEDZONE10_Color_9_G] = value[1];
                FullData[ProfileNum][API.LEDZONE10_Color_9_B] = value[2];
                OnPropertyChanged(nameof(LEDZONE10ColorGroup9));
            }
        }
        public byte LEDZONE10Color_9_Red
        {
            get
            {
                return FullData[ProfileNum][API.LEDZONE10_Color_9_R];
            }
            set
            {
                FullData[ProfileNum][API.LEDZONE10_Color_9_R] = value;
                OnPropertyChanged(nameof(LEDZONE10Color_9_Red));
            }
        }
        public byte LEDZONE10Color_9_Green
        {
            get
            {
                return FullData[ProfileNum][API.LEDZONE10_Color_9_G];
            }
            set
            {
                FullData[ProfileNum][API.LEDZONE10_Color_9_G] = value;
                OnPropertyChanged(nameof(LEDZONE10Color_9_Green));
            }
        }
        public byte LEDZONE10Color_9_Blue
        {
            get
            {
                return FullData[ProfileNum][API.LEDZONE10_Color_9_B];
            }
            set
            {
                FullData[ProfileNum][API.LEDZONE10_Color_9_B] = value;
                OnPropertyChanged(nameof(LEDZONE10Color_9_Blue));
            }
        }

        /// <summary>
        /// Colour group 10 of zone 10, the last group here, following the same layout as the
        /// others.
        /// </summary>
        public byte[] LEDZONE10ColorGroup10
        {
            get
            {
                return new byte[] { FullData[ProfileNum][API.LEDZONE10_Color_10_R], FullData[ProfileNum][API.LEDZONE10_Color_10_G], FullData[ProfileNum][API.LEDZONE10_Color_10_B] };
            }
            set
            {
                FullData[ProfileNum][API.LEDZONE10_Color_10_R] = value[0];
                FullData[ProfileNum][API.LEDZONE10_Color_10_G] = value[1];
                FullData[ProfileNum][API.LEDZONE10_Color_10_B] = value[2];
                OnPropertyChanged(nameof(LEDZONE10ColorGroup10));
            }
        }
        public byte LEDZONE10Color_10_Red
        {
            get
            {
                return FullData[ProfileNum][API.LEDZONE10_Color_10_R];
            }
            set
            {
                FullData[ProfileNum][API.LEDZONE10_Color_10_R] = value;
                OnPropertyChanged(nameof(LEDZONE10Color_10_Red));
            }
        }
        public byte LEDZONE10Color_10_Green
        {
            get
            {
                return FullData[ProfileNum][API.LEDZONE10_Color_10_G];
            }
            set
            {
                FullData[ProfileNum][API.LEDZONE10_Color_10_G] = value;
                OnPropertyChanged(nameof(LEDZONE10Color_10_Green));
            }
        }
        /// <summary>
        /// Blue byte of colour 10; like every single-channel setter, it does not notify the
        /// matching group property.
        /// </summary>
        public byte LEDZONE10Color_10_Blue
        {
            get
            {
                return FullData[ProfileNum][API.LEDZONE10_Color_10_B];
            }
            set
            {
                FullData[ProfileNum][API.LEDZONE10_Color_10_B] = value;
                OnPropertyChanged(nameof(LEDZONE10Color_10_Blue));
            }
        }
        #endregion



        #region ProfileName



        /// <summary>
        /// Presents the 30 bytes starting at ProfileNameAdd in the current profile as a string. The
        /// setter stores the text as UTF-16, two bytes per character, and any unused bytes are
        /// filled with zeros.
        /// </summary>
        public string ProfileName
        {
            get
            {
                // Exactly 30 bytes are always copied, whatever the stored text length, and the
                // whole block is handed to GettheNameString to turn into a string.
                byte[] name = new byte[30];
                for (int i = 0; i < 30; i++)
                {
                    name[i] = FullData[ProfileNum][ProfileNameAdd + i];
                }
                return GettheNameString(name);
            }
            set
            {
                // This fresh buffer starts as all zeros, so a short name leaves zeros in the bytes
                // after its text. For example, "Work" encodes to 8 bytes, and bytes 8 to 29 are
                // written as zero.
                byte[] name = new byte[30];
                // Encoding.Unicode is little-endian UTF-16, so each BMP character takes two bytes,
                // and characters outside the BMP take four.
                byte[] naa = System.Text.Encoding.Unicode.GetBytes(value);
                // The copy stops at 30 bytes, so a name longer than 15 BMP characters is cut to
                // fit. A null name already throws in GetBytes.
                for (int i = 0; i < naa.Length && i < 30; i++)
                {
                    name[i] = naa[i];
                }

                // All 30 bytes are written, including the zero tail, which clears any longer name
                // stored before.
                for (int i = 0; i < 30; i++)
                {
                    FullData[ProfileNum][ProfileNameAdd + i] = name[i];
                }

                OnPropertyChanged(nameof(ProfileName));
            }
        }

        /// <summary>
        /// Read-only list of the names of profiles 0 to 5. It reads FullData[j] directly, so it
        /// does not depend on ProfileNum, and FullData must hold at least six profiles or the loop
        /// throws.
        /// </summary>
        public string[] ProfileAllName
        {
            get
            {
                string[] name1 = new string[6];
                for (int j = 0; j < 6; j++)
                {
                    // Each profile gets its own 30-byte buffer, decoded the same way as in
                    // ProfileName.
                    byte[] name = new byte[30];
                    for (int i = 0; i < 30; i++)
                    {
                        name[i] = FullData[j][ProfileNameAdd + i];
                    }
                    name1[j] = API.GettheNameString(name);

                }
                // There is no setter and no notification, so a binding to this array sees a rename
                // only when it reads the property again.
                return name1;
            }

        }

        #endregion
        #region Macro
        /// <summary>
        /// Name of the first macro slot, stored like ProfileName as 30 bytes at Macro1NameAdd in
        /// the current profile.
        /// </summary>
        public string Macro1Name
        {
            get
            {
                // The buffer has DPI7X_High elements, but only the first 30 are filled, so
                // DPI7X_High must be at least 30 or the loop throws. Any elements beyond 30 stay
                // zero and are passed to GettheNameString with the rest.
                byte[] name = new byte[DPI7X_High];
                for (int i = 0; i < 30; i++)
                {
                    name[i] = FullData[this.ProfileNum][Macro1NameAdd + i];
                }
                return GettheNameString(name);


            }
            set
            {
                // The encoded name is copied into a buffer of DPI7X_High bytes, so a name that
                // encodes to more bytes than that throws IndexOutOfRangeException in the loop
                // below.
                byte[] name = new byte[DPI7X_High];
                byte[] naa = System.Text.Encoding.Unicode.GetBytes(value);
                for (int i = 0; i < naa.Length; i++)
                {
                    name[i] = naa[i];
                }

                // Only the first 30 bytes are stored, so any encoded bytes past 30 are dropped
                // silently.
                for (int i = 0; i < 30; i++)
                {
                    FullData[ProfileNum][Macro1NameAdd + i] = name[i];
                }

                OnPropertyChanged(nameof(Macro1Name));
            }
        }

        /// <summary>
        /// Raw macro bytes of the first slot: MacroSize bytes starting at Macro1DataAddress in the
        /// current profile. The getter returns a copy.
        /// </summary>
        public byte[] Macro1Data
        {
            get
            {
                byte[] macroData = new byte[MacroSize];

                for (int i = 0; i < macroData.Length; i++)
                {
                    macroData[i] = FullData[ProfileNum][Macro1DataAddress + i];
                }

                return macroData;
            }
            set
            {
                // This buffer is what gets sent on. It is always MacroSize long, so a shorter
                // value is padded with zeros at the end.
                byte[] macroData = new byte[MacroSize];

                // Each byte goes into the buffer first. A value longer than MacroSize throws at
                // macroData[i] once i reaches MacroSize, before FullData is touched. The whole
                // buffer, zero tail included, is then stored in FullData.
                for (int i = 0; i < value.Length; i++)
                {
                    macroData[i] = value[i];
                }
                for (int i = 0; i < MacroSize; i++)
                {
                    FullData[ProfileNum][Macro1DataAddress + i] = macroData[i];
                }

                // The slot index is ProfileNum × UseMacro, and the second macro uses that index
                // plus one. The byte cast keeps only the low eight bits of a larger product.
                API.SetMacroData((byte)(ProfileNum * UseMacro), macroData);
                // The button function is written only after SetMacroData returns, using the same
                // slot index. If SetMacroData throws, this call is skipped. The setter raises no
                // property notification.
                WriteButtonFunction(1, "Macro", (int)(ProfileNum * UseMacro), 0);
            }
        }

        /// <summary>
        /// Set-only: assigning a macro name loads the file MacroFolder + name + MacroExt into the
        /// first macro slot and records the name. If the file does not exist, nothing happens and
        /// no error is reported.
        /// </summary>
        public string Macro1DataFile
        {
            set
            {
                // A null value is joined as an empty string, so the check looks for MacroFolder +
                // MacroExt.
                if (File.Exists(MacroFolder + value + MacroExt))
                {
                    string[] macrofile = File.ReadAllLines(MacroFolder + value + MacroExt);
                    // Loadmacrofile turns the file's lines into the byte form that Macro1Data
                    // expects. That array must not exceed MacroSize, or the data setter below
                    // throws.
                    byte[] validMacro = Loadmacrofile(macrofile);

                    // The data is stored and sent first, and the name is set only afterwards. If
                    // the data step throws, the old name stays in place.
                    this.Macro1Data = validMacro;
                    // The name setter is the only step in this sequence that raises
                    // OnPropertyChanged.
                    this.Macro1Name = value;

                }
            }

        }
        /// <summary>
        /// Second macro slot's name, stored like Macro1Name but at Macro2NameAdd, with the same
        /// DPI7X_High buffer and 30-byte limit.
        /// </summary>
        public string Macro2Name
        {
            get
            {
                byte[] name = new byte[DPI7X_High];
                for (int i = 0; i < 30; i++)
                {
                    name[i] = FullData[ProfileNum][Macro2NameAdd + i];
                }
                return GettheNameString(name);


            }
            set
            {
                // As with Macro1Name, an encoded name longer than DPI7X_High bytes throws here,
                // and anything past 30 bytes is not stored.
                byte[] name = new byte[DPI7X_High];
                byte[] naa = System.Text.Encoding.Unicode.GetBytes(value);
                for (int i = 0; i < naa.Length; i++)
                {
                    name[i] = naa[i];
                }

                for (int i = 0; i < 30; i++)
                {
                    FullData[ProfileNum][Macro2NameAdd + i] = name[i];
                }

                OnPropertyChanged(nameof(Macro2Name));
            }
        }

        /// <summary>
        /// Raw bytes of the second macro, MacroSize bytes starting at Macro2DataAddress, with the
        /// same copy-on-read behaviour as Macro1Data.
        /// </summary>
        public byte[] Macro2Data
        {
            get
            {
                byte[] macroData = new byte[MacroSize];

                for (int i = 0; i < macroData.Length; i++)
                {
                    macroData[i] = FullData[ProfileNum][Macro2DataAddress + i];
                }

                return macroData;
            }
            set
            {
                byte[] macroData = new byte[MacroSize];

                // Like Macro1Data, the stored range and the sent buffer are the same padded
                // buffer, and a value longer than MacroSize throws before FullData is touched.
                for (int i = 0; i < value.Length; i++)
                {
                    macroData[i] = value[i];
                }
                for (int i = 0; i < MacroSize; i++)
                {
                    FullData[ProfileNum][Macro2DataAddress + i] = macroData[i];
                }

                // The second macro goes to slot ProfileNum × UseMacro + 1, right after the first
                // macro of the same profile.
                API.SetMacroData((byte)(ProfileNum * UseMacro + 1), macroData);
                // Button 2 is given the macro function with the same slot index that was just used
                // for SetMacroData.
                WriteButtonFunction(2, "Macro", (int)(ProfileNum * UseMacro + 1), 0);
            }
        }
        /// <summary>
        /// Loads MacroFolder + name + MacroExt into the second macro slot. A missing file is
        /// skipped silently.
        /// </summary>
        public string Macro2DataFile
        {
            set
            {
                if (File.Exists(MacroFolder + value + MacroExt))
                {
                    string[] macroFile = File.ReadAllLines(MacroFolder + value + MacroExt);
                    byte[] validMacro = Loadmacrofile(macroFile);

                    // As for the first slot, the data is set before the name, so the name changes
                    // only once the data has been stored and sent.
                    this.Macro2Data = validMacro;
                    this.Macro2Name = value;

                }
            }

        }
        /// <summary>
        /// Third macro slot's name, stored at Macro3NameAdd with the same encoding, 30-byte limit
        /// and buffer rules as the other macro names.
        /// </summary>
        public string Macro3Name
        {
            get
            {
                byte[] name = new byte[DPI7X_High];
                for (int i = 0; i < 30; i++)
                {
                    name[i] = FullData[ProfileNum][Macro3NameAdd + i];
                }
                return GettheNameString(name);


            }
            set
            {
                // An encoded name longer than DPI7X_High bytes throws before anything is written.
                byte[] name = new byte[DPI7X_High];
                byte[] naa = System.Text.Encoding.Unicode.GetBytes(value);
                for (int i = 0; i < naa.Length; i++)
                {
                    name[i] = naa[i];
                }

                // All 30 name bytes are overwritten, so a shorter new name clears what is left of
                // the previous one.
                for (int i = 0; i < 30; i++)
                {
                    FullData[ProfileNum][Macro3NameAdd + i] = name[i];
                }

                OnPropertyChanged(nameof(Macro3Name));
            }
        }


        #endregion

    }
}
