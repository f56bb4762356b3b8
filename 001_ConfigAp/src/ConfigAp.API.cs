/*
 * Exposes one profile's raw settings as bindable properties over the byte table FullData, always
 * working on the row FullData[ProfileNum], so every getter reads the current bytes and every
 * setter writes straight into that row. Breathing timings are split across a low and a high byte
 * slot. Brightness setters copy one value into one or ten slots. Colour-group getters gather R, G
 * and B slots into new arrays. Each setter raises OnPropertyChanged with the property's own name
 * after its bytes are written, so a bound view reads back the finished value. Nothing is cached,
 * so ProfileNum must name a valid row before any member is used.
 */
using System;
using System.ComponentModel;
using System.Text.Json;
using System.Windows.Forms;

namespace ConfigAp.handle;
public partial class API
{

    public partial class ProfileStData : INotifyPropertyChanged
    {
        /// <summary>
        /// Breathing time for the high phase of zone 1, kept in two byte slots. The setter stores
        /// the remainder of the value divided by LEDZONE2_Color_5_Brightness in the low slot and
        /// the quotient in the high slot, and the getter rebuilds the value as low plus high times
        /// that same divisor. The two halves must always be written together, or the rebuilt number
        /// mixes an old half with a new one.
        /// </summary>
        public Int32 LEDZONE1TimeforBreathonLEDHigh
        {
            // Both bytes are widened to int before the multiply and add, so the getter's
            // arithmetic cannot wrap within a byte. The result depends only on the two stored
            // bytes and the divisor, read fresh on every call.
            get => FullData[ProfileNum][LEDZONE1_Time_Breath_High_Low] + (FullData[ProfileNum][LEDZONE1_Time_Breath_High_High] * LEDZONE2_Color_5_Brightness);
            set
            {
                // The byte casts keep only the low eight bits. A value whose quotient is above
                // 255, or a negative value (C# % and / keep the sign), is stored cut down and will
                // not read back as the same number.
                FullData[ProfileNum][LEDZONE1_Time_Breath_High_Low] = (byte)(value % LEDZONE2_Color_5_Brightness);
                FullData[ProfileNum][LEDZONE1_Time_Breath_High_High] = (byte)(value / LEDZONE2_Color_5_Brightness);
                // Raised only after both slots hold their new halves, so a listener that reads the
                // property back sees the complete pair and never half an update. The string must
                // match the property name exactly for bindings to refresh.
                OnPropertyChanged("LEDZONE1TimeforBreathonLEDHigh");
            }
        }
        /// <summary>
        /// Breathing time for the low phase of zone 1, kept in its own pair of slots. It uses the
        /// same low/high split as the high-phase timing, with LEDZONE2_Color_5_Brightness as the
        /// same divisor, so both timings share one scale and one set of round-trip limits.
        /// </summary>
        public Int32 LEDZONE1TimeforBreathonLEDLow
        {
            // Low slot plus high slot times the divisor, computed in int from the current row on
            // each read.
            get => FullData[ProfileNum][LEDZONE1_Time_Breath_Low_Low] + (FullData[ProfileNum][LEDZONE1_Time_Breath_Low_High] * LEDZONE2_Color_5_Brightness);
            set
            {
                // Remainder first, then quotient. The same truncation rule as the high-phase
                // timing applies to large or negative values.
                FullData[ProfileNum][LEDZONE1_Time_Breath_Low_Low] = (byte)(value % LEDZONE2_Color_5_Brightness);
                FullData[ProfileNum][LEDZONE1_Time_Breath_Low_High] = (byte)(value / LEDZONE2_Color_5_Brightness);
                // Fired after both slots are written, with the property's exact name so bound
                // controls re-read the combined value.
                OnPropertyChanged("LEDZONE1TimeforBreathonLEDLow");
            }
        }
        /// <summary>
        /// Number of LEDs shown in zone 1, stored as one raw byte. There is no range check, so any
        /// value from 0 to 255 is written as given, and the getter returns exactly what the row
        /// holds.
        /// </summary>
        public byte LEDZONE1ShowLEDcount
        {
            get => FullData[ProfileNum][LEDZONE1_Show_LED_count];
            set
            {
                FullData[ProfileNum][LEDZONE1_Show_LED_count] = value;
                // The slot is updated before the notification, so the bound view reads the new
                // count.
                OnPropertyChanged("LEDZONE1ShowLEDcount");
            }
        }
        /// <summary>
        /// Zone 1 brightness. The getter reports only the colour 1 slot, while the setter writes
        /// the same value into all ten colour brightness slots of the zone. The reported value
        /// stands for the whole zone only while those ten slots are equal, which holds after any
        /// write through this setter.
        /// </summary>
        public byte LEDZONE1Brightness
        {
            get => FullData[ProfileNum][LEDZONE1_Color_1_Brightness];
            set
            {
                // All ten slots take the value before the notification below, so one assignment
                // gives every colour in zone 1 a common brightness. No slot is skipped, whatever
                // its earlier value.
                FullData[ProfileNum][LEDZONE1_Color_1_Brightness] = value; FullData[ProfileNum][LEDZONE1_Color_2_Brightness] = value;
                FullData[ProfileNum][LEDZONE1_Color_3_Brightness] = value; FullData[ProfileNum][LEDZONE1_Color_4_Brightness] = value;
                FullData[ProfileNum][LEDZONE1_Color_5_Brightness] = value; FullData[ProfileNum][LEDZONE1_Color_6_Brightness] = value;
                FullData[ProfileNum][LEDZONE1_Color_7_Brightness] = value; FullData[ProfileNum][LEDZONE1_Color_8_Brightness] = value;
                FullData[ProfileNum][LEDZONE1_Color_9_Brightness] = value; FullData[ProfileNum][LEDZONE1_Color_10_Brightness] = value;
                // Raised once for the whole zone, not once per slot. Listeners get a single
                // refresh after all ten writes.
                OnPropertyChanged("LEDZONE1Brightness");
            }
        }
        /// <summary>
        /// Zone 2 brightness follows the same pattern as zone 1. The colour 1 slot is read back,
        /// and all ten colour brightness slots of zone 2 are written together.
        /// </summary>
        public byte LEDZONE2Brightness
        {
            get => FullData[ProfileNum][LEDZONE2_Color_1_Brightness];
            set
            {
                // Ten writes in colour order. Because the getter reads only colour 1, the
                // read-back value agrees with every slot right after this setter runs.
                FullData[ProfileNum][LEDZONE2_Color_1_Brightness] = value; FullData[ProfileNum][LEDZONE2_Color_2_Brightness] = value;
                FullData[ProfileNum][LEDZONE2_Color_3_Brightness] = value; FullData[ProfileNum][LEDZONE2_Color_4_Brightness] = value;
                FullData[ProfileNum][LEDZONE2_Color_5_Brightness] = value; FullData[ProfileNum][LEDZONE2_Color_6_Brightness] = value;
                FullData[ProfileNum][LEDZONE2_Color_7_Brightness] = value; FullData[ProfileNum][LEDZONE2_Color_8_Brightness] = value;
                FullData[ProfileNum][LEDZONE2_Color_9_Brightness] = value; FullData[ProfileNum][LEDZONE2_Color_10_Brightness] = value;
                // Notifies once, after every zone 2 slot is written.
                OnPropertyChanged("LEDZONE2Brightness");
            }
        }
        /// <summary>
        /// Zone 3 brightness maps to one slot only. Unlike zones 1 and 2, the setter writes just
        /// the colour 1 brightness slot, and the other colour brightness slots of this zone keep
        /// whatever the row already held.
        /// </summary>
        public byte LEDZONE3Brightness
        {
            get => FullData[ProfileNum][LEDZONE3_Color_1_Brightness];
            set
            {
                // One byte stored as given, with no range check beyond the byte type itself.
                FullData[ProfileNum][LEDZONE3_Color_1_Brightness] = value;
                OnPropertyChanged("LEDZONE3Brightness");
            }
        }
        /// <summary>
        /// Zone 4 brightness, a single slot for colour 1, read and written directly with the same
        /// one-slot rule as zone 3.
        /// </summary>
        public byte LEDZONE4Brightness
        {
            get => FullData[ProfileNum][LEDZONE4_Color_1_Brightness];
            set
            {
                // Writes the colour 1 slot only, then notifies under the zone 4 name.
                FullData[ProfileNum][LEDZONE4_Color_1_Brightness] = value;
                OnPropertyChanged("LEDZONE4Brightness");
            }
        }
        /// <summary>
        /// Zone 5 brightness uses the same single-slot mapping. Only the colour 1 brightness byte
        /// of zone 5 is read or changed.
        /// </summary>
        public byte LEDZONE5Brightness
        {
            get => FullData[ProfileNum][LEDZONE5_Color_1_Brightness];
            set
            {
                FullData[ProfileNum][LEDZONE5_Color_1_Brightness] = value;
                OnPropertyChanged("LEDZONE5Brightness");
            }
        }
        /// <summary>
        /// Zone 6 brightness, stored in the colour 1 slot of zone 6 alone. Other colour slots in
        /// the zone are left untouched by this setter.
        /// </summary>
        public byte LEDZONE6Brightness
        {
            get => FullData[ProfileNum][LEDZONE6_Color_1_Brightness];
            set
            {
                FullData[ProfileNum][LEDZONE6_Color_1_Brightness] = value;
                OnPropertyChanged("LEDZONE6Brightness");
            }
        }
        /// <summary>
        /// Zone 7 brightness maps to the colour 1 slot of zone 7 and follows the same one-slot
        /// rule.
        /// </summary>
        public byte LEDZONE7Brightness
        {
            get => FullData[ProfileNum][LEDZONE7_Color_1_Brightness];
            set
            {
                FullData[ProfileNum][LEDZONE7_Color_1_Brightness] = value;
                OnPropertyChanged("LEDZONE7Brightness");
            }
        }
        /// <summary>
        /// Zone 8 brightness, read and written through the colour 1 slot of zone 8 only.
        /// </summary>
        public byte LEDZONE8Brightness
        {
            get => FullData[ProfileNum][LEDZONE8_Color_1_Brightness];
            set
            {
                FullData[ProfileNum][LEDZONE8_Color_1_Brightness] = value;
                OnPropertyChanged("LEDZONE8Brightness");
            }
        }
        /// <summary>
        /// Zone 9 brightness, a single raw byte in the colour 1 slot of zone 9.
        /// </summary>
        public byte LEDZONE9Brightness
        {
            get => FullData[ProfileNum][LEDZONE9_Color_1_Brightness];
            set
            {
                FullData[ProfileNum][LEDZONE9_Color_1_Brightness] = value;
                OnPropertyChanged("LEDZONE9Brightness");
            }
        }
        /// <summary>
        /// Zone 10 brightness, a single raw byte in the colour 1 slot of zone 10, notified under
        /// its own name after the write.
        /// </summary>
        public byte LEDZONE10Brightness
        {
            get => FullData[ProfileNum][LEDZONE10_Color_1_Brightness];
            set
            {
                FullData[ProfileNum][LEDZONE10_Color_1_Brightness] = value;
                OnPropertyChanged("LEDZONE10Brightness");
            }
        }


