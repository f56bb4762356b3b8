/*
 * Exposes one profile's lighting settings as bindable properties that read and write straight into
 * the byte row FullData[ProfileNum], so that row is the only store and no property keeps its own
 * copy. Each getter indexes the row at a fixed offset. Each setter writes the same offset back and
 * then calls OnPropertyChanged. Because every access goes through ProfileNum, changing that index
 * points every property at another profile's row without copying. Each colour appears twice, as a
 * three-byte array and as single-channel bytes, and both views use the same positions.
 */
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.ComponentModel;
using System.Windows;

namespace ConfigAp.handle
{
    public partial class API
    {
        public partial class ProfileStData : INotifyPropertyChanged
        {
            //動態產生LED顏色用陣列
            //Naming: LEDZONE10ColorGroup 多為LED顏色分類用
            #region LED 顏色DATA
            /// <summary>
            /// LEDZONE10 顏色陣列用
            /// </summary>
            public byte[][] LEDZONE10ColorGroup
            {
                get
                {
                    // Builds a ten-by-three jagged array with one red, green and blue triple per
                    // colour slot, copied out of the current profile row at the moment of reading.
                    // Editing the returned arrays does not change FullData, and the property has
                    // no setter, so it is only a snapshot. Reading it again after ProfileNum
                    // changes gives the other profile's colours.
                    byte[][] ZONE10color = new byte[10][];
                    // Slot order in the result follows the numbering in the offset names: index 0
                    // holds Color_1 and index 9 holds Color_10, each ordered red, green, blue.
                    ZONE10color[0] = new byte[3] { FullData[ProfileNum][LEDZONE10_Color_1_R], FullData[ProfileNum][LEDZONE10_Color_1_G], FullData[ProfileNum][LEDZONE10_Color_1_B] };
                    ZONE10color[1] = new byte[3] { FullData[ProfileNum][LEDZONE10_Color_2_R], FullData[ProfileNum][LEDZONE10_Color_2_G], FullData[ProfileNum][LEDZONE10_Color_2_B] };
                    ZONE10color[2] = new byte[3] { FullData[ProfileNum][LEDZONE10_Color_3_R], FullData[ProfileNum][LEDZONE10_Color_3_G], FullData[ProfileNum][LEDZONE10_Color_3_B] };
                    ZONE10color[3] = new byte[3] { FullData[ProfileNum][LEDZONE10_Color_4_R], FullData[ProfileNum][LEDZONE10_Color_4_G], FullData[ProfileNum][LEDZONE10_Color_4_B] };
                    ZONE10color[4] = new byte[3] { FullData[ProfileNum][LEDZONE10_Color_5_R], FullData[ProfileNum][LEDZONE10_Color_5_G], FullData[ProfileNum][LEDZONE10_Color_5_B] };
                    ZONE10color[5] = new byte[3] { FullData[ProfileNum][LEDZONE10_Color_6_R], FullData[ProfileNum][LEDZONE10_Color_6_G], FullData[ProfileNum][LEDZONE10_Color_6_B] };
                    ZONE10color[6] = new byte[3] { FullData[ProfileNum][LEDZONE10_Color_7_R], FullData[ProfileNum][LEDZONE10_Color_7_G], FullData[ProfileNum][LEDZONE10_Color_7_B] };
                    ZONE10color[7] = new byte[3] { FullData[ProfileNum][LEDZONE10_Color_8_R], FullData[ProfileNum][LEDZONE10_Color_8_G], FullData[ProfileNum][LEDZONE10_Color_8_B] };
                    ZONE10color[8] = new byte[3] { FullData[ProfileNum][LEDZONE10_Color_9_R], FullData[ProfileNum][LEDZONE10_Color_9_G], FullData[ProfileNum][LEDZONE10_Color_9_B] };
                    ZONE10color[9] = new byte[3] { FullData[ProfileNum][LEDZONE10_Color_10_R], FullData[ProfileNum][LEDZONE10_Color_10_G], FullData[ProfileNum][LEDZONE10_Color_10_B] };
                    return ZONE10color;
                }
            }

            #region LEDZONE1 COLOR

            /// <summary>
            /// LEDZONE1_Color_1 色碼陣列
            /// </summary>
            public byte[] LEDZONE1ColorGroup1
            {
                // Each read returns a new three-byte array in red, green, blue order. Changing an
                // element of the result does not write to the profile, so a caller must assign a
                // whole array to the setter.
                get => new byte[] { FullData[ProfileNum][LEDZONE1_Color_1_R], FullData[ProfileNum][LEDZONE1_Color_1_G], FullData[ProfileNum][LEDZONE1_Color_1_B] };

                set
                {
                    // The setter reads value[0], value[1] and value[2] in that order and ignores
                    // any further elements. A null array throws before anything is stored. An
                    // array shorter than three stores its leading bytes and then throws
                    // IndexOutOfRangeException, which leaves this slot partly updated.
                    FullData[ProfileNum][LEDZONE1_Color_1_R] = value[0];
                    FullData[ProfileNum][LEDZONE1_Color_1_G] = value[1];
                    FullData[ProfileNum][LEDZONE1_Color_1_B] = value[2];
                    // Only the group's own name is raised here, so a view bound to
                    // LEDZONE1Color_1_Red, _Green or _Blue is not told that its byte changed
                    // through this path. In the same way, the channel setters below raise only
                    // their own names.
                    OnPropertyChanged(nameof(LEDZONE1ColorGroup1));
                }
            }

