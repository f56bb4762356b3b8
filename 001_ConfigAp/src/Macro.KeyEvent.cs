/*
 * Maps a key event, given as a key name, a scan code and a status string, to a single byte by
 * walking one long else-if chain over the class's key tables. Each table is used as an array whose
 * element 3 holds a scan code as hexadecimal text and whose element 0 holds a key name. Most
 * branches test only the scan code, while some also require the name to match. The first branch
 * whose test passes decides the outcome: status S75 yields a base code, S76 yields that code plus
 * 128, and any other status, or no matching branch, yields 0. The method keeps no state, so calls
 * need no particular order.
 */
using System;

namespace ConfigAp.handle;
internal partial class Macro
{
    /// <summary>
    /// Key is read only by branches that add a name test. ScanCode is compared with each table's
    /// parsed value in turn. Status is compared with ==, which on strings is ordinal and
    /// case-sensitive, so a status differing only in letter case matches neither S75 nor S76.
    /// </summary>
    internal static byte GetKeyScanCode(string Key, string Status, int ScanCode)
    {
      // Convert.ToInt32 with base 16 parses the table text again on every call, so a lookup does
      // one parse per branch tried until a match. Text that is not valid hexadecimal throws
      // FormatException here, and the whole lookup fails instead of returning 0. Example: a scan
      // code equal to the value in B04[3] with status S75 returns 4, and with S76 it returns 132,
      // which is 4 + 128.
      if (ScanCode == Convert.ToInt32(B04[3], 16))
      {
        // Only S75 and S76 are recognised. Each branch checks S75 first, but the two tests cannot
        // both be true for one string, so their order does not change the result.
        if (Status == S75)
          return 4;
        // If the scan code matched but Status is neither S75 nor S76, control leaves this block
        // and skips every remaining else-if. The method then reaches the final return 0, and a
        // later table with the same scan code is never consulted.
        if (Status == S76)
          return 132;
      }
      else if (ScanCode == Convert.ToInt32(B59[3], 16) && Key == B59[0])
      {
        // Reached only when both the scan code and the key name equal the B59 entries. If the scan
        // code matches but the name does not, the condition is false and evaluation moves on to
        // the next else-if. Another table with the same scan code can then still match, so the
        // name test is what separates entries that share a scan code.
        if (Status == S75)
          return 89;
        // The paired value keeps the base code in the low seven bits and sets bit 7: 89 is 0x59,
        // and 0x59 | 0x80 = 0xD9, which is 217.
        if (Status == S76)
          return 217;
      }
      else if (ScanCode == Convert.ToInt32(B5A[3], 16) && Key == B5A[0])
      {
        // B5A through B62 follow the same name-tested pattern with consecutive base codes 90 to
        // 98, each paired with base + 128, giving 218 to 226.
        if (Status == S75)
          return 90;
        if (Status == S76)
          return 218;
      }
      else if (ScanCode == Convert.ToInt32(B5B[3], 16) && Key == B5B[0])
      {
        if (Status == S75)
          return 91;
        if (Status == S76)
          return 219;
      }
      else if (ScanCode == Convert.ToInt32(B5C[3], 16) && Key == B5C[0])
      {
        if (Status == S75)
          return 92;
        if (Status == S76)
          return 220;
      }
      else if (ScanCode == Convert.ToInt32(B5D[3], 16) && Key == B5D[0])
      {
        if (Status == S75)
          return 93;
        if (Status == S76)
          return 221;
      }
      else if (ScanCode == Convert.ToInt32(B5E[3], 16) && Key == B5E[0])
      {
        if (Status == S75)
          return 94;
        if (Status == S76)
          return 222;
      }
      else if (ScanCode == Convert.ToInt32(B5F[3], 16) && Key == B5F[0])
      {
        if (Status == S75)
          return 95;
        if (Status == S76)
          return 223;
      }
      else if (ScanCode == Convert.ToInt32(B60[3], 16) && Key == B60[0])
      {
        if (Status == S75)
          return 96;
        if (Status == S76)
          return 224;
      }
      else if (ScanCode == Convert.ToInt32(B61[3], 16) && Key == B61[0])
      {
        if (Status == S75)
          return 97;
        if (Status == S76)
          return 225;
      }
      else if (ScanCode == Convert.ToInt32(B62[3], 16) && Key == B62[0])
      {
        if (Status == S75)
          return 98;
        if (Status == S76)
          return 226;
      }
      else if (ScanCode == Convert.ToInt32(B05[3], 16))
      {
        // From B05 onward most branches test the scan code alone, so any Key value is accepted. A
        // name-tested entry earlier in the chain that fails on its name falls through to these
        // branches, and one of them catches it if its scan code is equal.
        if (Status == S75)
          return 5;
        if (Status == S76)
          return 133;
      }
      else if (ScanCode == Convert.ToInt32(B06[3], 16))
      {
        // Because this test ignores Key, two different key names that report this scan code
        // receive the same byte.
        if (Status == S75)
          return 6;
        if (Status == S76)
          return 134;
      }
      else if (ScanCode == Convert.ToInt32(B07[3], 16))
      {
        if (Status == S75)
          return 7;
        if (Status == S76)
          return 135;
      }
      else if (ScanCode == Convert.ToInt32(B08[3], 16))
      {
        if (Status == S75)
          return 8;
        if (Status == S76)
          return 136;
      }
      else if (ScanCode == Convert.ToInt32(B09[3], 16))
      {
        if (Status == S75)
          return 9;
        if (Status == S76)
          return 137;
      }
      else if (ScanCode == Convert.ToInt32(B0A[3], 16))
      {
        if (Status == S75)
          return 10;
        if (Status == S76)
          return 138;
      }
      else if (ScanCode == Convert.ToInt32(B0B[3], 16))
      {
        if (Status == S75)
          return 11;
        if (Status == S76)
          return 139;
      }
      else if (ScanCode == Convert.ToInt32(B0C[3], 16))
      {
        if (Status == S75)
          return 12;
        if (Status == S76)
          return 140;
      }
      else if (ScanCode == Convert.ToInt32(B0D[3], 16))
      {
        if (Status == S75)
          return 13;
        if (Status == S76)
          return 141;
      }
      else if (ScanCode == Convert.ToInt32(B0E[3], 16))
      {
        if (Status == S75)
          return 14;
        if (Status == S76)
          return 142;
      }
      else if (ScanCode == Convert.ToInt32(B0F[3], 16))
      {
        // Base codes in this run rise by one per branch, from 5 up to 49 at B31, and each S76
        // value stays exactly 128 above its S75 value.
        if (Status == S75)
          return 15;
        if (Status == S76)
          return 143;
      }
      else if (ScanCode == Convert.ToInt32(B10[3], 16))
      {
        if (Status == S75)
          return 16;
        if (Status == S76)
          return 144;
      }
      else if (ScanCode == Convert.ToInt32(B11[3], 16))
      {
        if (Status == S75)
          return 17;
        if (Status == S76)
          return 145;
      }
      else if (ScanCode == Convert.ToInt32(B12[3], 16))
      {
        if (Status == S75)
          return 18;
        if (Status == S76)
          return 146;
      }
      else if (ScanCode == Convert.ToInt32(B13[3], 16))
      {
        if (Status == S75)
          return 19;
        if (Status == S76)
          return 147;
      }
      else if (ScanCode == Convert.ToInt32(B14[3], 16))
      {
        if (Status == S75)
          return 20;
        if (Status == S76)
          return 148;
      }
      else if (ScanCode == Convert.ToInt32(B15[3], 16))
      {
        if (Status == S75)
          return 21;
        if (Status == S76)
          return 149;
      }
      else if (ScanCode == Convert.ToInt32(B16[3], 16))
      {
        if (Status == S75)
          return 22;
        if (Status == S76)
          return 150;
      }
      else if (ScanCode == Convert.ToInt32(B17[3], 16))
      {
        if (Status == S75)
          return 23;
        if (Status == S76)
          return 151;
      }
      else if (ScanCode == Convert.ToInt32(B18[3], 16))
      {
        if (Status == S75)
          return 24;
        if (Status == S76)
          return 152;
      }
      else if (ScanCode == Convert.ToInt32(B19[3], 16))
      {
        if (Status == S75)
          return 25;
        if (Status == S76)
          return 153;
      }
      else if (ScanCode == Convert.ToInt32(B1A[3], 16))
      {
        if (Status == S75)
          return 26;
        if (Status == S76)
          return 154;
      }
      else if (ScanCode == Convert.ToInt32(B1B[3], 16))
      {
        if (Status == S75)
          return 27;
        if (Status == S76)
          return 155;
      }
      else if (ScanCode == Convert.ToInt32(B1C[3], 16))
      {
        if (Status == S75)
          return 28;
        if (Status == S76)
          return 156;
      }
      else if (ScanCode == Convert.ToInt32(B1D[3], 16))
      {
        if (Status == S75)
          return 29;
        if (Status == S76)
          return 157;
      }
      else if (ScanCode == Convert.ToInt32(B1E[3], 16))
      {
        if (Status == S75)
          return 30;
        if (Status == S76)
          return 158;
      }
      else if (ScanCode == Convert.ToInt32(B1F[3], 16))
      {
        if (Status == S75)
          return 31;
        if (Status == S76)
          return 159;
      }
      else if (ScanCode == Convert.ToInt32(B20[3], 16))
      {
        if (Status == S75)
          return 32;
        if (Status == S76)
          return 160;
      }
      else if (ScanCode == Convert.ToInt32(B21[3], 16))
      {
        if (Status == S75)
          return 33;
        if (Status == S76)
          return 161;
      }
      else if (ScanCode == Convert.ToInt32(B22[3], 16))
      {
        if (Status == S75)
          return 34;
        if (Status == S76)
          return 162;
      }
      else if (ScanCode == Convert.ToInt32(B23[3], 16))
      {
        if (Status == S75)
          return 35;
        if (Status == S76)
          return 163;
      }
      else if (ScanCode == Convert.ToInt32(B24[3], 16))
      {
        if (Status == S75)
          return 36;
        if (Status == S76)
          return 164;
      }
      else if (ScanCode == Convert.ToInt32(B25[3], 16))
      {
        if (Status == S75)
          return 37;
        if (Status == S76)
          return 165;
      }
      else if (ScanCode == Convert.ToInt32(B26[3], 16))
      {
        if (Status == S75)
          return 38;
        if (Status == S76)
          return 166;
      }
      else if (ScanCode == Convert.ToInt32(B27[3], 16))
      {
        if (Status == S75)
          return 39;
        if (Status == S76)
          return 167;
      }
      else if (ScanCode == Convert.ToInt32(B28[3], 16))
      {
        if (Status == S75)
          return 40;
        if (Status == S76)
          return 168;
      }
      else if (ScanCode == Convert.ToInt32(B29[3], 16))
      {
        if (Status == S75)
          return 41;
        if (Status == S76)
          return 169;
      }
      else if (ScanCode == Convert.ToInt32(B2A[3], 16))
      {
        if (Status == S75)
          return 42;
        if (Status == S76)
          return 170;
      }
      else if (ScanCode == Convert.ToInt32(B2B[3], 16))
      {
        if (Status == S75)
          return 43;
        if (Status == S76)
          return 171;
      }
      else if (ScanCode == Convert.ToInt32(B2C[3], 16))
      {
        if (Status == S75)
          return 44;
        if (Status == S76)
          return 172;
      }
      else if (ScanCode == Convert.ToInt32(B2D[3], 16))
      {
        if (Status == S75)
          return 45;
        if (Status == S76)
          return 173;
      }
      else if (ScanCode == Convert.ToInt32(B2E[3], 16))
      {
        if (Status == S75)
          return 46;
        if (Status == S76)
          return 174;
      }
      else if (ScanCode == Convert.ToInt32(B2F[3], 16))
      {
        if (Status == S75)
          return 47;
        if (Status == S76)
          return 175;
      }
      else if (ScanCode == Convert.ToInt32(B30[3], 16))
      {
        if (Status == S75)
          return 48;
        if (Status == S76)
          return 176;
      }
      else if (ScanCode == Convert.ToInt32(B31[3], 16))
      {
        if (Status == S75)
          return 49;
        if (Status == S76)
          return 177;
      }
      else if (ScanCode == Convert.ToInt32(B33[3], 16))
      {
        // Position in the chain decides precedence only. If two scan-code-only tables held the
        // same value, the earlier branch would always win and the later one could never be
        // reached.
        if (Status == S75)
          return 51;
        if (Status == S76)
          return 179;
      }
      else if (ScanCode == Convert.ToInt32(B34[3], 16))
      {
        if (Status == S75)
          return 52;
        if (Status == S76)
          return 180;
      }
      else if (ScanCode == Convert.ToInt32(B35[3], 16))
      {
        if (Status == S75)
          return 53;
        if (Status == S76)
          return 181;
      }
      else if (ScanCode == Convert.ToInt32(B36[3], 16))
      {
        if (Status == S75)
          return 54;
        if (Status == S76)
          return 182;
      }
      else if (ScanCode == Convert.ToInt32(B37[3], 16))
      {
        if (Status == S75)
          return 55;
        if (Status == S76)
          return 183;
      }
      else if (ScanCode == Convert.ToInt32(B38[3], 16) && Key == B38[0])
      {
        // Like the B59 group, B38 also requires Key to match. With a mismatched name the lookup
        // continues to B39 and beyond, and returns 0 if no later table has the same scan code.
        if (Status == S75)
          return 56;
        if (Status == S76)
          return 184;
      }
      else if (ScanCode == Convert.ToInt32(B39[3], 16))
      {
        if (Status == S75)
          return 57;
        if (Status == S76)
          return 185;
      }
      else if (ScanCode == Convert.ToInt32(B3A[3], 16))
      {
        if (Status == S75)
          return 58;
        if (Status == S76)
          return 186;
      }
      else if (ScanCode == Convert.ToInt32(B3B[3], 16))
      {
        if (Status == S75)
          return 59;
        if (Status == S76)
          return 187;
      }
      else if (ScanCode == Convert.ToInt32(B3C[3], 16))
      {
        if (Status == S75)
          return 60;
        if (Status == S76)
          return 188;
      }
      else if (ScanCode == Convert.ToInt32(B3D[3], 16))
      {
        if (Status == S75)
          return 61;
        if (Status == S76)
          return 189;
      }
      else if (ScanCode == Convert.ToInt32(B3E[3], 16))
      {
        if (Status == S75)
          return 62;
        if (Status == S76)
          return 190;
      }
      else if (ScanCode == Convert.ToInt32(B3F[3], 16))
      {
        if (Status == S75)
          return 63;
        if (Status == S76)
          return 191;
      }
      else if (ScanCode == Convert.ToInt32(B40[3], 16))
      {
        if (Status == S75)
          return 64;
        if (Status == S76)
          return 192;
      }
      else if (ScanCode == Convert.ToInt32(B41[3], 16))
      {
        if (Status == S75)
          return 65;
        if (Status == S76)
          return 193;
      }
      else if (ScanCode == Convert.ToInt32(B42[3], 16))
      {
        if (Status == S75)
          return 66;
        if (Status == S76)
          return 194;
      }
      else if (ScanCode == Convert.ToInt32(B43[3], 16))
      {
        if (Status == S75)
          return 67;
        if (Status == S76)
          return 195;
      }
      else if (ScanCode == Convert.ToInt32(B44[3], 16))
      {
        if (Status == S75)
          return 68;
        if (Status == S76)
          return 196;
      }
      else if (ScanCode == Convert.ToInt32(B45[3], 16))
      {
        if (Status == S75)
          return 69;
        if (Status == S76)
          return 197;
      }
      else if (ScanCode == Convert.ToInt32(B46[3], 16) && Key == B46[0])
      {
        // B46 is another name-tested entry. A key with this scan code but a different name can
        // only be matched by a later scan-code-only branch with the same value.
        if (Status == S75)
          return 70;
        if (Status == S76)
          return 198;
      }
      else if (ScanCode == Convert.ToInt32(B47[3], 16))
      {
        if (Status == S75)
          return 71;
        if (Status == S76)
          return 199;
      }
      else if (ScanCode == Convert.ToInt32(B48[3], 16) && Key == B48[0])
      {
        // B48 requires both scan code and name. A mismatch on either continues the chain rather
        // than ending it.
        if (Status == S75)
          return 72;
        if (Status == S76)
          return 200;
      }
      else if (ScanCode == Convert.ToInt32(B49[3], 16))
      {
        if (Status == S75)
          return 73;
        if (Status == S76)
          return 201;
      }
      else if (ScanCode == Convert.ToInt32(B4A[3], 16))
      {
        if (Status == S75)
          return 74;
        if (Status == S76)
          return 202;
      }
      else if (ScanCode == Convert.ToInt32(B4B[3], 16))
      {
        if (Status == S75)
          return 75;
        if (Status == S76)
          return 203;
      }
      else if (ScanCode == Convert.ToInt32(B4C[3], 16) && Key == B4C[0])
      {
        // B4C is the last name-tested entry before the run of scan-code-only branches that ends at
        // B65.
        if (Status == S75)
          return 76;
        if (Status == S76)
          return 204;
      }
      else if (ScanCode == Convert.ToInt32(B4D[3], 16))
      {
        if (Status == S75)
          return 77;
        if (Status == S76)
          return 205;
      }
      else if (ScanCode == Convert.ToInt32(B4E[3], 16))
      {
        if (Status == S75)
          return 78;
        if (Status == S76)
          return 206;
      }
      else if (ScanCode == Convert.ToInt32(B4F[3], 16))
      {
        if (Status == S75)
          return 79;
        if (Status == S76)
          return 207;
      }
      else if (ScanCode == Convert.ToInt32(B50[3], 16))
      {
        if (Status == S75)
          return 80;
        if (Status == S76)
          return 208;
      }
      else if (ScanCode == Convert.ToInt32(B51[3], 16))
      {
        if (Status == S75)
          return 81;
        if (Status == S76)
          return 209;
      }
      else if (ScanCode == Convert.ToInt32(B52[3], 16))
      {
        if (Status == S75)
          return 82;
        if (Status == S76)
          return 210;
      }
      else if (ScanCode == Convert.ToInt32(B53[3], 16))
      {
        if (Status == S75)
          return 83;
        if (Status == S76)
          return 211;
      }
      else if (ScanCode == Convert.ToInt32(B54[3], 16))
      {
        if (Status == S75)
          return 84;
        if (Status == S76)
          return 212;
      }
      else if (ScanCode == Convert.ToInt32(B55[3], 16))
      {
        if (Status == S75)
          return 85;
        if (Status == S76)
          return 213;
      }
      else if (ScanCode == Convert.ToInt32(B56[3], 16))
      {
        if (Status == S75)
          return 86;
        if (Status == S76)
          return 214;
      }
      else if (ScanCode == Convert.ToInt32(B57[3], 16))
      {
        if (Status == S75)
          return 87;
        if (Status == S76)
          return 215;
      }
      else if (ScanCode == Convert.ToInt32(B58[3], 16))
      {
        if (Status == S75)
          return 88;
        if (Status == S76)
          return 216;
      }
      else if (ScanCode == Convert.ToInt32(B63[3], 16))
      {
        // Base codes resume at 99 after the B58 entry because 89 to 98 were already produced by
        // the B59 to B62 branches tested near the top. Moving a branch within the chain changes
        // precedence, not the value it returns.
        if (Status == S75)
          return 99;
        if (Status == S76)
          return 227;
      }
      else if (ScanCode == Convert.ToInt32(B64[3], 16))
      {
        if (Status == S75)
          return 100;
        if (Status == S76)
          return 228;
      }
      else if (ScanCode == Convert.ToInt32(B65[3], 16))
      {
        if (Status == S75)
          return 101;
        if (Status == S76)
          return 229;
      }
      else if (ScanCode == Convert.ToInt32(BE01[3], 16) && Key == BE01[0])
      {
        // BE01 to BE71 are name-tested and map to base codes 112 to 119, paired with 240 to 247.
        // Each needs both the scan code and the name to match before Status is looked at.
        if (Status == S75)
          return 112;
        if (Status == S76)
          return 240;
      }
      else if (ScanCode == Convert.ToInt32(BE11[3], 16) && Key == BE11[0])
      {
        if (Status == S75)
          return 113;
        if (Status == S76)
          return 241;
      }
      else if (ScanCode == Convert.ToInt32(BE21[3], 16) && Key == BE21[0])
      {
        if (Status == S75)
          return 114;
        if (Status == S76)
          return 242;
      }
      else if (ScanCode == Convert.ToInt32(BE31[3], 16) && Key == BE31[0])
      {
        if (Status == S75)
          return 115;
        if (Status == S76)
          return 243;
      }
      else if (ScanCode == Convert.ToInt32(BE41[3], 16) && Key == BE41[0])
      {
        if (Status == S75)
          return 116;
        if (Status == S76)
          return 244;
      }
      else if (ScanCode == Convert.ToInt32(BE51[3], 16) && Key == BE51[0])
      {
        if (Status == S75)
          return 117;
        if (Status == S76)
          return 245;
      }
      else if (ScanCode == Convert.ToInt32(BE61[3], 16) && Key == BE61[0])
      {
        if (Status == S75)
          return 118;
        if (Status == S76)
          return 246;
      }
      else if (ScanCode == Convert.ToInt32(BE71[3], 16) && Key == BE71[0])
      {
        if (Status == S75)
          return 119;
        if (Status == S76)
          return 247;
      }
      else if (ScanCode == Convert.ToInt32(BFF3[3], 16))
      {
        // BFF3 to BFF7 test only the scan code and return base codes 120 to 124, paired with 248
        // to 252. The largest value any status-dependent branch returns is therefore 252, well
        // inside a byte.
        if (Status == S75)
          return 120;
        if (Status == S76)
          return 248;
      }
      else if (ScanCode == Convert.ToInt32(BFF4[3], 16))
      {
        if (Status == S75)
          return 121;
        if (Status == S76)
          return 249;
      }
      else if (ScanCode == Convert.ToInt32(BFF5[3], 16))
      {
        if (Status == S75)
          return 122;
        if (Status == S76)
          return 250;
      }
      else if (ScanCode == Convert.ToInt32(BFF6[3], 16))
      {
        if (Status == S75)
          return 123;
        if (Status == S76)
          return 251;
      }
      else if (ScanCode == Convert.ToInt32(BFF7[3], 16))
      {
        if (Status == S75)
          return 124;
        if (Status == S76)
          return 252;
      }
      else if (ScanCode == Convert.ToInt32(BFF1[3], 16))
      {
        // Unlike the branches above, BFF1 returns 126 for either recognised status, so the result
        // carries no status information. A status other than S75 or S76 still ends the chain and
        // gives 0.
        if (Status == S76 || Status == S75)
          return 126;
      }
      else if (ScanCode == Convert.ToInt32(BFF2[3], 16))
      {
        // BFF2 likewise ignores which of the two statuses arrived and always returns 254, which is
        // 126 + 128. Its result therefore has bit 7 set whatever the status.
        if (Status == S76 || Status == S75)
          return 254;
      }
      // Reached when no branch matched, or when a branch matched but Status was neither S75 nor
      // S76. A caller cannot tell these cases apart from the value alone. Zero is never returned
      // by a successful branch, because the smallest code any branch returns is 4.
      return 0;
    }
}
