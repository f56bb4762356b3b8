/*
 * Reads, writes and resets mouse profile memory over HID feature reports, each job running on its
 * own static BackgroundWorker. A launcher method replaces the worker, wires its handlers and
 * passes a profile number or count as the argument. DoWork first polls until the opposite kind of
 * worker (read or write) is idle, then exchanges reports. Progress goes to the UI through the
 * static percentage callbacks. ProfileData holds the edited bytes and ProfileTempData mirrors what
 * the device is believed to hold, so writes can skip unchanged bytes. The shared ThreadFlag tells
 * a running loop to start over when a launcher finds its worker busy.
 */
using System;
using System.Collections;
using System.Threading;
using System.ComponentModel;
using ConfigAp;
using System.Windows;
using Microsoft.VisualBasic;

namespace ConfigAp.handle;
public partial class API
{
    #region CALLBACK_OBJ
    /// <summary>
    /// Each setter only stores the delegate in a static field. The ProgressChanged handlers below
    /// call ReadDevicePercentage, WriteDevicePercentage and ResetDevicePercentage without a null
    /// check, so those must be set before any worker reports progress.
    /// </summary>
    public static void SetProfile_DPICallBack(Profile_DPICallBack CallBack) { ProfileDPI = CallBack; }
    public static void SetButtonTesModeCallBack(ButtonTesModeCallBack CallBack) { ButtonTesMode = CallBack; }
    public static void SetLaunchAPCallBack(LaunchAPCallBack CallBack) { LaunchAP = CallBack; }
    public static void SetButtonEnableCallBack(ButtonEnableCallBack CallBack) { ButtonEnable = CallBack; }
    public static void SetCal_SensorCallBack(Cal_SensorCallBack CallBack) { Cal_Sensor = CallBack; }
    public static void SetResetDevicePercentageCallBack(ResetDevicePercentageCallBack CallBack) { ResetDevicePercentage = CallBack; }
    public static void SetWriteDevicePercentageCallBack(WriteDevicePercentageCallBack CallBack) { WriteDevicePercentage = CallBack; }
    public static void SetDevicePercentageCallBack(ReadDevicePercentageCallBack CallBack) { ReadDevicePercentage = CallBack; }

    /// <summary>
    /// The name is used as it stands; like its neighbours, it only stores the delegate, here in
    /// GetDeviceSetting, while the raw HID setter stores into RawHIDInputX.
    /// </summary>
    public static void SeGetDeviceSettingCallBack(GetDeviceSettingCallBack CallBack) { GetDeviceSetting = CallBack; }
    public static void SetRawKeyboardInput_CallBack(RawKeyboardInput_CallBack CallBack) { RawKeyboardInput = CallBack; }
    public static void SetRawHIDInput_CallBack(RawHIDInput_CallBack CallBack) { RawHIDInputX = CallBack; }
    public static void SetRawMouseInput_CallBack(RawMouseInput_CallBack CallBack) { RawMouseInput = CallBack; }
    #endregion

    /// <summary>
    /// Builds the HID match lists: first the given VID/PID pairs, then, for each pair that
    /// HIDFunction.GetDeviceBoot_VID_PID accepts, the extra pair it returns. Example: with input
    /// ("1234","ABCD") and a returned pair of 0x1A and 0x9, the lists become ("1234","001A") and
    /// ("ABCD","0009").
    /// </summary>
    public static bool Set_Device_ID(string[] VID, string[] PID)
    {
        // Null arrays or arrays of different lengths return false and leave HIDFunction's lists
        // unchanged, so pairs can always be matched by index.
        if (VID == null) return false;
        if (PID == null) return false;
        if (VID.Length != PID.Length) return false;

        // ArrayList lets the lists grow past the input length when extra pairs are appended.
        ArrayList vid = new ArrayList();
        ArrayList pid = new ArrayList();
        for (int i = 0; VID.Length > i; i++)
        {
            vid.Add(VID[i]);
            pid.Add(PID[i]);
        }

        for (int i = 0; VID.Length > i; i++)
        {
            int cpu_vid = 0;
            int cpu_pid = 0;
            // Convert.ToInt32 with base 16 throws FormatException on text that is not hex, so
            // every entry must be a valid hex string.
            if (HIDFunction.GetDeviceBoot_VID_PID(Convert.ToInt32(VID[i], 16), Convert.ToInt32(PID[i], 16), ref cpu_vid, ref cpu_pid))
            {
                // X4 pads to four uppercase hex digits, e.g. 0x1A gives "001A". Larger values
                // print more digits.
                vid.Add(string.Format("{0:X4}", cpu_vid));
                pid.Add(string.Format("{0:X4}", cpu_pid));
            }
        }

        // Only the local parameters are reassigned, so the caller's arrays keep their original
        // contents.
        VID = new string[vid.Count];
        PID = new string[pid.Count];
        for (int i = 0; VID.Length > i; i++)
        {
            VID[i] = vid[i].ToString();
            PID[i] = pid[i].ToString();
        }

        // Both lists are assigned together and have equal counts, which keeps VIDAry[i] and
        // PIDAry[i] paired.
        HIDFunction.VIDAry = VID;
        HIDFunction.PIDAry = PID;
        return true;
    }

    /// <summary>
    /// Unlike Set_Device_ID, there are no checks here: null or a list whose length differs from
    /// PIDAry is stored as given.
    /// </summary>
    public static bool Set_Device_VID(string[] VID)
    {
        HIDFunction.VIDAry = VID;
        return true;
    }