            /// <summary>
            /// Single-channel view of the same red byte that LEDZONE1ColorGroup1 returns at index
            /// 0. One channel can change without building a new array. Since the type is byte,
            /// every value from 0 to 255 is stored unchanged.
            /// </summary>
            public byte LEDZONE1Color_1_Red
            {
                get => FullData[ProfileNum][LEDZONE1_Color_1_R];
                set
                {
                    // The setter does not compare against the old value, so writing the value that
                    // is already stored still raises a notification.
                    FullData[ProfileNum][LEDZONE1_Color_1_R] = value;
                    OnPropertyChanged(nameof(LEDZONE1Color_1_Red));
                }
            }
            public byte LEDZONE1Color_1_Green
            {
                get => FullData[ProfileNum][LEDZONE1_Color_1_G];
                set
                {
                    FullData[ProfileNum][LEDZONE1_Color_1_G] = value;
                    OnPropertyChanged(nameof(LEDZONE1Color_1_Green));
                }
            }
            public byte LEDZONE1Color_1_Blue
            {
                get => FullData[ProfileNum][LEDZONE1_Color_1_B];
                set
                {
                    FullData[ProfileNum][LEDZONE1_Color_1_B] = value;
                    OnPropertyChanged(nameof(LEDZONE1Color_1_Blue));
                }
            }
            /// <summary>
            /// LEDZONE1_Color_2  色碼陣列
            /// </summary>
            public byte[] LEDZONE1ColorGroup2
            {
                // Example: assigning new byte[] { 255, 128, 0 } to the setter stores 255, 128 and
                // 0 at the Color_2 red, green and blue offsets. A later read returns a different
                // array instance that holds the same three values.
                get => new byte[] { FullData[ProfileNum][LEDZONE1_Color_2_R], FullData[ProfileNum][LEDZONE1_Color_2_G], FullData[ProfileNum][LEDZONE1_Color_2_B] };

                set
                {
                    FullData[ProfileNum][LEDZONE1_Color_2_R] = value[0];
                    FullData[ProfileNum][LEDZONE1_Color_2_G] = value[1];
                    FullData[ProfileNum][LEDZONE1_Color_2_B] = value[2];
                    OnPropertyChanged(nameof(LEDZONE1ColorGroup2));
                }
            }

            /// <summary>
            /// Writing this byte leaves the green and blue bytes of slot 2 untouched, so the three
            /// channel properties can be set in any order.
            /// </summary>
            public byte LEDZONE1Color_2_Red
            {
                get => FullData[ProfileNum][LEDZONE1_Color_2_R];
                set
                {
                    FullData[ProfileNum][LEDZONE1_Color_2_R] = value;
                    OnPropertyChanged(nameof(LEDZONE1Color_2_Red));
                }
            }
            public byte LEDZONE1Color_2_Green
            {
                get => FullData[ProfileNum][LEDZONE1_Color_2_G];
                set
                {
                    FullData[ProfileNum][LEDZONE1_Color_2_G] = value;
                    OnPropertyChanged(nameof(LEDZONE1Color_2_Green));
                }
            }
            public byte LEDZONE1Color_2_Blue
            {
                get => FullData[ProfileNum][LEDZONE1_Color_2_B];
                set
                {
                    FullData[ProfileNum][LEDZONE1_Color_2_B] = value;
                    OnPropertyChanged(nameof(LEDZONE1Color_2_Blue));
                }
            }

            /// <summary>
            /// LEDZONE1_Color_3 色碼陣列
            /// </summary>
            public byte[] LEDZONE1ColorGroup3
            {
                // The position in the buffer comes only from the LEDZONE1_Color_3_R, _G and _B
                // constants. Moving this slot means changing those constants, and this property's
                // body stays the same.
                get => new byte[] { FullData[ProfileNum][LEDZONE1_Color_3_R], FullData[ProfileNum][LEDZONE1_Color_3_G], FullData[ProfileNum][LEDZONE1_Color_3_B] };

                set
                {
                    FullData[ProfileNum][LEDZONE1_Color_3_R] = value[0];
                    FullData[ProfileNum][LEDZONE1_Color_3_G] = value[1];
                    FullData[ProfileNum][LEDZONE1_Color_3_B] = value[2];
                    OnPropertyChanged(nameof(LEDZONE1ColorGroup3));
                }
            }

            /// <summary>
            /// A read costs one buffer lookup and allocates nothing, unlike the group getter, which
            /// allocates a new array each time.
            /// </summary>
            public byte LEDZONE1Color_3_Red
            {
                get => FullData[ProfileNum][LEDZONE1_Color_3_R];
                set
                {
                    FullData[ProfileNum][LEDZONE1_Color_3_R] = value;
                    OnPropertyChanged(nameof(LEDZONE1Color_3_Red));
                }
            }
            public byte LEDZONE1Color_3_Green
            {
                get => FullData[ProfileNum][LEDZONE1_Color_3_G];
                set
                {
                    FullData[ProfileNum][LEDZONE1_Color_3_G] = value;
                    OnPropertyChanged(nameof(LEDZONE1Color_3_Green));
                }
            }
            public byte LEDZONE1Color_3_Blue
            {
                get => FullData[ProfileNum][LEDZONE1_Color_3_B];
                set
                {
                    FullData[ProfileNum][LEDZONE1_Color_3_B] = value;
                    OnPropertyChanged(nameof(LEDZONE1Color_3_Blue));
                }
            }