        /// <summary>
        /// Read-only view of zone 1's ten colours as R, G, B triples in colour order: index 0 is
        /// colour 1 and index 9 is colour 10. Each call builds new arrays from the current row, so
        /// changing the returned bytes does not change FullData and raises no notification.
        /// </summary>
        public byte[][] LEDZONE1ColorGroup
        {
            get
            {
                // Every inner array has exactly three bytes in R, G, B order. Callers can index
                // [n][0], [n][1] and [n][2] for any n from 0 to 9 without checking lengths.
                byte[][] ReturnColors =
                {
                   new byte[3] { FullData[ProfileNum][LEDZONE1_Color_1_R],  FullData[ProfileNum][LEDZONE1_Color_1_G], FullData[ProfileNum][LEDZONE1_Color_1_B]},
                   new byte[3] { FullData[ProfileNum][LEDZONE1_Color_2_R],  FullData[ProfileNum][LEDZONE1_Color_2_G], FullData[ProfileNum][LEDZONE1_Color_2_B]},
                   new byte[3] { FullData[ProfileNum][LEDZONE1_Color_3_R],  FullData[ProfileNum][LEDZONE1_Color_3_G], FullData[ProfileNum][LEDZONE1_Color_3_B]},
                   new byte[3] { FullData[ProfileNum][LEDZONE1_Color_4_R],  FullData[ProfileNum][LEDZONE1_Color_4_G], FullData[ProfileNum][LEDZONE1_Color_4_B]},
                   new byte[3] { FullData[ProfileNum][LEDZONE1_Color_5_R],  FullData[ProfileNum][LEDZONE1_Color_5_G], FullData[ProfileNum][LEDZONE1_Color_5_B]},
                   new byte[3] { FullData[ProfileNum][LEDZONE1_Color_6_R],  FullData[ProfileNum][LEDZONE1_Color_6_G], FullData[ProfileNum][LEDZONE1_Color_6_B]},
                   new byte[3] { FullData[ProfileNum][LEDZONE1_Color_7_R],  FullData[ProfileNum][LEDZONE1_Color_7_G], FullData[ProfileNum][LEDZONE1_Color_7_B]},
                   new byte[3] { FullData[ProfileNum][LEDZONE1_Color_8_R],  FullData[ProfileNum][LEDZONE1_Color_8_G], FullData[ProfileNum][LEDZONE1_Color_8_B]},
                   new byte[3] { FullData[ProfileNum][LEDZONE1_Color_9_R],  FullData[ProfileNum][LEDZONE1_Color_9_G], FullData[ProfileNum][LEDZONE1_Color_9_B]},
                   new byte[3] { FullData[ProfileNum][LEDZONE1_Color_10_R], FullData[ProfileNum][LEDZONE1_Color_10_G], FullData[ProfileNum][LEDZONE1_Color_10_B]}

                };
                // The caller owns the returned arrays. A later change to the profile is not
                // reflected in them, so the property must be read again to see it.
                return ReturnColors;
            }
        }

