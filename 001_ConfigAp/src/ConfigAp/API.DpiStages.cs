/*
 * Exposes the sniper resolution and seven DPI stages of the profile row `FullData[ProfileNum]` as
 * bindable integer properties, each backed by a pair of bytes in that row. Every getter rebuilds a
 * 16-bit number as low + high * 256 and passes it through UpdateSensorDatatoUI. Every setter runs
 * its input through UpdateUIDatatoSensor and splits the result back into the two bytes. Plain
 * properties work in UI units, `_User` properties also scale by DPIStep, and `XY` properties write
 * both axes but read only X. All of them depend on ProfileNum, so changing it silently changes
 * what every property returns, because none of them watch it.
 */
using System.ComponentModel;

namespace ConfigAp.handle {
    public partial class API {
        public partial class ProfileStData : INotifyPropertyChanged {
            /// <summary>
            /// Both-axes sniper value in UI units. The getter reads only the SniperX pair, so when
            /// X and Y were set apart it reports X and hides Y. Bytes are low-first: a low byte of
            /// 64 and a high byte of 6 give 64 + 6 * 256 = 1600 before conversion.
            /// </summary>
            public int SniperDPIXY {
                get {
                    return UpdateSensorDatatoUI(FullData[ProfileNum][SniperX_Low] + FullData[ProfileNum][SniperX_High] * 256);
                }
                set {
                    // Converting once and reusing tmp for both axes guarantees that X and Y
                    // receive byte-for-byte identical values.
                    var tmp = UpdateUIDatatoSensor(value);
                    // `% 256` keeps the low 8 bits and `/ 256` the rest, so 1600 becomes 64 and 6.
                    // The `(byte)` cast wraps anything above 255 in the high part, so only results
                    // from 0 to 65535 come back unchanged. A result of -1 is stored as 255 and 0
                    // and reads back as 255.
                    FullData[ProfileNum][SniperX_Low] = (byte)(tmp % 256);
                    FullData[ProfileNum][SniperX_High] = (byte)(tmp / 256);
                    FullData[ProfileNum][SniperY_Low] = (byte)(tmp % 256);
                    FullData[ProfileNum][SniperY_High] = (byte)(tmp / 256);
                    // UpdateSniperButton runs only after all four bytes are stored, so anything it
                    // reads from the profile already holds the new value. The change event is
                    // raised after it.
                    UpdateSniperButton();
                    // Only this name is raised. Bindings on SniperDPIX, SniperDPIY or the `_User`
                    // views are not told that their bytes changed. The event also fires when the
                    // written value equals the old one.
                    OnPropertyChanged("SniperDPIXY");
                }
            }

            /// <summary>
            /// X-only sniper value in UI units. It shares the SniperX bytes with SniperDPIXY and
            /// SniperDPIX_User, so a write here changes what those return, though only SniperDPIX
            /// is announced.
            /// </summary>
            public int SniperDPIX {
                get {
                    return UpdateSensorDatatoUI(FullData[ProfileNum][SniperX_Low] + FullData[ProfileNum][SniperX_High] * 256);
                }
                set {
                    var tmp = UpdateUIDatatoSensor(value);
                    FullData[ProfileNum][SniperX_Low] = (byte)(tmp % 256);
                    FullData[ProfileNum][SniperX_High] = (byte)(tmp / 256);
                    UpdateSniperButton();
                    OnPropertyChanged("SniperDPIX");
                }
            }

            /// <summary>
            /// Sniper X in user units: the converted value from the SniperX pair multiplied by
            /// DPIStep. A DPIStep of zero makes the getter return 0 and the setter throw
            /// DivideByZeroException.
            /// </summary>
            public int SniperDPIX_User {
                get {
                    return UpdateSensorDatatoUI(FullData[ProfileNum][SniperX_Low] + FullData[ProfileNum][SniperX_High] * 256) * DPIStep;
                }
                set {
                    FullData[ProfileNum][SniperX_Low] = (byte)(UpdateUIDatatoSensor(value / DPIStep) % 256);
                    FullData[ProfileNum][SniperX_High] = (byte)(UpdateUIDatatoSensor(value / DPIStep) / 256);
                    UpdateSniperButton();
                    OnPropertyChanged("SniperDPIX_User");
                }
            }

            /// <summary>
            /// Y-only sniper value. It reads and writes only the SniperY pair, which SniperDPIXY
            /// overwrites but never reads, so this is the only way to see a Y that differs from X.
            /// </summary>
            public int SniperDPIY {
                get {
                    return UpdateSensorDatatoUI(FullData[ProfileNum][SniperY_Low] + FullData[ProfileNum][SniperY_High] * 256);
                }
                set {
                    var tmp = UpdateUIDatatoSensor(value);
                    FullData[ProfileNum][SniperY_Low] = (byte)(tmp % 256);
                    FullData[ProfileNum][SniperY_High] = (byte)(tmp / 256);
                    UpdateSniperButton();
                    OnPropertyChanged("SniperDPIY");
                }
            }