            /// <summary>
            /// LEDZONE1_Color_4  色碼陣列
            /// </summary>
            public byte[] LEDZONE1ColorGroup4
            {
                // All three bytes are written first, and only then is the notification raised, so
                // a handler that reads the group back sees the complete new colour and never a mix
                // of old and new channels.
                get => new byte[] { FullData[ProfileNum][LEDZONE1_Color_4_R], FullData[ProfileNum][LEDZONE1_Color_4_G], FullData[ProfileNum][LEDZONE1_Color_4_B] };

                set
                {
                    FullData[ProfileNum][LEDZONE1_Color_4_R] = value[0];
                    FullData[ProfileNum][LEDZONE1_Color_4_G] = value[1];
                    FullData[ProfileNum][LEDZONE1_Color_4_B] = value[2];
                    OnPropertyChanged(nameof(LEDZONE1ColorGroup4));
                }
            }

            /// <summary>
            /// Red byte of slot 4, read and written at the same offset that index 0 of
            /// LEDZONE1ColorGroup4 uses.
            /// </summary>
            public byte LEDZONE1Color_4_Red
            {
                get => FullData[ProfileNum][LEDZONE1_Color_4_R];
                set
                {
                    FullData[ProfileNum][LEDZONE1_Color_4_R] = value;
                    OnPropertyChanged(nameof(LEDZONE1Color_4_Red));
                }
            }
            public byte LEDZONE1Color_4_Green
            {
                get => FullData[ProfileNum][LEDZONE1_Color_4_G];
                set
                {
                    FullData[ProfileNum][LEDZONE1_Color_4_G] = value;
                    OnPropertyChanged(nameof(LEDZONE1Color_4_Green));
                }
            }
            public byte LEDZONE1Color_4_Blue
            {
                get => FullData[ProfileNum][LEDZONE1_Color_4_B];
                set
                {
                    FullData[ProfileNum][LEDZONE1_Color_4_B] = value;
                    OnPropertyChanged(nameof(LEDZONE1Color_4_Blue));
                }
            }

            /// <summary>
            /// LEDZONE1_Color_5  色碼陣列
            /// </summary>
            public byte[] LEDZONE1ColorGroup5
            {
                // Every access reads FullData[ProfileNum] again. A colour set while one profile is
                // selected stays in that profile's row, and selecting another profile makes this
                // property report that profile's own bytes.
                get => new byte[] { FullData[ProfileNum][LEDZONE1_Color_5_R], FullData[ProfileNum][LEDZONE1_Color_5_G], FullData[ProfileNum][LEDZONE1_Color_5_B] };

                set
                {
                    FullData[ProfileNum][LEDZONE1_Color_5_R] = value[0];
                    FullData[ProfileNum][LEDZONE1_Color_5_G] = value[1];
                    FullData[ProfileNum][LEDZONE1_Color_5_B] = value[2];
                    OnPropertyChanged(nameof(LEDZONE1ColorGroup5));
                }
            }

            /// <summary>
            /// The byte is stored before the change is raised, so a handler that reads
            /// LEDZONE1ColorGroup5 during the notification already sees the new red value.
            /// </summary>
            public byte LEDZONE1Color_5_Red
            {
                get => FullData[ProfileNum][LEDZONE1_Color_5_R];
                set
                {
                    FullData[ProfileNum][LEDZONE1_Color_5_R] = value;
                    OnPropertyChanged(nameof(LEDZONE1Color_5_Red));
                }
            }
            public byte LEDZONE1Color_5_Green
            {
                get => FullData[ProfileNum][LEDZONE1_Color_5_G];
                set
                {
                    FullData[ProfileNum][LEDZONE1_Color_5_G] = value;
                    OnPropertyChanged(nameof(LEDZONE1Color_5_Green));
                }
            }
            public byte LEDZONE1Color_5_Blue
            {
                get => FullData[ProfileNum][LEDZONE1_Color_5_B];
                set
                {
                    FullData[ProfileNum][LEDZONE1_Color_5_B] = value;
                    OnPropertyChanged(nameof(LEDZONE1Color_5_Blue));
                }
            }

            /// <summary>
            /// LEDZONE1_Color_6  色碼陣列
            /// </summary>
            public byte[] LEDZONE1ColorGroup6
            {
                // The setter copies the bytes without clamping or checking them, because a byte
                // array cannot hold anything outside 0 to 255.
                get => new byte[] { FullData[ProfileNum][LEDZONE1_Color_6_R], FullData[ProfileNum][LEDZONE1_Color_6_G], FullData[ProfileNum][LEDZONE1_Color_6_B] };

                set
                {
                    FullData[ProfileNum][LEDZONE1_Color_6_R] = value[0];
                    FullData[ProfileNum][LEDZONE1_Color_6_G] = value[1];
                    FullData[ProfileNum][LEDZONE1_Color_6_B] = value[2];
                    OnPropertyChanged(nameof(LEDZONE1ColorGroup6));
                }
            }