        /// <summary>
        /// Zone 2's ten colours, gathered the same way as zone 1: ten new three-byte R, G, B arrays
        /// in colour order, with no setter and no write-back.
        /// </summary>
        public byte[][] LEDZONE2ColorGroup
        {
            get
            {
                // Built from FullData[ProfileNum] at the moment of the call. If ProfileNum
                // changes, the next read gathers another profile's colours.
                byte[][] ReturnColors =
                {
                   new byte[3] { FullData[ProfileNum][LEDZONE2_Color_1_R],  FullData[ProfileNum][LEDZONE2_Color_1_G], FullData[ProfileNum][LEDZONE2_Color_1_B]},
                   new byte[3] { FullData[ProfileNum][LEDZONE2_Color_2_R],  FullData[ProfileNum][LEDZONE2_Color_2_G], FullData[ProfileNum][LEDZONE2_Color_2_B]},
                   new byte[3] { FullData[ProfileNum][LEDZONE2_Color_3_R],  FullData[ProfileNum][LEDZONE2_Color_3_G], FullData[ProfileNum][LEDZONE2_Color_3_B]},
                   new byte[3] { FullData[ProfileNum][LEDZONE2_Color_4_R],  FullData[ProfileNum][LEDZONE2_Color_4_G], FullData[ProfileNum][LEDZONE2_Color_4_B]},
                   new byte[3] { FullData[ProfileNum][LEDZONE2_Color_5_R],  FullData[ProfileNum][LEDZONE2_Color_5_G], FullData[ProfileNum][LEDZONE2_Color_5_B]},
                   new byte[3] { FullData[ProfileNum][LEDZONE2_Color_6_R],  FullData[ProfileNum][LEDZONE2_Color_6_G], FullData[ProfileNum][LEDZONE2_Color_6_B]},
                   new byte[3] { FullData[ProfileNum][LEDZONE2_Color_7_R],  FullData[ProfileNum][LEDZONE2_Color_7_G], FullData[ProfileNum][LEDZONE2_Color_7_B]},
                   new byte[3] { FullData[ProfileNum][LEDZONE2_Color_8_R],  FullData[ProfileNum][LEDZONE2_Color_8_G], FullData[ProfileNum][LEDZONE2_Color_8_B]},
                   new byte[3] { FullData[ProfileNum][LEDZONE2_Color_9_R],  FullData[ProfileNum][LEDZONE2_Color_9_G], FullData[ProfileNum][LEDZONE2_Color_9_B]},
                   new byte[3] { FullData[ProfileNum][LEDZONE2_Color_10_R], FullData[ProfileNum][LEDZONE2_Color_10_G], FullData[ProfileNum][LEDZONE2_Color_10_B]}

                };
                // A new jagged array is returned each time, so two reads never share storage.
                return ReturnColors;
            }
        }

