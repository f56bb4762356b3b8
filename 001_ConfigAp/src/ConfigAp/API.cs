/*
 * Resets a HID mouse's stored profiles to factory defaults and talks to it through small
 * feature-report commands. Each public Reset method copies ProfileDefaultData into the shared
 * ProfileData and ProfileTempData buffers, then starts a fresh BackgroundWorker. That worker polls
 * until the read workers are idle, streams every profile to the device, reports progress and
 * finishes with EnableSetting. Which reset path applies depends on UseReportLength, which
 * SetUseDevice takes from the list ListDevice builds, so those two must run first. ReadMemData and
 * the command methods are the single-request building blocks the workers and callers share.
 */
using Microsoft.Win32;
using Zalvazo;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text.Json;
using System.Threading;
namespace ConfigAp.handle
{
    /// <summary> Quasatia application programming interface for HID device </summary>
    public partial class API
    {
        /// <summary>
        /// Worker body for 134-byte-report devices. It waits for idle readers, probes the sensor
        /// and stores the profile levels. It then sends each profile in sixteen 128-byte blocks and
        /// waits for an acknowledgement after every block. e.Argument is the array passed to
        /// ResetLowEndAllProfiles: [0] is the profile count and [1] the level value.
        /// </summary>
        private static void ResetLowEndAllProfiles_Thread_DoWork(object sender, DoWorkEventArgs e)
        {
            var Profiles = (byte[])e.Argument;

            // Wait delay job complete
            while (true)
            {
                // Polls every millisecond; cancellation or a cleared UseDevice ends the job with
                // progress 0 and a false result before anything is written.
                if (ResetLowEndAllProfiles_Thread.CancellationPending || UseDevice == "")
                {
                    ResetLowEndAllProfiles_Thread.ReportProgress(0);
                    e.Result = false;
                    return;
                }
                Thread.Sleep(1);
                // Writing while another worker is reading would interleave requests on the same
                // device, so the reset starts only once all three read workers report not busy.
                if (!ReadOnebyteProfile_Thread.IsBusy && !ReadLowEndProfileBlock_Thread.IsBusy && !ReadProfileBlock_Thread.IsBusy)
                    break;
            }

            ResetLowEndAllProfiles_Thread.ReportProgress(1);
            Thread.Sleep(50);

            // Up to ten reads of address 0 into SensorID. The loop stops early on the first value
            // equal to B3Parameter3, B4Parameter3 or B5Parameter3; otherwise SensorID keeps the
            // last value read.
            for (int i = 0; i < 10; i++)
            {
                ReadSenMemData(0x00, ref SensorID, true);
                if (SensorID == B3Parameter3)
                    break;
                else if (SensorID == B4Parameter3)
                    break;
                else if (SensorID == B5Parameter3)
                    break;
            }

            // Unless the B5Parameter3 value was seen, a second probe reads DPI6X_High up to ten
            // times, stopping when it returns 3 or 5.
            if (SensorID != B5Parameter3)
            {
                byte Sensor = 0;
                for (int i = 0; i < 10; i++)
                {
                    ReadSenMemData(DPI6X_High, ref Sensor, true);
                    if (Sensor == 3 || Sensor == 5)
                        break;
                }
            }

            // The level value is stored one lower than passed; the byte cast wraps, so a passed 0
            // becomes 255.
            ProfileData.ProfileLevels = new byte[] { Profiles[0], (byte)(Profiles[1] - 1) };

            WriteProfileLEVEL(Profiles[0], Profiles[1]);

            // Packet layout: [0] ReportID, [1] command byte, [2] 1, [3] profile index, [4] block
            // index, [5..132] 128 data bytes; the final byte stays zero.
            byte[] PacketData = new byte[134];
            PacketData[0] = ReportID;
            PacketData[1] = LEDZONE1_Color_3_Brightness;
            PacketData[2] = 1;
            byte[] ConfigData = new byte[1];
            // Write the levels data
            for (int ProfileIndex = 0; ProfileIndex < Profiles[0]; ProfileIndex++)
            {
                PacketData[3] = (byte)ProfileIndex;
                // Sixteen blocks of 0x80 bytes cover 2048 bytes of each profile; for example,
                // profile 2, block 3 carries FullData[2][384..511].
                for (int BlockIndex = 0; BlockIndex < 0x10; BlockIndex++)
                {
                    PacketData[4] = (byte)BlockIndex;
                    for (int DataIndex = 0; DataIndex < 0x80; DataIndex++)
                    {
                        PacketData[5 + DataIndex] = ProfileData.FullData[ProfileIndex][BlockIndex * 0x80 + DataIndex];
                    }

                    // The same block is resent until the reply echoes WheelUpParameter3, the
                    // command byte, 1 and the profile index in bytes 1 to 4. The loop has no retry
                    // count; only a failed SetFeature or a cleared UseDevice leaves it early.
                    while (true)
                    {
                        // A failed send, or a device cleared meanwhile, aborts the whole reset
                        // with a false result; blocks already written stay on the device.
                        if (SetFeature(PacketData, 70) && UseDevice != "")
                        {
                            GetFeature(out ConfigData, Current_Lift_cut_off);
                        }
                        else
                        {
                            ResetLowEndAllProfiles_Thread.ReportProgress(-1);
                            e.Result = false;
                            return;
                        }
                        if (!(ConfigData[1] == WheelUpParameter3 && ConfigData[2] == LEDZONE1_Color_3_Brightness && ConfigData[3] == 1 && ConfigData[4] == ProfileIndex))
                        {
                            continue;
                        }

                        break;
                    }
                }
            }

            // After all blocks, progress jumps to B10Parameter2, the bytes at 0x0090 and 0x0091
            // are set and the EEPROM ID is written. EnableSetting then makes the device apply the
            // new data, and the sleep gives it time before ThreadFlag is cleared.
            ResetLowEndAllProfiles_Thread.ReportProgress(B10Parameter2);
            WriteMemData(0x0090, B12Parameter2, true);
            WriteMemData(0x0091, 0x01, true);
            SetEEPROM_ID_AP(EEPROM_ID_AP_DATA);
            EnableSetting();
            Thread.Sleep(B10Parameter2);
            ThreadFlag = false;
            // It's ok
            e.Result = true;
            return;

        }