            /// <summary>
            /// User-unit view of the SniperY pair, multiplied by DPIStep on read and divided by it
            /// on write. Like the X counterpart, it refreshes the sniper button before raising its
            /// own name only.
            /// </summary>
            public int SniperDPIY_User {
                get {
                    return UpdateSensorDatatoUI(FullData[ProfileNum][SniperY_Low] + FullData[ProfileNum][SniperY_High] * 256) * DPIStep;
                }
                set {
                    FullData[ProfileNum][SniperY_Low] = (byte)(UpdateUIDatatoSensor(value / DPIStep) % 256);
                    FullData[ProfileNum][SniperY_High] = (byte)(UpdateUIDatatoSensor(value / DPIStep) / 256);
                    UpdateSniperButton();
                    OnPropertyChanged("SniperDPIY_User");
                }
            }

            /// <summary>
            /// Stage 1 both-axes value. It follows the sniper pattern without the button refresh:
            /// one conversion, the same two bytes copied to the X and Y pairs, and a getter that
            /// reads only the X pair.
            /// </summary>
            public int DPI1XY {
                get {
                    return UpdateSensorDatatoUI(FullData[ProfileNum][DPI1X_Low] + FullData[ProfileNum][DPI1X_High] * 256);
                }
                set {
                    var tmp = UpdateUIDatatoSensor(value);
                    FullData[ProfileNum][DPI1X_Low] = (byte)(tmp % 256);
                    FullData[ProfileNum][DPI1X_High] = (byte)(tmp / 256);
                    FullData[ProfileNum][DPI1Y_Low] = (byte)(tmp % 256);
                    FullData[ProfileNum][DPI1Y_High] = (byte)(tmp / 256);
                    OnPropertyChanged("DPI1XY");
                }
            }
            /// <summary>
            /// Stage 1 both-axes value in user units. The setter divides by DPIStep, then converts,
            /// then splits into bytes; the getter undoes these steps in reverse.
            /// </summary>
            public int DPI1XY_User {
                get {
                    return UpdateSensorDatatoUI(FullData[ProfileNum][DPI1X_Low] + FullData[ProfileNum][DPI1X_High] * 256) * DPIStep;
                }
                set {
                    // Integer division truncates toward zero, so inputs between steps lose their
                    // remainder. With a DPIStep of 50, 1625 becomes 32, and the getter later
                    // returns the converted 32 times 50. That is 1600 if the two conversions
                    // mirror each other. A negative input such as -75 truncates to -1, not -2.
                    int tmp = value / DPIStep;
                    tmp = UpdateUIDatatoSensor(tmp);
                    FullData[ProfileNum][DPI1X_Low] = (byte)(tmp % 256);
                    FullData[ProfileNum][DPI1X_High] = (byte)(tmp / 256);
                    FullData[ProfileNum][DPI1Y_Low] = (byte)(tmp % 256);
                    FullData[ProfileNum][DPI1Y_High] = (byte)(tmp / 256);
                    // DPI1XY_User and DPI1XY are raised, although DPI1X, DPI1Y and their `_User`
                    // views read the same bytes and stay stale in bound controls until something
                    // else refreshes them.
                    OnPropertyChanged("DPI1XY_User");
                    OnPropertyChanged("DPI1XY");
                }
            }
            /// <summary>
            /// X-only stage 1 value in UI units. It leaves the Y pair untouched, so after this
            /// write DPI1XY reports the new X while DPI1Y keeps its old value.
            /// </summary>
            public int DPI1X {
                get {
                    return UpdateSensorDatatoUI(FullData[ProfileNum][DPI1X_Low] + FullData[ProfileNum][DPI1X_High] * 256);
                }
                set {
                    // A single conversion feeds both bytes, so the low and high halves always come
                    // from the same sensor value.
                    var tmp = UpdateUIDatatoSensor(value);
                    FullData[ProfileNum][DPI1X_Low] = (byte)(tmp % 256);
                    FullData[ProfileNum][DPI1X_High] = (byte)(tmp / 256);
                    OnPropertyChanged("DPI1X");
                }
            }

            /// <summary>
            /// User-unit view of the stage 1 X pair: converted value times DPIStep on read,
            /// division by DPIStep before conversion on write.
            /// </summary>
            public int DPI1X_User {
                get {
                    return UpdateSensorDatatoUI(FullData[ProfileNum][DPI1X_Low] + FullData[ProfileNum][DPI1X_High] * 256) * DPIStep;
                }
                set {
                    int tmp = value / DPIStep;
                    tmp = UpdateUIDatatoSensor(tmp);
                    FullData[ProfileNum][DPI1X_Low] = (byte)(tmp % 256);
                    FullData[ProfileNum][DPI1X_High] = (byte)(tmp / 256);
                    // Both names are raised because DPI1X reads the same two bytes. Controls bound
                    // to either unit refresh together; the both-axes names are still not raised.
                    OnPropertyChanged("DPI1X_User");
                    OnPropertyChanged("DPI1X");
                }
            }