            /// <summary>
            /// Example: if slot 6 reads { 10, 20, 30 }, setting this property to 99 makes
            /// LEDZONE1ColorGroup6 read { 99, 20, 30 }.
            /// </summary>
            public byte LEDZONE1Color_6_Red
            {
                get => FullData[ProfileNum][LEDZONE1_Color_6_R];
                set
                {
                    FullData[ProfileNum][LEDZONE1_Color_6_R] = value;
                    OnPropertyChanged(nameof(LEDZONE1Color_6_Red));
                }
            }
            public byte LEDZONE1Color_6_Green
            {
                get => FullData[ProfileNum][LEDZONE1_Color_6_G];
                set
                {
                    FullData[ProfileNum][LEDZONE1_Color_6_G] = value;
                    OnPropertyChanged(nameof(LEDZONE1Color_6_Green));
                }
            }
            /// <summary>
            /// Blue is the last byte of the triple, so it matches index 2 of the group array.
            /// </summary>
            public byte LEDZONE1Color_6_Blue
            {
                get => FullData[ProfileNum][LEDZONE1_Color_6_B];
                set
                {
                    FullData[ProfileNum][LEDZONE1_Color_6_B] = value;
                    OnPropertyChanged(nameof(LEDZONE1Color_6_Blue));
                }
            }

            /// <summary>
            /// LEDZONE1_Color_7  色碼陣列
            /// </summary>
            public byte[] LEDZONE1ColorGroup7
            {
                // Two group reads made in a row return equal contents but distinct arrays, so
                // comparing them by reference always reports a difference.
                get => new byte[] { FullData[ProfileNum][LEDZONE1_Color_7_R], FullData[ProfileNum][LEDZONE1_Color_7_G], FullData[ProfileNum][LEDZONE1_Color_7_B] };

                set
                {
                    FullData[ProfileNum][LEDZONE1_Color_7_R] = value[0];
                    FullData[ProfileNum][LEDZONE1_Color_7_G] = value[1];
                    FullData[ProfileNum][LEDZONE1_Color_7_B] = value[2];
                    OnPropertyChanged(nameof(LEDZONE1ColorGroup7));
                }
            }

            /// <summary>
            /// Any change made through this property is visible at once to the group getter,
            /// because both read the same FullData position.
            /// </summary>
            public byte LEDZONE1Color_7_Red
            {
                get => FullData[ProfileNum][LEDZONE1_Color_7_R];
                set
                {
                    FullData[ProfileNum][LEDZONE1_Color_7_R] = value;
                    OnPropertyChanged(nameof(LEDZONE1Color_7_Red));
                }
            }
            public byte LEDZONE1Color_7_Green
            {
                get => FullData[ProfileNum][LEDZONE1_Color_7_G];
                set
                {
                    FullData[ProfileNum][LEDZONE1_Color_7_G] = value;
                    OnPropertyChanged(nameof(LEDZONE1Color_7_Green));
                }
            }
            public byte LEDZONE1Color_7_Blue
            {
                get => FullData[ProfileNum][LEDZONE1_Color_7_B];
                set
                {
                    FullData[ProfileNum][LEDZONE1_Color_7_B] = value;
                    OnPropertyChanged(nameof(LEDZONE1Color_7_Blue));
                }
            }
            /// <summary>
            /// LEDZONE1_Color_8 色碼陣列
            /// </summary>
            public byte[] LEDZONE1ColorGroup8
            {
                // Same three-byte layout as the earlier slots, addressed through the Color_8
                // constants of the selected profile.
                get => new byte[] { FullData[ProfileNum][LEDZONE1_Color_8_R], FullData[ProfileNum][LEDZONE1_Color_8_G], FullData[ProfileNum][LEDZONE1_Color_8_B] };

                set
                {
                    FullData[ProfileNum][LEDZONE1_Color_8_R] = value[0];
                    FullData[ProfileNum][LEDZONE1_Color_8_G] = value[1];
                    FullData[ProfileNum][LEDZONE1_Color_8_B] = value[2];
                    OnPropertyChanged(nameof(LEDZONE1ColorGroup8));
                }
            }
            /// <summary>
            /// Assigning the same red value twice raises the notification twice, since no check
            /// against the current value is made.
            /// </summary>
            public byte LEDZONE1Color_8_Red
            {
                get => FullData[ProfileNum][LEDZONE1_Color_8_R];
                set
                {
                    FullData[ProfileNum][LEDZONE1_Color_8_R] = value;
                    OnPropertyChanged(nameof(LEDZONE1Color_8_Red));
                }
            }
            public byte LEDZONE1Color_8_Green
            {
                get => FullData[ProfileNum][LEDZONE1_Color_8_G];
                set
                {
                    FullData[ProfileNum][LEDZONE1_Color_8_G] = value;
                    OnPropertyChanged(nameof(LEDZONE1Color_8_Green));
                }
            }
            public byte LEDZONE1Color_8_Blue
            {
                get => FullData[ProfileNum][LEDZONE1_Color_8_B];
                set
                {
                    FullData[ProfileNum][LEDZONE1_Color_8_B] = value;
                    OnPropertyChanged(nameof(LEDZONE1Color_8_Blue));
                }
            }
            /// <summary>
            /// LEDZONE1_Color_9 色碼陣列
            /// </summary>
            public byte[] LEDZONE1ColorGroup9
            {
                // The setter takes the red, green and blue bytes from indexes 0, 1 and 2. The
                // array has to be in that order, because the code does not look at any channel
                // names.
                get => new byte[] { FullData[ProfileNum][LEDZONE1_Color_9_R], FullData[ProfileNum][LEDZONE1_Color_9_G], FullData[ProfileNum][LEDZONE1_Color_9_B] };

                set
                {
                    FullData[ProfileNum][LEDZONE1_Color_9_R] = value[0];
                    FullData[ProfileNum][LEDZONE1_Color_9_G] = value[1];
                    FullData[ProfileNum][LEDZONE1_Color_9_B] = value[2];
                    OnPropertyChanged(nameof(LEDZONE1ColorGroup9));
                }
            }
            /// <summary>
            /// This property and LEDZONE1ColorGroup9 share the same red byte but are notified
            /// separately, so each has to be bound on its own to stay current.
            /// </summary>
            public byte LEDZONE1Color_9_Red
            {
                get => FullData[ProfileNum][LEDZONE1_Color_9_R];
                set
                {
                    FullData[ProfileNum][LEDZONE1_Color_9_R] = value;
                    OnPropertyChanged(nameof(LEDZONE1Color_9_Red));
                }
            }
            public byte LEDZONE1Color_9_Green
            {
                get => FullData[ProfileNum][LEDZONE1_Color_9_G];
                set
                {
                    FullData[ProfileNum][LEDZONE1_Color_9_G] = value;
                    OnPropertyChanged(nameof(LEDZONE1Color_9_Green));
                }
            }
            public byte LEDZONE1Color_9_Blue
            {
                get => FullData[ProfileNum][LEDZONE1_Color_9_B];
                set
                {
                    FullData[ProfileNum][LEDZONE1_Color_9_B] = value;
                    OnPropertyChanged(nameof(LEDZONE1Color_9_Blue));
                }
            }
            /// <summary>
            /// LEDZONE1_Color_10 色碼陣列
            /// </summary>
            public byte[] LEDZONE1ColorGroup10
            {
                // The LEDZONE1_Color_10 constants are separate from the LEDZONE10_Color constants
                // that LEDZONE10ColorGroup reads. Changes made here show up in that snapshot only
                // if the two sets of constants name the same positions.
                get => new byte[] { FullData[ProfileNum][LEDZONE1_Color_10_R], FullData[ProfileNum][LEDZONE1_Color_10_G], FullData[ProfileNum][LEDZONE1_Color_10_B] };

                set
                {
                    FullData[ProfileNum][LEDZONE1_Color_10_R] = value[0];
                    FullData[ProfileNum][LEDZONE1_Color_10_G] = value[1];
                    FullData[ProfileNum][LEDZONE1_Color_10_B] = value[2];
                    OnPropertyChanged(nameof(LEDZONE1ColorGroup10));
                }
            }