        /// <summary>
        /// Zone 3's ten colours as independent R, G, B triples, from colour 1 at index 0 to colour
        /// 10 at index 9.
        /// </summary>
        public byte[][] LEDZONE3ColorGroup
        {
            get
            {
                byte[][] ReturnColors =
                {
                   new byte[3] { FullData[ProfileNum][LEDZONE3_Color_1_R],  FullData[ProfileNum][LEDZONE3_Color_1_G], FullData[ProfileNum][LEDZONE3_Color_1_B]},
                   new byte[3] { FullData[ProfileNum][LEDZONE3_Color_2_R],  FullData[ProfileNum][LEDZONE3_Color_2_G], FullData[ProfileNum][LEDZONE3_Color_2_B]},
                   new byte[3] { FullData[ProfileNum][LEDZONE3_Color_3_R],  FullData[ProfileNum][LEDZONE3_Color_3_G], FullData[ProfileNum][LEDZONE3_Color_3_B]},
                   new byte[3] { FullData[ProfileNum][LEDZONE3_Color_4_R],  FullData[ProfileNum][LEDZONE3_Color_4_G], FullData[ProfileNum][LEDZONE3_Color_4_B]},
                   new byte[3] { FullData[ProfileNum][LEDZONE3_Color_5_R],  FullData[ProfileNum][LEDZONE3_Color_5_G], FullData[ProfileNum][LEDZONE3_Color_5_B]},
                   new byte[3] { FullData[ProfileNum][LEDZONE3_Color_6_R],  FullData[ProfileNum][LEDZONE3_Color_6_G], FullData[ProfileNum][LEDZONE3_Color_6_B]},
                   new byte[3] { FullData[ProfileNum][LEDZONE3_Color_7_R],  FullData[ProfileNum][LEDZONE3_Color_7_G], FullData[ProfileNum][LEDZONE3_Color_7_B]},
                   new byte[3] { FullData[ProfileNum][LEDZONE3_Color_8_R],  FullData[ProfileNum][LEDZONE3_Color_8_G], FullData[ProfileNum][LEDZONE3_Color_8_B]},
                   new byte[3] { FullData[ProfileNum][LEDZONE3_Color_9_R],  FullData[ProfileNum][LEDZONE3_Color_9_G], FullData[ProfileNum][LEDZONE3_Color_9_B]},
                   new byte[3] { FullData[ProfileNum][LEDZONE3_Color_10_R], FullData[ProfileNum][LEDZONE3_Color_10_G], FullData[ProfileNum][LEDZONE3_Color_10_B]}

                };
                // Returned arrays are snapshots. Editing them has no effect on the stored profile.
                return ReturnColors;
            }
        }