            /// <summary>
            /// Y-only stage 1 value in UI units, stored in its own named low/high pair that DPI1XY
            /// and DPI1XY_User overwrite but never read.
            /// </summary>
            public int DPI1Y {
                get {
                    return UpdateSensorDatatoUI(FullData[ProfileNum][DPI1Y_Low] + FullData[ProfileNum][DPI1Y_High] * 256);
                }
                set {
                    var tmp = UpdateUIDatatoSensor(value);
                    FullData[ProfileNum][DPI1Y_Low] = (byte)(tmp % 256);
                    FullData[ProfileNum][DPI1Y_High] = (byte)(tmp / 256);
                    OnPropertyChanged("DPI1Y");
                }
            }

            /// <summary>
            /// User-unit view of the stage 1 Y pair. A DPIStep of zero makes the setter throw
            /// before any byte is written, so the profile row is left unchanged.
            /// </summary>
            public int DPI1Y_User {
                get {
                    return UpdateSensorDatatoUI(FullData[ProfileNum][DPI1Y_Low] + FullData[ProfileNum][DPI1Y_High] * 256) * DPIStep;
                }
                set {
                    int tmp = value / DPIStep;
                    tmp = UpdateUIDatatoSensor(tmp);
                    FullData[ProfileNum][DPI1Y_Low] = (byte)(tmp % 256);
                    FullData[ProfileNum][DPI1Y_High] = (byte)(tmp / 256);
                    OnPropertyChanged("DPI1Y_User");
                    // Raising DPI1Y as well keeps a UI-unit control on the same bytes in step with
                    // the user-unit one.
                    OnPropertyChanged("DPI1Y");
                }
            }


            /// <summary>
            /// Stage 2 both-axes value. The X high byte is addressed by the literal index 26
            /// instead of a named field, and this literal recurs in every stage 2 X accessor below;
            /// moving that byte means editing each occurrence alike.
            /// </summary>
            public int DPI2XY {
                get {
                    return UpdateSensorDatatoUI(FullData[ProfileNum][DPI2X_Low] + FullData[ProfileNum][26] * 256);
                }
                set {
                    // Y uses the named DPI2Y pair, while X mixes a named low field with the
                    // literal high index. Both pairs still get the same converted value.
                    var tmp = UpdateUIDatatoSensor(value);
                    FullData[ProfileNum][DPI2X_Low] = (byte)(tmp % 256);
                    FullData[ProfileNum][26] = (byte)(tmp / 256);
                    FullData[ProfileNum][DPI2Y_Low] = (byte)(tmp % 256);
                    FullData[ProfileNum][DPI2Y_High] = (byte)(tmp / 256);
                    OnPropertyChanged("DPI2XY");
                }
            }
            /// <summary>
            /// User-unit form of the stage 2 both-axes value. It divides by DPIStep, converts, then
            /// writes the identical byte pair to both axes, using the literal index 26 for the X
            /// high byte.
            /// </summary>
            public int DPI2XY_User {
                get {
                    return UpdateSensorDatatoUI(FullData[ProfileNum][DPI2X_Low] + FullData[ProfileNum][26] * 256) * DPIStep;
                }
                set {
                    int tmp = value / DPIStep;
                    tmp = UpdateUIDatatoSensor(tmp);
                    FullData[ProfileNum][DPI2X_Low] = (byte)(tmp % 256);
                    FullData[ProfileNum][26] = (byte)(tmp / 256);
                    FullData[ProfileNum][DPI2Y_Low] = (byte)(tmp % 256);
                    FullData[ProfileNum][DPI2Y_High] = (byte)(tmp / 256);
                    // As with the other both-axes user setters, this name and DPI2XY are
                    // announced; the single-axis properties are not.
                    OnPropertyChanged("DPI2XY_User");
                    OnPropertyChanged("DPI2XY");
                }
            }
            /// <summary>
            /// X-only stage 2 value in UI units. It reads and writes the same two positions as
            /// DPI2XY's X half, including literal index 26.
            /// </summary>
            public int DPI2X {
                get {
                    return UpdateSensorDatatoUI(FullData[ProfileNum][DPI2X_Low] + FullData[ProfileNum][26] * 256);
                }
                set {
                    var tmp = UpdateUIDatatoSensor(value);
                    FullData[ProfileNum][DPI2X_Low] = (byte)(tmp % 256);
                    FullData[ProfileNum][26] = (byte)(tmp / 256);
                    OnPropertyChanged("DPI2X");
                }
            }