            /// <summary>
            /// Writes only the red byte of slot 10 in the current profile row, and every other slot
            /// keeps its bytes.
            /// </summary>
            public byte LEDZONE1Color_10_Red
            {
                get => FullData[ProfileNum][LEDZONE1_Color_10_R];
                set
                {
                    FullData[ProfileNum][LEDZONE1_Color_10_R] = value;
                    OnPropertyChanged(nameof(LEDZONE1Color_10_Red));
                }
            }
            public byte LEDZONE1Color_10_Green
            {
                get => FullData[ProfileNum][LEDZONE1_Color_10_G];
                set
                {
                    FullData[ProfileNum][LEDZONE1_Color_10_G] = value;
                    OnPropertyChanged(nameof(LEDZONE1Color_10_Green));
                }
            }
            /// <summary>
            /// Last channel of the last Zone 1 slot. Like the other channel setters, it writes one
            /// byte and raises one name.
            /// </summary>
            public byte LEDZONE1Color_10_Blue
            {
                get => FullData[ProfileNum][LEDZONE1_Color_10_B];
                set
                {
                    FullData[ProfileNum][LEDZONE1_Color_10_B] = value;
                    OnPropertyChanged(nameof(LEDZONE1Color_10_Blue));
                }
            }

            #endregion
            #endregion






            /// <summary>
            /// Read and written as a single raw byte at the LEDZONE2Method offset of the current
            /// profile. The code applies no range check, so any byte value from 0 to 255 reaches
            /// the buffer unchanged.
            /// </summary>
            public byte LEDZONE2METHOD
            {
                get => FullData[ProfileNum][LEDZONE2Method];
                set
                {
                    FullData[ProfileNum][LEDZONE2Method] = value;
                    OnPropertyChanged(nameof(LEDZONE2METHOD));
                }
            }

            /// <summary>
            /// Joins two buffer bytes into one int as low plus high times
            /// LEDZONE2_Color_5_Brightness, which acts as the base of a two-digit number. Example
            /// with base B: a stored low of 7 and high of 3 reads as 3×B+7.
            /// </summary>
            public int LEDZONE2TimeforStep
            {
                get => FullData[ProfileNum][LEDZONE2_Time_Step_Low] + (FullData[ProfileNum][LEDZONE2_Time_Step_High] * LEDZONE2_Color_5_Brightness);
                set
                {
                    // The remainder goes to the low byte and the quotient to the high byte, so
                    // 3×B+7 is written as 7 and 3 and reads back the same. The byte casts keep
                    // only the low eight bits. The value therefore returns unchanged only when it
                    // is not negative, is below 256×B, and B is at most 256, so that the remainder
                    // fits in one byte.
                    FullData[ProfileNum][LEDZONE2_Time_Step_Low] = (byte)(value % LEDZONE2_Color_5_Brightness);
                    FullData[ProfileNum][LEDZONE2_Time_Step_High] = (byte)(value / LEDZONE2_Color_5_Brightness);
                    OnPropertyChanged(nameof(LEDZONE2TimeforStep));
                }
            }