    public static bool Set_Device_PID(string[] PID)
    {
        HIDFunction.PIDAry = PID;
        return true;
    }

    /// <summary>
    /// These return the stored arrays themselves, so changing an element changes HIDFunction's
    /// list.
    /// </summary>
    public static string[] Get_Device_VID() { return HIDFunction.VIDAry; }
    public static string[] Get_Device_PID() { return HIDFunction.PIDAry; }

    #region Device Command & Array
    /// <summary>
    /// An empty UseDevice means no device is open. The call then returns false without sending.
    /// Delay and ForceLength are passed unchanged to SetFeature.
    /// </summary>
    public static bool SendCommand(byte[] SFBuffer, int Delay = 10, uint ForceLength = 0)
    {
        if (UseDevice == "") return false;
        return SetFeature(SFBuffer, Delay, ForceLength);
    }

    public static bool SendOutput(byte[] SFBuffer)
    {
        if (UseDevice == "") return false;
        return SetOutput(SFBuffer);
    }

    /// <summary>
    /// With Read set, DPIONOFF goes to SetInterrupt_out as its second argument. Otherwise the fixed
    /// value 10 and Read false are sent.
    /// </summary>
    public static bool SendInterrupt_Out(ref byte[] SFBuffer, bool Read=true)
    {
        if (UseDevice == "") return false;
        if (Read)
            return SetInterrupt_out(ref SFBuffer, DPIONOFF, Read);
        else
            return SetInterrupt_out(ref SFBuffer, 10, false);
    }

    public static bool GetCommand(out byte[] Data)
    {
        Data = new byte[1]; //set the data to avoid NULL error
        if (UseDevice == "") return false;
        // When a device is open, the one-byte placeholder is replaced by whatever GetFeature
        // returns for the Current_Lift_cut_off value.
        return GetFeature(out Data, Current_Lift_cut_off);
    }

    public static bool GetCommandWithReportID(byte ID, out byte[] Data)
    {
        Data = new byte[1]; //set the data to avoid NULL error
        if (UseDevice == "") return false;
        return GetFeatureWithReportID(ID, out Data);
    }
    #endregion