            /// <summary>
            /// User-unit view of the stage 2 X pair. Its setter announces both DPI2X_User and DPI2X
            /// so both unit views refresh.
            /// </summary>
            public int DPI2X_User {
                get {
                    return UpdateSensorDatatoUI(FullData[ProfileNum][DPI2X_Low] + FullData[ProfileNum][26] * 256) * DPIStep;
                }
                set {
                    // Truncating division happens before conversion, so the stored value always
                    // corresponds to a whole number of DPIStep units.
                    int tmp = value / DPIStep;
                    tmp = UpdateUIDatatoSensor(tmp);
                    FullData[ProfileNum][DPI2X_Low] = (byte)(tmp % 256);
                    FullData[ProfileNum][26] = (byte)(tmp / 256);
                    OnPropertyChanged("DPI2X_User");
                    OnPropertyChanged("DPI2X");
                }
            }


            /// <summary>
            /// Y-only stage 2 value. Unlike the X accessors, it addresses both bytes through named
            /// fields.
            /// </summary>
            public int DPI2Y {
                get {
                    return UpdateSensorDatatoUI(FullData[ProfileNum][DPI2Y_Low] + FullData[ProfileNum][DPI2Y_High] * 256);
                }
                set {
                    var tmp = UpdateUIDatatoSensor(value);
                    FullData[ProfileNum][DPI2Y_Low] = (byte)(tmp % 256);
                    FullData[ProfileNum][DPI2Y_High] = (byte)(tmp / 256);
                    OnPropertyChanged("DPI2Y");
                }
            }

            /// <summary>
            /// User-unit view of the stage 2 Y pair: converted value times DPIStep on read,
            /// division then conversion on write.
            /// </summary>
            public int DPI2Y_User {
                get {
                    return UpdateSensorDatatoUI(FullData[ProfileNum][DPI2Y_Low] + FullData[ProfileNum][DPI2Y_High] * 256) * DPIStep;
                }
                set {
                    int tmp = value / DPIStep;
                    tmp = UpdateUIDatatoSensor(tmp);
                    FullData[ProfileNum][DPI2Y_Low] = (byte)(tmp % 256);
                    FullData[ProfileNum][DPI2Y_High] = (byte)(tmp / 256);
                    OnPropertyChanged("DPI2Y_User");
                    OnPropertyChanged("DPI2Y");
                }
            }

            /// <summary>
            /// Stage 3 both-axes value. Here the X high byte is the literal index 30, repeated in
            /// each stage 3 X accessor; all of them must agree for reads and writes to hit the same
            /// bytes.
            /// </summary>
            public int DPI3XY {
                get {
                    return UpdateSensorDatatoUI(FullData[ProfileNum][DPI3X_Low] + FullData[ProfileNum][30] * 256);
                }
                set {
                    // One conversion serves all four bytes, so the X and Y pairs end up identical.
                    // The getter afterward reads only the X pair.
                    var tmp = UpdateUIDatatoSensor(value);
                    FullData[ProfileNum][DPI3X_Low] = (byte)(tmp % 256);
                    FullData[ProfileNum][30] = (byte)(tmp / 256);
                    FullData[ProfileNum][DPI3Y_Low] = (byte)(tmp % 256);
                    FullData[ProfileNum][DPI3Y_High] = (byte)(tmp / 256);
                    OnPropertyChanged("DPI3XY");
                }
            }
            /// <summary>
            /// User-unit form of the stage 3 both-axes value, writing the same bytes to X (literal
            /// high index 30) and to the named Y pair.
            /// </summary>
            public int DPI3XY_User {
                get {
                    return UpdateSensorDatatoUI(FullData[ProfileNum][DPI3X_Low] + FullData[ProfileNum][30] * 256) * DPIStep;
                }
                set {
                    int tmp = value / DPIStep;
                    tmp = UpdateUIDatatoSensor(tmp);
                    FullData[ProfileNum][DPI3X_Low] = (byte)(tmp % 256);
                    FullData[ProfileNum][30] = (byte)(tmp / 256);
                    FullData[ProfileNum][DPI3Y_Low] = (byte)(tmp % 256);
                    FullData[ProfileNum][DPI3Y_High] = (byte)(tmp / 256);
                    OnPropertyChanged("DPI3XY_User");
                    OnPropertyChanged("DPI3XY");
                }
            }
            /// <summary>
            /// X-only stage 3 value in UI units, sharing its two byte positions with DPI3XY and
            /// DPI3X_User.
            /// </summary>
            public int DPI3X {
                get {
                    return UpdateSensorDatatoUI(FullData[ProfileNum][DPI3X_Low] + FullData[ProfileNum][30] * 256);
                }
                set {
                    var tmp = UpdateUIDatatoSensor(value);
                    FullData[ProfileNum][DPI3X_Low] = (byte)(tmp % 256);
                    FullData[ProfileNum][30] = (byte)(tmp / 256);
                    OnPropertyChanged("DPI3X");
                }
            }