        /// <summary>
        /// Zone 4's colour group, built the same way as the other zones, with one three-byte array
        /// per colour.
        /// </summary>
        public byte[][] LEDZONE4ColorGroup
        {
            get
            {
                byte[][] ReturnColors =
                {
                   new byte[3] { FullData[ProfileNum][LEDZONE4_Color_1_R],  FullData[ProfileNum][LEDZONE4_Color_1_G], FullData[ProfileNum][LEDZONE4_Color_1_B]},
                   new byte[3] { FullData[ProfileNum][LEDZONE4_Color_2_R],  FullData[ProfileNum][LEDZONE4_Color_2_G], FullData[ProfileNum][LEDZONE4_Color_2_B]},
                   new byte[3] { FullData[ProfileNum][LEDZONE4_Color_3_R],  FullData[ProfileNum][LEDZONE4_Color_3_G], FullData[ProfileNum][LEDZONE4_Color_3_B]},
                   new byte[3] { FullData[ProfileNum][LEDZONE4_Color_4_R],  FullData[ProfileNum][LEDZONE4_Color_4_G], FullData[ProfileNum][LEDZONE4_Color_4_B]},
                   new byte[3] { FullData[ProfileNum][LEDZONE4_Color_5_R],  FullData[ProfileNum][LEDZONE4_Color_5_G], FullData[ProfileNum][LEDZONE4_Color_5_B]},
                   new byte[3] { FullData[ProfileNum][LEDZONE4_Color_6_R],  FullData[ProfileNum][LEDZONE4_Color_6_G], FullData[ProfileNum][LEDZONE4_Color_6_B]},
                   new byte[3] { FullData[ProfileNum][LEDZONE4_Color_7_R],  FullData[ProfileNum][LEDZONE4_Color_7_G], FullData[ProfileNum][LEDZONE4_Color_7_B]},
                   new byte[3] { FullData[ProfileNum][LEDZONE4_Color_8_R],  FullData[ProfileNum][LEDZONE4_Color_8_G], FullData[ProfileNum][LEDZONE4_Color_8_B]},
                   new byte[3] { FullData[ProfileNum][LEDZONE4_Color_9_R],  FullData[ProfileNum][LEDZONE4_Color_9_G], FullData[ProfileNum][LEDZONE4_Color_9_B]},
                   new byte[3] { FullData[ProfileNum][LEDZONE4_Color_10_R], FullData[ProfileNum][LEDZONE4_Color_10_G], FullData[ProfileNum][LEDZONE4_Color_10_B]}

                };
                // The result is a new ten-by-three snapshot of zone 4.
                return ReturnColors;
            }
        }