        /// <summary>
        /// Prepares defaults and starts the low-end reset worker. Profiles[0] is the profile count
        /// and must not exceed six, since only six buffers are allocated. Only the first
        /// ProfileMemSize bytes of each used profile are copied; the rest of each ProfileSize
        /// buffer stays zero. Returns false with ThreadFlag set when a previous run is still busy.
        /// </summary>
        public static bool ResetLowEndAllProfiles(byte[] Profiles)
        {
            UseProfile = Profiles[0];
            // Both buffers are rebuilt from scratch, so any unsaved edits are discarded; this
            // happens even when the call then returns false because a worker is still running.
            ProfileData.FullData = new byte[][] { new byte[ProfileSize], new byte[ProfileSize], new byte[ProfileSize], new byte[ProfileSize], new byte[ProfileSize], new byte[ProfileSize] };
            ProfileTempData.FullData = new byte[][] { new byte[ProfileSize], new byte[ProfileSize], new byte[ProfileSize], new byte[ProfileSize], new byte[ProfileSize], new byte[ProfileSize] };
            for (int i = 0; i < UseProfile; i++)
            {
                for (int j = 0; j < ProfileMemSize; j++)
                {
                    ProfileData.FullData[i][j] = ProfileDefaultData.FullData[i][j];
                    ProfileTempData.FullData[i][j] = ProfileDefaultData.FullData[i][j];
                }
            }
            if (ResetLowEndAllProfiles_Thread != null)
            {
                if (ResetLowEndAllProfiles_Thread.IsBusy)
                {
                    ThreadFlag = true;
                    return false;
                }
                else
                {
                    // A new worker is created for every run, so each handler is attached exactly
                    // once to each instance.
                    ResetLowEndAllProfiles_Thread = new BackgroundWorker
                    {
                        WorkerReportsProgress = true,
                        WorkerSupportsCancellation = true
                    };
                    ResetLowEndAllProfiles_Thread.ProgressChanged += new ProgressChangedEventHandler(ResetLowEndAllProfiles_Thread_ProgressChanged);
                    ResetLowEndAllProfiles_Thread.DoWork += new DoWorkEventHandler(ResetLowEndAllProfiles_Thread_DoWork);
                    ResetLowEndAllProfiles_Thread.RunWorkerAsync(Profiles);
                }
            }
            return true;
        }

        /// <summary>
        /// Forwards the worker's percentage to ResetDevicePercentage; the Quasatia and MP reset
        /// workers are wired to this handler as well.
        /// </summary>
        private static void ResetAllProfiles_Thread_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            ResetDevicePercentage(e.ProgressPercentage);
        }

        /// <summary>
        /// Worker body for 2054-byte-report devices. It uses the same wait and acknowledgement
        /// scheme as the low-end path, but each profile goes out in one packet, and no sensor probe
        /// or memory writes come before EnableSetting.
        /// </summary>
        private static void ResetAllProfiles_Thread_DoWork(object sender, DoWorkEventArgs e)
        {
            var Profiles = (byte[])e.Argument;

            // Wait delay job complete
            while (true)
            {
                if (ResetAllProfiles_Thread.CancellationPending || UseDevice == "")
                {
                    ResetAllProfiles_Thread.ReportProgress(0);
                    e.Result = false;
                    return;
                }
                Thread.Sleep(1);
                // Only two read workers are checked here, while the low-end path also waits for
                // ReadLowEndProfileBlock_Thread.
                if (!ReadOnebyteProfile_Thread.IsBusy && !ReadProfileBlock_Thread.IsBusy)
                    break;
            }
            ResetAllProfiles_Thread.ReportProgress(1);


            WriteProfileLEVEL(Profiles[0], Profiles[1]);

            // Packet layout: [0] ReportID, [1] command, [2] 1, [3] profile index, [4] zero, then
            // ProfileMemSize bytes from offset 5. ProfileMemSize must stay at most 2049 to fit.
            byte[] PacketData = new byte[2054];
            PacketData[0] = ReportID;
            PacketData[1] = LEDZONE1_Color_3_Brightness;
            PacketData[2] = 1;
            byte[] ConfigData = new byte[1];
            // Write the levels data
            for (int ProfileIndex = 0; ProfileIndex < Profiles[0]; ProfileIndex++)
            {
                PacketData[3] = (byte)ProfileIndex;
                for (int DataIndex = 0; DataIndex < ProfileMemSize; DataIndex++)
                {
                    PacketData[5 + DataIndex] = ProfileData.FullData[ProfileIndex][DataIndex];
                }

                // Resends until bytes 1 to 4 of the reply echo WheelUpParameter3, the command, 1
                // and the profile index; only a failed send or a cleared device leaves the loop
                // early, with a false result.
                while (true)
                {
                    if (SetFeature(PacketData, 500) && UseDevice != "")
                    {
                        GetFeature(out ConfigData, Current_Lift_cut_off);
                    }
                    else
                    {
                        ResetAllProfiles_Thread.ReportProgress(-1);
                        e.Result = false;
                        return;
                    }
                    if (!(ConfigData[1] == WheelUpParameter3 && ConfigData[2] == LEDZONE1_Color_3_Brightness && ConfigData[3] == 1 && ConfigData[4] == ProfileIndex))
                    {
                        continue;
                    }

                    break;
                }
            }

            // Final progress step, then EnableSetting; ThreadFlag is cleared only on this success
            // path.
            ResetAllProfiles_Thread.ReportProgress(B10Parameter2);

            EnableSetting();
            Thread.Sleep(B10Parameter2);
            ThreadFlag = false;
            // It's ok
            e.Result = true;
            return;

        }