            /// <summary>
            /// User-unit view of the stage 3 X pair. A value below DPIStep divides to zero before
            /// conversion.
            /// </summary>
            public int DPI3X_User {
                get {
                    return UpdateSensorDatatoUI(FullData[ProfileNum][DPI3X_Low] + FullData[ProfileNum][30] * 256) * DPIStep;
                }
                set {
                    int tmp = value / DPIStep;
                    tmp = UpdateUIDatatoSensor(tmp);
                    FullData[ProfileNum][DPI3X_Low] = (byte)(tmp % 256);
                    FullData[ProfileNum][30] = (byte)(tmp / 256);
                    OnPropertyChanged("DPI3X_User");
                    // DPI3X is raised after DPI3X_User, once both bytes are already stored, so
                    // either handler reads the finished value.
                    OnPropertyChanged("DPI3X");
                }
            }


            /// <summary>
            /// Y-only stage 3 value. Its named pair is written by DPI3XY but read only here and in
            /// DPI3Y_User.
            /// </summary>
            public int DPI3Y {
                get {
                    return UpdateSensorDatatoUI(FullData[ProfileNum][DPI3Y_Low] + FullData[ProfileNum][DPI3Y_High] * 256);
                }
                set {
                    var tmp = UpdateUIDatatoSensor(value);
                    FullData[ProfileNum][DPI3Y_Low] = (byte)(tmp % 256);
                    FullData[ProfileNum][DPI3Y_High] = (byte)(tmp / 256);
                    OnPropertyChanged("DPI3Y");
                }
            }

            /// <summary>
            /// User-unit view of the stage 3 Y pair, notifying both its own name and DPI3Y.
            /// </summary>
            public int DPI3Y_User {
                get {
                    return UpdateSensorDatatoUI(FullData[ProfileNum][DPI3Y_Low] + FullData[ProfileNum][DPI3Y_High] * 256) * DPIStep;
                }
                set {
                    int tmp = value / DPIStep;
                    tmp = UpdateUIDatatoSensor(tmp);
                    FullData[ProfileNum][DPI3Y_Low] = (byte)(tmp % 256);
                    FullData[ProfileNum][DPI3Y_High] = (byte)(tmp / 256);
                    OnPropertyChanged("DPI3Y_User");
                    OnPropertyChanged("DPI3Y");
                }
            }

            /// <summary>
            /// Stage 4 both-axes value. Here the literal index is the X low byte, 33, while the
            /// high byte uses the named DPI4X_High field. Every stage 4 X accessor repeats this
            /// pairing.
            /// </summary>
            public int DPI4XY {
                get {
                    return UpdateSensorDatatoUI(FullData[ProfileNum][33] + FullData[ProfileNum][DPI4X_High] * 256);
                }
                set {
                    // The result is split once and copied, so after this setter the stage 4 X and
                    // Y pairs hold the same bytes.
                    var tmp = UpdateUIDatatoSensor(value);
                    FullData[ProfileNum][33] = (byte)(tmp % 256);
                    FullData[ProfileNum][DPI4X_High] = (byte)(tmp / 256);
                    FullData[ProfileNum][DPI4Y_Low] = (byte)(tmp % 256);
                    FullData[ProfileNum][DPI4Y_High] = (byte)(tmp / 256);
                    OnPropertyChanged("DPI4XY");
                }
            }
            /// <summary>
            /// User-unit form of the stage 4 both-axes value: divide by DPIStep, convert, then
            /// store low at literal 33 and high at DPI4X_High, plus the same bytes in the Y pair.
            /// </summary>
            public int DPI4XY_User {
                get {
                    return UpdateSensorDatatoUI(FullData[ProfileNum][33] + FullData[ProfileNum][DPI4X_High] * 256) * DPIStep;
                }
                set {
                    int tmp = value / DPIStep;
                    tmp = UpdateUIDatatoSensor(tmp);
                    FullData[ProfileNum][33] = (byte)(tmp % 256);
                    FullData[ProfileNum][DPI4X_High] = (byte)(tmp / 256);
                    FullData[ProfileNum][DPI4Y_Low] = (byte)(tmp % 256);
                    FullData[ProfileNum][DPI4Y_High] = (byte)(tmp / 256);
                    OnPropertyChanged("DPI4XY_User");
                    OnPropertyChanged("DPI4XY");
                }
            }
            /// <summary>
            /// X-only stage 4 value in UI units, reading low from literal index 33 and high from
            /// DPI4X_High.
            /// </summary>
            public int DPI4X {
                get {
                    return UpdateSensorDatatoUI(FullData[ProfileNum][33] + FullData[ProfileNum][DPI4X_High] * 256);
                }
                set {
                    var tmp = UpdateUIDatatoSensor(value);
                    FullData[ProfileNum][33] = (byte)(tmp % 256);
                    FullData[ProfileNum][DPI4X_High] = (byte)(tmp / 256);
                    OnPropertyChanged("DPI4X");
                }
            }