        /// <summary>
        /// Zone 5's ten colours, each an R, G, B triple read from the current profile row.
        /// </summary>
        public byte[][] LEDZONE5ColorGroup
        {
            get
            {
                byte[][] ReturnColors =
                {
                   new byte[3] { FullData[ProfileNum][LEDZONE5_Color_1_R],  FullData[ProfileNum][LEDZONE5_Color_1_G], FullData[ProfileNum][LEDZONE5_Color_1_B]},
                   new byte[3] { FullData[ProfileNum][LEDZONE5_Color_2_R],  FullData[ProfileNum][LEDZONE5_Color_2_G], FullData[ProfileNum][LEDZONE5_Color_2_B]},
                   new byte[3] { FullData[ProfileNum][LEDZONE5_Color_3_R],  FullData[ProfileNum][LEDZONE5_Color_3_G], FullData[ProfileNum][LEDZONE5_Color_3_B]},
                   new byte[3] { FullData[ProfileNum][LEDZONE5_Color_4_R],  FullData[ProfileNum][LEDZONE5_Color_4_G], FullData[ProfileNum][LEDZONE5_Color_4_B]},
                   new byte[3] { FullData[ProfileNum][LEDZONE5_Color_5_R],  FullData[ProfileNum][LEDZONE5_Color_5_G], FullData[ProfileNum][LEDZONE5_Color_5_B]},
                   new byte[3] { FullData[ProfileNum][LEDZONE5_Color_6_R],  FullData[ProfileNum][LEDZONE5_Color_6_G], FullData[ProfileNum][LEDZONE5_Color_6_B]},
                   new byte[3] { FullData[ProfileNum][LEDZONE5_Color_7_R],  FullData[ProfileNum][LEDZONE5_Color_7_G], FullData[ProfileNum][LEDZONE5_Color_7_B]},
                   new byte[3] { FullData[ProfileNum][LEDZONE5_Color_8_R],  FullData[ProfileNum][LEDZONE5_Color_8_G], FullData[ProfileNum][LEDZONE5_Color_8_B]},
                   new byte[3] { FullData[ProfileNum][LEDZONE5_Color_9_R],  FullData[ProfileNum][LEDZONE5_Color_9_G], FullData[ProfileNum][LEDZONE5_Color_9_B]},
                   new byte[3] { FullData[ProfileNum][LEDZONE5_Color_10_R], FullData[ProfileNum][LEDZONE5_Color_10_G], FullData[ProfileNum][LEDZONE5_Color_10_B]}

                };
                // A new snapshot is returned, so writing into it does not reach FullData.
                return ReturnColors;
            }
        }

        /// <summary>
        /// Zone 6's colour group: ten three-byte R, G, B arrays in colour order.
        /// </summary>
        public byte[][] LEDZONE6ColorGroup
        {
            get
            {
                byte[][] ReturnColors =
                {
                   new byte[3] { FullData[ProfileNum][LEDZONE6_Color_1_R],  FullData[ProfileNum][LEDZONE6_Color_1_G], FullData[ProfileNum][LEDZONE6_Color_1_B]},
                   new byte[3] { FullData[ProfileNum][LEDZONE6_Color_2_R],  FullData[ProfileNum][LEDZONE6_Color_2_G], FullData[ProfileNum][LEDZONE6_Color_2_B]},
                   new byte[3] { FullData[ProfileNum][LEDZONE6_Color_3_R],  FullData[ProfileNum][LEDZONE6_Color_3_G], FullData[ProfileNum][LEDZONE6_Color_3_B]},
                   new byte[3] { FullData[ProfileNum][LEDZONE6_Color_4_R],  FullData[ProfileNum][LEDZONE6_Color_4_G], FullData[ProfileNum][LEDZONE6_Color_4_B]},
                   new byte[3] { FullData[ProfileNum][LEDZONE6_Color_5_R],  FullData[ProfileNum][LEDZONE6_Color_5_G], FullData[ProfileNum][LEDZONE6_Color_5_B]},
                   new byte[3] { FullData[ProfileNum][LEDZONE6_Color_6_R],  FullData[ProfileNum][LEDZONE6_Color_6_G], FullData[ProfileNum][LEDZONE6_Color_6_B]},
                   new byte[3] { FullData[ProfileNum][LEDZONE6_Color_7_R],  FullData[ProfileNum][LEDZONE6_Color_7_G], FullData[ProfileNum][LEDZONE6_Color_7_B]},
                   new byte[3] { FullData[ProfileNum][LEDZONE6_Color_8_R],  FullData[ProfileNum][LEDZONE6_Color_8_G], FullData[ProfileNum][LEDZONE6_Color_8_B]},
                   new byte[3] { FullData[ProfileNum][LEDZONE6_Color_9_R],  FullData[ProfileNum][LEDZONE6_Color_9_G], FullData[ProfileNum][LEDZONE6_Color_9_B]},
                   new byte[3] { FullData[ProfileNum][LEDZONE6_Color_10_R], FullData[ProfileNum][LEDZONE6_Color_10_G], FullData[ProfileNum][LEDZONE6_Color_10_B]}

                };
                // Each read allocates new arrays, so repeated polling creates new objects every
                // time.
                return ReturnColors;
            }
        }