        /// <summary>
        /// Same preparation as ResetLowEndAllProfiles, but starts ResetAllProfiles_Thread;
        /// Profiles[0] is the count of profiles to restore and is limited to six by the buffer
        /// arrays.
        /// </summary>
        public static bool ResetAllProfiles(byte[] Profiles)
        {
            UseProfile = Profiles[0];
            ProfileData.FullData = new byte[][] { new byte[ProfileSize], new byte[ProfileSize], new byte[ProfileSize], new byte[ProfileSize], new byte[ProfileSize], new byte[ProfileSize] };
            ProfileTempData.FullData = new byte[][] { new byte[ProfileSize], new byte[ProfileSize], new byte[ProfileSize], new byte[ProfileSize], new byte[ProfileSize], new byte[ProfileSize] };
            for (int i = 0; i < UseProfile; i++)
            {
                for (int j = 0; j < ProfileMemSize; j++)
                {
                    ProfileData.FullData[i][j] = ProfileDefaultData.FullData[i][j];
                    ProfileTempData.FullData[i][j] = ProfileDefaultData.FullData[i][j];
                }
            }
            if (ResetAllProfiles_Thread != null)
            {
                if (ResetAllProfiles_Thread.IsBusy)
                {
                    ThreadFlag = true;
                    return false;
                }
                else
                {
                    ResetAllProfiles_Thread = new BackgroundWorker
                    {
                        WorkerReportsProgress = true,
                        WorkerSupportsCancellation = true
                    };
                    ResetAllProfiles_Thread.ProgressChanged += new ProgressChangedEventHandler(ResetAllProfiles_Thread_ProgressChanged);
                    ResetAllProfiles_Thread.DoWork += new DoWorkEventHandler(ResetAllProfiles_Thread_DoWork);
                    ResetAllProfiles_Thread.RunWorkerAsync(Profiles);
                }
            }
            return true;
        }

