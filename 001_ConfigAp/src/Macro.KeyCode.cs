/*
 * Translates an integer scan code into a key code by walking a fixed chain of Macro's static
 * string entries. In each entry, element 3 is hexadecimal text compared with the scan code, and
 * element 2 is decimal text converted into the returned number. In ten entries, element 0 is a
 * character text that C must also equal. The first entry that matches wins, so the chain's order
 * decides any scan code that several entries share, and no match yields 0. GetHIDKeyCode and
 * GetVisualKeyCode run the same chain in the same order, keep no state of their own and only read
 * the shared static entries, whose text must parse as numbers or Convert.ToInt32 throws.
 */
using System;

namespace ConfigAp.handle;
internal partial class Macro
{
    /// <summary>
    /// Returns element 2 of the first entry whose element 3, read in base 16, equals ScanCode. The
    /// entries B59 to B62 also require C to equal their element 0, and the result is 0 when nothing
    /// matches. Each test parses its entry's text again on every call, so an unmatched code parses
    /// all of the more than one hundred entries before 0 comes back. ScanCode is compared exactly
    /// as given, with no masking or range check, so a negative or oversized value matches nothing
    /// unless some entry parses to that exact value.
    /// </summary>
    internal static int GetHIDKeyCode(int ScanCode, string C)
    {
        // B04 is tested first and ignores C. If its parsed scan code were shared by one of the
        // character-checked entries below, B04 would answer for every C and that later test could
        // never be reached.
        if (ScanCode == Convert.ToInt32(Macro.B04[3], 16))
        {
            // Worked example: if B04[3] held "1E", Convert.ToInt32 with base 16 gives 30, so a
            // ScanCode of 30 lands here. B04[2] is parsed without a base, as decimal text, so
            // element 2 must be written in decimal while element 3 is written in hexadecimal.
            return Convert.ToInt32(Macro.B04[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B59[3], 16) && C == Macro.B59[0])
        {
            // Reached only when ScanCode equals B59's parsed code and C equals B59[0] under C#'s
            // ordinal, case-sensitive string equality. A null C never equals a non-null B59[0], so
            // a null C passes over every character-checked entry.
            return Convert.ToInt32(Macro.B59[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B5A[3], 16) && C == Macro.B5A[0])
        {
            // When C differs, the chain does not stop. It moves on, so keys that share a scan code
            // within B59 to B62 are told apart only by C. With no matching C, the search continues
            // into the plain entries below and ends at 0 if none of them shares the code.
            return Convert.ToInt32(Macro.B5A[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B5B[3], 16) && C == Macro.B5B[0])
        {
            return Convert.ToInt32(Macro.B5B[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B5C[3], 16) && C == Macro.B5C[0])
        {
            // Two character-checked entries may share a scan code and differ only in element 0; C
            // then selects which element 2 is returned, and the earlier entry wins if their
            // element 0 texts are also equal.
            return Convert.ToInt32(Macro.B5C[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B5D[3], 16) && C == Macro.B5D[0])
        {
            return Convert.ToInt32(Macro.B5D[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B5E[3], 16) && C == Macro.B5E[0])
        {
            return Convert.ToInt32(Macro.B5E[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B5F[3], 16) && C == Macro.B5F[0])
        {
            return Convert.ToInt32(Macro.B5F[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B60[3], 16) && C == Macro.B60[0])
        {
            return Convert.ToInt32(Macro.B60[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B61[3], 16) && C == Macro.B61[0])
        {
            return Convert.ToInt32(Macro.B61[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B62[3], 16) && C == Macro.B62[0])
        {
            // B62 closes the character-checked group. From here to the end of the method every
            // test uses ScanCode alone, so C has no further effect on the result.
            return Convert.ToInt32(Macro.B62[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B05[3], 16))
        {
            // The plain entries run in ascending name order from B05, so for a given code the
            // entry listed first answers. Reordering these blocks changes a result only where two
            // entries parse to the same scan code.
            return Convert.ToInt32(Macro.B05[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B06[3], 16))
        {
            return Convert.ToInt32(Macro.B06[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B07[3], 16))
        {
            return Convert.ToInt32(Macro.B07[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B08[3], 16))
        {
            return Convert.ToInt32(Macro.B08[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B09[3], 16))
        {
            return Convert.ToInt32(Macro.B09[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B0A[3], 16))
        {
            return Convert.ToInt32(Macro.B0A[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B0B[3], 16))
        {
            return Convert.ToInt32(Macro.B0B[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B0C[3], 16))
        {
            return Convert.ToInt32(Macro.B0C[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B0D[3], 16))
        {
            return Convert.ToInt32(Macro.B0D[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B0E[3], 16))
        {
            return Convert.ToInt32(Macro.B0E[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B0F[3], 16))
        {
            return Convert.ToInt32(Macro.B0F[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B10[3], 16))
        {
            // Because each branch parses its entry's text at call time, any change made to an
            // entry's elements is seen by the next call with no reset step.
            return Convert.ToInt32(Macro.B10[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B11[3], 16))
        {
            return Convert.ToInt32(Macro.B11[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B12[3], 16))
        {
            return Convert.ToInt32(Macro.B12[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B13[3], 16))
        {
            return Convert.ToInt32(Macro.B13[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B14[3], 16))
        {
            return Convert.ToInt32(Macro.B14[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B15[3], 16))
        {
            return Convert.ToInt32(Macro.B15[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B16[3], 16))
        {
            return Convert.ToInt32(Macro.B16[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B17[3], 16))
        {
            return Convert.ToInt32(Macro.B17[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B18[3], 16))
        {
            return Convert.ToInt32(Macro.B18[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B19[3], 16))
        {
            return Convert.ToInt32(Macro.B19[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B1A[3], 16))
        {
            return Convert.ToInt32(Macro.B1A[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B1B[3], 16))
        {
            return Convert.ToInt32(Macro.B1B[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B1C[3], 16))
        {
            return Convert.ToInt32(Macro.B1C[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B1D[3], 16))
        {
            return Convert.ToInt32(Macro.B1D[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B1E[3], 16))
        {
            return Convert.ToInt32(Macro.B1E[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B1F[3], 16))
        {
            // Like every plain branch, this test reads only element 3 to match and element 2 to
            // answer; element 0 and any other elements of the entry are not read.
            return Convert.ToInt32(Macro.B1F[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B20[3], 16))
        {
            return Convert.ToInt32(Macro.B20[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B21[3], 16))
        {
            return Convert.ToInt32(Macro.B21[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B22[3], 16))
        {
            return Convert.ToInt32(Macro.B22[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B23[3], 16))
        {
            return Convert.ToInt32(Macro.B23[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B24[3], 16))
        {
            return Convert.ToInt32(Macro.B24[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B25[3], 16))
        {
            return Convert.ToInt32(Macro.B25[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B26[3], 16))
        {
            return Convert.ToInt32(Macro.B26[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B27[3], 16))
        {
            return Convert.ToInt32(Macro.B27[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B28[3], 16))
        {
            return Convert.ToInt32(Macro.B28[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B29[3], 16))
        {
            return Convert.ToInt32(Macro.B29[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B2A[3], 16))
        {
            return Convert.ToInt32(Macro.B2A[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B2B[3], 16))
        {
            return Convert.ToInt32(Macro.B2B[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B2C[3], 16))
        {
            return Convert.ToInt32(Macro.B2C[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B2D[3], 16))
        {
            return Convert.ToInt32(Macro.B2D[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B2E[3], 16))
        {
            return Convert.ToInt32(Macro.B2E[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B2F[3], 16))
        {
            return Convert.ToInt32(Macro.B2F[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B30[3], 16))
        {
            return Convert.ToInt32(Macro.B30[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B31[3], 16))
        {
            return Convert.ToInt32(Macro.B31[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B33[3], 16))
        {
            return Convert.ToInt32(Macro.B33[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B34[3], 16))
        {
            return Convert.ToInt32(Macro.B34[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B35[3], 16))
        {
            return Convert.ToInt32(Macro.B35[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B36[3], 16))
        {
            return Convert.ToInt32(Macro.B36[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B37[3], 16))
        {
            return Convert.ToInt32(Macro.B37[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B38[3], 16))
        {
            return Convert.ToInt32(Macro.B38[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B39[3], 16))
        {
            return Convert.ToInt32(Macro.B39[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B3A[3], 16))
        {
            return Convert.ToInt32(Macro.B3A[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B3B[3], 16))
        {
            return Convert.ToInt32(Macro.B3B[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B3C[3], 16))
        {
            return Convert.ToInt32(Macro.B3C[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B3D[3], 16))
        {
            return Convert.ToInt32(Macro.B3D[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B3E[3], 16))
        {
            return Convert.ToInt32(Macro.B3E[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B3F[3], 16))
        {
            return Convert.ToInt32(Macro.B3F[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B40[3], 16))
        {
            return Convert.ToInt32(Macro.B40[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B41[3], 16))
        {
            return Convert.ToInt32(Macro.B41[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B42[3], 16))
        {
            // An entry whose element 3 text is not valid hexadecimal makes Convert.ToInt32 throw
            // FormatException as soon as the chain reaches it, even when ScanCode would have
            // matched a later entry, because nothing in this method catches the exception.
            return Convert.ToInt32(Macro.B42[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B43[3], 16))
        {
            return Convert.ToInt32(Macro.B43[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B44[3], 16))
        {
            return Convert.ToInt32(Macro.B44[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B45[3], 16))
        {
            return Convert.ToInt32(Macro.B45[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B46[3], 16))
        {
            return Convert.ToInt32(Macro.B46[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B47[3], 16))
        {
            return Convert.ToInt32(Macro.B47[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B48[3], 16))
        {
            return Convert.ToInt32(Macro.B48[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B49[3], 16))
        {
            return Convert.ToInt32(Macro.B49[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B4A[3], 16))
        {
            return Convert.ToInt32(Macro.B4A[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B4B[3], 16))
        {
            return Convert.ToInt32(Macro.B4B[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B4C[3], 16))
        {
            return Convert.ToInt32(Macro.B4C[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B4D[3], 16))
        {
            return Convert.ToInt32(Macro.B4D[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B4E[3], 16))
        {
            return Convert.ToInt32(Macro.B4E[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B4F[3], 16))
        {
            return Convert.ToInt32(Macro.B4F[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B50[3], 16))
        {
            return Convert.ToInt32(Macro.B50[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B51[3], 16))
        {
            return Convert.ToInt32(Macro.B51[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B52[3], 16))
        {
            return Convert.ToInt32(Macro.B52[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B53[3], 16))
        {
            return Convert.ToInt32(Macro.B53[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B54[3], 16))
        {
            return Convert.ToInt32(Macro.B54[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B55[3], 16))
        {
            return Convert.ToInt32(Macro.B55[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B56[3], 16))
        {
            return Convert.ToInt32(Macro.B56[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B57[3], 16))
        {
            return Convert.ToInt32(Macro.B57[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B58[3], 16))
        {
            // B58 ends this plain run. The next test jumps to B63 because B59 to B62 are checked
            // only near the top, together with C, so their scan codes get a result only through
            // those tests unless another entry shares the code.
            return Convert.ToInt32(Macro.B58[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B63[3], 16))
        {
            // B63 to B65 resume the scan-code-only tests after the character-checked group.
            return Convert.ToInt32(Macro.B63[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B64[3], 16))
        {
            return Convert.ToInt32(Macro.B64[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B65[3], 16))
        {
            return Convert.ToInt32(Macro.B65[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.BE01[3], 16))
        {
            // The BE entries follow the B entries and are matched the same way. Their element 3 is
            // still read in base 16; text worth more than 32 bits makes Convert.ToInt32 throw
            // OverflowException, and eight digits with a high first digit parse to a negative int.
            return Convert.ToInt32(Macro.BE01[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.BE11[3], 16))
        {
            return Convert.ToInt32(Macro.BE11[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.BE21[3], 16))
        {
            return Convert.ToInt32(Macro.BE21[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.BE31[3], 16))
        {
            return Convert.ToInt32(Macro.BE31[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.BE41[3], 16))
        {
            return Convert.ToInt32(Macro.BE41[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.BE51[3], 16))
        {
            return Convert.ToInt32(Macro.BE51[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.BE61[3], 16))
        {
            return Convert.ToInt32(Macro.BE61[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.BE71[3], 16))
        {
            return Convert.ToInt32(Macro.BE71[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.BFF3[3], 16))
        {
            // The BFF entries are tested in the order BFF3 to BFF7, then BFF1 and BFF2. That order
            // only matters if two of them share a scan code, in which case the one earlier in this
            // chain wins.
            return Convert.ToInt32(Macro.BFF3[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.BFF4[3], 16))
        {
            return Convert.ToInt32(Macro.BFF4[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.BFF5[3], 16))
        {
            return Convert.ToInt32(Macro.BFF5[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.BFF6[3], 16))
        {
            return Convert.ToInt32(Macro.BFF6[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.BFF7[3], 16))
        {
            return Convert.ToInt32(Macro.BFF7[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.BFF1[3], 16))
        {
            return Convert.ToInt32(Macro.BFF1[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.BFF2[3], 16))
        {
            // BFF2 is the last test. A ScanCode that fails every test above falls to the final
            // else and gets 0. The same 0 comes back for an unknown code and for a
            // character-checked key whose C did not match, so a 0 result does not tell the caller
            // which case applied.
            return Convert.ToInt32(Macro.BFF2[2]);
        }
        else
            return 0;
    }

    /// <summary>
    /// Runs the same chain as GetHIDKeyCode, entry for entry and in the same order, so for any
    /// ScanCode and C both methods return the same number. Keeping them equal means changing both
    /// whenever an entry is added, removed or moved.
    /// </summary>
    internal static int GetVisualKeyCode(int ScanCode, string C)
    {
        // As in the HID lookup, B04 answers before any character check is made, whatever C holds.
        if (ScanCode == Convert.ToInt32(Macro.B04[3], 16))
        {
            // If B04[2] held "4", this branch would return 4 for B04's scan code whether C is
            // null, empty or any character.
            return Convert.ToInt32(Macro.B04[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B59[3], 16) && C == Macro.B59[0])
        {
            // A match needs both the right scan code and exact equality between C and B59[0]. A C
            // that differs from B59[0] only in letter case fails this test even when the scan code
            // is right.
            return Convert.ToInt32(Macro.B59[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B5A[3], 16) && C == Macro.B5A[0])
        {
            return Convert.ToInt32(Macro.B5A[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B5B[3], 16) && C == Macro.B5B[0])
        {
            return Convert.ToInt32(Macro.B5B[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B5C[3], 16) && C == Macro.B5C[0])
        {
            return Convert.ToInt32(Macro.B5C[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B5D[3], 16) && C == Macro.B5D[0])
        {
            return Convert.ToInt32(Macro.B5D[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B5E[3], 16) && C == Macro.B5E[0])
        {
            return Convert.ToInt32(Macro.B5E[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B5F[3], 16) && C == Macro.B5F[0])
        {
            // Each failed character-checked test costs a fresh base-16 parse of element 3, done
            // before C is compared, because the scan code is tested first in the condition.
            return Convert.ToInt32(Macro.B5F[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B60[3], 16) && C == Macro.B60[0])
        {
            return Convert.ToInt32(Macro.B60[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B61[3], 16) && C == Macro.B61[0])
        {
            return Convert.ToInt32(Macro.B61[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B62[3], 16) && C == Macro.B62[0])
        {
            // Once B62's test fails, C is not read again for the rest of this method.
            return Convert.ToInt32(Macro.B62[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B05[3], 16))
        {
            // From B05 onward the result depends on ScanCode alone, in the same order as in the
            // HID lookup, so the two methods pick the same entry for a shared scan code.
            return Convert.ToInt32(Macro.B05[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B06[3], 16))
        {
            return Convert.ToInt32(Macro.B06[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B07[3], 16))
        {
            return Convert.ToInt32(Macro.B07[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B08[3], 16))
        {
            return Convert.ToInt32(Macro.B08[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B09[3], 16))
        {
            return Convert.ToInt32(Macro.B09[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B0A[3], 16))
        {
            return Convert.ToInt32(Macro.B0A[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B0B[3], 16))
        {
            return Convert.ToInt32(Macro.B0B[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B0C[3], 16))
        {
            return Convert.ToInt32(Macro.B0C[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B0D[3], 16))
        {
            return Convert.ToInt32(Macro.B0D[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B0E[3], 16))
        {
            return Convert.ToInt32(Macro.B0E[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B0F[3], 16))
        {
            return Convert.ToInt32(Macro.B0F[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B10[3], 16))
        {
            return Convert.ToInt32(Macro.B10[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B11[3], 16))
        {
            return Convert.ToInt32(Macro.B11[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B12[3], 16))
        {
            return Convert.ToInt32(Macro.B12[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B13[3], 16))
        {
            return Convert.ToInt32(Macro.B13[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B14[3], 16))
        {
            return Convert.ToInt32(Macro.B14[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B15[3], 16))
        {
            return Convert.ToInt32(Macro.B15[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B16[3], 16))
        {
            return Convert.ToInt32(Macro.B16[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B17[3], 16))
        {
            return Convert.ToInt32(Macro.B17[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B18[3], 16))
        {
            return Convert.ToInt32(Macro.B18[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B19[3], 16))
        {
            return Convert.ToInt32(Macro.B19[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B1A[3], 16))
        {
            return Convert.ToInt32(Macro.B1A[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B1B[3], 16))
        {
            return Convert.ToInt32(Macro.B1B[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B1C[3], 16))
        {
            // Each condition builds its integer by parsing text on every call, so a lookup that
            // ends at a late entry such as BFF2 first parses more than one hundred strings.
            return Convert.ToInt32(Macro.B1C[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B1D[3], 16))
        {
            return Convert.ToInt32(Macro.B1D[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B1E[3], 16))
        {
            return Convert.ToInt32(Macro.B1E[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B1F[3], 16))
        {
            return Convert.ToInt32(Macro.B1F[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B20[3], 16))
        {
            return Convert.ToInt32(Macro.B20[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B21[3], 16))
        {
            return Convert.ToInt32(Macro.B21[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B22[3], 16))
        {
            return Convert.ToInt32(Macro.B22[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B23[3], 16))
        {
            return Convert.ToInt32(Macro.B23[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B24[3], 16))
        {
            return Convert.ToInt32(Macro.B24[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B25[3], 16))
        {
            return Convert.ToInt32(Macro.B25[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B26[3], 16))
        {
            return Convert.ToInt32(Macro.B26[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B27[3], 16))
        {
            return Convert.ToInt32(Macro.B27[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B28[3], 16))
        {
            return Convert.ToInt32(Macro.B28[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B29[3], 16))
        {
            return Convert.ToInt32(Macro.B29[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B2A[3], 16))
        {
            return Convert.ToInt32(Macro.B2A[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B2B[3], 16))
        {
            return Convert.ToInt32(Macro.B2B[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B2C[3], 16))
        {
            return Convert.ToInt32(Macro.B2C[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B2D[3], 16))
        {
            return Convert.ToInt32(Macro.B2D[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B2E[3], 16))
        {
            return Convert.ToInt32(Macro.B2E[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B2F[3], 16))
        {
            return Convert.ToInt32(Macro.B2F[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B30[3], 16))
        {
            return Convert.ToInt32(Macro.B30[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B31[3], 16))
        {
            return Convert.ToInt32(Macro.B31[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B33[3], 16))
        {
            return Convert.ToInt32(Macro.B33[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B34[3], 16))
        {
            return Convert.ToInt32(Macro.B34[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B35[3], 16))
        {
            return Convert.ToInt32(Macro.B35[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B36[3], 16))
        {
            return Convert.ToInt32(Macro.B36[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B37[3], 16))
        {
            // Entries are independent strings. Matching reads element 3 of each entry in turn and
            // element 2 only of the winning entry, so a bad element 2 text throws only when that
            // entry actually matches.
            return Convert.ToInt32(Macro.B37[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B38[3], 16))
        {
            return Convert.ToInt32(Macro.B38[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B39[3], 16))
        {
            return Convert.ToInt32(Macro.B39[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B3A[3], 16))
        {
            return Convert.ToInt32(Macro.B3A[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B3B[3], 16))
        {
            return Convert.ToInt32(Macro.B3B[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B3C[3], 16))
        {
            return Convert.ToInt32(Macro.B3C[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B3D[3], 16))
        {
            return Convert.ToInt32(Macro.B3D[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B3E[3], 16))
        {
            return Convert.ToInt32(Macro.B3E[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B3F[3], 16))
        {
            return Convert.ToInt32(Macro.B3F[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B40[3], 16))
        {
            return Convert.ToInt32(Macro.B40[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B41[3], 16))
        {
            return Convert.ToInt32(Macro.B41[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B42[3], 16))
        {
            return Convert.ToInt32(Macro.B42[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B43[3], 16))
        {
            return Convert.ToInt32(Macro.B43[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B44[3], 16))
        {
            return Convert.ToInt32(Macro.B44[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B45[3], 16))
        {
            return Convert.ToInt32(Macro.B45[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B46[3], 16))
        {
            return Convert.ToInt32(Macro.B46[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B47[3], 16))
        {
            return Convert.ToInt32(Macro.B47[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B48[3], 16))
        {
            return Convert.ToInt32(Macro.B48[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B49[3], 16))
        {
            // The result is whatever element 2 parses to. No check is made that it is non-zero or
            // within a byte range, so an entry whose element 2 is "0" cannot be told apart from
            // the no-match fallback.
            return Convert.ToInt32(Macro.B49[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B4A[3], 16))
        {
            return Convert.ToInt32(Macro.B4A[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B4B[3], 16))
        {
            return Convert.ToInt32(Macro.B4B[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B4C[3], 16))
        {
            return Convert.ToInt32(Macro.B4C[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B4D[3], 16))
        {
            return Convert.ToInt32(Macro.B4D[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B4E[3], 16))
        {
            return Convert.ToInt32(Macro.B4E[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B4F[3], 16))
        {
            return Convert.ToInt32(Macro.B4F[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B50[3], 16))
        {
            return Convert.ToInt32(Macro.B50[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B51[3], 16))
        {
            return Convert.ToInt32(Macro.B51[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B52[3], 16))
        {
            return Convert.ToInt32(Macro.B52[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B53[3], 16))
        {
            return Convert.ToInt32(Macro.B53[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B54[3], 16))
        {
            return Convert.ToInt32(Macro.B54[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B55[3], 16))
        {
            return Convert.ToInt32(Macro.B55[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B56[3], 16))
        {
            return Convert.ToInt32(Macro.B56[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B57[3], 16))
        {
            return Convert.ToInt32(Macro.B57[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B58[3], 16))
        {
            // B58 ends the plain run. The next test jumps to B63 because B59 to B62 were handled
            // only with their character check near the top.
            return Convert.ToInt32(Macro.B58[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B63[3], 16))
        {
            return Convert.ToInt32(Macro.B63[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B64[3], 16))
        {
            return Convert.ToInt32(Macro.B64[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.B65[3], 16))
        {
            return Convert.ToInt32(Macro.B65[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.BE01[3], 16))
        {
            // If a BE entry's element 3 is not valid hexadecimal, Convert.ToInt32 throws
            // FormatException here, and the exception leaves this method because nothing in it
            // catches it.
            return Convert.ToInt32(Macro.BE01[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.BE11[3], 16))
        {
            return Convert.ToInt32(Macro.BE11[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.BE21[3], 16))
        {
            return Convert.ToInt32(Macro.BE21[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.BE31[3], 16))
        {
            return Convert.ToInt32(Macro.BE31[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.BE41[3], 16))
        {
            return Convert.ToInt32(Macro.BE41[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.BE51[3], 16))
        {
            return Convert.ToInt32(Macro.BE51[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.BE61[3], 16))
        {
            return Convert.ToInt32(Macro.BE61[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.BE71[3], 16))
        {
            return Convert.ToInt32(Macro.BE71[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.BFF3[3], 16))
        {
            // BFF3 to BFF7 come before BFF1 and BFF2, the same order as in the HID lookup, so both
            // methods resolve any shared scan code to the same entry.
            return Convert.ToInt32(Macro.BFF3[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.BFF4[3], 16))
        {
            return Convert.ToInt32(Macro.BFF4[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.BFF5[3], 16))
        {
            return Convert.ToInt32(Macro.BFF5[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.BFF6[3], 16))
        {
            return Convert.ToInt32(Macro.BFF6[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.BFF7[3], 16))
        {
            return Convert.ToInt32(Macro.BFF7[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.BFF1[3], 16))
        {
            return Convert.ToInt32(Macro.BFF1[2]);
        }
        else if (ScanCode == Convert.ToInt32(Macro.BFF2[3], 16))
        {
            // This is the last test before the fallback. Any ScanCode that reaches the else gets
            // 0, which the caller receives both for unknown codes and for character-checked keys
            // whose C did not match.
            return Convert.ToInt32(Macro.BFF2[2]);
        }
        else
            return 0;
    }
}