        /// <summary>
        /// Zone 7's colour group, returned as ten three-byte arrays, one per colour and in colour
        /// order.
        /// </summary>
        public byte[][] LEDZONE7ColorGroup
        {
            get
            {
                byte[][] ReturnColors =
                {
                   new byte[3] { FullData[ProfileNum][LEDZONE7_Color_1_R],  FullData[ProfileNum][LEDZONE7_Color_1_G], FullData[ProfileNum][LEDZONE7_Color_1_B]},
                   new byte[3] { FullData[ProfileNum][LEDZONE7_Color_2_R],  FullData[ProfileNum][LEDZONE7_Color_2_G], FullData[ProfileNum][LEDZONE7_Color_2_B]},
                   new byte[3] { FullData[ProfileNum][LEDZONE7_Color_3_R],  FullData[ProfileNum][LEDZONE7_Color_3_G], FullData[ProfileNum][LEDZONE7_Color_3_B]},
                   new byte[3] { FullData[ProfileNum][LEDZONE7_Color_4_R],  FullData[ProfileNum][LEDZONE7_Color_4_G], FullData[ProfileNum][500]},
                   new byte[3] { FullData[ProfileNum][LEDZONE7_Color_5_R],  FullData[ProfileNum][LEDZONE7_Color_5_G], FullData[ProfileNum][LEDZONE7_Color_5_B]},
                   new byte[3] { FullData[ProfileNum][LEDZONE7_Color_6_R],  FullData[ProfileNum][LEDZONE7_Color_6_G], FullData[ProfileNum][LEDZONE7_Color_6_B]},
                   new byte[3] { FullData[ProfileNum][LEDZONE7_Color_7_R],  FullData[ProfileNum][LEDZONE7_Color_7_G], FullData[ProfileNum][512]},
                   new byte[3] { FullData[ProfileNum][LEDZONE7_Color_8_R],  FullData[ProfileNum][LEDZONE7_Color_8_G], FullData[ProfileNum][LEDZONE7_Color_8_B]},
                   new byte[3] { FullData[ProfileNum][LEDZONE7_Color_9_R],  FullData[ProfileNum][LEDZONE7_Color_9_G], FullData[ProfileNum][LEDZONE7_Color_9_B]},
                   new byte[3] { FullData[ProfileNum][LEDZONE7_Color_10_R], FullData[ProfileNum][LEDZONE7_Color_10_G], FullData[ProfileNum][LEDZONE7_Color_10_B]}

                };
                // The returned arrays are detached from the profile row, like the other colour
                // groups.
                return ReturnColors;
            }
        }