            /// <summary>
            /// Same low-plus-high-times-base scheme as LEDZONE2TimeforStep, but stored at the
            /// LEDZONE2_Time_Breath_High_Low and _High_High offsets, so the two timings never
            /// overwrite each other.
            /// </summary>
            public int LEDZONE2TimeforBreathonLEDHigh
            {
                get => FullData[ProfileNum][LEDZONE2_Time_Breath_High_Low] + (FullData[ProfileNum][LEDZONE2_Time_Breath_High_High] * LEDZONE2_Color_5_Brightness);
                set
                {
                    // Both halves are stored before the notification, so a listener reading the
                    // property inside the handler gets the fully joined value.
                    FullData[ProfileNum][LEDZONE2_Time_Breath_High_Low] = (byte)(value % LEDZONE2_Color_5_Brightness);
                    FullData[ProfileNum][LEDZONE2_Time_Breath_High_High] = (byte)(value / LEDZONE2_Color_5_Brightness);
                    OnPropertyChanged(nameof(LEDZONE2TimeforBreathonLEDHigh));
                }
            }

            /// <summary>
            /// This timing uses the fixed positions 237 and 238 rather than named offsets. Position
            /// 237 holds the remainder and 238 holds the quotient, with the same base as the other
            /// timings. Moving the field means editing the literals in both the getter and the
            /// setter.
            /// </summary>
            public int LEDZONE2TimeforBreathonLEDLow
            {
                get => FullData[ProfileNum][237] + (FullData[ProfileNum][238] * LEDZONE2_Color_5_Brightness);
                set
                {
                    // The same byte range applies as for the other split timings: values below
                    // zero or at or above 256 times the base do not come back unchanged.
                    FullData[ProfileNum][237] = (byte)(value % LEDZONE2_Color_5_Brightness);
                    FullData[ProfileNum][238] = (byte)(value / LEDZONE2_Color_5_Brightness);
                    OnPropertyChanged(nameof(LEDZONE2TimeforBreathonLEDLow));
                }
            }

            /// <summary>
            /// Raw byte at LEDZONE2_Show_LED_count, returned and stored without scaling. The value
            /// can be any number from 0 to 255, and the code does not check it against a maximum
            /// LED count.
            /// </summary>
            public byte LEDZONE2ShowLEDcount
            {
                get => FullData[ProfileNum][LEDZONE2_Show_LED_count];
                set
                {
                    FullData[ProfileNum][LEDZONE2_Show_LED_count] = value;
                    OnPropertyChanged(nameof(LEDZONE2ShowLEDcount));
                }
            }





            #region LEDZONE2 Color


            /// <summary>
            /// LEDZONE2_Color_1顏色陣列
            /// </summary>
            public byte[] LEDZONE2ColorGroup1
            {
                // Zone 2 colours use the same three-byte scheme as Zone 1, but with their own
                // LEDZONE2_Color offsets. Editing Zone 1 colour 1 leaves this colour untouched
                // unless the constants name the same positions.
                get => new byte[] { FullData[ProfileNum][LEDZONE2_Color_1_R], FullData[ProfileNum][LEDZONE2_Color_1_G], FullData[ProfileNum][LEDZONE2_Color_1_B] };

                set
                {
                    FullData[ProfileNum][LEDZONE2_Color_1_R] = value[0];
                    FullData[ProfileNum][LEDZONE2_Color_1_G] = value[1];
                    FullData[ProfileNum][LEDZONE2_Color_1_B] = value[2];
                    OnPropertyChanged(nameof(LEDZONE2ColorGroup1));
                }
            }

            /// <summary>
            /// Example: if LEDZONE2ColorGroup1 reads { 0, 64, 255 }, setting this property to 32
            /// makes it read { 32, 64, 255 }.
            /// </summary>
            public byte LEDZONE2Color_1_Red
            {
                get => FullData[ProfileNum][LEDZONE2_Color_1_R];
                set
                {
                    FullData[ProfileNum][LEDZONE2_Color_1_R] = value;
                    OnPropertyChanged(nameof(LEDZONE2Color_1_Red));
                }
            }
            public byte LEDZONE2Color_1_Green
            {
                get => FullData[ProfileNum][LEDZONE2_Color_1_G];
                set
                {
                    FullData[ProfileNum][LEDZONE2_Color_1_G] = value;
                    OnPropertyChanged(nameof(LEDZONE2Color_1_Green));
                }
            }
            public byte LEDZONE2Color_1_Blue
            {
                get => FullData[ProfileNum][LEDZONE2_Color_1_B];
                set
                {
                    FullData[ProfileNum][LEDZONE2_Color_1_B] = value;
                    OnPropertyChanged(nameof(LEDZONE2Color_1_Blue));
                }
            }
            /// <summary>
            /// LEDZONE2_Color_2 顏色陣列
            /// </summary>
            public byte[] LEDZONE2ColorGroup2
            {
                // The getter allocates a new array on every call, so a binding that polls it often
                // creates a small array each time.
                get => new byte[] { FullData[ProfileNum][LEDZONE2_Color_2_R], FullData[ProfileNum][LEDZONE2_Color_2_G], FullData[ProfileNum][LEDZONE2_Color_2_B] };

                set
                {
                    FullData[ProfileNum][LEDZONE2_Color_2_R] = value[0];
                    FullData[ProfileNum][LEDZONE2_Color_2_G] = value[1];
                    FullData[ProfileNum][LEDZONE2_Color_2_B] = value[2];
                    OnPropertyChanged(nameof(LEDZONE2ColorGroup2));
                }
            }

