/*
 * Turns a key code byte, a comma-separated macro string or a mouse button bit into display
 * strings, using tables and labels held elsewhere in the partial class Macro. The byte overload
 * first reads a language identifier and the current input language, then a large switch picks a
 * name and one of two labels. Codes below 128 get S75, and the same key offset by 128 gets S76.
 * For codes 28 and 29 (and 156, 157) the B1C and B1D tables are crossed when the identifier is one
 * of five German values. The string overload only splits and reorders, and the mouse method maps
 * one set bit to a four-string row while also writing the code's binary digits into the shared
 * member Datax.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace ConfigAp.handle;
internal partial class Macro
{
    /// <summary>
    /// Returns a two-element array with the name text at index 0 and the S75 or S76 label at index
    /// 1. Codes that match no case leave both builders empty, so the caller gets two empty strings
    /// rather than null. These are 0 to 3, 50, 102 to 111, 125, 127 to 131, 178, 230 to 239, 253
    /// and 255.
    /// </summary>
    internal static string[] GetKeyData(byte Data)
    {
        // lid is the only input to the crossed mapping for codes 28, 29, 156 and 157, and it is
        // read again on every call. It comes from GetSystemDefaultLangID, not from
        // currentLanguage, so switching the active input language does not change which table
        // those codes read.
        var lid = GetSystemDefaultLangID();
        var installedLanguages = InputLanguage.InstalledInputLanguages;
        var currentLanguage = InputLanguage.CurrentInputLanguage;
        // The handle of the current input language is passed to LanguageSelect on every call,
        // ahead of every table read in the switch below.
        LanguageSelect(currentLanguage.Handle);
        // Every case appends exactly once to each builder and then breaks, so each builder ends up
        // holding one string or nothing; an unmatched code therefore turns into an empty string
        // rather than a null.
        System.Text.StringBuilder AString = new System.Text.StringBuilder(String.Empty);
        System.Text.StringBuilder BString = new System.Text.StringBuilder(String.Empty);

        // The cases fall into two mirrored blocks, 4 to 124 appending S75 and 126 to 254 appending
        // S76. For a plain key, the table suffix is the code written in hex, so 26 (0x1A) reads
        // B1A[0]. Its partner is the code plus 128, so 154 reads B1A[0] as well. Only element 0 of
        // each B table is ever used here.
        switch ((int)Data)
        {
            case 4:
                AString.Append(B04[0]);
                BString.Append(S75);
                break;
            case 5:
                AString.Append(B05[0]);
                BString.Append(S75);
                break;
            case 6:
                AString.Append(B06[0]);
                BString.Append(S75);
                break;
            case 7:
                AString.Append(B07[0]);
                BString.Append(S75);
                break;
            case 8:
                AString.Append(B08[0]);
                BString.Append(S75);
                break;
            case 9:
                AString.Append(B09[0]);
                BString.Append(S75);
                break;
            case 10:
                AString.Append(B0A[0]);
                BString.Append(S75);
                break;
            case 11:
                AString.Append(B0B[0]);
                BString.Append(S75);
                break;
            case 12:
                AString.Append(B0C[0]);
                BString.Append(S75);
                break;
            case 13:
                AString.Append(B0D[0]);
                BString.Append(S75);
                break;
            case 14:
                AString.Append(B0E[0]);
                BString.Append(S75);
                break;
            case 15:
                AString.Append(B0F[0]);
                BString.Append(S75);
                break;
            case 16:
                AString.Append(B10[0]);
                BString.Append(S75);
                break;
            case 17:
                AString.Append(B11[0]);
                BString.Append(S75);
                break;
            case 18:
                AString.Append(B12[0]);
                BString.Append(S75);
                break;
            case 19:
                AString.Append(B13[0]);
                BString.Append(S75);
                break;
            case 20:
                AString.Append(B14[0]);
                BString.Append(S75);
                break;
            case 21:
                AString.Append(B15[0]);
                BString.Append(S75);
                break;
            case 22:
                AString.Append(B16[0]);
                BString.Append(S75);
                break;
            case 23:
                AString.Append(B17[0]);
                BString.Append(S75);
                break;
            case 24:
                AString.Append(B18[0]);
                BString.Append(S75);
                break;
            case 25:
                AString.Append(B19[0]);
                BString.Append(S75);
                break;
            case 26:
                AString.Append(B1A[0]);
                BString.Append(S75);
                break;
            case 27:
                AString.Append(B1B[0]);
                BString.Append(S75);
                break;
            // Codes 28 and 29 consult lid. For the five listed identifiers the tables are crossed,
            // so 28 reads B1D and 29 reads B1C. Any other value, including one not listed, gets
            // the straight mapping where 28 reads B1C.
            case 28:
                switch (lid)
                {
                    // 1031, 2055, 3079, 4103 and 5127 are the Windows language identifiers for
                    // German as used in Germany, Switzerland, Austria, Luxembourg and
                    // Liechtenstein.
                    case 1031:
                    case 2055:
                    case 3079:
                    case 4103:
                    case 5127:
                        AString.Append(B1D[0]);
                        BString.Append(S75);
                        break;
                    default:
                        AString.Append(B1C[0]);
                        BString.Append(S75);
                        break;
                }
                break;
            // Mirror of the case above: with a listed German identifier 29 reads B1C, otherwise
            // B1D. Changing one of these two cases without the other would make both codes show
            // the same name.
            case 29:
                switch (lid)
                {
                    case 1031:
                    case 2055:
                    case 3079:
                    case 4103:
                    case 5127:
                        AString.Append(B1C[0]);
                        BString.Append(S75);
                        break;
                    default:
                        AString.Append(B1D[0]);
                        BString.Append(S75);
                        break;
                }
                break;
            // From 30 the straight hex mapping resumes, so 30 (0x1E) reads B1E[0] regardless of
            // lid.
            case 30:
                AString.Append(B1E[0]);
                BString.Append(S75);
                break;
            case 31:
                AString.Append(B1F[0]);
                BString.Append(S75);
                break;
            case 32:
                AString.Append(B20[0]);
                BString.Append(S75);
                break;
            case 33:
                AString.Append(B21[0]);
                BString.Append(S75);
                break;
            case 34:
                AString.Append(B22[0]);
                BString.Append(S75);
                break;
            case 35:
                AString.Append(B23[0]);
                BString.Append(S75);
                break;
            case 36:
                AString.Append(B24[0]);
                BString.Append(S75);
                break;
            case 37:
                AString.Append(B25[0]);
                BString.Append(S75);
                break;
            case 38:
                AString.Append(B26[0]);
                BString.Append(S75);
                break;
            case 39:
                AString.Append(B27[0]);
                BString.Append(S75);
                break;
            case 40:
                AString.Append(B28[0]);
                BString.Append(S75);
                break;
            case 41:
                AString.Append(B29[0]);
                BString.Append(S75);
                break;
            case 42:
                AString.Append(B2A[0]);
                BString.Append(S75);
                break;
            case 43:
                AString.Append(B2B[0]);
                BString.Append(S75);
                break;
            case 44:
                AString.Append(B2C[0]);
                BString.Append(S75);
                break;
            case 45:
                AString.Append(B2D[0]);
                BString.Append(S75);
                break;
            case 46:
                AString.Append(B2E[0]);
                BString.Append(S75);
                break;
            case 47:
                AString.Append(B2F[0]);
                BString.Append(S75);
                break;
            case 48:
                AString.Append(B30[0]);
                BString.Append(S75);
                break;
            case 49:
                AString.Append(B31[0]);
                BString.Append(S75);
                break;
            // Code 50 has no case, so 50 and its partner 178 return two empty strings; the table
            // names jump from B31 to B33 in step with that gap.
            case 51:
                AString.Append(B33[0]);
                BString.Append(S75);
                break;
            case 52:
                AString.Append(B34[0]);
                BString.Append(S75);
                break;
            case 53:
                AString.Append(B35[0]);
                BString.Append(S75);
                break;
            case 54:
                AString.Append(B36[0]);
                BString.Append(S75);
                break;
            case 55:
                AString.Append(B37[0]);
                BString.Append(S75);
                break;
            case 56:
                AString.Append(B38[0]);
                BString.Append(S75);
                break;
            case 57:
                AString.Append(B39[0]);
                BString.Append(S75);
                break;
            case 58:
                AString.Append(B3A[0]);
                BString.Append(S75);
                break;
            case 59:
                AString.Append(B3B[0]);
                BString.Append(S75);
                break;
            case 60:
                AString.Append(B3C[0]);
                BString.Append(S75);
                break;
            case 61:
                AString.Append(B3D[0]);
                BString.Append(S75);
                break;
            case 62:
                AString.Append(B3E[0]);
                BString.Append(S75);
                break;
            case 63:
                AString.Append(B3F[0]);
                BString.Append(S75);
                break;
            case 64:
                AString.Append(B40[0]);
                BString.Append(S75);
                break;
            case 65:
                AString.Append(B41[0]);
                BString.Append(S75);
                break;
            case 66:
                AString.Append(B42[0]);
                BString.Append(S75);
                break;
            case 67:
                AString.Append(B43[0]);
                BString.Append(S75);
                break;
            case 68:
                AString.Append(B44[0]);
                BString.Append(S75);
                break;
            case 69:
                AString.Append(B45[0]);
                BString.Append(S75);
                break;
            case 70:
                AString.Append(B46[0]);
                BString.Append(S75);
                break;
            case 71:
                AString.Append(B47[0]);
                BString.Append(S75);
                break;
            case 72:
                AString.Append(B48[0]);
                BString.Append(S75);
                break;
            case 73:
                AString.Append(B49[0]);
                BString.Append(S75);
                break;
            case 74:
                AString.Append(B4A[0]);
                BString.Append(S75);
                break;
            case 75:
                AString.Append(B4B[0]);
                BString.Append(S75);
                break;
            case 76:
                AString.Append(B4C[0]);
                BString.Append(S75);
                break;
            case 77:
                AString.Append(B4D[0]);
                BString.Append(S75);
                break;
            case 78:
                AString.Append(B4E[0]);
                BString.Append(S75);
                break;
            case 79:
                AString.Append(B4F[0]);
                BString.Append(S75);
                break;
            case 80:
                AString.Append(B50[0]);
                BString.Append(S75);
                break;
            case 81:
                AString.Append(B51[0]);
                BString.Append(S75);
                break;
            case 82:
                AString.Append(B52[0]);
                BString.Append(S75);
                break;
            case 83:
                AString.Append(B53[0]);
                BString.Append(S75);
                break;
            case 84:
                AString.Append(B54[0]);
                BString.Append(S75);
                break;
            case 85:
                AString.Append(B55[0]);
                BString.Append(S75);
                break;
            case 86:
                AString.Append(B56[0]);
                BString.Append(S75);
                break;
            case 87:
                AString.Append(B57[0]);
                BString.Append(S75);
                break;
            case 88:
                AString.Append(B58[0]);
                BString.Append(S75);
                break;
            case 89:
                AString.Append(B59[0]);
                BString.Append(S75);
                break;
            case 90:
                AString.Append(B5A[0]);
                BString.Append(S75);
                break;
            case 91:
                AString.Append(B5B[0]);
                BString.Append(S75);
                break;
            case 92:
                AString.Append(B5C[0]);
                BString.Append(S75);
                break;
            case 93:
                AString.Append(B5D[0]);
                BString.Append(S75);
                break;
            case 94:
                AString.Append(B5E[0]);
                BString.Append(S75);
                break;
            case 95:
                AString.Append(B5F[0]);
                BString.Append(S75);
                break;
            case 96:
                AString.Append(B60[0]);
                BString.Append(S75);
                break;
            case 97:
                AString.Append(B61[0]);
                BString.Append(S75);
                break;
            case 98:
                AString.Append(B62[0]);
                BString.Append(S75);
                break;
            case 99:
                AString.Append(B63[0]);
                BString.Append(S75);
                break;
            case 100:
                AString.Append(B64[0]);
                BString.Append(S75);
                break;
            // 101 (0x65) reads the last B table; codes 102 to 111 match nothing and return empty
            // strings.
            case 101:
                AString.Append(B65[0]);
                BString.Append(S75);
                break;
            // From 112 on, the names come from standalone strings instead of B tables. 112 to 119
            // map in order to S77 through S84, each with S75.
            case 112:
                AString.Append(S77);
                BString.Append(S75);
                break;
            case 113:
                AString.Append(S78);
                BString.Append(S75);
                break;
            case 114:
                AString.Append(S79);
                BString.Append(S75);
                break;
            case 115:
                AString.Append(S80);
                BString.Append(S75);
                break;
            case 116:
                AString.Append(S81);
                BString.Append(S75);
                break;
            case 117:
                AString.Append(S82);
                BString.Append(S75);
                break;
            case 118:
                AString.Append(S83);
                BString.Append(S75);
                break;
            case 119:
                AString.Append(S84);
                BString.Append(S75);
                break;
            // 120 to 124 use Text001 to Text005; the same five strings reappear at 248 to 252
            // paired with S76.
            case 120:
                AString.Append(Text001);
                BString.Append(S75);
                break;
            case 121:
                AString.Append(Text002);
                BString.Append(S75);
                break;
            case 122:
                AString.Append(Text003);
                BString.Append(S75);
                break;
            case 123:
                AString.Append(Text004);
                BString.Append(S75);
                break;
            case 124:
                AString.Append(Text005);
                BString.Append(S75);
                break;
            // 126 is the only code below 128 whose label is S76. Its would-be partner 254 reads
            // S100 instead of S85.
            case 126:
                AString.Append(S85);
                BString.Append(S76);
                break;
            // Second block: each case here equals a first-block case plus 128 and reads the same
            // table, so 132 (4 + 128) gives B04[0] with S76. Adding a key means adding a case in
            // both blocks.
            case 132:
                AString.Append(B04[0]);
                BString.Append(S76);
                break;
            case 133:
                AString.Append(B05[0]);
                BString.Append(S76);
                break;
            case 134:
                AString.Append(B06[0]);
                BString.Append(S76);
                break;
            case 135:
                AString.Append(B07[0]);
                BString.Append(S76);
                break;
            case 136:
                AString.Append(B08[0]);
                BString.Append(S76);
                break;
            case 137:
                AString.Append(B09[0]);
                BString.Append(S76);
                break;
            case 138:
                AString.Append(B0A[0]);
                BString.Append(S76);
                break;
            case 139:
                AString.Append(B0B[0]);
                BString.Append(S76);
                break;
            case 140:
                AString.Append(B0C[0]);
                BString.Append(S76);
                break;
            case 141:
                AString.Append(B0D[0]);
                BString.Append(S76);
                break;
            case 142:
                AString.Append(B0E[0]);
                BString.Append(S76);
                break;
            case 143:
                AString.Append(B0F[0]);
                BString.Append(S76);
                break;
            case 144:
                AString.Append(B10[0]);
                BString.Append(S76);
                break;
            case 145:
                AString.Append(B11[0]);
                BString.Append(S76);
                break;
            case 146:
                AString.Append(B12[0]);
                BString.Append(S76);
                break;
            case 147:
                AString.Append(B13[0]);
                BString.Append(S76);
                break;
            case 148:
                AString.Append(B14[0]);
                BString.Append(S76);
                break;
            case 149:
                AString.Append(B15[0]);
                BString.Append(S76);
                break;
            case 150:
                AString.Append(B16[0]);
                BString.Append(S76);
                break;
            case 151:
                AString.Append(B17[0]);
                BString.Append(S76);
                break;
            case 152:
                AString.Append(B18[0]);
                BString.Append(S76);
                break;
            case 153:
                AString.Append(B19[0]);
                BString.Append(S76);
                break;
            case 154:
                AString.Append(B1A[0]);
                BString.Append(S76);
                break;
            case 155:
                AString.Append(B1B[0]);
                BString.Append(S76);
                break;
            // Same language check as for code 28. With lid 1031, code 156 (28 + 128) yields B1D[0]
            // and S76; with any unlisted lid it yields B1C[0] and S76.
            case 156:
                switch (lid)
                {
                    case 1031:
                    case 2055:
                    case 3079:
                    case 4103:
                    case 5127:
                        AString.Append(B1D[0]);
                        BString.Append(S76);
                        break;
                    default:
                        AString.Append(B1C[0]);
                        BString.Append(S76);
                        break;
                }
                break;
            // Partner of code 29, with the same crossed mapping for the five listed identifiers.
            case 157:
                switch (lid)
                {
                    case 1031:
                    case 2055:
                    case 3079:
                    case 4103:
                    case 5127:
                        AString.Append(B1C[0]);
                        BString.Append(S76);
                        break;
                    default:
                        AString.Append(B1D[0]);
                        BString.Append(S76);
                        break;
                }
                break;
            case 158:
                AString.Append(B1E[0]);
                BString.Append(S76);
                break;
            case 159:
                AString.Append(B1F[0]);
                BString.Append(S76);
                break;
            case 160:
                AString.Append(B20[0]);
                BString.Append(S76);
                break;
            case 161:
                AString.Append(B21[0]);
                BString.Append(S76);
                break;
            case 162:
                AString.Append(B22[0]);
                BString.Append(S76);
                break;
            case 163:
                AString.Append(B23[0]);
                BString.Append(S76);
                break;
            case 164:
                AString.Append(B24[0]);
                BString.Append(S76);
                break;
            case 165:
                AString.Append(B25[0]);
                BString.Append(S76);
                break;
            case 166:
                AString.Append(B26[0]);
                BString.Append(S76);
                break;
            case 167:
                AString.Append(B27[0]);
                BString.Append(S76);
                break;
            case 168:
                AString.Append(B28[0]);
                BString.Append(S76);
                break;
            case 169:
                AString.Append(B29[0]);
                BString.Append(S76);
                break;
            case 170:
                AString.Append(B2A[0]);
                BString.Append(S76);
                break;
            case 171:
                AString.Append(B2B[0]);
                BString.Append(S76);
                break;
            case 172:
                AString.Append(B2C[0]);
                BString.Append(S76);
                break;
            case 173:
                AString.Append(B2D[0]);
                BString.Append(S76);
                break;
            case 174:
                AString.Append(B2E[0]);
                BString.Append(S76);
                break;
            case 175:
                AString.Append(B2F[0]);
                BString.Append(S76);
                break;
            case 176:
                AString.Append(B30[0]);
                BString.Append(S76);
                break;
            case 177:
                AString.Append(B31[0]);
                BString.Append(S76);
                break;
            // 178 (50 + 128) is skipped, matching the gap at 50 in the first block.
            case 179:
                AString.Append(B33[0]);
                BString.Append(S76);
                break;
            case 180:
                AString.Append(B34[0]);
                BString.Append(S76);
                break;
            case 181:
                AString.Append(B35[0]);
                BString.Append(S76);
                break;
            case 182:
                AString.Append(B36[0]);
                BString.Append(S76);
                break;
            case 183:
                AString.Append(B37[0]);
                BString.Append(S76);
                break;
            case 184:
                AString.Append(B38[0]);
                BString.Append(S76);
                break;
            case 185:
                AString.Append(B39[0]);
                BString.Append(S76);
                break;
            case 186:
                AString.Append(B3A[0]);
                BString.Append(S76);
                break;
            case 187:
                AString.Append(B3B[0]);
                BString.Append(S76);
                break;
            case 188:
                AString.Append(B3C[0]);
                BString.Append(S76);
                break;
            case 189:
                AString.Append(B3D[0]);
                BString.Append(S76);
                break;
            case 190:
                AString.Append(B3E[0]);
                BString.Append(S76);
                break;
            case 191:
                AString.Append(B3F[0]);
                BString.Append(S76);
                break;
            case 192:
                AString.Append(B40[0]);
                BString.Append(S76);
                break;
            case 193:
                AString.Append(B41[0]);
                BString.Append(S76);
                break;
            case 194:
                AString.Append(B42[0]);
                BString.Append(S76);
                break;
            case 195:
                AString.Append(B43[0]);
                BString.Append(S76);
                break;
            case 196:
                AString.Append(B44[0]);
                BString.Append(S76);
                break;
            case 197:
                AString.Append(B45[0]);
                BString.Append(S76);
                break;
            case 198:
                AString.Append(B46[0]);
                BString.Append(S76);
                break;
            case 199:
                AString.Append(B47[0]);
                BString.Append(S76);
                break;
            case 200:
                AString.Append(B48[0]);
                BString.Append(S76);
                break;
            case 201:
                AString.Append(B49[0]);
                BString.Append(S76);
                break;
            case 202:
                AString.Append(B4A[0]);
                BString.Append(S76);
                break;
            case 203:
                AString.Append(B4B[0]);
                BString.Append(S76);
                break;
            case 204:
                AString.Append(B4C[0]);
                BString.Append(S76);
                break;
            case 205:
                AString.Append(B4D[0]);
                BString.Append(S76);
                break;
            case 206:
                AString.Append(B4E[0]);
                BString.Append(S76);
                break;
            case 207:
                AString.Append(B4F[0]);
                BString.Append(S76);
                break;
            case 208:
                AString.Append(B50[0]);
                BString.Append(S76);
                break;
            case 209:
                AString.Append(B51[0]);
                BString.Append(S76);
                break;
            case 210:
                AString.Append(B52[0]);
                BString.Append(S76);
                break;
            case 211:
                AString.Append(B53[0]);
                BString.Append(S76);
                break;
            case 212:
                AString.Append(B54[0]);
                BString.Append(S76);
                break;
            case 213:
                AString.Append(B55[0]);
                BString.Append(S76);
                break;
            case 214:
                AString.Append(B56[0]);
                BString.Append(S76);
                break;
            case 215:
                AString.Append(B57[0]);
                BString.Append(S76);
                break;
            case 216:
                AString.Append(B58[0]);
                BString.Append(S76);
                break;
            case 217:
                AString.Append(B59[0]);
                BString.Append(S76);
                break;
            case 218:
                AString.Append(B5A[0]);
                BString.Append(S76);
                break;
            case 219:
                AString.Append(B5B[0]);
                BString.Append(S76);
                break;
            case 220:
                AString.Append(B5C[0]);
                BString.Append(S76);
                break;
            case 221:
                AString.Append(B5D[0]);
                BString.Append(S76);
                break;
            case 222:
                AString.Append(B5E[0]);
                BString.Append(S76);
                break;
            case 223:
                AString.Append(B5F[0]);
                BString.Append(S76);
                break;
            case 224:
                AString.Append(B60[0]);
                BString.Append(S76);
                break;
            case 225:
                AString.Append(B61[0]);
                BString.Append(S76);
                break;
            case 226:
                AString.Append(B62[0]);
                BString.Append(S76);
                break;
            case 227:
                AString.Append(B63[0]);
                BString.Append(S76);
                break;
            case 228:
                AString.Append(B64[0]);
                BString.Append(S76);
                break;
            // 229 (101 + 128) is the last B-table case; 230 to 239 return empty strings.
            case 229:
                AString.Append(B65[0]);
                BString.Append(S76);
                break;
            // 240 to 247 reuse S77 to S84 in the same order as 112 to 119, but with S76.
            case 240:
                AString.Append(S77);
                BString.Append(S76);
                break;
            case 241:
                AString.Append(S78);
                BString.Append(S76);
                break;
            case 242:
                AString.Append(S79);
                BString.Append(S76);
                break;
            case 243:
                AString.Append(S80);
                BString.Append(S76);
                break;
            case 244:
                AString.Append(S81);
                BString.Append(S76);
                break;
            case 245:
                AString.Append(S82);
                BString.Append(S76);
                break;
            case 246:
                AString.Append(S83);
                BString.Append(S76);
                break;
            case 247:
                AString.Append(S84);
                BString.Append(S76);
                break;
            case 248:
                AString.Append(Text001);
                BString.Append(S76);
                break;
            case 249:
                AString.Append(Text002);
                BString.Append(S76);
                break;
            case 250:
                AString.Append(Text003);
                BString.Append(S76);
                break;
            case 251:
                AString.Append(Text004);
                BString.Append(S76);
                break;
            case 252:
                AString.Append(Text005);
                BString.Append(S76);
                break;
            // 254 is the only code that reads S100, and it is paired with S76; 253 and 255 match
            // nothing.
            case 254:
                AString.Append(S100);
                BString.Append(S76);
                break;
        }

        // A new array is built on each call, and both entries are non-null because
        // StringBuilder.ToString never returns null.
        return new[] { AString.ToString(), BString.ToString() };
    }

    /// <summary>
    /// Splits a stored macro on commas and returns the first two parts in reverse order. So "a,b"
    /// gives { "b", "a" }, and "a,b,c" also gives { "b", "a" } with the rest dropped. Text with no
    /// comma, including an empty string, yields two empty strings. Data must not be null, because
    /// Split is called on it directly.
    /// </summary>
    internal static string[] GetKeyData(string Data)
    {
        var bData = Data.Split(',');
        // The part after the first comma goes to index 0 and the part before it to index 1. Empty
        // parts are kept, so ",x" gives { "x", "" } and "x," gives { "", "x" }.
        return bData.Length >= 2 ? new[] { bData[1], bData[0] } : new[] { "", "" };
    }

    /// <summary>
    /// Maps a mouse code with one set bit to a four-string row. Elements 0, 2 and 3 come from one
    /// BFF table, and element 1 is replaced by S75 or S76. The even bits (1, 4, 16, 64, 256) give
    /// S75, and the bit above each (2, 8, 32, 128, 512) gives S76 with the same table, so 4 and 8
    /// both read BFF4. Delta matters only for 1024.
    /// </summary>
    internal static string[] GetMouseData(Int32 Data, Int32 Delta)
    {
        var aString = String.Empty;
        var bString = String.Empty;
        // Datax is a static member written before the switch on every call, even when the result
        // is empty. Anything reading it later sees the binary digits of the last code passed in:
        // 1024 gives "10000000000", 0 gives "0", and a negative code gives 32 digits.
        Datax = Convert.ToString(Data, 2);

        // Only exact matches count. A code with two bits set, such as 3 or 5, matches no case and
        // falls through to the empty result.
        switch (Data)
        {
            // Bits 0 and 1 select BFF3. Element 1 of a BFF table is never returned, because S75 or
            // S76 takes its place.
            case 1:
                return new[] { BFF3[0], S75, BFF3[2], BFF3[3] };
            // 2 is the upper bit of the first pair, so it reads the same BFF3 row as 1 but carries
            // S76.
            case 2:
                return new[] { BFF3[0], S76, BFF3[2], BFF3[3] };
            case 4:
                return new[] { BFF4[0], S75, BFF4[2], BFF4[3] };
            case 8:
                return new[] { BFF4[0], S76, BFF4[2], BFF4[3] };
            case 16:
                return new[] { BFF5[0], S75, BFF5[2], BFF5[3] };
            case 32:
                return new[] { BFF5[0], S76, BFF5[2], BFF5[3] };
            case 64:
                return new[] { BFF6[0], S75, BFF6[2], BFF6[3] };
            case 128:
                return new[] { BFF6[0], S76, BFF6[2], BFF6[3] };
            // Bits 8 and 9 select BFF7, the last pair handled; 2048 and above return the empty
            // result.
            case 256:
                return new[] { BFF7[0], S75, BFF7[2], BFF7[3] };
            case 512:
                return new[] { BFF7[0], S76, BFF7[2], BFF7[3] };
            // 1024 is decided by Delta: -120 yields BFF1 and 120 yields BFF2, both with S76. Any
            // other Delta, including 0 or a multiple such as 240 or -240, breaks out to the empty
            // result.
            case 1024:
                if (Delta == -120)
                    return new[] { BFF1[0], S76, BFF1[2], BFF1[3] };

                else if (Delta == 120)
                    return new[] { BFF2[0], S76, BFF2[2], BFF2[3] };

                // Reached only by 1024 with a Delta other than 120 or -120.
                break;
        }
        // Unlike the key overloads, this fallback holds four nulls, not empty strings, so callers
        // must check each element before using it as text.
        return new string[4];
    }
}
