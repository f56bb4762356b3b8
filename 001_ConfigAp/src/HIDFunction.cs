/*
 * Enumerates the present HID device interfaces through SetupAPI and collects their device paths.
 * It narrows them by vendor and product ID text found in the path, then opens each device to read
 * its attributes, report capabilities and name strings. ListForHidDevice and ListForBootDevice
 * both fill the shared static path list and pass it to GetDevice, which returns seventeen parallel
 * ArrayLists where one index describes one accepted device. GetDevice relies on HidD_GetAttributes
 * and GetDeviceCapabilities writing the static Attributes and OpenCapabilities fields for the
 * current handle before its size checks read them, so two calls running at once would overwrite
 * each other's state. GetDeviceInfo turns each accepted device's IDs or version number into a chip
 * name and bootloader IDs. GetDeviceBoot_VID_PID gives the bootloader pair for a single runtime
 * pair.
 */
using System;
using System.Collections;
using System.Text;
using System.Runtime.InteropServices;

namespace ConfigAp.handle;
class HIDFunction
{
    /// <summary>
    /// Interface class passed to every SetupDiGetClassDevs and SetupDiEnumDeviceInterfaces call, so
    /// only interfaces of this class are listed.
    /// </summary>
    private static Guid HID_GUID = new Guid("{0x4D1E55B2, 0xF16F, 0x11CF, { 0x88, 0xCB, 0x00, 0x11, 0x11, 0x00, 0x00, 0x30}}");
    /// <summary>
    /// Shared scratch list of device paths that both listing methods clear and refill. When no path
    /// is found, GetDevice returns this same list at index 0, so a later listing call changes what
    /// an earlier caller holds.
    /// </summary>
    private static ArrayList str = new ArrayList();
    
    /// <summary>
    /// Receives the preparsed-data pointer inside GetDeviceCapabilities, which frees it right after
    /// HidP_GetCaps reads it.
    /// </summary>
    private static IntPtr PreparsedData2 = IntPtr.Zero;

    /// <summary>
    /// Capabilities of the device most recently opened in GetDevice. Each GetDeviceCapabilities
    /// call resets them to zero, so a failed query leaves every report length at 0 and the device
    /// matches none of the size rules.
    /// </summary>
    internal static NativeMethods.HidCaps OpenCapabilities;
    /// <summary>
    /// Attributes of the device currently being examined in GetDevice; overwritten for every path.
    /// </summary>
    internal static NativeMethods.HIDD_ATTRIBUTES Attributes;