            /// <summary>
            /// Shares its red byte with index 0 of LEDZONE2ColorGroup2, but is notified separately
            /// from the group.
            /// </summary>
            public byte LEDZONE2Color_2_Red
            {
                get => FullData[ProfileNum][LEDZONE2_Color_2_R];
                set
                {
                    FullData[ProfileNum][LEDZONE2_Color_2_R] = value;
                    OnPropertyChanged(nameof(LEDZONE2Color_2_Red));
                }
            }
            public byte LEDZONE2Color_2_Green
            {
                get => FullData[ProfileNum][LEDZONE2_Color_2_G];
                set
                {
                    FullData[ProfileNum][LEDZONE2_Color_2_G] = value;
                    OnPropertyChanged(nameof(LEDZONE2Color_2_Green));
                }
            }
            public byte LEDZONE2Color_2_Blue
            {
                get => FullData[ProfileNum][LEDZONE2_Color_2_B];
                set
                {
                    FullData[ProfileNum][LEDZONE2_Color_2_B] = value;
                    OnPropertyChanged(nameof(LEDZONE2Color_2_Blue));
                }
            }
            /// <summary>
            /// LEDZONE2_Color_3 顏色陣列
            /// </summary>
            public byte[] LEDZONE2ColorGroup3
            {
                // A null or short array given to the setter fails in the same way as in the Zone 1
                // setters, and any bytes stored before the failure stay written.
                get => new byte[] { FullData[ProfileNum][LEDZONE2_Color_3_R], FullData[ProfileNum][LEDZONE2_Color_3_G], FullData[ProfileNum][LEDZONE2_Color_3_B] };

                set
                {
                    FullData[ProfileNum][LEDZONE2_Color_3_R] = value[0];
                    FullData[ProfileNum][LEDZONE2_Color_3_G] = value[1];
                    FullData[ProfileNum][LEDZONE2_Color_3_B] = value[2];
                    OnPropertyChanged(nameof(LEDZONE2ColorGroup3));
                }
            }

            /// <summary>
            /// Changes only the red channel of Zone 2 slot 3 in the currently selected profile row.
            /// </summary>
            public byte LEDZONE2Color_3_Red
            {
                get => FullData[ProfileNum][LEDZONE2_Color_3_R];
                set
                {
                    FullData[ProfileNum][LEDZONE2_Color_3_R] = value;
                    OnPropertyChanged(nameof(LEDZONE2Color_3_Red));
                }
            }
            public byte LEDZONE2Color_3_Green
            {
                get => FullData[ProfileNum][LEDZONE2_Color_3_G];
                set
                {
                    FullData[ProfileNum][LEDZONE2_Color_3_G] = value;
                    OnPropertyChanged(nameof(LEDZONE2Color_3_Green));
                }
            }
            public byte LEDZONE2Color_3_Blue
            {
                get => FullData[ProfileNum][LEDZONE2_Color_3_B];
                set
                {
                    FullData[ProfileNum][LEDZONE2_Color_3_B] = value;
                    OnPropertyChanged(nameof(LEDZONE2Color_3_Blue));
                }
            }


            /// <summary>
            /// LEDZONE2_Color_4 顏色陣列
            /// </summary>
            public byte[] LEDZONE2ColorGroup4
            {
                // The bytes are taken strictly by position, red at 0, green at 1 and blue at 2,
                // and anything after index 2 is ignored.
                get => new byte[] { FullData[ProfileNum][LEDZONE2_Color_4_R], FullData[ProfileNum][LEDZONE2_Color_4_G], FullData[ProfileNum][LEDZONE2_Color_4_B] };

                set
                {
                    FullData[ProfileNum][LEDZONE2_Color_4_R] = value[0];
                    FullData[ProfileNum][LEDZONE2_Color_4_G] = value[1];
                    FullData[ProfileNum][LEDZONE2_Color_4_B] = value[2];
                    OnPropertyChanged(nameof(LEDZONE2ColorGroup4));
                }
            }