            /// <summary>
            /// User-unit view of the stage 4 X pair. With a DPIStep of 50, writing 1625 stores the
            /// conversion of 32, and this getter returns the reverse conversion times 50.
            /// </summary>
            public int DPI4X_User {
                get {
                    return UpdateSensorDatatoUI(FullData[ProfileNum][33] + FullData[ProfileNum][DPI4X_High] * 256) * DPIStep;
                }
                set {
                    int tmp = value / DPIStep;
                    tmp = UpdateUIDatatoSensor(tmp);
                    FullData[ProfileNum][33] = (byte)(tmp % 256);
                    FullData[ProfileNum][DPI4X_High] = (byte)(tmp / 256);
                    OnPropertyChanged("DPI4X_User");
                    OnPropertyChanged("DPI4X");
                }
            }


            /// <summary>
            /// Y-only stage 4 value, addressed entirely through named fields.
            /// </summary>
            public int DPI4Y {
                get {
                    return UpdateSensorDatatoUI(FullData[ProfileNum][DPI4Y_Low] + FullData[ProfileNum][DPI4Y_High] * 256);
                }
                set {
                    var tmp = UpdateUIDatatoSensor(value);
                    FullData[ProfileNum][DPI4Y_Low] = (byte)(tmp % 256);
                    FullData[ProfileNum][DPI4Y_High] = (byte)(tmp / 256);
                    OnPropertyChanged("DPI4Y");
                }
            }

            /// <summary>
            /// User-unit view of the stage 4 Y pair. It raises both DPI4Y_User and DPI4Y but leaves
            /// the both-axes views unannounced.
            /// </summary>
            public int DPI4Y_User {
                get {
                    return UpdateSensorDatatoUI(FullData[ProfileNum][DPI4Y_Low] + FullData[ProfileNum][DPI4Y_High] * 256) * DPIStep;
                }
                set {
                    int tmp = value / DPIStep;
                    tmp = UpdateUIDatatoSensor(tmp);
                    FullData[ProfileNum][DPI4Y_Low] = (byte)(tmp % 256);
                    FullData[ProfileNum][DPI4Y_High] = (byte)(tmp / 256);
                    OnPropertyChanged("DPI4Y_User");
                    OnPropertyChanged("DPI4Y");
                }
            }

            /// <summary>
            /// Stage 5 both-axes value. From this stage on, all four byte positions come from named
            /// fields. Otherwise it follows the same pattern: one conversion written to both axes,
            /// and a getter that reads X only.
            /// </summary>
            public int DPI5XY {
                get {
                    return UpdateSensorDatatoUI(FullData[ProfileNum][DPI5X_Low] + FullData[ProfileNum][DPI5X_High] * 256);
                }
                set {
                    var tmp = UpdateUIDatatoSensor(value);
                    FullData[ProfileNum][DPI5X_Low] = (byte)(tmp % 256);
                    FullData[ProfileNum][DPI5X_High] = (byte)(tmp / 256);
                    FullData[ProfileNum][DPI5Y_Low] = (byte)(tmp % 256);
                    FullData[ProfileNum][DPI5Y_High] = (byte)(tmp / 256);
                    OnPropertyChanged("DPI5XY");
                }
            }
            /// <summary>
            /// User-unit form of the stage 5 both-axes value. Its truncating division by DPIStep
            /// runs before conversion, as in every stage `_User` setter.
            /// </summary>
            public int DPI5XY_User {
                get {
                    return UpdateSensorDatatoUI(FullData[ProfileNum][DPI5X_Low] + FullData[ProfileNum][DPI5X_High] * 256) * DPIStep;
                }
                set {
                    int tmp = value / DPIStep;
                    tmp = UpdateUIDatatoSensor(tmp);
                    FullData[ProfileNum][DPI5X_Low] = (byte)(tmp % 256);
                    FullData[ProfileNum][DPI5X_High] = (byte)(tmp / 256);
                    FullData[ProfileNum][DPI5Y_Low] = (byte)(tmp % 256);
                    FullData[ProfileNum][DPI5Y_High] = (byte)(tmp / 256);
                    OnPropertyChanged("DPI5XY_User");
                    OnPropertyChanged("DPI5XY");
                }
            }
            /// <summary>
            /// X-only stage 5 value in UI units, sharing its bytes with DPI5XY and DPI5X_User.
            /// </summary>
            public int DPI5X {
                get {
                    return UpdateSensorDatatoUI(FullData[ProfileNum][DPI5X_Low] + FullData[ProfileNum][DPI5X_High] * 256);
                }
                set {
                    var tmp = UpdateUIDatatoSensor(value);
                    FullData[ProfileNum][DPI5X_Low] = (byte)(tmp % 256);
                    FullData[ProfileNum][DPI5X_High] = (byte)(tmp / 256);
                    OnPropertyChanged("DPI5X");
                }
            }