        /// <summary>
        /// Picks the reset path from the selected device's report length: 134 gives the
        /// block-by-block writer, 2054 the whole-profile writer, and anything else returns false.
        /// The inner call's result is not passed on, so true only means a path was chosen, not that
        /// a worker started.
        /// </summary>
        public static bool ResetProfles(byte[] Profiles)
        {
            if (UseReportLength == 134)
            {
                ResetLowEndAllProfiles(Profiles);
            }
            else if (UseReportLength == 2054)
            {
                ResetAllProfiles(Profiles);
            }
            else
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// The argument is a profile count byte. Zero only clears the EEPROM ID and applies the
        /// settings. A positive count reads each profile back and rewrites only the profiles whose
        /// stored bytes differ from ProfileData. e.Result holds the count on completion, but false
        /// when the wait is aborted.
        /// </summary>
        private static void Reset_Quasatia_AllProfiles_Thread_DoWork(object sender, DoWorkEventArgs e)
        {


            byte Patterns = (byte)e.Argument;
            if (Patterns == 0)
            {
                Clear_Quasatia_EEPROMID();
                // Half-second pauses let the device finish each command before the next one is
                // sent.
                System.Threading.Thread.Sleep(500);

                EnableSetting();
                System.Threading.Thread.Sleep(500);
                Reset_Quasatia_AllProfiles_Thread.ReportProgress(B10Parameter2);
                ThreadFlag = false;
                e.Result = Patterns;
                return;
            }
            else if (Patterns > 0)
            {

                while (true)
                {
                    // Polls every millisecond until both read workers are idle; it leaves early
                    // with false when UseDevice is cleared or ResetAllProfiles_Thread has a
                    // cancellation pending.
                    if (ResetAllProfiles_Thread.CancellationPending || UseDevice == "")
                    {
                        ResetAllProfiles_Thread.ReportProgress(0);
                        e.Result = false;
                        return;
                    }
                    Thread.Sleep(1);
                    if (!ReadOnebyteProfile_Thread.IsBusy && !ReadProfileBlock_Thread.IsBusy)
                        break;
                }

                byte[] ConfigData;

                Reset_Quasatia_AllProfiles_Thread.ReportProgress(1);

                for (byte i = 0; i < Patterns; i++)
                {
                    // Requests profile i from the device, then reads the reply through the
                    // Min_SQUAL_Run_1 report; the profile data starts at reply byte 4.
                    SetFeature(new byte[] { Current_Lift_cut_off, LEDZONE1_Color_2_R, DPI, i, 0x00 }, 500);
                    GetFeature(out ConfigData, Min_SQUAL_Run_1);
                    // Reply bytes 4 to ProfileMemSize+3 are compared with FullData[i][0..ProfileMemSize-1].
                    for (int j = 0; j < ProfileMemSize; j++)
                    {
                        if (ProfileData.FullData[i][j] != ConfigData[j + 4])
                        {
                            // On the first differing byte a full write packet is built. The
                            // payload at indexes 4 to 2051 comes from FullData[i][0..2047].
                            // The header is [0] Min_SQUAL_Run_1, [1] 0,
                            // [2] profile index, [3] checksum.
                            byte[] PacketData = new byte[QuasatiaCommandSize];
                            for (int k = 4; k < 2052; k++)
                            {
                                PacketData[k] = ProfileData.FullData[i][k - 4];
                            }

                            PacketData[0] = Min_SQUAL_Run_1;
                            PacketData[1] = 0x00;
                            PacketData[2] = (byte)i;

                            // Byte addition wraps modulo 256, so the sum is the low byte of the
                            // payload total; payload bytes 0xF0 and 0x20 give 0x10.
                            byte checksumData = 0;
                            for (int k = 4; k < QuasatiaCommandSize; k++)
                            {
                                checksumData += PacketData[k];
                            }

                            // A zero sum is kept as the checksum. Any other sum is replaced by
                            // LEDZONE2_Color_4_B minus the sum plus one, computed as int;
                            // Convert.ToByte throws OverflowException if that falls outside 0 to
                            // 255.
                            if (Convert.ToInt16(checksumData) == 0)
                            { }
                            else
                            {
                                checksumData = Convert.ToByte(((LEDZONE2_Color_4_B - checksumData) + 0x1));
                            }
                            PacketData[3] = Convert.ToByte(checksumData);

                            // The first command announces the write of profile i with flag 0x01
                            // and the DPIONOFF timeout, and the packet follows. The break ends the
                            // comparison, so each profile is written at most once.
                            SetFeature(new byte[] { Current_Lift_cut_off, LEDZONE1_Color_2_R, DPI, i, 0x01 }, DPIONOFF, 0x00);
                            SetFeature(PacketData, 500, 0x00);
                            break;
                        }
                    }
                }
            }

            // Reached only when the count is positive and the wait was not aborted.
            Reset_Quasatia_AllProfiles_Thread.ReportProgress(B10Parameter2);
            EnableSetting();
            Thread.Sleep(500);
            ThreadFlag = false;
            // It's ok
            e.Result = Patterns;
        }


        /// <summary>
        /// Prepares defaults and starts the Quasatia reset worker with the profile count byte.
        /// Buffers are sized from ProfileDefaultData lengths, but only the first ProfileMemSize
        /// bytes of each used profile are filled; the count must not exceed six.
        /// </summary>
        public static bool Reset_Quasatia_AllProfiles(byte Profiles)
        {
            UseProfile = Profiles;
            ProfileData.FullData = new byte[][] { new byte[ProfileDefaultData.FullData[0].Length], new byte[ProfileDefaultData.FullData[1].Length], new byte[ProfileDefaultData.FullData[2].Length], new byte[ProfileDefaultData.FullData[3].Length], new byte[ProfileDefaultData.FullData[4].Length], new byte[ProfileDefaultData.FullData[5].Length] };
            ProfileTempData.FullData = new byte[][] { new byte[ProfileDefaultData.FullData[0].Length], new byte[ProfileDefaultData.FullData[1].Length], new byte[ProfileDefaultData.FullData[2].Length], new byte[ProfileDefaultData.FullData[3].Length], new byte[ProfileDefaultData.FullData[4].Length], new byte[ProfileDefaultData.FullData[5].Length] };
            for (int i = 0; i < UseProfile; i++)
            {
                for (int j = 0; j < ProfileMemSize; j++)
                {
                    ProfileData.FullData[i][j] = ProfileDefaultData.FullData[i][j];
                    ProfileTempData.FullData[i][j] = ProfileDefaultData.FullData[i][j];
                }
            }
            if (Reset_Quasatia_AllProfiles_Thread != null)
            {
                if (Reset_Quasatia_AllProfiles_Thread.IsBusy)
                {
                    ThreadFlag = true;
                    return false;
                }
                else
                {
                    Reset_Quasatia_AllProfiles_Thread = new BackgroundWorker
                    {
                        WorkerReportsProgress = true,
                        WorkerSupportsCancellation = true
                    };
                    // Progress from this worker goes to the same handler as the 2054-byte reset.
                    Reset_Quasatia_AllProfiles_Thread.ProgressChanged += new ProgressChangedEventHandler(ResetAllProfiles_Thread_ProgressChanged);
                    Reset_Quasatia_AllProfiles_Thread.DoWork += new DoWorkEventHandler(Reset_Quasatia_AllProfiles_Thread_DoWork);
                    Reset_Quasatia_AllProfiles_Thread.RunWorkerAsync(Profiles);
                }
            }
            return true;
        }

        /// <summary>
        /// Writes each profile without reading it back, as one QuasatiaCommandSizeII-byte packet
        /// per profile. The header is 0x05, 0, the profile index and the checksum, followed by
        /// FullData[i] from offset 0. It shares the wait, checksum rule and completion steps with
        /// the other Quasatia workers.
        /// </summary>
        private static void Reset_Quasatia_MP445_AllProfiles_Thread_DoWork(object sender, DoWorkEventArgs e)
        {
            byte Patterns = (byte)e.Argument;
            while (true)
            {
                if (ResetAllProfiles_Thread.CancellationPending || UseDevice == "")
                {
                    ResetAllProfiles_Thread.ReportProgress(0);
                    e.Result = false;
                    return;
                }
                Thread.Sleep(1);
                if (!ReadOnebyteProfile_Thread.IsBusy && !ReadProfileBlock_Thread.IsBusy)
                    break;
            }

            Reset_Quasatia_MP445_AllProfiles_Thread.ReportProgress(1);

            for (byte i = 0; i < Patterns; i++)
            {
                byte[] PacketData = new byte[QuasatiaCommandSizeII];
                // Payload index j maps to profile byte j-4, so profile bytes 0 to
                // QuasatiaCommandSizeII-5 are sent.
                for (int j = 4; j < QuasatiaCommandSizeII; j++)
                {
                    PacketData[j] = ProfileData.FullData[i][j - 4];
                }

                PacketData[0] = 0x05;
                PacketData[1] = 0x00;
                PacketData[2] = (byte)i;

                // Same wrapping byte sum and checksum rule as the read-back writer; payload bytes
                // totalling 0x110 leave a sum of 0x10 before the checksum step.
                byte checksumData = 0;
                for (int j = 4; j < QuasatiaCommandSizeII; j++)
                {
                    checksumData += PacketData[j];
                }

                if (Convert.ToInt16(checksumData) == 0)
                { }
                else
                {
                    checksumData = Convert.ToByte(((LEDZONE2_Color_4_B - checksumData) + 0x1));
                }
                PacketData[3] = Convert.ToByte(checksumData);

                // Sent once with no acknowledgement check; its return value is ignored.
                SetFeature(PacketData, 500, 0x00);

            }

            Reset_Quasatia_MP445_AllProfiles_Thread.ReportProgress(B10Parameter2);
            EnableSetting();
            Thread.Sleep(B10Parameter2);
            ThreadFlag = false;

            e.Result = Patterns;
        }



        /// <summary>
        /// Copies 2106 bytes of each used default profile, so every ProfileDefaultData entry in use
        /// must be at least 2106 bytes long or the copy throws. Otherwise it uses the same
        /// start-once logic as the other reset starters.
        /// </summary>
        public static bool Reset_Quasatia_MP445_AllProfiles(byte Profiles)
        {
            UseProfile = Profiles;
            ProfileData.FullData = new byte[][] { new byte[ProfileDefaultData.FullData[0].Length], new byte[ProfileDefaultData.FullData[1].Length], new byte[ProfileDefaultData.FullData[2].Length], new byte[ProfileDefaultData.FullData[3].Length], new byte[ProfileDefaultData.FullData[4].Length], new byte[ProfileDefaultData.FullData[5].Length] };
            ProfileTempData.FullData = new byte[][] { new byte[ProfileDefaultData.FullData[0].Length], new byte[ProfileDefaultData.FullData[1].Length], new byte[ProfileDefaultData.FullData[2].Length], new byte[ProfileDefaultData.FullData[3].Length], new byte[ProfileDefaultData.FullData[4].Length], new byte[ProfileDefaultData.FullData[5].Length] };
            for (int i = 0; i < UseProfile; i++)
            {
                for (int j = 0; j < 2106; j++)
                {
                    ProfileData.FullData[i][j] = ProfileDefaultData.FullData[i][j];
                    ProfileTempData.FullData[i][j] = ProfileDefaultData.FullData[i][j];
                }
            }
            if (Reset_Quasatia_MP445_AllProfiles_Thread != null)
            {
                if (Reset_Quasatia_MP445_AllProfiles_Thread.IsBusy)
                {
                    ThreadFlag = true;
                    return false;
                }
                else
                {
                    Reset_Quasatia_MP445_AllProfiles_Thread = new BackgroundWorker
                    {
                        WorkerReportsProgress = true,
                        WorkerSupportsCancellation = true
                    };
                    Reset_Quasatia_MP445_AllProfiles_Thread.ProgressChanged += new ProgressChangedEventHandler(ResetAllProfiles_Thread_ProgressChanged);
                    Reset_Quasatia_MP445_AllProfiles_Thread.DoWork += new DoWorkEventHandler(Reset_Quasatia_MP445_AllProfiles_Thread_DoWork);
                    Reset_Quasatia_MP445_AllProfiles_Thread.RunWorkerAsync(Profiles);
                }
            }
            return true;
        }


        /// <summary>
        /// Same packet format and flow as the MP445 worker; the two differ only in which
        /// BackgroundWorker field they report through.
        /// </summary>
        private static void Reset_Quasatia_MP413_AllProfiles_Thread_DoWork(object sender, DoWorkEventArgs e)
        {
            byte Patterns = (byte)e.Argument;
            while (true)
            {
                if (ResetAllProfiles_Thread.CancellationPending || UseDevice == "")
                {
                    ResetAllProfiles_Thread.ReportProgress(0);
                    e.Result = false;
                    return;
                }
                Thread.Sleep(1);
                if (!ReadOnebyteProfile_Thread.IsBusy && !ReadProfileBlock_Thread.IsBusy)
                    break;
            }

            Reset_Quasatia_MP413_AllProfiles_Thread.ReportProgress(1);

            for (byte i = 0; i < Patterns; i++)
            {
                byte[] PacketData = new byte[QuasatiaCommandSizeII];
                for (int j = 4; j < QuasatiaCommandSizeII; j++)
                {
                    PacketData[j] = ProfileData.FullData[i][j - 4];
                }

                PacketData[0] = 0x05;
                PacketData[1] = 0x00;
                PacketData[2] = (byte)i;

                byte checksumData = 0;
                for (int j = 4; j < QuasatiaCommandSizeII; j++)
                {
                    checksumData += PacketData[j];
                }

                if (Convert.ToInt16(checksumData) == 0)
                { }
                else
                {
                    checksumData = Convert.ToByte(((LEDZONE2_Color_4_B - checksumData) + 0x1));
                }
                PacketData[3] = Convert.ToByte(checksumData);

                // One packet per profile, sent without waiting for a reply.
                SetFeature(PacketData, 500, 0x00);
            }

            Reset_Quasatia_MP413_AllProfiles_Thread.ReportProgress(B10Parameter2);
            EnableSetting();
            Thread.Sleep(B10Parameter2);
            ThreadFlag = false;
            // It's ok
            e.Result = Patterns;
        }


        /// <summary>
        /// Same preparation as the MP445 starter, including the fixed 2106-byte copy, but it
        /// launches Reset_Quasatia_MP413_AllProfiles_Thread.
        /// </summary>
        public static bool Reset_Quasatia_MP413_AllProfiles(byte Profiles)
        {
            UseProfile = Profiles;
            ProfileData.FullData = new byte[][] { new byte[ProfileDefaultData.FullData[0].Length], new byte[ProfileDefaultData.FullData[1].Length], new byte[ProfileDefaultData.FullData[2].Length], new byte[ProfileDefaultData.FullData[3].Length], new byte[ProfileDefaultData.FullData[4].Length], new byte[ProfileDefaultData.FullData[5].Length] };
            ProfileTempData.FullData = new byte[][] { new byte[ProfileDefaultData.FullData[0].Length], new byte[ProfileDefaultData.FullData[1].Length], new byte[ProfileDefaultData.FullData[2].Length], new byte[ProfileDefaultData.FullData[3].Length], new byte[ProfileDefaultData.FullData[4].Length], new byte[ProfileDefaultData.FullData[5].Length] };
            for (int i = 0; i < UseProfile; i++)
            {
                for (int j = 0; j < 2106; j++)
                {
                    ProfileData.FullData[i][j] = ProfileDefaultData.FullData[i][j];
                    ProfileTempData.FullData[i][j] = ProfileDefaultData.FullData[i][j];
                }
            }
            if (Reset_Quasatia_MP413_AllProfiles_Thread != null)
            {
                if (Reset_Quasatia_MP413_AllProfiles_Thread.IsBusy)
                {
                    ThreadFlag = true;
                    return false;
                }
                else
                {
                    Reset_Quasatia_MP413_AllProfiles_Thread = new BackgroundWorker
                    {
                        WorkerReportsProgress = true,
                        WorkerSupportsCancellation = true
                    };
                    Reset_Quasatia_MP413_AllProfiles_Thread.ProgressChanged += new ProgressChangedEventHandler(ResetAllProfiles_Thread_ProgressChanged);
                    Reset_Quasatia_MP413_AllProfiles_Thread.DoWork += new DoWorkEventHandler(Reset_Quasatia_MP413_AllProfiles_Thread_DoWork);
                    Reset_Quasatia_MP413_AllProfiles_Thread.RunWorkerAsync(Profiles);
                }
            }
            return true;
        }

        /// <summary>
        /// Same as the MP445 writer, except that one extra command is sent before the first profile
        /// packet.
        /// </summary>
        private static void Reset_Quasatia_MP454_AllProfiles_Thread_DoWork(object sender, DoWorkEventArgs e)
        {
            byte Patterns = (byte)e.Argument;
            while (true)
            {
                if (ResetAllProfiles_Thread.CancellationPending || UseDevice == "")
                {
                    ResetAllProfiles_Thread.ReportProgress(0);
                    e.Result = false;
                    return;
                }
                Thread.Sleep(1);
                if (!ReadOnebyteProfile_Thread.IsBusy && !ReadProfileBlock_Thread.IsBusy)
                    break;
            }

            Reset_Quasatia_MP454_AllProfiles_Thread.ReportProgress(1);


            // Six-byte preparatory command, sent once with the DPIONOFF timeout before the profile
            // packets; its result is not checked.
            SetFeature(new byte[] { Current_Lift_cut_off, LEDZONE1_Color_8_B, DPI2X_Low, 0x00, B9Parameter3, 0x00 }, DPIONOFF, 0x00);

            for (byte i = 0; i < Patterns; i++)
            {
                byte[] PacketData = new byte[QuasatiaCommandSizeII];
                for (int j = 4; j < QuasatiaCommandSizeII; j++)
                {
                    PacketData[j] = ProfileData.FullData[i][j - 4];
                }

                PacketData[0] = 0x05;
                PacketData[1] = 0x00;
                PacketData[2] = (byte)i;

                byte checksumData = 0;
                for (int j = 4; j < QuasatiaCommandSizeII; j++)
                {
                    checksumData += PacketData[j];
                }

                if (Convert.ToInt16(checksumData) == 0)
                { }
                else
                {
                    checksumData = Convert.ToByte(((LEDZONE2_Color_4_B - checksumData) + 0x1));
                }
                PacketData[3] = Convert.ToByte(checksumData);

                SetFeature(PacketData, 500, 0x00);
            }

            Reset_Quasatia_MP454_AllProfiles_Thread.ReportProgress(B10Parameter2);
            EnableSetting();
            Thread.Sleep(B10Parameter2);
            ThreadFlag = false;
            // It's ok
            e.Result = Patterns;
        }


        /// <summary>
        /// Same preparation as the other MP starters, launching
        /// Reset_Quasatia_MP454_AllProfiles_Thread.
        /// </summary>
        public static bool Reset_Quasatia_MP454_AllProfiles(byte Profiles)
        {
            UseProfile = Profiles;
            ProfileData.FullData = new byte[][] { new byte[ProfileDefaultData.FullData[0].Length], new byte[ProfileDefaultData.FullData[1].Length], new byte[ProfileDefaultData.FullData[2].Length], new byte[ProfileDefaultData.FullData[3].Length], new byte[ProfileDefaultData.FullData[4].Length], new byte[ProfileDefaultData.FullData[5].Length] };
            ProfileTempData.FullData = new byte[][] { new byte[ProfileDefaultData.FullData[0].Length], new byte[ProfileDefaultData.FullData[1].Length], new byte[ProfileDefaultData.FullData[2].Length], new byte[ProfileDefaultData.FullData[3].Length], new byte[ProfileDefaultData.FullData[4].Length], new byte[ProfileDefaultData.FullData[5].Length] };
            for (int i = 0; i < UseProfile; i++)
            {
                for (int j = 0; j < 2106; j++)
                {
                    ProfileData.FullData[i][j] = ProfileDefaultData.FullData[i][j];
                    ProfileTempData.FullData[i][j] = ProfileDefaultData.FullData[i][j];
                }
            }
            if (Reset_Quasatia_MP454_AllProfiles_Thread != null)
            {
                if (Reset_Quasatia_MP454_AllProfiles_Thread.IsBusy)
                {
                    ThreadFlag = true;
                    return false;
                }
                else
                {
                    Reset_Quasatia_MP454_AllProfiles_Thread = new BackgroundWorker
                    {
                        WorkerReportsProgress = true,
                        WorkerSupportsCancellation = true
                    };
                    Reset_Quasatia_MP454_AllProfiles_Thread.ProgressChanged += new ProgressChangedEventHandler(ResetAllProfiles_Thread_ProgressChanged);
                    Reset_Quasatia_MP454_AllProfiles_Thread.DoWork += new DoWorkEventHandler(Reset_Quasatia_MP454_AllProfiles_Thread_DoWork);
                    Reset_Quasatia_MP454_AllProfiles_Thread.RunWorkerAsync(Profiles);
                }
            }
            return true;
        }
        /// <summary>
        /// Resets with a single synchronous feature report using a 1000 timeout and returns that
        /// call's result; no buffers are touched and no worker is used.
        /// </summary>
        public static bool Reset_GalsaFen_AllProfiles()
        {
            return SetFeature(new byte[] { 0x00, 0x00, 0x00, 0x00, 0x02, 0x00, 0x00, LEDZONE1_Color_1_R, 0x01 }, 1000, 0x00);

        }

        /// <summary>
        /// Two interrupt-out writes: one with 0x06 in byte 2, then the same report with 0x00. Only
        /// the second write's result is returned.
        /// </summary>
        public static bool Reset_BRIVERIA_AllProfiles()
        {
            byte[] PacketData = new byte[] { 0x00, LEDZONE2_Color_3_G, 0x06, 0x00, 0x00 };
            SetInterrupt_out(ref PacketData, 1000, false);
            PacketData = new byte[] { 0x00, LEDZONE2_Color_3_G, 0x00, 0x00, 0x00 };
            return SetInterrupt_out(ref PacketData, B10Parameter2, false);
        }


        /// <summary>
        /// Reads the byte at address 0x94 and splits it into two values: the byte shifted right by
        /// four, and the byte itself, each masked with Pixel_Threshold_2. For 0x53 that gives 0x05
        /// &amp; Pixel_Threshold_2 and 0x53 &amp; Pixel_Threshold_2. A failed read splits ErrorData
        /// instead.
        /// </summary>
        public static byte[] GetProfileNum()
        {
            byte ProfileData = 0;
            ReadMemData(0x94, ref ProfileData);
            return new byte[2] { (byte)((ProfileData >> 0x04) & Pixel_Threshold_2), (byte)((ProfileData >> 0x00) & Pixel_Threshold_2) };
        }

        /// <summary> Get actived DPI level</summary>
        /// <returns>[0]:DPI level actived number,[1]... DPI level actived data</returns>
        internal static byte[] GetDPINum()
        {
            byte ProfileData = 0;
            // The address is offset by NowDPI * ProfileSize, so SetUseDevice must already have set
            // ProfileSize; the split into two values matches GetProfileNum.
            ReadMemData(LEDZONE8_Time_Breath_Low_Low + (NowDPI * ProfileSize), ref ProfileData);
            return new byte[2] { (byte)((ProfileData >> 0x04) & Pixel_Threshold_2), (byte)((ProfileData >> 0x00) & Pixel_Threshold_2) };
        }
        /// <summary> Enter MCU vendor boot loader mode </summary>
        /// <returns>true:Set ok, false:Set error</returns>
        internal static bool EnterMCUVendorBootLoader()
        {
            // The four command methods share one seven-byte SendCommand frame and differ only in
            // bytes 2 and 3: 05/01 here, 05/00 for EnterBootLoader, 00/00 for EnableSetting and
            // 01/00 for ReStartDevice.
            return SendCommand(new byte[] { Current_Lift_cut_off, LEDZONE1_Color_2_R, 0x05, 0x01, 0x00, 0x00, 0x00 }, 10, 0x00);
        }

        /// <summary> Enter boot loader mode </summary>
        /// <returns>true:Set ok, false:Set error</returns>
        internal static bool EnterBootLoader()
        {
            return SendCommand(new byte[] { Current_Lift_cut_off, LEDZONE1_Color_2_R, 0x05, 0x00, 0x00, 0x00, 0x00 }, 10, 0x00);
        }

        /// <summary> Enable new setting </summary>
        /// <returns>true:Set ok, false:Set error</returns>
        public static bool EnableSetting()
        {
            // Every reset worker calls this as its last device step, so a change here affects all
            // reset paths.
            return SendCommand(new byte[] { Current_Lift_cut_off, LEDZONE1_Color_2_R, 0x00, 0x00, 0x00, 0x00, 0x00 }, 10, 0x00);
        }



        /// <summary> ReStart USB device </summary>
        /// <returns>true:Set ok, false:Set error</returns>
        internal static bool ReStartDevice()
        {
            return SendCommand(new byte[] { Current_Lift_cut_off, LEDZONE1_Color_2_R, 0x01, 0x00, 0x00, 0x00, 0x00 }, 10, 0x00);
        }


        /// <summary> List all HID mouse device </summary>
        /// <param name="DeviceCount"> Return the mouse device count </param>
        /// <returns>Individual array for each column of data</returns>
        public static ArrayList[] ListDevice(ref int DeviceCount)
        {
            // Device holds the full column set from HIDFunction; SetUseDevice later indexes the
            // same object, so ListDevice must run before it.
            Device = HIDFunction.ListForHidDevice();
            // Column 0 gives the count; the returned array picks columns 2, 3, 4, 5, 6 and 16, in
            // that order.
            DeviceCount = ((ArrayList)Device[0]).Count;
            ArrayList[] Devices = new ArrayList[6];
            Devices[0] = Device[2];
            Devices[1] = Device[3];
            Devices[2] = Device[4];
            Devices[3] = Device[5];
            Devices[4] = Device[6];
            Devices[5] = Device[16];
            return Devices;
        }

        /// <summary> Setting to the selected HID device </summary>
        /// <param name="DeviceNum"> Selected device number </param>
        public static void SetUseDevice(int DeviceNum)
        {
            // DeviceNum indexes every column at once, so it must be below the count ListDevice
            // returned.
            UseDevice = Device[0][DeviceNum].ToString();
            UseReportLength = Convert.ToUInt32(Device[1][DeviceNum]);
            Is_Feature_Input_Interrupt_Report = Convert.ToUInt32(Device[16][DeviceNum]);
            ModelName = Device[2][DeviceNum].ToString();

            // Columns 4 and 5 are stored as four-digit upper-case hex strings; the other entries
            // keep their original objects. ReadMemData later reads DeviceInfo[6] as a number.
            DeviceInfo = new ArrayList()
            {
                Device[0][DeviceNum],
                Device[1][DeviceNum],
                Device[2][DeviceNum],
                Device[3][DeviceNum],
                string.Format("{0:X4}",Device[4][DeviceNum]),
                string.Format("{0:X4}",Device[5][DeviceNum]),
                Device[6][DeviceNum],
                Device[7][DeviceNum],
                Device[8][DeviceNum],
                Device[9][DeviceNum],
                Device[10][DeviceNum],
                Device[Min_SQUAL_Run_Default][DeviceNum],
                Device[Current_Lift_cut_off][DeviceNum],
                Device[Pixel_Threshold_1][DeviceNum],
                Device[Min_SQUAL_Run_1][DeviceNum],
                Device[Pixel_Threshold_2][DeviceNum],
                Device[16][DeviceNum]
            };

            // First computed from the current UseMacro and MacroSize. In the 134 branch it is
            // recomputed with UseMacro 26 but still with the previous MacroSize, because MacroSize
            // is assigned afterwards. In the 2054 branch it is recomputed with MacroSize 2048.
            ProfileSize = ProfileMemSize + (MacroSize * UseMacro);
            if (Convert.ToInt32(DeviceInfo[1]) == 134)
            {
                UseMacro = 26;
                ProfileSize = ProfileMemSize + (MacroSize * UseMacro);
                MacroSize = LEDZONE2_Color_5_Brightness;
            }
            else if (Convert.ToInt32(DeviceInfo[1]) == 2054)
            {
                UseMacro = 26;
                MacroSize = ProfileMemSize;
                ProfileSize = ProfileMemSize + (MacroSize * UseMacro);
            }
        }

        /// <summary> Read data from the selected memory address </summary>
        /// <param name="Address"> Start address </param>
        /// <param name="MemData"> Return target data </param>
        /// <param name="Setcommand"> Bypass the read flow and do the set command </param>
        /// <returns> true:Successful, false:Failed </returns>
        public static bool ReadMemData(int Address, ref byte MemData, bool Setcommand = true)
        {
            // Returns false without touching MemData when no device is selected.
            if (UseDevice == "")
            {
                return false;
            }

            // Shared Retry counter, reset here and again on every successful read.
            Retry = 0;
            //Convert address type int to three type byte
            byte MemLow = (byte)(Address % LEDZONE2_Color_5_Brightness);
            byte MemHigh = (byte)(Address / LEDZONE2_Color_5_Brightness);
            byte MemAddress = (byte)(Address / LEDZONE2_Color_5_Brightness / LEDZONE2_Color_5_Brightness);


            // With Setcommand false the read request is not sent, and the loop only collects a
            // reply to a request issued earlier.
            if (Setcommand == true)
            {//Skil this step while the sequence read memory big data.
                Setcommand = SetFeature(new byte[7] { ReportID, LEDZONE1_Color_9_Brightness, MemLow, MemHigh, MemAddress, 0x00, 0x00 }, 7);
            }
            else
            {
                Setcommand = true;
            }

            // Up to 50 reads; a reply that matches none of the three formats is discarded and read
            // again.
            do
            {
                Retry++;
                // Get the data from mouse memory
                byte[] FeatureData;
                if (GetFeature(out FeatureData, Current_Lift_cut_off))
                {
                    // Full echo: report ID, WheelUpParameter3, the read command and all three
                    // address bytes; the data is in byte 6.
                    if (FeatureData[0] == ReportID && FeatureData[1] == WheelUpParameter3 && FeatureData[2] == LEDZONE1_Color_9_Brightness && FeatureData[3] == MemLow && FeatureData[4] == MemHigh && FeatureData[5] == MemAddress)
                    {
                        //Check data valid indentify
                        Retry = 0;
                        MemData = FeatureData[6];
                        return true;
                    }
                    else if (FeatureData[0] == ReportID && FeatureData[1] == WheelUpParameter3 && FeatureData[2] == LEDZONE1_Color_1_R && FeatureData[3] == MemLow && FeatureData[4] == MemHigh)
                    {
                        //Check data two byte valid indentify
                        Retry = 0;
                        MemData = FeatureData[5];
                        return true;
                    }
                    else if (FeatureData[0] == WheelUpParameter3 && FeatureData[1] == LEDZONE1_Color_1_R)
                    {
                        //Check data one byte valid indentify
                        Retry = 0;
                        if (Convert.ToInt32(DeviceInfo[6]) >= 0x4000 && Convert.ToInt32(DeviceInfo[6]) <= 0x4099)
                            MemData = FeatureData[4];
                        else if (Convert.ToInt32(DeviceInfo[6]) >= 0x7500 && Convert.ToInt32(DeviceInfo[6]) <= 0x7599)
                            MemData = FeatureData[4];
                        else
                            MemData = FeatureData[5];

                        return true;
                    }
                }
                else
                {
                    MemData = ErrorData;
                    return true;
                }
            } while (Retry < 50);

            // After 50 unmatched replies MemData is set to ErrorData and false is returned.
            MemData = ErrorData;
            return false;
        }


    }
}