        /// <summary>
        /// Zone 8's ten colours, gathered as R, G, B triples from colour 1 to colour 10.
        /// </summary>
        public byte[][] LEDZONE8ColorGroup
        {
            get
            {
                byte[][] ReturnColors =
                {
                   new byte[3] { FullData[ProfileNum][LEDZONE8_Color_1_R],  FullData[ProfileNum][LEDZONE8_Color_1_G], FullData[ProfileNum][LEDZONE8_Color_1_B]},
                   new byte[3] { FullData[ProfileNum][LEDZONE8_Color_2_R],  FullData[ProfileNum][LEDZONE8_Color_2_G], FullData[ProfileNum][LEDZONE8_Color_2_B]},
                   new byte[3] { FullData[ProfileNum][LEDZONE8_Color_3_R],  FullData[ProfileNum][LEDZONE8_Color_3_G], FullData[ProfileNum][LEDZONE8_Color_3_B]},
                   new byte[3] { FullData[ProfileNum][LEDZONE8_Color_4_R],  FullData[ProfileNum][LEDZONE8_Color_4_G], FullData[ProfileNum][LEDZONE8_Color_4_B]},
                   new byte[3] { FullData[ProfileNum][LEDZONE8_Color_5_R],  FullData[ProfileNum][LEDZONE8_Color_5_G], FullData[ProfileNum][LEDZONE8_Color_5_B]},
                   new byte[3] { FullData[ProfileNum][LEDZONE8_Color_6_R],  FullData[ProfileNum][LEDZONE8_Color_6_G], FullData[ProfileNum][LEDZONE8_Color_6_B]},
                   new byte[3] { FullData[ProfileNum][LEDZONE8_Color_7_R],  FullData[ProfileNum][LEDZONE8_Color_7_G], FullData[ProfileNum][LEDZONE8_Color_7_B]},
                   new byte[3] { FullData[ProfileNum][LEDZONE8_Color_8_R],  FullData[ProfileNum][LEDZONE8_Color_8_G], FullData[ProfileNum][LEDZONE8_Color_8_B]},
                   new byte[3] { FullData[ProfileNum][LEDZONE8_Color_9_R],  FullData[ProfileNum][LEDZONE8_Color_9_G], FullData[ProfileNum][LEDZONE8_Color_9_B]},
                   new byte[3] { FullData[ProfileNum][LEDZONE8_Color_10_R], FullData[ProfileNum][LEDZONE8_Color_10_G], FullData[ProfileNum][LEDZONE8_Color_10_B]}

                };
                // A new ten-by-three snapshot, with no link back to FullData.
                return ReturnColors;
            }
        }

        /// <summary>
        /// Zone 9's colour group, built with the same layout: index n holds colour n+1 as R, G, B.
        /// </summary>
        public byte[][] LEDZONE9ColorGroup
        {
            get
            {
                byte[][] ReturnColors =
                {
                   new byte[3] { FullData[ProfileNum][LEDZONE9_Color_1_R],  FullData[ProfileNum][LEDZONE9_Color_1_G], FullData[ProfileNum][LEDZONE9_Color_1_B]},
                   new byte[3] { FullData[ProfileNum][LEDZONE9_Color_2_R],  FullData[ProfileNum][LEDZONE9_Color_2_G], FullData[ProfileNum][LEDZONE9_Color_2_B]},
                   new byte[3] { FullData[ProfileNum][LEDZONE9_Color_3_R],  FullData[ProfileNum][LEDZONE9_Color_3_G], FullData[ProfileNum][LEDZONE9_Color_3_B]},
                   new byte[3] { FullData[ProfileNum][LEDZONE9_Color_4_R],  FullData[ProfileNum][LEDZONE9_Color_4_G], FullData[ProfileNum][LEDZONE9_Color_4_B]},
                   new byte[3] { FullData[ProfileNum][LEDZONE9_Color_5_R],  FullData[ProfileNum][LEDZONE9_Color_5_G], FullData[ProfileNum][LEDZONE9_Color_5_B]},
                   new byte[3] { FullData[ProfileNum][LEDZONE9_Color_6_R],  FullData[ProfileNum][LEDZONE9_Color_6_G], FullData[ProfileNum][LEDZONE9_Color_6_B]},
                   new byte[3] { FullData[ProfileNum][LEDZONE9_Color_7_R],  FullData[ProfileNum][LEDZONE9_Color_7_G], FullData[ProfileNum][LEDZONE9_Color_7_B]},
                   new byte[3] { FullData[ProfileNum][LEDZONE9_Color_8_R],  FullData[ProfileNum][LEDZONE9_Color_8_G], FullData[ProfileNum][LEDZONE9_Color_8_B]},
                   new byte[3] { FullData[ProfileNum][LEDZONE9_Color_9_R],  FullData[ProfileNum][LEDZONE9_Color_9_G], FullData[ProfileNum][LEDZONE9_Color_9_B]},
                   new byte[3] { FullData[ProfileNum][LEDZONE9_Color_10_R], FullData[ProfileNum][LEDZONE9_Color_10_G], FullData[ProfileNum][LEDZONE9_Color_10_B]}

                };
                // Returns a new snapshot. Changes to zone 9 colours must be made on the row
                // itself, not on this array.
                return ReturnColors;
            }
        }
    }
}