            /// <summary>
            /// User-unit view of the stage 5 X pair. Its setter announces both unit views of the X
            /// value.
            /// </summary>
            public int DPI5X_User {
                get {
                    return UpdateSensorDatatoUI(FullData[ProfileNum][DPI5X_Low] + FullData[ProfileNum][DPI5X_High] * 256) * DPIStep;
                }
                set {
                    int tmp = value / DPIStep;
                    tmp = UpdateUIDatatoSensor(tmp);
                    FullData[ProfileNum][DPI5X_Low] = (byte)(tmp % 256);
                    FullData[ProfileNum][DPI5X_High] = (byte)(tmp / 256);
                    OnPropertyChanged("DPI5X_User");
                    OnPropertyChanged("DPI5X");
                }
            }


            /// <summary>
            /// Y-only stage 5 value in UI units. Its bytes are overwritten by DPI5XY and
            /// DPI5XY_User.
            /// </summary>
            public int DPI5Y {
                get {
                    return UpdateSensorDatatoUI(FullData[ProfileNum][DPI5Y_Low] + FullData[ProfileNum][DPI5Y_High] * 256);
                }
                set {
                    var tmp = UpdateUIDatatoSensor(value);
                    FullData[ProfileNum][DPI5Y_Low] = (byte)(tmp % 256);
                    FullData[ProfileNum][DPI5Y_High] = (byte)(tmp / 256);
                    OnPropertyChanged("DPI5Y");
                }
            }

            /// <summary>
            /// User-unit view of the stage 5 Y pair: converted value times DPIStep on read,
            /// division then conversion on write.
            /// </summary>
            public int DPI5Y_User {
                get {
                    return UpdateSensorDatatoUI(FullData[ProfileNum][DPI5Y_Low] + FullData[ProfileNum][DPI5Y_High] * 256) * DPIStep;
                }
                set {
                    int tmp = value / DPIStep;
                    tmp = UpdateUIDatatoSensor(tmp);
                    FullData[ProfileNum][DPI5Y_Low] = (byte)(tmp % 256);
                    FullData[ProfileNum][DPI5Y_High] = (byte)(tmp / 256);
                    OnPropertyChanged("DPI5Y_User");
                    OnPropertyChanged("DPI5Y");
                }
            }


            /// <summary>
            /// Stage 6 both-axes value, with the same one-conversion, four-byte write and a getter
            /// that reads X only.
            /// </summary>
            public int DPI6XY {
                get {
                    return UpdateSensorDatatoUI(FullData[ProfileNum][DPI6X_Low] + FullData[ProfileNum][DPI6X_High] * 256);
                }
                set {
                    var tmp = UpdateUIDatatoSensor(value);
                    FullData[ProfileNum][DPI6X_Low] = (byte)(tmp % 256);
                    FullData[ProfileNum][DPI6X_High] = (byte)(tmp / 256);
                    FullData[ProfileNum][DPI6Y_Low] = (byte)(tmp % 256);
                    FullData[ProfileNum][DPI6Y_High] = (byte)(tmp / 256);
                    OnPropertyChanged("DPI6XY");
                }
            }
            /// <summary>
            /// User-unit form of the stage 6 both-axes value. Only DPI6XY_User is raised, so
            /// bindings on DPI6X or DPI6Y stay stale after this write.
            /// </summary>
            public int DPI6XY_User {
                get {
                    return UpdateSensorDatatoUI(FullData[ProfileNum][DPI6X_Low] + FullData[ProfileNum][DPI6X_High] * 256) * DPIStep;
                }
                set {
                    int tmp = value / DPIStep;
                    tmp = UpdateUIDatatoSensor(tmp);
                    FullData[ProfileNum][DPI6X_Low] = (byte)(tmp % 256);
                    FullData[ProfileNum][DPI6X_High] = (byte)(tmp / 256);
                    FullData[ProfileNum][DPI6Y_Low] = (byte)(tmp % 256);
                    FullData[ProfileNum][DPI6Y_High] = (byte)(tmp / 256);
                    OnPropertyChanged("DPI6XY_User");
                    OnPropertyChanged("DPI6XY");
                }
            }
            /// <summary>
            /// X-only stage 6 value in UI units. It leaves the Y pair as it was.
            /// </summary>
            public int DPI6X {
                get {
                    return UpdateSensorDatatoUI(FullData[ProfileNum][DPI6X_Low] + FullData[ProfileNum][DPI6X_High] * 256);
                }
                set {
                    var tmp = UpdateUIDatatoSensor(value);
                    FullData[ProfileNum][DPI6X_Low] = (byte)(tmp % 256);
                    FullData[ProfileNum][DPI6X_High] = (byte)(tmp / 256);
                    OnPropertyChanged("DPI6X");
                }
            }