    /// <summary>
    /// Optional filters, each entry a piece of text searched for case-insensitively anywhere in the
    /// device path; an empty array turns that filter off.
    /// </summary>
    internal static string[] VIDAry = new string[0];
    internal static string[] PIDAry = new string[0];
    /// <summary>
    /// Returns GetDevice's seventeen lists for every present interface whose path passes the VIDAry
    /// and PIDAry filters, or null when the pointer size is neither 4 nor 8.
    /// </summary>
    internal static ArrayList[] ListForHidDevice()
    {
        string DevicePathName = "";
        IntPtr DevicesInfoSet = IntPtr.Zero;
        bool DeviceFound;
        IntPtr hCommFile = IntPtr.Zero;
        int MemberIndex = 0;
        DevicesInfoSet = IntPtr.Zero;
        DevicePathName = "";
        DevicesInfoSet = IntPtr.Zero;
        DeviceFound = false;
        hCommFile = IntPtr.Zero;
        MemberIndex = 0;
        DevicesInfoSet = IntPtr.Zero;
        NativeMethods.DeviceInterfaceData DevInterfaceData = new NativeMethods.DeviceInterfaceData();
        DevInterfaceData = new NativeMethods.DeviceInterfaceData();
        // DIGCF_PRESENT together with DIGCF_DEVICEINTERFACE asks only for interfaces of connected
        // devices, not for every device ever installed.
        DevicesInfoSet = NativeMethods.SetupDiGetClassDevs(ref HID_GUID, null, IntPtr.Zero, NativeMethods.DIGCF_PRESENT | NativeMethods.DIGCF_DEVICEINTERFACE);
        // The size field must equal the native structure size for the process bitness, 32 bytes on
        // 64-bit and 28 on 32-bit, or the enumeration calls fail.
        if (IntPtr.Size == 8)
            DevInterfaceData.Size = 32;
        else if (IntPtr.Size == 4)
            DevInterfaceData.Size = 28;
        else
            return null;
        // Members are fetched by index from 0 upward, and the first failing call marks the end of
        // the set. If index 0 already fails, the loop below adds nothing and str stays empty.
        DeviceFound = NativeMethods.SetupDiEnumDeviceInterfaces(DevicesInfoSet, 0, ref HID_GUID, (uint)MemberIndex, ref DevInterfaceData);
        str.Clear();
        do
        {
            if (DeviceFound)
            {
                DevicePathName = GetDevicePath(DevicesInfoSet, ref DevInterfaceData);
                str.Add(DevicePathName);
                MemberIndex = MemberIndex + 1;
                DeviceFound = NativeMethods.SetupDiEnumDeviceInterfaces(DevicesInfoSet, 0, ref HID_GUID, (uint)MemberIndex, ref DevInterfaceData);
            }
        } while (DeviceFound);

        // The info set is released only after every path has been copied out as a string; the
        // paths stay usable because CreateFile later opens them by name.
        NativeMethods.SetupDiDestroyDeviceInfoList(DevicesInfoSet);
        if (VIDAry.Length != 0)
        {
            // A path survives if it contains any VIDAry entry. With {"AAAA","BBBB"}, a path
            // holding "bbbb" misses at j=0, matches at j=1 and breaks, so it stays. A path with
            // neither reaches the last j and is removed, and i is stepped back so the element that
            // slid into slot i is checked next.
            for (int i = 0; i < str.Count; i++)
            {
                for (int j = 0; j < VIDAry.Length; j++)
                {
                    if (!str[i].ToString().ToUpper().Contains(VIDAry[j].ToUpper()))
                    {
                        if (j + 1 == VIDAry.Length)
                        {
                            str.RemoveAt(i);
                            i--;
                            break;
                        }
                    }
                    else
                    {
                        break;
                    }
                }
            }
        }
        // The PID pass runs on what the VID pass left, so a path must match some VID entry and
        // also some PID entry to be kept.
        if (PIDAry.Length != 0)
        {
            for (int i = 0; i < str.Count; i++)
            {
                for (int j = 0; j < PIDAry.Length; j++)
                {
                    if (!str[i].ToString().ToUpper().Contains(PIDAry[j].ToUpper()))
                    {
                        if (j + 1 == PIDAry.Length)
                        {
                            str.RemoveAt(i);
                            i--;
                            break;
                        }
                    }
                    else
                    {
                        break;
                    }
                }
            }
        }
        // Even an empty path list goes through GetDevice, which then returns the partly filled
        // array described there.
        ArrayList[] HIDD = GetDevice(str);
        return HIDD;
    }
    /// <summary>
    /// Runs the same enumeration as ListForHidDevice but filters by one exact VID and PID, such as
    /// a bootloader pair from GetDeviceBoot_VID_PID; VIDAry and PIDAry are ignored here.
    /// </summary>
    internal static ArrayList[] ListForBootDevice(object VID, object PID)
    {
        string DevicePathName = "";
        IntPtr DevicesInfoSet = IntPtr.Zero;
        bool DeviceFound;
        IntPtr hCommFile = IntPtr.Zero;
        int MemberIndex = 0;
        DevicesInfoSet = IntPtr.Zero;
        DevicePathName = "";
        DevicesInfoSet = IntPtr.Zero;
        DeviceFound = false;
        hCommFile = IntPtr.Zero;
        MemberIndex = 0;
        DevicesInfoSet = IntPtr.Zero;
        NativeMethods.DeviceInterfaceData DevInterfaceData = new NativeMethods.DeviceInterfaceData();
        DevInterfaceData = new NativeMethods.DeviceInterfaceData();
        DevicesInfoSet = NativeMethods.SetupDiGetClassDevs(ref HID_GUID, null, IntPtr.Zero, NativeMethods.DIGCF_PRESENT | NativeMethods.DIGCF_DEVICEINTERFACE);
        if (IntPtr.Size == 8)
            DevInterfaceData.Size = 32;
        else if (IntPtr.Size == 4)
            DevInterfaceData.Size = 28;
        else
            return null;
        DeviceFound = NativeMethods.SetupDiEnumDeviceInterfaces(DevicesInfoSet, 0, ref HID_GUID, (uint)MemberIndex, ref DevInterfaceData);
        // Shares and clears the same static list that ListForHidDevice uses.
        str.Clear();
        do
        {
            if (DeviceFound)
            {
                DevicePathName = GetDevicePath(DevicesInfoSet, ref DevInterfaceData);
                str.Add(DevicePathName);
                MemberIndex = MemberIndex + 1;
                DeviceFound = NativeMethods.SetupDiEnumDeviceInterfaces(DevicesInfoSet, 0, ref HID_GUID, (uint)MemberIndex, ref DevInterfaceData);
            }
        } while (DeviceFound);

        NativeMethods.SetupDiDestroyDeviceInfoList(DevicesInfoSet);

        for (int i = 0; i < str.Count; i++)
        {
            // VID is formatted as four upper-case hex digits, so 0x12CF becomes "12CF" and is
            // searched for in the upper-cased path. The match may fall anywhere in the path, not
            // only after the vendor tag.
            if (!str[i].ToString().ToUpper().Contains(String.Format("{0:X4}", VID)))
            {
                str.RemoveAt(i);
                i--;
            }
        }
        // Runs on the VID survivors in the same way; a PID of 0xF005 is searched for as "F005".
        for (int i = 0; i < str.Count; i++)
        {
            if (!str[i].ToString().ToUpper().Contains(String.Format("{0:X4}", PID)))
            {
                str.RemoveAt(i);
                i--;
            }
        }
        ArrayList[] HIDD = GetDevice(str);
        return HIDD;
    }
    /// <summary>
    /// Reads the device path for one enumerated interface with the usual two-call pattern,
    /// returning null if either call does not go as expected.
    /// </summary>
    internal static string GetDevicePath(IntPtr hInfoSet,
       ref NativeMethods.DeviceInterfaceData oInterface)
    {
        uint nBytes = 0;
        NativeMethods.DeviceInterfaceDetailData oDetailData = new NativeMethods.DeviceInterfaceDetailData();

        // cbSize must be the size Windows expects for the fixed part of the detail structure,
        // which differs between 32-bit and 64-bit processes; any other pointer size leaves it 0.
        if (IntPtr.Size == 4)
            oDetailData.Size = 5;
        else if (IntPtr.Size == 8)
            oDetailData.Size = 8;
       
        //1st call to get the Require memory size the structure
        if (!NativeMethods.SetupDiGetDeviceInterfaceDetail(hInfoSet, ref oInterface,
             IntPtr.Zero, 0, ref nBytes, IntPtr.Zero))
        {
            
            // Reached only when the sizing call fails, which is its normal outcome. nBytes now
            // holds the required size, and this second call fills oDetailData.DevicePath.
            if (NativeMethods.SetupDiGetDeviceInterfaceDetail(hInfoSet,
                                ref oInterface, ref oDetailData,
                                 nBytes, ref nBytes, IntPtr.Zero))
            {
                return oDetailData.DevicePath;
            }
        }
        return null;
    }
    /// <summary>
    /// Opens each path, keeps those that pass the selection rules and returns 17 parallel lists in
    /// this order: path, report length, product name, maker name, VID, PID, version, chip,
    /// hasAppBoot, hasVendorBoot, isAppBoot, isVendorBoot, app boot VID and PID, vendor boot VID
    /// and PID, report kind. Index k in every list describes the same device, because each accepted
    /// branch adds exactly one entry to each list and GetDeviceInfo fills slots 7 to 15.
    /// </summary>
    internal static ArrayList[] GetDevice(ArrayList DevicePath)
    {
        // After return, Attributes holds whatever the query for the last opened path left in it.
        Attributes = new NativeMethods.HIDD_ATTRIBUTES();
        ArrayList[] HidDevices = new ArrayList[17];
        ArrayList DevPath = new ArrayList();
        ArrayList Length = new ArrayList();
        ArrayList ProductName = new ArrayList();
        ArrayList ManufacturerName = new ArrayList();
        ArrayList VID = new ArrayList();
        ArrayList PID = new ArrayList();
        ArrayList Version = new ArrayList();
        ArrayList DIC = new ArrayList();
        ArrayList hasAppBoot = new ArrayList();
        ArrayList hasVendorBoot = new ArrayList();
        ArrayList isAppBoot = new ArrayList();
        ArrayList isVendorBoot = new ArrayList();
        ArrayList AppBootVID = new ArrayList();
        ArrayList AppBootPID = new ArrayList();
        ArrayList VendorBootVID = new ArrayList();
        ArrayList VendorBootPID = new ArrayList();
        ArrayList ReportIDKind = new ArrayList();


        // With no paths, only slots 0 to 6 are set, slot 0 being the input list itself. Slots 7 to
        // 16 stay null, so callers must check Count before touching them.
        HidDevices[0] = DevicePath;
        HidDevices[1] = Length;
        HidDevices[2] = ProductName;
        HidDevices[3] = ManufacturerName;
        HidDevices[4] = VID;
        HidDevices[5] = PID;
        HidDevices[6] = Version;

        if (DevicePath.Count > 0)
        {
            for (int i = 0; i < DevicePath.Count; i++)
            {
                // Share mode 3 is read plus write, and creation mode 3 opens an existing device.
                // The desired access is 0, so the handle serves only the query calls below.
                IntPtr hidHandle = NativeMethods.CreateFile(DevicePath[i].ToString(), 0, 3, IntPtr.Zero, 3, 0xC0000000, IntPtr.Zero);
                // Size must be set before HidD_GetAttributes, which reads it to learn the
                // structure size.
                Attributes.Size = (ushort)Marshal.SizeOf(Attributes);
                NativeMethods.HidD_GetAttributes(hidHandle, out Attributes);
                // Must run before the checks below, which read the OpenCapabilities it writes for
                // this handle.
                GetDeviceCapabilities(hidHandle);
                // Devices reporting a zero vendor or product ID are skipped entirely, but their
                // handle is still closed below.
                if (Attributes.VendorID != 0 && Attributes.ProductID != 0)
                {
                    // When API.StandardDevice is set, every device with nonzero IDs is accepted
                    // and the size rules are skipped.
                    if (!API.StandardDevice)
                    {
                        // Accepts a device by its feature report length, sometimes narrowed by
                        // version number or by path text; "col" and "mi_" in a HID path name the
                        // top-level collection and the USB interface. A 65-byte feature report on
                        // a path without "mi" is taken here, so the two 65-byte branches below
                        // only see multi-interface paths.
                        if (OpenCapabilities.FeatureReportByteLength == 134 ||
                        (OpenCapabilities.FeatureReportByteLength == 28 && DevicePath[i].ToString().Contains("col04")) ||
                        (OpenCapabilities.FeatureReportByteLength == 9 && Attributes.VersionNumber == 0xD005) ||
                        (OpenCapabilities.FeatureReportByteLength == 262) ||
                        (OpenCapabilities.FeatureReportByteLength == 2054) ||
                        (OpenCapabilities.FeatureReportByteLength == 65 && !DevicePath[i].ToString().Contains("mi")) ||
                        (OpenCapabilities.FeatureReportByteLength == 2110) ||
                        (OpenCapabilities.FeatureReportByteLength == 2053 && DevicePath[i].ToString().Contains("&col03#")) ||
                        (OpenCapabilities.FeatureReportByteLength == 2053 && DevicePath[i].ToString().Contains("&mi_01#")) ||
                        (OpenCapabilities.FeatureReportByteLength == 5893 && OpenCapabilities.InputReportByteLength == 7 && DevicePath[i].ToString().Contains("&col03#")))
                        {
                            DevPath.Add(DevicePath[i]);
                            Length.Add(OpenCapabilities.FeatureReportByteLength);
                            ProductName.Add(GetPName(hidHandle));
                            ManufacturerName.Add(GetMName(hidHandle));
                            VID.Add(Attributes.VendorID);
                            PID.Add(Attributes.ProductID);
                            Version.Add(Attributes.VersionNumber);
                            ReportIDKind.Add(0);
                            GetDeviceInfo(Attributes.VendorID, Attributes.ProductID, Attributes.VersionNumber, ref DIC, ref hasAppBoot, ref hasVendorBoot, ref isAppBoot, ref isVendorBoot, ref AppBootVID, ref AppBootPID, ref VendorBootVID, ref VendorBootPID);
                        }
                        else if (OpenCapabilities.FeatureReportByteLength == 65 && DevicePath[i].ToString().Contains("mi_00"))
                        {
                            // A path carrying both "0738" and "0f01" is left out on interface 0
                            // and taken only through interface 1 in the next branch, so that
                            // device appears once.
                            if (DevicePath[i].ToString().Contains("0738") && DevicePath[i].ToString().Contains("0f01"))
                            {
                            }
                            else
                            {
                                DevPath.Add(DevicePath[i]);
                                Length.Add(OpenCapabilities.FeatureReportByteLength);
                                ProductName.Add(GetPName(hidHandle));
                                ManufacturerName.Add(GetMName(hidHandle));
                                VID.Add(Attributes.VendorID);
                                PID.Add(Attributes.ProductID);
                                Version.Add(Attributes.VersionNumber);
                                ReportIDKind.Add(0);
                                GetDeviceInfo(Attributes.VendorID, Attributes.ProductID, Attributes.VersionNumber, ref DIC, ref hasAppBoot, ref hasVendorBoot, ref isAppBoot, ref isVendorBoot, ref AppBootVID, ref AppBootPID, ref VendorBootVID, ref VendorBootPID);
                            }
                        }
                        else if (OpenCapabilities.FeatureReportByteLength == 65 && DevicePath[i].ToString().Contains("mi_01"))
                        {
                            // On interface 1 only the path with both "0738" and "0f01" is
                            // accepted; every other 65-byte mi_01 path is dropped.
                            if (DevicePath[i].ToString().Contains("0738") && DevicePath[i].ToString().Contains("0f01"))
                            {
                                DevPath.Add(DevicePath[i]);
                                Length.Add(OpenCapabilities.FeatureReportByteLength);
                                ProductName.Add(GetPName(hidHandle));
                                ManufacturerName.Add(GetMName(hidHandle));
                                VID.Add(Attributes.VendorID);
                                PID.Add(Attributes.ProductID);
                                Version.Add(Attributes.VersionNumber);
                                ReportIDKind.Add(0);
                                GetDeviceInfo(Attributes.VendorID, Attributes.ProductID, Attributes.VersionNumber, ref DIC, ref hasAppBoot, ref hasVendorBoot, ref isAppBoot, ref isVendorBoot, ref AppBootVID, ref AppBootPID, ref VendorBootVID, ref VendorBootPID);
                            }
                        }
                        else if ((OpenCapabilities.InputReportByteLength == 65 && OpenCapabilities.OutputReportByteLength == 65) || OpenCapabilities.InputReportByteLength == 1025 || OpenCapabilities.InputReportByteLength == 513 ||
                            (OpenCapabilities.InputReportByteLength == 17 && OpenCapabilities.OutputReportByteLength == 17) || (OpenCapabilities.InputReportByteLength == 5 && OpenCapabilities.NumberInputDataIndices == 5))
                        {
                            // These devices are matched by input and output report sizes instead
                            // of feature size, so Length records InputReportByteLength here.
                            // ReportIDKind 2 marks this kind, against 0 in the other branches; it
                            // is appended after GetDeviceInfo but still lands at the same index.
                            DevPath.Add(DevicePath[i]);
                            Length.Add(OpenCapabilities.InputReportByteLength);
                            ProductName.Add(GetPName(hidHandle));
                            ManufacturerName.Add(GetMName(hidHandle));
                            VID.Add(Attributes.VendorID);
                            PID.Add(Attributes.ProductID);
                            Version.Add(Attributes.VersionNumber);
                            GetDeviceInfo(Attributes.VendorID, Attributes.ProductID, Attributes.VersionNumber, ref DIC, ref hasAppBoot, ref hasVendorBoot, ref isAppBoot, ref isVendorBoot, ref AppBootVID, ref AppBootPID, ref VendorBootVID, ref VendorBootPID); ReportIDKind.Add(2);
                        }
                    }
                    else
                    {
                        // Records the feature report length and ReportIDKind 0, whatever the
                        // report sizes are.
                        DevPath.Add(DevicePath[i]);
                        Length.Add(OpenCapabilities.FeatureReportByteLength);
                        ProductName.Add(GetPName(hidHandle));
                        ManufacturerName.Add(GetMName(hidHandle));
                        VID.Add(Attributes.VendorID);
                        PID.Add(Attributes.ProductID);
                        Version.Add(Attributes.VersionNumber);
                        GetDeviceInfo(Attributes.VendorID, Attributes.ProductID, Attributes.VersionNumber, ref DIC, ref hasAppBoot, ref hasVendorBoot, ref isAppBoot, ref isVendorBoot, ref AppBootVID, ref AppBootPID, ref VendorBootVID, ref VendorBootPID);
                        ReportIDKind.Add(0);
                    }
                }
                // Runs for every path, accepted or not, and only after the name strings have been
                // read through this handle.
                NativeMethods.CloseHandle(hidHandle);
            }
            // Slot 0 now points at the accepted paths rather than the input list, so it lines up
            // with the other sixteen.
            HidDevices[0] = DevPath;
            HidDevices[1] = Length;
            HidDevices[2] = ProductName;
            HidDevices[3] = ManufacturerName;
            HidDevices[4] = VID;
            HidDevices[5] = PID;
            HidDevices[6] = Version;
            HidDevices[7] = DIC;
            HidDevices[8] = hasAppBoot;
            HidDevices[9] = hasVendorBoot;
            HidDevices[10] = isAppBoot;
            HidDevices[11] = isVendorBoot;
            HidDevices[12] = AppBootVID;
            HidDevices[13] = AppBootPID;
            HidDevices[14] = VendorBootVID;
            HidDevices[15] = VendorBootPID;
            HidDevices[16] = ReportIDKind;

            return HidDevices;
        }
        else
            return HidDevices;
    }
    /// <summary>
    /// Fills OpenCapabilities for the handle. On an invalid handle or a failed preparsed-data call,
    /// the zeroed capabilities set in the first line remain.
    /// </summary>
    internal static void GetDeviceCapabilities(IntPtr DeviceHandle)
    {
        OpenCapabilities = new NativeMethods.HidCaps();
        PreparsedData2 = IntPtr.Zero;
        try
        {
            if ((int)DeviceHandle != (int)NativeMethods.INVALID_HANDLE_VALUE)
            {
                if (NativeMethods.HidD_GetPreparsedData(DeviceHandle, out PreparsedData2))
                {
                    
                    NativeMethods.HidP_GetCaps(PreparsedData2, out OpenCapabilities);
                    // Preparsed data is freed immediately after HidP_GetCaps, so PreparsedData2 is
                    // never held between calls.
                    NativeMethods.HidD_FreePreparsedData(ref PreparsedData2);
                    
                }
            }
        }
        catch (AccessViolationException)
        {
           
        }
    }
    /// <summary>
    /// Reads the manufacturer string into a 127-byte buffer and turns it into text byte by byte.
    /// </summary>
    private static string GetMName(IntPtr OpenHIDHandle)
    {
        
        Byte[] CommBuffer = new Byte[127];
        string UniToAsc = "";
        uint SizeOfCommBuffer = 127;
        CommBuffer = new Byte[CommBuffer.Length];
        NativeMethods.HidD_GetManufacturerString(OpenHIDHandle, CommBuffer, SizeOfCommBuffer);
        UniToAsc = string.Empty;
        // HID strings arrive as UTF-16, so the loop drops every zero byte and decodes each
        // remaining byte on its own. "AB" arrives as 41 00 42 00 and becomes "AB". The last buffer
        // byte, index 126, is never read.
        for (int i = 0; i < CommBuffer.Length - 1; i++)
        {
            if (Convert.ToInt32(CommBuffer[i]) != 0)
            {
                UniToAsc += System.Text.Encoding.GetEncoding("BIG5").GetString(CommBuffer, i, 1);
            }
        }
        if (UniToAsc.Length > 0)
        {
            if (UniToAsc.CompareTo("\t\u0004") != 0)
                return UniToAsc;
            else
                return string.Empty;
        }
        else
            return string.Empty;
    }
    /// <summary>
    /// Applies the same byte-by-byte decoding as GetMName, here to the product string.
    /// </summary>
    private static string GetPName(IntPtr OpenHIDHandle)
    {
        Byte[] CommBuffer = new Byte[127];
        string UniToAsc = "";
        uint SizeOfCommBuffer = 127;
        CommBuffer = new Byte[CommBuffer.Length];
        NativeMethods.HidD_GetProductString(OpenHIDHandle, CommBuffer, SizeOfCommBuffer);
        UniToAsc = string.Empty;
        for (int i = 0; i < CommBuffer.Length - 1; i++)
        {
            if (Convert.ToInt32(CommBuffer[i]) != 0)
            {
                UniToAsc += System.Text.Encoding.GetEncoding("BIG5").GetString(CommBuffer, i, 1);
            }
        }
        
        if (UniToAsc.Length > 0)
        {
            if (UniToAsc.CompareTo("\t\u0004") != 0)
                return UniToAsc;
            else
                return string.Empty;
        }
        else
            return string.Empty;
        
    }
    /// <summary>
    /// Appends exactly one entry to each of the nine lists for one device, which keeps their
    /// indices aligned with GetDevice's other lists. The first match wins. Known VID/PID pairs are
    /// tested before the version ranges, so a listed pair is classified by ID even if its version
    /// falls in a range. Flags are stored as strings, not bools. Each pair-based branch joins a
    /// runtime ID with a bootloader ID and marks isVendorBoot only when the device already is that
    /// bootloader.
    /// </summary>
    internal static void GetDeviceInfo(int VID, int PID, int SN, ref ArrayList DeviceIC, ref ArrayList hasAppBoot, ref ArrayList hasVendorBoot, ref ArrayList isAppBoot, ref ArrayList isVendorBoot, ref ArrayList AppBootVID, ref ArrayList AppBootPID, ref ArrayList VendorBootVID, ref ArrayList VendorBootPID)
    {
        // For example, 0x264A/0x1030 records boot IDs 0x12CF/0xF005 with isVendorBoot "FALSE",
        // while 0x12CF/0xF005 itself records the same boot IDs with isVendorBoot "TRUE".
        if ((VID == 0x264A && PID == 0x1030) ||
                (VID == 0x12CF && PID == 0xF005))//SN32F26x
        {
            // Clears ISPLibrary.internalFW, so classifying a device discards its previous value.
            ISPLibrary.internalFW = null;
            DeviceIC.Add("SN32F26x"); hasAppBoot.Add("FLASE"); hasVendorBoot.Add("TRUE"); AppBootVID.Add(0x12CF); AppBootPID.Add(0xF005); VendorBootVID.Add(0x12CF); VendorBootPID.Add(0xF005);
            isAppBoot.Add("FALSE");
            if (VID == 0x12CF && PID == 0xF005)
                isVendorBoot.Add("TRUE");
            else
                isVendorBoot.Add("FALSE");
        }
        else if ((VID == 0x264A && PID == 0x1031) || (VID == 0x12CF && PID == 0xF004))//SN32F26x
        {
            ISPLibrary.internalFW = null;
            DeviceIC.Add("SN32F26x"); hasAppBoot.Add("FLASE"); hasVendorBoot.Add("TRUE"); AppBootVID.Add(0x12CF); AppBootPID.Add(0xF004); VendorBootVID.Add(0x12CF); VendorBootPID.Add(0xF004);
            isAppBoot.Add("FALSE");
            if (VID == 0x12CF && PID == 0xF004)
                isVendorBoot.Add("TRUE");
            else
                isVendorBoot.Add("FALSE");
        }
        else if ((VID == 0x12CF && PID == 0x0467) || (VID == 0x12CF && PID == 0xF00C))//SN32F26x
        {
            ISPLibrary.internalFW = null;
            DeviceIC.Add("SN32F26x"); hasAppBoot.Add("FLASE"); hasVendorBoot.Add("TRUE"); AppBootVID.Add(0x12CF); AppBootPID.Add(0xF00C); VendorBootVID.Add(0x12CF); VendorBootPID.Add(0xF00C);
            isAppBoot.Add("FALSE");
            if (VID == 0x12CF && PID == 0xF00C)
                isVendorBoot.Add("TRUE");
            else
                isVendorBoot.Add("FALSE");
        }
        else if ((VID == 0x0738 && PID == 0x0C13) || (VID == 0x12CF && PID == 0xF00C))//SN32F26x
        {
            ISPLibrary.internalFW = null;
            DeviceIC.Add("SN32F26x"); hasAppBoot.Add("FLASE"); hasVendorBoot.Add("TRUE"); AppBootVID.Add(0x12CF); AppBootPID.Add(0xF00C); VendorBootVID.Add(0x12CF); VendorBootPID.Add(0xF00C);
            isAppBoot.Add("FALSE");
            if (VID == 0x12CF && PID == 0xF00C)
                isVendorBoot.Add("TRUE");
            else
                isVendorBoot.Add("FALSE");
        }
        else if ((VID == 0x0C45 && PID == 0x7045) || (VID == 0x12CF && PID == 0xF00D))//SN32F26x
        {
            ISPLibrary.internalFW = null;
            DeviceIC.Add("SN32F26x"); hasAppBoot.Add("FLASE"); hasVendorBoot.Add("TRUE"); AppBootVID.Add(0x12CF); AppBootPID.Add(0xF00D); VendorBootVID.Add(0x12CF); VendorBootPID.Add(0xF00D);
            isAppBoot.Add("FALSE");
            if (VID == 0x12CF && PID == 0xF00D)
                isVendorBoot.Add("TRUE");
            else
                isVendorBoot.Add("FALSE");
        }
        else if ((VID == 0x0738 && PID == 0x0C11) || (VID == 0x12CF && PID == 0xF00D))//SN32F26x
        {
            ISPLibrary.internalFW = null;
            DeviceIC.Add("SN32F26x"); hasAppBoot.Add("FLASE"); hasVendorBoot.Add("TRUE"); AppBootVID.Add(0x12CF); AppBootPID.Add(0xF00D); VendorBootVID.Add(0x12CF); VendorBootPID.Add(0xF00D);
            isAppBoot.Add("FALSE");
            if (VID == 0x12CF && PID == 0xF00D)
                isVendorBoot.Add("TRUE");
            else
                isVendorBoot.Add("FALSE");
        }
        else if ((VID == 0x264A && PID == 0x9009) || (VID == 0x12CF && PID == 0xF00E))//SN32F26x
        {
            ISPLibrary.internalFW = null;
            DeviceIC.Add("SN32F26x"); hasAppBoot.Add("FLASE"); hasVendorBoot.Add("TRUE"); AppBootVID.Add(0x12CF); AppBootPID.Add(0xF00E); VendorBootVID.Add(0x12CF); VendorBootPID.Add(0xF00E);
            isAppBoot.Add("FALSE");
            if (VID == 0x12CF && PID == 0xF00E)
                isVendorBoot.Add("TRUE");
            else
                isVendorBoot.Add("FALSE");
        }
        else if ((VID == 0x12CF && PID == 0x0423) || (VID == 0x12CF && PID == 0xF002))//SN32F26x
        {
            ISPLibrary.internalFW = null;
            DeviceIC.Add("SN32F26x"); hasAppBoot.Add("FLASE"); hasVendorBoot.Add("TRUE"); AppBootVID.Add(0x12CF); AppBootPID.Add(0xF002); VendorBootVID.Add(0x12CF); VendorBootPID.Add(0xF002);
            isAppBoot.Add("FALSE");
            if (VID == 0x12CF && PID == 0xF002)
                isVendorBoot.Add("TRUE");
            else
                isVendorBoot.Add("FALSE");
        }
        else if ((VID == 0x1E71 && PID == 0x2101) || (VID == 0x12CF && PID == 0xF006))//SN32F26x
        {
            ISPLibrary.internalFW = null;
            DeviceIC.Add("SN32F26x"); hasAppBoot.Add("FLASE"); hasVendorBoot.Add("TRUE"); AppBootVID.Add(0x12CF); AppBootPID.Add(0xF006); VendorBootVID.Add(0x12CF); VendorBootPID.Add(0xF006);
            isAppBoot.Add("FALSE");
            if (VID == 0x12CF && PID == 0xF006)
                isVendorBoot.Add("TRUE");
            else
                isVendorBoot.Add("FALSE");
        }
        else if ((VID == 0x0738 && PID == 0x0F01))//SN32F26x
        {
            // This pair has no separate bootloader ID: the boot IDs are the device's own and
            // isVendorBoot is always "TRUE".
            ISPLibrary.internalFW = null;
            DeviceIC.Add("SN32F26x"); hasAppBoot.Add("FLASE"); hasVendorBoot.Add("TRUE"); AppBootVID.Add(0x0738); AppBootPID.Add(0x0F01); VendorBootVID.Add(0x0738); VendorBootPID.Add(0x0F01);
            isAppBoot.Add("FALSE"); isVendorBoot.Add("TRUE");
        }
        else if ((VID == 0x12CF && PID == 0xF011))//SN32F26x
        {
            // Listed only by its bootloader ID, so isVendorBoot is always "TRUE".
            ISPLibrary.internalFW = null;
            DeviceIC.Add("SN32F26x"); hasAppBoot.Add("FLASE"); hasVendorBoot.Add("TRUE"); AppBootVID.Add(0x12CF); AppBootPID.Add(0xF011); VendorBootVID.Add(0x12CF); VendorBootPID.Add(0xF011);
            isAppBoot.Add("FALSE"); isVendorBoot.Add("TRUE");
        }
        else if ((VID == 0x12CF && PID == 0x0416) || (VID == 0x12CF && PID == 0xF001))//SN32F24xB
        {
            ISPLibrary.internalFW = null;
            DeviceIC.Add("SN32F24xB"); hasAppBoot.Add("FLASE"); hasVendorBoot.Add("TRUE"); AppBootVID.Add(0x12CF); AppBootPID.Add(0xF001); VendorBootVID.Add(0x12CF); VendorBootPID.Add(0xF001);
            isAppBoot.Add("FALSE");
            if (VID == 0x12CF && PID == 0xF001)
                isVendorBoot.Add("TRUE");
            else
                isVendorBoot.Add("FALSE");
        }
        else if ((VID == 0x12CF && PID == 0x0453) || (VID == 0x12CF && PID == 0xF003))//SN32F24xB
        {
            DeviceIC.Add("SN32F24xB"); hasAppBoot.Add("FLASE"); hasVendorBoot.Add("TRUE"); AppBootVID.Add(0x12CF); AppBootPID.Add(0xF003); VendorBootVID.Add(0x12CF); VendorBootPID.Add(0xF003);
            isAppBoot.Add("FALSE");
            if (VID == 0x12CF && PID == 0xF003)
                isVendorBoot.Add("TRUE");
            else
                isVendorBoot.Add("FALSE");
        }
        else if ((VID == 0x12CF && PID == 0x0473) || (VID == 0x12CF && PID == 0xF00F))//SN32F24xB
        {
            ISPLibrary.internalFW = null;
            DeviceIC.Add("SN32F24xB"); hasAppBoot.Add("FLASE"); hasVendorBoot.Add("TRUE"); AppBootVID.Add(0x12CF); AppBootPID.Add(0xF00F); VendorBootVID.Add(0x12CF); VendorBootPID.Add(0xF00F);
            isAppBoot.Add("FALSE");
            if (VID == 0x12CF && PID == 0xF00F)
                isVendorBoot.Add("TRUE");
            else
                isVendorBoot.Add("FALSE");
        }
        else if ((VID == 0x12CF && PID == 0x0480) || (VID == 0x12CF && PID == 0xF010))//SN32F24xB
        {
            ISPLibrary.internalFW = null;
            DeviceIC.Add("SN32F24xB"); hasAppBoot.Add("FLASE"); hasVendorBoot.Add("TRUE"); AppBootVID.Add(0x12CF); AppBootPID.Add(0xF010); VendorBootVID.Add(0x12CF); VendorBootPID.Add(0xF010);
            isAppBoot.Add("FALSE");
            if (VID == 0x12CF && PID == 0xF010)
                isVendorBoot.Add("TRUE");
            else
                isVendorBoot.Add("FALSE");
        }
        else if ((VID == 0x12CF && PID == 0x0475) || (VID == 0x12CF && PID == 0xF010))//SN32F24xB
        {
            ISPLibrary.internalFW = null;
            DeviceIC.Add("SN32F24xB"); hasAppBoot.Add("FLASE"); hasVendorBoot.Add("TRUE"); AppBootVID.Add(0x12CF); AppBootPID.Add(0xF010); VendorBootVID.Add(0x12CF); VendorBootPID.Add(0xF010);
            isAppBoot.Add("FALSE");
            if (VID == 0x12CF && PID == 0xF010)
                isVendorBoot.Add("TRUE");
            else
                isVendorBoot.Add("FALSE");
        }
        else if (SN >= 0x4000 && SN <= 0x4099)//STM32F103T6
        {
            // Classified by version number in the inclusive range 0x4000 to 0x4099. Both boot
            // pairs echo the device's own VID and PID, hasAppBoot is "TRUE" and hasVendorBoot is
            // "FALSE".
            ISPLibrary.internalFW = null;
            DeviceIC.Add("STM32F103T6"); hasAppBoot.Add("TRUE"); hasVendorBoot.Add("FALSE"); AppBootVID.Add(VID); AppBootPID.Add(PID); VendorBootVID.Add(VID); VendorBootPID.Add(PID);
            isVendorBoot.Add("FALSE");
            if (SN == 0x4000)
                isAppBoot.Add("TRUE");
            else
                isAppBoot.Add("FALSE");
        }
        else if (SN >= 0x7700 && SN <= 0x7799)//STM32F072R8
        {
            // Covers versions 0x7700 to 0x7799 inclusive. isAppBoot is "TRUE" only at exactly
            // 0x7700, and any other version in the range gets "FALSE".
            ISPLibrary.internalFW = null;
            DeviceIC.Add("STM32F072R8"); hasAppBoot.Add("TRUE"); hasVendorBoot.Add("FALSE"); AppBootVID.Add(VID); AppBootPID.Add(PID); VendorBootVID.Add(VID); VendorBootPID.Add(PID);
            isVendorBoot.Add("FALSE");
            if (SN == 0x7700)
                isAppBoot.Add("TRUE");
            else
                isAppBoot.Add("FALSE");
        }
        else
        {
            // Unknown device: empty chip name and all flags false. Both boot pairs fall back to
            // the device's own IDs, so callers still find a VID/PID at every index.
            ISPLibrary.internalFW = null;
            DeviceIC.Add(""); hasAppBoot.Add("FLASE"); hasVendorBoot.Add("FLASE"); isAppBoot.Add("FALSE"); isVendorBoot.Add("FALSE");
            AppBootVID.Add(VID); AppBootPID.Add(PID); VendorBootVID.Add(VID); VendorBootPID.Add(PID);
        }
    }
    /// <summary>
    /// Maps a runtime VID/PID to its bootloader pair through the ref parameters and returns true.
    /// Any pair not listed, including a bootloader pair itself, returns false with BootVID and
    /// BootPID set to the inputs, so the refs are always assigned. For example, 0x0738/0x0C11 gives
    /// 0x12CF/0xF00D and true.
    /// </summary>
    internal static bool GetDeviceBoot_VID_PID(int VID, int PID, ref int BootVID, ref int BootPID)
    {
        if (VID == 0x264A && PID == 0x1030)//SN32F26x
        {
            BootVID = 0x12CF; BootPID = 0xF005;
            return true;
        }
        else if (VID == 0x264A && PID == 0x1031)//SN32F26x
        {
            BootVID = 0x12CF; BootPID = 0xF004;
            return true;
        }
        else if (VID == 0x12CF && PID == 0x0423)//SN32F26x
        {
            BootVID = 0x12CF; BootPID = 0xF002;
            return true;
        }
        else if (VID == 0x1E71 && PID == 0x2101)//SN32F26x
        {
            BootVID = 0x12CF; BootPID = 0xF006;
            return true;
        }
        else if (VID == 0x12CF && PID == 0x0416)//SN32F24xB
        {
            BootVID = 0x12CF; BootPID = 0xF001;
            return true;
        }
        else if (VID == 0x12CF && PID == 0x0453)//SN32F24xB
        {
            BootVID = 0x12CF; BootPID = 0xF003;
            return true;
        }
        else if (VID == 0x12CF && PID == 0x0467)//SN32F26x
        {
            BootVID = 0x12CF; BootPID = 0xF00C;
            return true;
        }
        else if (VID == 0x0738 && PID == 0x0C13)//SN32F26x
        {
            // Two runtime pairs, 0x12CF/0x0467 above and this one, share the bootloader
            // 0x12CF/0xF00C, so a bootloader ID alone does not identify the runtime device.
            BootVID = 0x12CF; BootPID = 0xF00C;
            return true;
        }
        else if (VID == 0x0738 && PID == 0x0C11)//SN32F26x
        {
            BootVID = 0x12CF; BootPID = 0xF00D;
            return true;
        }
        else if (VID == 0x264A && PID == 0x9009)//SN32F26x
        {
            BootVID = 0x12CF; BootPID = 0xF00E;
            return true;
        }
        else if (VID == 0x12CF && PID == 0x0473)//SN32F24xB
        {
            BootVID = 0x12CF; BootPID = 0xF00F;
            return true;
        }
        else if (VID == 0x12CF && PID == 0x0480)//SN32F24xB
        {
            BootVID = 0x12CF; BootPID = 0xF010;
            return true;
        }
        else
        {
            // Echoing the inputs lets a caller use BootVID and BootPID directly even when false is
            // returned.
            BootVID = VID; BootPID = PID;
            return false;
        }

    }
}