            /// <summary>
            /// Reading allocates nothing and gives the byte exactly as stored at
            /// LEDZONE2_Color_4_R.
            /// </summary>
            public byte LEDZONE2Color_4_Red
            {
                get => FullData[ProfileNum][LEDZONE2_Color_4_R];
                set
                {
                    FullData[ProfileNum][LEDZONE2_Color_4_R] = value;
                    OnPropertyChanged(nameof(LEDZONE2Color_4_Red));
                }
            }
            public byte LEDZONE2Color_4_Green
            {
                get => FullData[ProfileNum][LEDZONE2_Color_4_G];
                set
                {
                    FullData[ProfileNum][LEDZONE2_Color_4_G] = value;
                    OnPropertyChanged(nameof(LEDZONE2Color_4_Green));
                }
            }
            public byte LEDZONE2Color_4_Blue
            {
                get => FullData[ProfileNum][LEDZONE2_Color_4_B];
                set
                {
                    FullData[ProfileNum][LEDZONE2_Color_4_B] = value;
                    OnPropertyChanged(nameof(LEDZONE2Color_4_Blue));
                }
            }
            /// <summary>
            /// LEDZONE2_Color_5 顏色陣列
            /// </summary>
            public byte[] LEDZONE2ColorGroup5
            {
                // LEDZONE2_Color_5_Brightness is a separate constant from the LEDZONE2_Color_5_R,
                // _G and _B offsets used here. The split timings above use it as their base and
                // not as a position in this colour.
                get => new byte[] { FullData[ProfileNum][LEDZONE2_Color_5_R], FullData[ProfileNum][LEDZONE2_Color_5_G], FullData[ProfileNum][LEDZONE2_Color_5_B] };

                set
                {
                    FullData[ProfileNum][LEDZONE2_Color_5_R] = value[0];
                    FullData[ProfileNum][LEDZONE2_Color_5_G] = value[1];
                    FullData[ProfileNum][LEDZONE2_Color_5_B] = value[2];
                    OnPropertyChanged(nameof(LEDZONE2ColorGroup5));
                }
            }
            /// <summary>
            /// Red byte of Zone 2 slot 5, stored before its own notification is raised.
            /// </summary>
            public byte LEDZONE2Color_5_Red
            {
                get => FullData[ProfileNum][LEDZONE2_Color_5_R];
                set
                {
                    FullData[ProfileNum][LEDZONE2_Color_5_R] = value;
                    OnPropertyChanged(nameof(LEDZONE2Color_5_Red));
                }
            }
            public byte LEDZONE2Color_5_Green
            {
                get => FullData[ProfileNum][LEDZONE2_Color_5_G];
                set
                {
                    FullData[ProfileNum][LEDZONE2_Color_5_G] = value;
                    OnPropertyChanged(nameof(LEDZONE2Color_5_Green));
                }
            }
            public byte LEDZONE2Color_5_Blue
            {
                get => FullData[ProfileNum][LEDZONE2_Color_5_B];
                set
                {
                    FullData[ProfileNum][LEDZONE2_Color_5_B] = value;
                    OnPropertyChanged(nameof(LEDZONE2Color_5_Blue));
                }
            }
            /// <summary>
            /// LEDZONE2_Color_6 顏色陣列
            /// </summary>
            public byte[] LEDZONE2ColorGroup6
            {
                // Like every group setter, this one raises only LEDZONE2ColorGroup6, so views
                // bound to the three channel properties of slot 6 are not told.
                get => new byte[] { FullData[ProfileNum][LEDZONE2_Color_6_R], FullData[ProfileNum][LEDZONE2_Color_6_G], FullData[ProfileNum][LEDZONE2_Color_6_B] };

                set
                {
                    FullData[ProfileNum][LEDZONE2_Color_6_R] = value[0];
                    FullData[ProfileNum][LEDZONE2_Color_6_G] = value[1];
                    FullData[ProfileNum][LEDZONE2_Color_6_B] = value[2];
                    OnPropertyChanged(nameof(LEDZONE2ColorGroup6));
                }
            }

            /// <summary>
            /// Writing the same red value again still raises the notification, because the old
            /// value is not compared.
            /// </summary>
            public byte LEDZONE2Color_6_Red
            {
                get => FullData[ProfileNum][LEDZONE2_Color_6_R];
                set
                {
                    FullData[ProfileNum][LEDZONE2_Color_6_R] = value;
                    OnPropertyChanged(nameof(LEDZONE2Color_6_Red));
                }
            }
            public byte LEDZONE2Color_6_Green
            {
                get => FullData[ProfileNum][LEDZONE2_Color_6_G];
                set
                {
                    FullData[ProfileNum][LEDZONE2_Color_6_G] = value;
                    OnPropertyChanged(nameof(LEDZONE2Color_6_Green));
                }
            }
            public byte LEDZONE2Color_6_Blue
            {
                get => FullData[ProfileNum][LEDZONE2_Color_6_B];
                set
                {
                    FullData[ProfileNum][LEDZONE2_Color_6_B] = value;
                    OnPropertyChanged(nameof(LEDZONE2Color_6_Blue));
                }
            }
            /// <summary>
            /// LEDZONE2_Color_7 顏色陣列
            /// </summary>
            public byte[] LEDZONE2ColorGroup7
            {
                // Slot 7 of Zone 2 is read from and written to the current profile row through the
                // LEDZONE2_Color_7 constants.
                get => new byte[] { FullData[ProfileNum][LEDZONE2_Color_7_R], FullData[ProfileNum][LEDZONE2_Color_7_G], FullData[ProfileNum][LEDZONE2_Color_7_B] };

                set
                {
                    FullData[ProfileNum][LEDZONE2_Color_7_R] = value[0];
                    FullData[ProfileNum][LEDZONE2_Color_7_G] = value[1];
                    FullData[ProfileNum][LEDZONE2_Color_7_B] = value[2];
                    OnPropertyChanged(nameof(LEDZONE2ColorGroup7));
                }
            }

            /// <summary>
            /// Changes only the red byte of slot 7, and the next read of LEDZONE2ColorGroup7 shows
            /// it at index 0.
            /// </summary>
            public byte LEDZONE2Color_7_Red
            {
                get => FullData[ProfileNum][LEDZONE2_Color_7_R];
                set
                {
                    FullData[ProfileNum][LEDZONE2_Color_7_R] = value;
                    OnPropertyChanged(nameof(LEDZONE2Color_7_Red));
                }
            }
            /// <summary>
            /// The green byte sits at index 1 of the group array, and setting it leaves red and
            /// blue as they were.
            /// </summary>
            public byte LEDZONE2Color_7_Green
            {
                get => FullData[ProfileNum][LEDZONE2_Color_7_G];
                set
                {
                    FullData[ProfileNum][LEDZONE2_Color_7_G] = value;
                    OnPropertyChanged(nameof(LEDZONE2Color_7_Green));
                }
            }

            #endregion





        }

    }
}