            /// <summary>
            /// User-unit view of the stage 6 X pair. A converted result above 65535 loses its upper
            /// bits in the high-byte cast.
            /// </summary>
            public int DPI6X_User {
                get {
                    return UpdateSensorDatatoUI(FullData[ProfileNum][DPI6X_Low] + FullData[ProfileNum][DPI6X_High] * 256) * DPIStep;
                }
                set {
                    int tmp = value / DPIStep;
                    tmp = UpdateUIDatatoSensor(tmp);
                    FullData[ProfileNum][DPI6X_Low] = (byte)(tmp % 256);
                    FullData[ProfileNum][DPI6X_High] = (byte)(tmp / 256);
                    OnPropertyChanged("DPI6X_User");
                    OnPropertyChanged("DPI6X");
                }
            }


            /// <summary>
            /// Y-only stage 6 value in UI units, the only reader of the stage 6 Y pair besides
            /// DPI6Y_User.
            /// </summary>
            public int DPI6Y {
                get {
                    return UpdateSensorDatatoUI(FullData[ProfileNum][DPI6Y_Low] + FullData[ProfileNum][DPI6Y_High] * 256);
                }
                set {
                    var tmp = UpdateUIDatatoSensor(value);
                    FullData[ProfileNum][DPI6Y_Low] = (byte)(tmp % 256);
                    FullData[ProfileNum][DPI6Y_High] = (byte)(tmp / 256);
                    OnPropertyChanged("DPI6Y");
                }
            }

            /// <summary>
            /// User-unit view of the stage 6 Y pair, raising both DPI6Y_User and DPI6Y after the
            /// bytes are stored.
            /// </summary>
            public int DPI6Y_User {
                get {
                    return UpdateSensorDatatoUI(FullData[ProfileNum][DPI6Y_Low] + FullData[ProfileNum][DPI6Y_High] * 256) * DPIStep;
                }
                set {
                    int tmp = value / DPIStep;
                    tmp = UpdateUIDatatoSensor(tmp);
                    FullData[ProfileNum][DPI6Y_Low] = (byte)(tmp % 256);
                    FullData[ProfileNum][DPI6Y_High] = (byte)(tmp / 256);
                    OnPropertyChanged("DPI6Y_User");
                    OnPropertyChanged("DPI6Y");
                }
            }

            /// <summary>
            /// Stage 7 both-axes value. Unlike the earlier stages, it is the only stage 7 property
            /// here, so no single-axis property exposes the stage 7 Y pair.
            /// </summary>
            public int DPI7XY {
                get {
                    return UpdateSensorDatatoUI(FullData[ProfileNum][DPI7X_Low] + FullData[ProfileNum][DPI7X_High] * 256);
                }
                set {
                    var tmp = UpdateUIDatatoSensor(value);
                    FullData[ProfileNum][DPI7X_Low] = (byte)(tmp % 256);
                    FullData[ProfileNum][DPI7X_High] = (byte)(tmp / 256);
                    FullData[ProfileNum][DPI7Y_Low] = (byte)(tmp % 256);
                    FullData[ProfileNum][DPI7Y_High] = (byte)(tmp / 256);
                    OnPropertyChanged("DPI7XY");
                }
            }
            /// <summary>
            /// User-unit form of the stage 7 both-axes value. It divides by DPIStep, converts,
            /// copies the same two bytes into the X and Y pairs, and raises only its own name.
            /// </summary>
            public int DPI7XY_User {
                get {
                    return UpdateSensorDatatoUI(FullData[ProfileNum][DPI7X_Low] + FullData[ProfileNum][DPI7X_High] * 256) * DPIStep;
                }
                set {
                    int tmp = value / DPIStep;
                    tmp = UpdateUIDatatoSensor(tmp);
                    FullData[ProfileNum][DPI7X_Low] = (byte)(tmp % 256);
                    FullData[ProfileNum][DPI7X_High] = (byte)(tmp / 256);
                    FullData[ProfileNum][DPI7Y_Low] = (byte)(tmp % 256);
                    FullData[ProfileNum][DPI7Y_High] = (byte)(tmp / 256);
                    OnPropertyChanged("DPI7XY_User");
                    OnPropertyChanged("DPI7XY");
                }
            }
        }
    }
}