    #region Profile Function
    #region Read Profile Thread
    /*Read Profile Thread*/
    #region ReadOnebyteProfile_Thread
    // True while a reader is still polling for the write workers to become idle.
    private static volatile bool ReadOnebyteProfileWaiting = false;
    private static volatile bool ReadProfileBlockWaiting = false;
    private static volatile bool ReadLowEndProfileBlockWaiting = false;
    private static void ReadOnebyteProfile_Thread_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) { }
    /// <summary>
    /// BackgroundWorker raises ProgressChanged on the synchronization context of the thread that
    /// called RunWorkerAsync, so the callback runs there and not on the worker thread.
    /// </summary>
    private static void ReadOnebyteProfile_Thread_ProgressChanged(object sender, ProgressChangedEventArgs e) { ReadDevicePercentage(e.ProgressPercentage); }
    /// <summary>
    /// Reads profiles one byte at a time through ReadMemData into both ProfileData and
    /// ProfileTempData. The result is true when done and false when cancelled or when the device is
    /// gone.
    /// </summary>
    private static void ReadOnebyteProfile_Thread_DoWork(object sender, DoWorkEventArgs e)
    {
        // The condition is tested before each 50 ms sleep, so cancellation or a lost device is
        // noticed even if no write worker is busy. All three write worker fields must hold a
        // worker, or IsBusy throws.
        ReadOnebyteProfileWaiting = true;
        do
        {
            if (ReadOnebyteProfile_Thread.CancellationPending || UseDevice == "")
            {
                ReadOnebyteProfile_Thread.ReportProgress(0);
                e.Result = false;
                return;
            }
            Thread.Sleep(50);
        } while (WriteOnebyteProfile_Thread.IsBusy || WriteProfileBlock_Thread.IsBusy || WriteLowEndProfileBlock_Thread.IsBusy);
        ReadOnebyteProfileWaiting = false;


        int ProfileCount = (int)e.Argument;
        // ProfileLevels is refreshed from the device before any per-profile bytes are read.
        ProfileData.ProfileLevels = GetProfileNum();//選的profile數
        Thread.Sleep(50);

        // The sensor value at address 0 and the DPI step table are updated before the profile
        // bytes, so later code sees them matching the device.
        ReadSenMemData(0, ref SensorID);

        UpdateDPIStep();
        for (int i = 0; i < UseProfile; i++)
        {
            for (int j = 0; j < ProfileMemSize; j++)
            {
                if (ReadOnebyteProfile_Thread.CancellationPending)
                {
                    ReadOnebyteProfile_Thread.ReportProgress(0);
                    e.Result = false;
                    return;
                }

                #region Get Device Profile
                // The address is 512 plus profile index times ProfileSize plus byte index.
                // Example: profile 1, byte 3 gives 515 + ProfileSize.
                ReadMemData(512 + i * ProfileSize + j, ref ProfileData.FullData[i][j]);
                // The mirror copy lets WriteOnebyteProfile later write only the bytes that the
                // user changed.
                ProfileTempData.FullData[i][j] = ProfileData.FullData[i][j];
                ReadOnebyteProfile_Thread.ReportProgress((int)(((j + 1) + (i * ProfileSize)) * 100.0 / (ProfileMemSize * (double)UseProfile)));
                // A busy launcher call has replaced the buffers and set ThreadFlag. Setting i to
                // -1 and breaking lets the outer i++ restart at profile 0, so the new buffers are
                // filled from the start.
                if (ThreadFlag)
                {
                    ThreadFlag = false;
                    i = -1;
                    break;
                }
            }
        }//Written for loop for FullData a ndTempData
        #endregion
        ThreadFlag = false;
        e.Result = true;
    }
    /// <summary>
    /// Both buffer sets are replaced with six zeroed ProfileSize arrays before the busy check, so
    /// at most six profiles fit. A worker is only created when the field already holds one. If it
    /// is null, nothing starts and true is still returned.
    /// </summary>
    public static bool ReadOnebyteProfile(int Num)
    {
        UseProfile = Num;
        ProfileData.FullData = new byte[6][] { new byte[ProfileSize], new byte[ProfileSize], new byte[ProfileSize], new byte[ProfileSize], new byte[ProfileSize], new byte[ProfileSize] };
        ProfileTempData.FullData = new byte[6][] { new byte[ProfileSize], new byte[ProfileSize], new byte[ProfileSize], new byte[ProfileSize], new byte[ProfileSize], new byte[ProfileSize] };
        if (ReadOnebyteProfile_Thread != null)
        {
            if (ReadOnebyteProfile_Thread.IsBusy)
            {
                // The running worker sees this flag and restarts. False tells the caller that no
                // new worker was started.
                ThreadFlag = true;
                return false;
            }
            else
            {
                // A new worker is built for each run, so each handler is attached exactly once and
                // events are not raised twice.
                ReadOnebyteProfile_Thread = new BackgroundWorker();
                ReadOnebyteProfile_Thread.WorkerReportsProgress = true;
                ReadOnebyteProfile_Thread.WorkerSupportsCancellation = true;
                ReadOnebyteProfile_Thread.DoWork += new System.ComponentModel.DoWorkEventHandler(ReadOnebyteProfile_Thread_DoWork);
                ReadOnebyteProfile_Thread.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(ReadOnebyteProfile_Thread_ProgressChanged);
                ReadOnebyteProfile_Thread.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(ReadOnebyteProfile_Thread_RunWorkerCompleted);
                ReadOnebyteProfile_Thread.RunWorkerAsync(Num);
            }
        }
        return true;
    }
    #endregion

    #region ReadProfileBlock_Thread
    private static void ReadProfileBlock_Thread_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) { }
    private static void ReadProfileBlock_Thread_ProgressChanged(object sender, ProgressChangedEventArgs e) { ReadDevicePercentage(e.ProgressPercentage); }
    /// <summary>
    /// Reads each profile in a single large feature report. It retries until the reply echoes the
    /// expected header, then copies the payload into both buffer sets.
    /// </summary>
    private static void ReadProfileBlock_Thread_DoWork(object sender, DoWorkEventArgs e)
    {
        ReadProfileBlockWaiting = true;
        do
        {
            if (ReadProfileBlock_Thread.CancellationPending || UseDevice == "")
            {
                ReadProfileBlock_Thread.ReportProgress(-1);
                e.Result = false;
                return;
            }
            Thread.Sleep(50);
        } while (WriteOnebyteProfile_Thread.IsBusy || WriteProfileBlock_Thread.IsBusy || WriteLowEndProfileBlock_Thread.IsBusy);
        ReadProfileBlockWaiting = false;
        // The cast unboxes a byte, which matches ReadProfileBlock passing a byte to
        // RunWorkerAsync. Passing another type would throw InvalidCastException.
        UseProfile = (byte)e.Argument;
        Thread.Sleep(50);

        ReadSenMemData(0, ref SensorID);

        UpdateDPIStep();
        ProfileData.ProfileLevels = GetProfileNum();
        for (int i = 0; i < UseProfile; i++)
        {
            byte[] TempCmd = new byte[1];
            /*Get Profile Data*/
            do
            {
                // The request carries the profile index in byte 3, with byte 2 set to 0, which the
                // reply must echo in byte 3. The 500 ms delay is passed to SetFeature. Any send
                // failure or lost device ends the job with progress -1.
                if (!SetFeature(new byte[] { Current_Lift_cut_off, LEDZONE1_Color_3_Brightness, 0x00, (byte)i, 0x00, 0x00 }, 500) || UseDevice == "") //等待TImeout
                {
                    ReadProfileBlock_Thread.ReportProgress(-1);
                    e.Result = false;
                    return;
                }
                // Only a failed SetFeature or GetFeature ends this loop early. Otherwise the
                // request is repeated every 50 ms until bytes 1 to 3 of the reply match.
                if (!GetFeature(out TempCmd, Current_Lift_cut_off))
                {
                    ReadProfileBlock_Thread.ReportProgress(-1);
                    e.Result = false;
                    return;
                }

                Thread.Sleep(50);

            } while (TempCmd[1] != WheelUpParameter3
                  || TempCmd[2] != LEDZONE1_Color_3_Brightness
                  || TempCmd[3] != 0x00);
            #region Get Device Profile
            for (int j = 0; j < ProfileMemSize; j++)
            {
                // The reply's payload starts at offset 5, so the reply must be at least
                // ProfileMemSize + 5 bytes long.
                ProfileData.FullData[i][j] = TempCmd[j + 5];
                ProfileTempData.FullData[i][j] = ProfileData.FullData[i][j];
                // Restart as in the one-byte reader. The progress line then reports (0 * 100) /
                // UseProfile = 0 before i++ returns to profile 0.
                if (ThreadFlag)
                {
                    ThreadFlag = false;
                    i = -1;
                    break;
                }
            }
            // Progress is reported per profile and cast to int, so it truncates. Example with 3
            // profiles: 33, 66, 100.
            ReadProfileBlock_Thread.ReportProgress((int)(((i + 1) *100.0 / (double)UseProfile)));
        }
        #endregion
        ThreadFlag = false;
        e.Result = true;
    }
    /// <summary>
    /// This launcher follows the same pattern as ReadOnebyteProfile. Num must be a byte because
    /// DoWork unboxes it as one.
    /// </summary>
    public static bool ReadProfileBlock(byte Num)
    {
        UseProfile = Num;
        ProfileData.FullData = new byte[6][] { new byte[ProfileSize], new byte[ProfileSize], new byte[ProfileSize], new byte[ProfileSize], new byte[ProfileSize], new byte[ProfileSize] };
        ProfileTempData.FullData = new byte[6][] { new byte[ProfileSize], new byte[ProfileSize], new byte[ProfileSize], new byte[ProfileSize], new byte[ProfileSize], new byte[ProfileSize] };
        if (ReadProfileBlock_Thread != null)
        {
            if (ReadProfileBlock_Thread.IsBusy)
            {
                ThreadFlag = true;
                return false;
            }
            else
            {
                ReadProfileBlock_Thread = new BackgroundWorker();
                ReadProfileBlock_Thread.WorkerReportsProgress = true;
                ReadProfileBlock_Thread.WorkerSupportsCancellation = true;
                ReadProfileBlock_Thread.DoWork += new System.ComponentModel.DoWorkEventHandler(ReadProfileBlock_Thread_DoWork);
                ReadProfileBlock_Thread.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(ReadProfileBlock_Thread_ProgressChanged);
                ReadProfileBlock_Thread.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(ReadProfileBlock_Thread_RunWorkerCompleted);
                ReadProfileBlock_Thread.RunWorkerAsync(Num);
            }
        }
        return true;
    }
    #endregion

    #region ReadLowEndProfileBlock_Thread
    private static void ReadLowEndProfileBlock_Thread_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) { }
    private static void ReadLowEndProfileBlock_Thread_ProgressChanged(object sender, ProgressChangedEventArgs e) { ReadDevicePercentage(e.ProgressPercentage); }
    /// <summary>
    /// Reads each profile as 16 chunks of 128 bytes, which is 2048 bytes per profile, for devices
    /// with the smaller report length.
    /// </summary>
    private static void ReadLowEndProfileBlock_Thread_DoWork(object sender, DoWorkEventArgs e)
    {
        ReadLowEndProfileBlockWaiting = true;
        do
        {
            if (ReadLowEndProfileBlock_Thread.CancellationPending || UseDevice == "")
            {
                ReadLowEndProfileBlock_Thread.ReportProgress(0);
                e.Result = false;
                return;
            }
            Thread.Sleep(50);
        } while (WriteOnebyteProfile_Thread.IsBusy || WriteProfileBlock_Thread.IsBusy || WriteLowEndProfileBlock_Thread.IsBusy);
        ReadLowEndProfileBlockWaiting = false;
        Thread.Sleep(50);
        ReadSenMemData(0, ref SensorID);
        UpdateDPIStep();
        // UseProfile is set from the argument only after the sensor and DPI step reads, and the
        // launcher has already set it to the same value.
        UseProfile = (byte)e.Argument;
        ProfileData.ProfileLevels = GetProfileNum();
        for (int i = 0; i < UseProfile; i++)
        {
            byte[] TempCmd = new byte[1];
            for (int j = 0; j < 16; j++) {
                do
                {
                    // Byte 3 selects the profile and byte 4 selects the 128-byte chunk. Each
                    // request is sent with a 50 ms delay.
                    if (false == SetFeature(new byte[] { Current_Lift_cut_off, LEDZONE1_Color_3_Brightness, 0x00, (byte)i, (byte)j, 0x00 }, 50) || UseDevice == "") //Set once when using low end device
                    {
                        ReadLowEndProfileBlock_Thread.ReportProgress(-1);
                        e.Result = false;
                        return;
                    }
                    // The GetFeature result is not checked. The loop relies only on the reply
                    // bytes: it repeats until bytes 1 to 3 form the expected header and byte 4
                    // equals the profile index.
                    GetFeature(out TempCmd, Current_Lift_cut_off); //Get profile data
                    Thread.Sleep(50);
                    #region Get Device Profile
                } while (!(TempCmd[1] == WheelUpParameter3
                        && TempCmd[2] == LEDZONE1_Color_3_Brightness
                        && TempCmd[3] == 0x00
                        && TempCmd[4] == (byte)i));
                for (int k = 0; k < 128; k++)
                {
                    // Chunk j fills bytes j*128 to j*128+127 of the profile. Example: chunk 2
                    // fills 256 to 383. This needs ProfileSize of at least 2048.
                    ProfileData.FullData[i][k + (j * 128)] = TempCmd[k + 5];
                    ProfileTempData.FullData[i][k + (j * 128)] = ProfileData.FullData[i][k + (j * 128)];
                    // Here the restart sets i to -1 and ends the chunk loop, so reading starts
                    // again from profile 0, chunk 0.
                    if (ThreadFlag)
                    {
                        ThreadFlag = false;
                        i = -1;
                        j = 16;
                        break;
                    }
                }
            }
            ReadLowEndProfileBlock_Thread.ReportProgress((int)(((i + 1) * 100.0) / (double)UseProfile));
        }
        #endregion
        ThreadFlag = false;
        e.Result = true;
    }
    public static bool ReadLowEndProfileBlock(byte Num)
    {
        UseProfile = Num;
        ProfileData.FullData = new byte[6][] { new byte[ProfileSize], new byte[ProfileSize], new byte[ProfileSize], new byte[ProfileSize], new byte[ProfileSize], new byte[ProfileSize] };
        ProfileTempData.FullData = new byte[6][] { new byte[ProfileSize], new byte[ProfileSize], new byte[ProfileSize], new byte[ProfileSize], new byte[ProfileSize], new byte[ProfileSize] };
        if (ReadLowEndProfileBlock_Thread != null)
        {
            if (ReadLowEndProfileBlock_Thread.IsBusy)
            {
                ThreadFlag = true;
                return false;
            }
            else
            {
                ReadLowEndProfileBlock_Thread = new BackgroundWorker();
                ReadLowEndProfileBlock_Thread.WorkerReportsProgress = true;
                ReadLowEndProfileBlock_Thread.WorkerSupportsCancellation = true;
                ReadLowEndProfileBlock_Thread.DoWork += new System.ComponentModel.DoWorkEventHandler(ReadLowEndProfileBlock_Thread_DoWork);
                ReadLowEndProfileBlock_Thread.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(ReadLowEndProfileBlock_Thread_ProgressChanged);
                ReadLowEndProfileBlock_Thread.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(ReadLowEndProfileBlock_Thread_RunWorkerCompleted);
                ReadLowEndProfileBlock_Thread.RunWorkerAsync(Num);
            }
        }
        return true;
    }
    #endregion

    /// <summary>
    /// Chooses the reader by report length. 134 uses the chunked reader and 2054 uses the
    /// single-report reader. Any other length returns false. The reader's own result is ignored, so
    /// true comes back even when a busy worker declined the request.
    /// </summary>
    public static bool ReadProfile(byte ProfileCount)
    {
        if (UseReportLength == 134)
            ReadLowEndProfileBlock(ProfileCount);
        else if (UseReportLength == 2054)
            ReadProfileBlock(ProfileCount);
        else
            return false;

        return true;
    }
    #endregion

    #region Write Profile Thread
    /*Write Profile Thread*/
    #region WriteOnebyteProfile_Thread
    private static void WriteOnebyteProfile_Thread_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
        // EnableSetting runs after every write that uses this handler. Any exception from it is
        // swallowed.
        try
        {
            EnableSetting();
            if (ProfileData.ProfileName == "")
                return;
        }
        catch (Exception) { }//如果程式是關閉中他會找不到Main 造成error

    }
    private static void WriteOnebyteProfile_Thread_ProgressChanged(object sender, ProgressChangedEventArgs e) { WriteDevicePercentage(e.ProgressPercentage); }
    /// <summary>
    /// Writes changed profile bytes one at a time with WriteMemData, updating ProfileTempData as it
    /// goes.
    /// </summary>
    private static void WriteOnebyteProfile_Thread_DoWork(object sender, DoWorkEventArgs e)
    {

        // The launcher passes the delay in milliseconds as the argument. WriteOnebyteProfile
        // passes 0.
        Thread.Sleep((int)e.Argument);
        do
        {
            if (WriteOnebyteProfile_Thread.CancellationPending || UseDevice == "")
            {
                e.Result = false;
                return;
            }
            Thread.Sleep(1);
        } while ((ReadOnebyteProfile_Thread.IsBusy && !ReadOnebyteProfileWaiting) || (ReadLowEndProfileBlock_Thread.IsBusy && !ReadLowEndProfileBlockWaiting) || (ReadProfileBlock_Thread.IsBusy && !ReadProfileBlockWaiting));
        #region Write Profile Setting Data 
        bool NoUsePostpone = false;
        // ProfileData and ProfileTempData are compared on Profilelevels, which is written to the
        // Profile address only when it differs.
        if (ProfileTempData.Profilelevels != ProfileData.Profilelevels)
        {
            WriteMemData(Profile, ProfileData.Profilelevels);
            ProfileTempData.Profilelevels = ProfileData.Profilelevels;
            NoUsePostpone = true;
        }

        // B10Parameter2 is used here as a sleep in milliseconds and later as the final progress
        // value.
        Thread.Sleep(B10Parameter2);
        for (int i = 0; i < UseProfile; i++)
        {
            for (int j = 0; j < ProfileMemSize; j++)
            {
                // Only bytes that differ from the mirror are written, so an unchanged profile
                // sends nothing.
                if (ProfileTempData.FullData[i][j] != ProfileData.FullData[i][j])
                {
                    // Cancellation is only checked when a changed byte is found, so a run with no
                    // remaining changes cannot be cancelled part way.
                    if (WriteOnebyteProfile_Thread.CancellationPending)
                    {
                        WriteOnebyteProfile_Thread.ReportProgress(0);
                        e.Result = false;
                        return;
                    }
                    // Both indices are set to -1 and the inner loop breaks, so i++ restarts the
                    // scan at profile 0, byte 0.
                    if (ThreadFlag)
                    {
                        ThreadFlag = false;
                        i = -1;
                        j = -1;
                        break;
                    }

                    // The mirror is updated before the write, so a failed WriteMemData still
                    // leaves the byte marked as written.
                    ProfileTempData.FullData[i][j] = ProfileData.FullData[i][j];

                    // Writes use a stride of ProfileMemSize. Example: profile 2, byte 5 goes to
                    // 517 + 2 * ProfileMemSize.
                    WriteMemData(512+i * ProfileMemSize + j, ProfileData.FullData[i][j]);
                    NoUsePostpone = true;
                }
            }
        }

        //Modified write all profile zero dpi bug
        for (int i = 0; i < UseProfile; i++)
        {
            // Copying every used profile into the mirror makes a following WriteOnebyteProfile
            // call count zero changes.
            for (int j = 0; j < ProfileMemSize; j++)
            {
                ProfileTempData.FullData[i][j] = ProfileData.FullData[i][j];
            }
        }

        WriteOnebyteProfile_Thread.ReportProgress(B10Parameter2);
        #endregion
        ThreadFlag = false;
        e.Result = true;
    }
    /// <summary>
    /// Counts changed bytes over the first UseProfile profiles. With none, true is returned and no
    /// worker starts.
    /// </summary>
    public static bool WriteOnebyteProfile()
    {
        int Count = 0;
        for (int i = 0; i < UseProfile; i++)
        {
            for (int j = 0; j < ProfileMemSize; j++)
            {
                if (ProfileTempData.FullData[i][j] != ProfileData.FullData[i][j])
                    Count++;
            }
        }
        if (Count == 0)
            return true;

        if (WriteOnebyteProfile_Thread != null)
        {
            if (WriteOnebyteProfile_Thread.IsBusy)
            {
                ThreadFlag = true;
                return false;
            }
            else
            {
                WriteOnebyteProfile_Thread = new BackgroundWorker();
                WriteOnebyteProfile_Thread.WorkerReportsProgress = true;
                WriteOnebyteProfile_Thread.WorkerSupportsCancellation = true;
                WriteOnebyteProfile_Thread.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(WriteOnebyteProfile_Thread_RunWorkerCompleted);
                WriteOnebyteProfile_Thread.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(WriteOnebyteProfile_Thread_ProgressChanged);
                WriteOnebyteProfile_Thread.DoWork += new System.ComponentModel.DoWorkEventHandler(WriteOnebyteProfile_Thread_DoWork);
                // The argument 0 is the startup delay in milliseconds for DoWork.
                WriteOnebyteProfile_Thread.RunWorkerAsync(0);
            }
        }
        return true;
    }
    #endregion

    #region Write_MEM_BLOCK_Thread
    /// <summary>
    /// Sends default memory from ProfileDefaultData.FullData[0] in 128-byte blocks, each in a
    /// 134-byte report. Each block is resent until the device echoes the expected header.
    /// </summary>
    private static void Write_MEM_BLOCK_Thread_DoWork(object sender, DoWorkEventArgs e)
    {
        do
        {
            if (Write_MEM_BLOCK_Thread.CancellationPending || UseDevice == "")
            {
                Write_MEM_BLOCK_Thread.ReportProgress(0);
                e.Result = false;
                return;
            }
            Thread.Sleep(1);
        } while (ReadOnebyteProfile_Thread.IsBusy || ReadLowEndProfileBlock_Thread.IsBusy || ReadProfileBlock_Thread.IsBusy);
        // The argument sets how many 16-block groups follow the first 4 blocks.
        int tempCount = (byte)e.Argument;
        // Progress 1 marks the start, so the UI moves off 0 before the first block is
        // acknowledged.
        Write_MEM_BLOCK_Thread.ReportProgress(1);
        // Byte 2 is 1 in every block request, and the reply must echo it in byte 3. Byte 4 is
        // never set and stays 0.
        byte[] TempCmd = new byte[134];
        TempCmd[0] = ReportID;
        TempCmd[1] = LEDZONE1_Color_3_R;
        TempCmd[2] = 1;
        TempCmd[3] = 0x00;
        byte[] TempData = new byte[1];
        // Sends 4 + tempCount * 16 blocks. Example: Num 2 sends blocks 0 to 35, taken from source
        // bytes 0 to 4607.
        for (byte i = 0; i < 4 + (tempCount * 16); i++)
        {
            TempCmd[3] = i;
            for (byte j = 0; j < 128; j++)
            {
                // Block i comes from source bytes i*128 to i*128+127 and is placed after the
                // 5-byte header.
                TempCmd[5 + j] = ProfileDefaultData.FullData[0][j + (i * 128)];
            }


            // There is no sleep between retries, so the only pacing is the 70 ms delay passed to
            // SetFeature.
            do
            {
                if ((false == SetFeature(TempCmd, 70)) || UseDevice == "")
                {
                    Write_MEM_BLOCK_Thread.ReportProgress(-1);
                    e.Result = false;
                    return;
                }
                GetFeature(out TempData, Current_Lift_cut_off);
            }
            while (!(TempData[1] == WheelUpParameter3
                  && TempData[2] == LEDZONE1_Color_3_R
                  && TempData[3] == 0x01));

        }

        // The second range runs from LEDZONE1_Color_9_R up to block 255, at source offset i*128.
        // The source must therefore hold at least 256 * 128 = 32768 bytes.
        for (int i = LEDZONE1_Color_9_R; i < 256; i++)
        {
            TempCmd[3] = (byte)i;
            for (byte j = 0; j < 128; j++)
            {
                TempCmd[5 + j] = ProfileDefaultData.FullData[0][j + ((i) * 128)];
            }
            do
            {
                if ((false == SetFeature(TempCmd, 70)) || UseDevice == "")
                {
                    Write_MEM_BLOCK_Thread.ReportProgress(-1);
                    e.Result = false;
                    return;
                }
                GetFeature(out TempData, Current_Lift_cut_off);

            }
            while (!(TempData[1] == WheelUpParameter3
                  && TempData[2] == LEDZONE1_Color_3_R
                  && TempData[3] == 0x01));

        }
        Write_MEM_BLOCK_Thread.ReportProgress(B10Parameter2);
        // EnableSetting runs here on the worker thread, because this worker has no completion
        // handler.
        EnableSetting();
        Thread.Sleep(B10Parameter2);

        ThreadFlag = false;
        e.Result = true;

    }
    /// <summary>
    /// No RunWorkerCompleted handler is attached. Num is unboxed as a byte in DoWork.
    /// </summary>
    public static bool Write_MEM_BLOCK(byte Num)
    {
        if (Write_MEM_BLOCK_Thread != null)
        {
            if (Write_MEM_BLOCK_Thread.IsBusy)
            {
                ThreadFlag = true;
                return false;
            }
            else
            {
                Write_MEM_BLOCK_Thread = new BackgroundWorker();
                Write_MEM_BLOCK_Thread.WorkerReportsProgress = true;
                Write_MEM_BLOCK_Thread.WorkerSupportsCancellation = true;
                // Progress is routed through the reset handler to ResetDevicePercentage, not to
                // the write percentage callback.
                Write_MEM_BLOCK_Thread.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(ResetLowEndAllProfiles_Thread_ProgressChanged);
                Write_MEM_BLOCK_Thread.DoWork += new System.ComponentModel.DoWorkEventHandler(Write_MEM_BLOCK_Thread_DoWork);
                Write_MEM_BLOCK_Thread.RunWorkerAsync(Num);

            }
        }
        return true;
    }

    /// <summary>
    /// Writes one DPI byte per profile, synchronously on the caller's thread, without checking
    /// UseDevice or waiting for workers. DPILevel needs at least Profile entries. The parameter
    /// Profile hides the member of the same name used in the one-byte writer.
    /// </summary>
    public static bool MP467_Reset_DPI(byte Profile, byte[] DPILevel)
    {
        for (int i = 0; i < Profile; ++i)
        {
            // The address is the profile base (512 + i * ProfileMemSize) plus the DPI offset,
            // using the same layout as WriteOnebyteProfile.
            WriteMemData(512 + i * ProfileMemSize + DPI, DPILevel[i]);
        }
        EnableSetting();
        return true;
    }
    #endregion

    #region WriteProfileBlock_Thread
    /// <summary>
    /// Writes one whole profile, chosen by the argument, in a single 2054-byte report, then marks
    /// it as written in the mirror.
    /// </summary>
    private static void WriteProfileBlock_Thread_DoWork(object sender, DoWorkEventArgs e)
    {
        do
        {
            if (WriteProfileBlock_Thread.CancellationPending || UseDevice == "")
            {
                WriteProfileBlock_Thread.ReportProgress(0);
                e.Result = false;
                return;
            }
            Thread.Sleep(1);
        } while ((ReadOnebyteProfile_Thread.IsBusy && !ReadOnebyteProfileWaiting) || (ReadLowEndProfileBlock_Thread.IsBusy && !ReadLowEndProfileBlockWaiting) || (ReadProfileBlock_Thread.IsBusy && !ReadProfileBlockWaiting));
        int tempCount = (byte)e.Argument;
        WriteProfileBlock_Thread.ReportProgress(1);
        // Byte 2 is 1 here where the readers send 0, and the reply check expects 1 in byte 3. Byte
        // 3 carries the profile index.
        byte[] TempCmd = new byte[2054];
        TempCmd[0] = ReportID;
        TempCmd[1] = LEDZONE1_Color_3_Brightness;
        TempCmd[2] = 1;
        TempCmd[3] = (byte)tempCount;
        byte[] TempData = new byte[1];

        for (int i = 0; i < ProfileMemSize; i++)
            TempCmd[5 + i] = ProfileData.FullData[tempCount][i];

        do
        {
            // A 1000 ms delay is passed to SetFeature for the large report.
            if ((false == SetFeature(TempCmd, 1000)) || UseDevice == "")
            {
                WriteProfileBlock_Thread.ReportProgress(-1);
                e.Result = false;
                return;
            }
            GetFeature(out TempData, Current_Lift_cut_off);

        } while (!(TempData[1] == WheelUpParameter3
                && TempData[2] == LEDZONE1_Color_3_Brightness
                && TempData[3] == 0x01));

        // Only the written profile's mirror is updated, so other profiles keep their pending
        // differences.
        for (int i = 0; i < ProfileMemSize; i++)
            ProfileTempData.FullData[tempCount][i] = ProfileData.FullData[tempCount][i];

        WriteProfileBlock_Thread.ReportProgress(B10Parameter2);

        EnableSetting();
        Thread.Sleep(B10Parameter2);

        ThreadFlag = false;
        e.Result = true;

    }

    /// <summary>
    /// Progress is shared with the one-byte writer's handler and goes to WriteDevicePercentage. No
    /// completion handler is attached.
    /// </summary>
    public static bool WriteProfileBlock(byte Num)
    {
        if (WriteProfileBlock_Thread != null)
        {
            if (WriteProfileBlock_Thread.IsBusy)
            {
                ThreadFlag = true;
                return false;
            }
            else
            {
                WriteProfileBlock_Thread = new BackgroundWorker();
                WriteProfileBlock_Thread.WorkerReportsProgress = true;
                WriteProfileBlock_Thread.WorkerSupportsCancellation = true;
                WriteProfileBlock_Thread.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(WriteOnebyteProfile_Thread_ProgressChanged);
                WriteProfileBlock_Thread.DoWork += new System.ComponentModel.DoWorkEventHandler(WriteProfileBlock_Thread_DoWork);
                WriteProfileBlock_Thread.RunWorkerAsync(Num);
            }
        }
        return true;
    }
    #endregion

    #region WriteLowEndProfileBlock_Thread
    /// <summary>
    /// Writes one profile as 16 chunks of 128 bytes, putting the chunk index in byte 4. Each chunk
    /// is retried until the device echoes the header.
    /// </summary>
    private static void WriteLowEndProfileBlock_Thread_DoWork(object sender, DoWorkEventArgs e)
    {
        do
        {
            if (WriteLowEndProfileBlock_Thread.CancellationPending || UseDevice == "")
            {
                WriteLowEndProfileBlock_Thread.ReportProgress(0);
                e.Result = false;
                return;
            }
            Thread.Sleep(1);
        } while ((ReadOnebyteProfile_Thread.IsBusy && !ReadOnebyteProfileWaiting) || (ReadLowEndProfileBlock_Thread.IsBusy && !ReadLowEndProfileBlockWaiting) || (ReadProfileBlock_Thread.IsBusy && !ReadProfileBlockWaiting));
        int tempCount = (byte)e.Argument;
        WriteLowEndProfileBlock_Thread.ReportProgress(1);
        byte[] TempCmd = new byte[134];
        TempCmd[0] = ReportID;
        TempCmd[1] = LEDZONE1_Color_3_Brightness;
        TempCmd[2] = 1;
        TempCmd[3] = (byte)tempCount;
        byte[] TempData = new byte[1];
        for (int j = 0; j < 16; j++) {
            TempCmd[4] = (byte)j;
            for (int i = 0; i < 128; i++)
            {
                // Chunk j sends profile bytes j*128 to j*128+127. Example: chunk 15 covers 1920 to
                // 2047.
                TempCmd[5 + i] = ProfileData.FullData[tempCount][j * 128 + i];
            }
            do
            {
                if ((false == SetFeature(TempCmd, 70)) || UseDevice == "")  //Fin=0x0000 only set once
                {
                    WriteLowEndProfileBlock_Thread.ReportProgress(-1);
                    e.Result = false;
                    return;
                }
                GetFeature(out TempData, Current_Lift_cut_off);

            } while (!(TempData[1] == WheelUpParameter3
                    && TempData[2] == LEDZONE1_Color_3_Brightness
                    && TempData[3] == 0x01));
        }
        // The mirror is updated only after all 16 chunks have been acknowledged.
        for (int i = 0; i < ProfileMemSize; i++)
            ProfileTempData.FullData[tempCount][i] = ProfileData.FullData[tempCount][i];

        WriteLowEndProfileBlock_Thread.ReportProgress(B10Parameter2);

        EnableSetting();
        Thread.Sleep(B10Parameter2);

        ThreadFlag = false;
        e.Result = true;

    }
    /// <summary>
    /// This launcher also attaches the one-byte writer's completion handler, so EnableSetting runs
    /// once inside DoWork and again on completion.
    /// </summary>
    public static bool WriteLowEndProfileBlock(byte Num)
    {
        if (WriteLowEndProfileBlock_Thread != null)
        {
            if (WriteLowEndProfileBlock_Thread.IsBusy)
            {
                ThreadFlag = true;
                return false;
            }
            else
            {
                WriteLowEndProfileBlock_Thread = new BackgroundWorker();
                WriteLowEndProfileBlock_Thread.WorkerReportsProgress = true;
                WriteLowEndProfileBlock_Thread.WorkerSupportsCancellation = true;
                WriteLowEndProfileBlock_Thread.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(WriteOnebyteProfile_Thread_RunWorkerCompleted);
                WriteLowEndProfileBlock_Thread.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(WriteOnebyteProfile_Thread_ProgressChanged);
                WriteLowEndProfileBlock_Thread.DoWork += new System.ComponentModel.DoWorkEventHandler(WriteLowEndProfileBlock_Thread_DoWork);
                WriteLowEndProfileBlock_Thread.RunWorkerAsync(Num);
            }
        }
        return true;
    }
    #endregion
    #endregion

    #region ResallAllProfileThread
    /*ResallAllProfileThread*/
    #region ResetLowEndAllProfiles_Thread
    private static void ResetLowEndAllProfiles_Thread_ProgressChanged(object sender, ProgressChangedEventArgs e) { ResetDevicePercentage(e.ProgressPercentage); }
    #endregion
    #endregion
    #endregion

}
