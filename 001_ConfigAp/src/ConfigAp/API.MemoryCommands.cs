/*
 * Sends memory and sensor read/write commands to the mouse as feature reports and reads back
 * replies until one echoes the request, retrying and re-sending when the device reports it is busy
 * or needs the command again. The static Retry counter is shared across these helpers and across
 * the recursive calls of WriteSROMData, and is cleared after each accepted reply. Button functions
 * are only staged in ProfileData here; nothing in this code sends them to the device.
 * RawInput_Vendor_Data decodes the mouse's vendor input reports and passes the decoded values to
 * whichever UI callbacks are set.
 */
using System;
using System.Linq;
using System.Threading;

using Newtonsoft.Json;
using OpenHardwareMonitor.Hardware;


using Zalvazo;

using static ConfigAp.NativeMethods;

namespace ConfigAp.handle
{
	public partial class API
	{
		/// <summary>
		/// Sends one byte to a device memory address, then reads feature reports until one echoes
		/// the command and address. The reply's data byte becomes the result. With Setcommand false
		/// the send is skipped and only the read-back loop runs.
		/// </summary>
		public static bool WriteMemData(int Address, byte MemData, bool Setcommand = true)
		{
			if (UseDevice == "")
				return false;

			// Retry counts read attempts here; up to 50 replies that match neither pattern are
			// read before the method gives up with false.
			Retry = 0;	// Retry times

			// Splits the address into little-endian bytes, for example 0x012345 gives 0x45, 0x23,
			// 0x01.
			byte[] bAddress = new byte[3];
			bAddress[0] = (byte)(Address % 256);
			bAddress[1] = (byte)(Address / 256);
			bAddress[2] = (byte)(Address / 256 / 256);

			if (Setcommand)
			{
				// The value in DeviceInfo[6] picks the packet layout. Values in 0x4000–0x4099 or
				// 0x7500–0x7599 send a two-byte address with the data in byte 4. All other values
				// send three address bytes with the data in byte 5.
				if ((Convert.ToInt32(API.DeviceInfo[6]) >= 0x4000) && (Convert.ToInt32(API.DeviceInfo[6]) <= 0x4099))
				{
					Setcommand = SetFeature(new byte[] { ReportID, LEDZONE1_Color_8_B, bAddress[0], bAddress[1], MemData, 0x00, 0x00 }, 17);
				}
				else if ((Convert.ToInt32(API.DeviceInfo[6]) >= 0x7500) && (Convert.ToInt32(API.DeviceInfo[6]) <= 0x7599))
				{
					Setcommand = SetFeature(new byte[] { ReportID, LEDZONE1_Color_8_B, bAddress[0], bAddress[1], MemData, 0x00, 0x00 }, 17);
				}
				else
				{
					Setcommand = SetFeature(new byte[] { ReportID, LEDZONE1_Color_8_B, bAddress[0], bAddress[1], bAddress[2], MemData, 0x00 }, 17);
				}
			}
			else
			{
				Setcommand = true;
			}

			// The command is sent only once; each pass of this loop just reads another reply.
			do
			{
				Retry++;
				if (GetFeature(out byte[] sBufferW, 12))
				{
					// A reply counts only if it echoes the report ID, the WheelUpParameter3
					// marker, the command byte and all three address bytes. A reply with the right
					// header but a different address falls through to the next read.
					if ((sBufferW[0] == ReportID) && (sBufferW[1] == WheelUpParameter3) && (sBufferW[2] == LEDZONE1_Color_8_B))
					{
						if ((sBufferW[3] == bAddress[0]) && (sBufferW[4] == bAddress[1]) && (sBufferW[5] == bAddress[2]))
						{
							Retry = 0;
							MemData = sBufferW[6];
							return true;
						}
					}
					// KT 46013 Problem (If Memory data send command failed, hardware send previous values instead request.)
					else if ((sBufferW[0] == WheelUpParameter3) && (sBufferW[1] == LEDZONE1_Color_1_G))
					{
						Retry = 0;
						MemData = sBufferW[3];
						return true;
					}
				}
				else
				{
					MemData = (byte)ErrorData;
					return true;
				}
			} while (Retry < 50);

			MemData = (byte)ErrorData;
			return false;
		}

		/// <summary>
		/// Writes one byte using the three-byte address layout, whatever value DeviceInfo[6] holds.
		/// Instead of looping, it calls itself again, and the shared Retry counter limits the whole
		/// chain to 50 calls.
		/// </summary>
		public static bool WriteSROMData(int Address, byte MemData, bool Setcommand = true)
		{
			if (UseDevice == "")
				return false;

			// Retry is incremented on every entry, including recursive ones. It is reset only when
			// a reply is accepted or when the limit is hit, so a caller must not leave it high
			// from an earlier failed chain.
			if (++Retry > 50)
			{
				Retry = 0;
				MemData = (byte)ErrorData;
				return false;
			}

			byte[] bAddress = new byte[3];
			bAddress[0] = (byte)(Address % 256);
			bAddress[1] = (byte)(Address / 256);
			bAddress[2] = (byte)(Address / 256 / 256);

			if (Setcommand)
			{
				Setcommand = SetFeature(new byte[] { ReportID, LEDZONE1_Color_8_B, bAddress[0], bAddress[1], bAddress[2], MemData, 0x00 }, 17);
			}
			else
			{
				Setcommand = true;
			}

			if (Setcommand)
			{
				if (GetFeature(out byte[] sBufferW, Current_Lift_cut_off))
				{
					if ((sBufferW[0] == ReportID) && (sBufferW[1] == WheelUpParameter3) && (sBufferW[2] == LEDZONE1_Color_8_B)
						&& (sBufferW[3] == bAddress[0]) && (sBufferW[4] == bAddress[1]) && (sBufferW[5] == bAddress[2]))
					{
						Retry = 0;
						MemData = sBufferW[6];
						return true;
					}
					// KT 46013 Problem (If Memory data send command failed, hardware send previous values instead request.)
					else if ((sBufferW[0] == WheelUpParameter3) && (sBufferW[1] == LEDZONE1_Color_1_G))
					{
						Retry = 0;
						MemData = sBufferW[3];
						return true;
					}
					else if ((sBufferW[0] == ReportID) && (sBufferW[1] == WheelUpParameter4))
					{
						return WriteSROMData(Address, MemData, false);
					}
					else if ((sBufferW[0] == ReportID) && (sBufferW[1] == WheelDownParameter1))
					{
						return WriteSROMData(Address, MemData, true);
					}
					else
					{
						MemData = (byte)ErrorData;
						return false;
					}
				}
				else
				{
					MemData = (byte)ErrorData;
					return true;
				}
			}
			else
			{
				// When SetFeature fails, the command is re-sent. Each try still counts toward the
				// 50-call limit.
				return WriteSROMData(Address, MemData, true);
			}
		}

		private static int SenRetryDepth = 0;

		/// <summary>
		/// Reads one byte from a sensor register. Only the low byte of Address is sent, after
		/// sub-command 0x01, which marks a read; WriteSenMemData sends 0x00 instead. The value
		/// comes back in byte 6 of a matching reply, passed out through MemData.
		/// </summary>
		public static bool ReadSenMemData(int Address, ref byte MemData, bool Setcommand = true)
		{
			if (UseDevice == "")
				return false;

			byte[] bAddress = new byte[2];
			bAddress[0] = (byte)(Address % 256);

			if (Setcommand)
			{
				Setcommand = SetFeature(new byte[] { ReportID, LEDZONE1_Color_2_G, (byte)(0x01), bAddress[0], 0x00, 0x00, 0x00, 0x00 }, 7);
			}
			else
			{
				Setcommand = true;
			}

			if (Setcommand)
			{
				if (GetFeature(out byte[] sBufferW, Current_Lift_cut_off))
				{
					if ((sBufferW[0] == ReportID) && (sBufferW[1] == WheelUpParameter3) && (sBufferW[2] == LEDZONE1_Color_2_G)
						&& (sBufferW[3] == 0x01) && (sBufferW[4] == bAddress[0]))
					{
						// Register 0 has extra handling. Its value is accepted at once only if it
						// equals B5Parameter3, B3Parameter3 or B4Parameter3.
						if (sBufferW[4] == 0x00)
						{
							if ((sBufferW[6] == B5Parameter3) || (sBufferW[6] == B3Parameter3) || (sBufferW[6] == B4Parameter3))
							{
								MemData = sBufferW[6];
								return true;
							}
							else
							{
								// Otherwise it re-sends the read and checks the reply up to 10
								// more times. These attempts do not touch Retry.
								for (int i = 0; i < 10; ++i)
								{
									Setcommand = SetFeature(new byte[] { ReportID, LEDZONE1_Color_2_G, (byte)(0x01), bAddress[0], 0x00, 0x00, 0x00, 0x00 }, 7);
									GetFeature(out sBufferW, Current_Lift_cut_off);
									if ((sBufferW[0] == ReportID) && (sBufferW[1] == WheelUpParameter3) && (sBufferW[2] == LEDZONE1_Color_2_G))
									{
										if ((sBufferW[3] == 0x01) && (sBufferW[4] == bAddress[0]))
										{
											if ((sBufferW[6] == B5Parameter3) || (sBufferW[6] == B3Parameter3) || (sBufferW[6] == B4Parameter3))
											{
												MemData = sBufferW[6];
												return true;
											}
										}
									}
								}
							}
						}
						// If none of the 10 tries gives one of the three accepted values, the last
						// reply's byte 6 is still returned, with true. Other registers reach this
						// line at once.
						MemData = sBufferW[6];
						return true;
					}
					// KT 46013 Problem (If Memory data send command failed, hardware send previous values instead request.)
					else if ((sBufferW[0] == WheelUpParameter3) && (sBufferW[1] == LEDZONE1_Color_1_B))
					{
						MemData = sBufferW[3];
						return true;
					}
					else if ((sBufferW[0] == ReportID) && (sBufferW[1] == WheelUpParameter4))
					{
						if (SenRetryDepth >= 50) { MemData = (byte)ErrorData; return false; }
						SenRetryDepth++;
						try { return ReadSenMemData(Address, ref MemData, false); }
						finally { SenRetryDepth--; }
					}
					else if ((sBufferW[0] == ReportID) && (sBufferW[1] == WheelDownParameter1))
					{
						if (SenRetryDepth >= 50) { MemData = (byte)ErrorData; return false; }
						SenRetryDepth++;
						try { return ReadSenMemData(Address, ref MemData, true); }
						finally { SenRetryDepth--; }
					}
					else
					{
						MemData = (byte)ErrorData;
						return false;
					}
				}
				else
				{
					MemData = (byte)ErrorData;
					return true;
				}
			}
			else
			{
				MemData = (byte)ErrorData;
				return false;
			}

		}

		/// <summary>
		/// Writes one byte to a sensor register using sub-command 0x00, with the data in byte 4.
		/// The reply header and address must match the request for the write to be accepted. Busy
		/// and resend statuses recurse as in ReadSenMemData.
		/// </summary>
		public static bool WriteSenMemData(int Address, byte MemData, bool Setcommand = true)
		{
			if (UseDevice == "")
				return false;

			byte[] bAddress = new byte[2];
			bAddress[0] = (byte)(Address % 256);

			if (Setcommand)
			{
				Setcommand = SetFeature(new byte[] { ReportID, LEDZONE1_Color_2_G, 0x00, bAddress[0], MemData, 0x00, 0x00 }, 17);
			}
			else
			{
				Setcommand = true;
			}

			if (Setcommand)
			{
				if (GetFeature(out byte[] sBufferW, Current_Lift_cut_off))
				{
					if ((sBufferW[0] == ReportID) && (sBufferW[1] == WheelUpParameter3) && (sBufferW[2] == LEDZONE1_Color_2_G)
						&& (sBufferW[3] == 0x00) && (sBufferW[4] == bAddress[0]))
					{
						MemData = sBufferW[6];
						return true;
					}
					// KT 46013 Problem (If Memory data send command failed, hardware send previous values instead request.)
					else if ((sBufferW[0] == WheelUpParameter3) && (sBufferW[1] == LEDZONE1_Color_2_Brightness))
					{
						MemData = sBufferW[5];
						return true;
					}
					else if ((sBufferW[0] == ReportID) && (sBufferW[1] == WheelUpParameter4))
					{
						if (SenRetryDepth >= 50) { MemData = (byte)ErrorData; return false; }
						SenRetryDepth++;
						try { return WriteSenMemData(Address, MemData, false); }
						finally { SenRetryDepth--; }
					}
					else if ((sBufferW[0] == ReportID) && (sBufferW[1] == WheelDownParameter1))
					{
						if (SenRetryDepth >= 50) { MemData = (byte)ErrorData; return false; }
						SenRetryDepth++;
						try { return WriteSenMemData(Address, MemData, true); }
						finally { SenRetryDepth--; }
					}
					else
					{
						MemData = (byte)ErrorData;
						return false;
					}
				}
				else
				{
					MemData = (byte)ErrorData;
					return true;
				}
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Num is 1-based and becomes the 0-based profile index. It must be below Max, or nothing
		/// is written.
		/// </summary>
		internal static bool WriteProfileLEVEL(int Max, int Num)
		{
			if (UseDevice == "")
				return false;

			Num--;
			if (!(Max > Num))
				return false;

			NowProfile = Num;
			// Packs the count and index into one byte at address 0x94 as Max*16 + index. For
			// example, Max 3 and Num 2 give index 1, so 3*16+1 = 49 (0x31). The byte cast wraps
			// for Max of 16 or more.
			return WriteMemData(0x94, (byte)((Max * 16) + NowProfile));
		}

		/// <summary>
		/// Builds the parameter bytes for one button and stores them in the in-memory ProfileData
		/// slot. Buttons 1–24 map to B1–B24, 25 to WheelUp and 26 to WheelDown.
		/// </summary>
		public static bool WriteButtonFunction(int Button, string Function, int Parameter1, int Parameter2 = 0)
		{
			if (UseDevice == "")
				return false;

			if (Button == 0 || Button > 26)
				return false;
			byte[] iButtonParameter = new byte[5];
			// GetKeyFunctionData supplies the base bytes for the function name. The branches below
			// overwrite only the parameter bytes they need.
			iButtonParameter = GetKeyFunctionData(Function);

			if (Function == "Macro")
			{
				iButtonParameter[1] = (byte)Parameter1;
			}
			else if (Function == "Launch AP")
			{
				// For "Launch AP", the chosen link file is registered under the current profile
				// and button. An empty first entry returns false before any profile slot changes.
				string[] LinkFile = SelectLinkFile(true);
				if (LinkFile[0] == "") return false;
				writeLaunchAPRegister(ProfileData.ProfileNum, Button, LinkFile);
			}
			else if (Function == "Sniper")
			{
				// Sniper speeds are stored as step counts, each split into low and high bytes. For
				// example, 12800 with a step of 50 gives 256, stored as 0 and 1.
				iButtonParameter[1] = (byte)((Parameter1 / DPIStep) % 256);
				iButtonParameter[2] = (byte)((Parameter1 / DPIStep) / 256);
				iButtonParameter[3] = (byte)((Parameter2 / DPIStep) % 256);
				iButtonParameter[4] = (byte)((Parameter2 / DPIStep) / 256);
			}
			switch (Button)
			{
				case 1:
					ProfileData.B1 = iButtonParameter;
					break;
				case 2:
					ProfileData.B2 = iButtonParameter;
					break;
				case 3:
					ProfileData.B3 = iButtonParameter;
					break;
				case 4:
					ProfileData.B4 = iButtonParameter;
					break;
				case 5:
					ProfileData.B5 = iButtonParameter;
					break;
				case 6:
					ProfileData.B6 = iButtonParameter;
					break;
				case 7:
					ProfileData.B7 = iButtonParameter;
					break;
				case 8:
					ProfileData.B8 = iButtonParameter;
					break;
				case 9:
					ProfileData.B9 = iButtonParameter;
					break;
				case 10:
					ProfileData.B10 = iButtonParameter;
					break;
				case 11:
					ProfileData.B11 = iButtonParameter;
					break;
				case 12:
					ProfileData.B12 = iButtonParameter;
					break;
				case 13:
					ProfileData.B13 = iButtonParameter;
					break;
				case 14:
					ProfileData.B14 = iButtonParameter;
					break;
				case 15:
					ProfileData.B15 = iButtonParameter;
					break;
				case 16:
					ProfileData.B16 = iButtonParameter;
					break;
				case 17:
					ProfileData.B17 = iButtonParameter;
					break;
				case 18:
					ProfileData.B18 = iButtonParameter;
					break;
				case 19:
					ProfileData.B19 = iButtonParameter;
					break;
				case 20:
					ProfileData.B20 = iButtonParameter;
					break;
				case 21:
					ProfileData.B21 = iButtonParameter;
					break;
				case 22:
					ProfileData.B22 = iButtonParameter;
					break;
				case 23:
					ProfileData.B23 = iButtonParameter;
					break;
				case 24:
					ProfileData.B24 = iButtonParameter;
					break;
				case 25:
					ProfileData.WheelUp = iButtonParameter;
					break;
				case 26:
					ProfileData.WheelDown = iButtonParameter;
					break;
			}

			return true;
		}

		public static bool ClearEEPROMID()
		{
			if (UseDevice == "")
				return false;

			// Zeroes addresses 0x90 and 0x91. Only the second write's result is returned; the
			// first result is ignored.
			WriteMemData(0x90, 0x00);
			return WriteMemData(0x91, 0x00);

		}

		public static bool Clear_Quasatia_EEPROMID()
		{
			if (UseDevice == "")
				return false;

			// Zeroes addresses 0xed and 0xee with a 200 ms pause between the two writes. As in
			// ClearEEPROMID, only the second result is returned.
			WriteMemData(0xed, 0x00);
			Thread.Sleep(200);
			return WriteMemData(0xee, 0x00);
		}

		public static bool SetButtonTestMode()
		{
			if (UseDevice == "")
				return false;

			// While test mode is on, button presses are handled by the 0xa6 branch of
			// RawInput_Vendor_Data.
			return SendCommand(ButtonTestMode, 10);
		}

		public static bool LeaveButtonTestMode()
		{
			if (UseDevice == "")
				return false;

			return SendCommand(Leave_ButtonTestMode, 10);
		}

		/// <summary>
		/// Handles a vendor raw-input report only when the device name contains both DeviceInfo[4]
		/// and DeviceInfo[5]. Row Data[3] holds the payload. Its first value must be 0x03, and its
		/// second selects the action. It returns true only for a handled action code.
		/// </summary>
		public static bool RawInput_Vendor_Data(int[][] Data, string deviceName)
		{
			if (API.DeviceInfo == null || API.DeviceInfo.Count == 0)
				return false;

			if (deviceName.Contains(API.DeviceInfo[4].ToString()) && deviceName.Contains(API.DeviceInfo[5].ToString()))
			{
				if (!(Data[3][0] == 0x03))
					return false;

				switch (Data[3][1])
				{
					// Reports the profile and DPI state. Bytes 2 and 3 each hold two 4-bit fields.
					// Bytes 4–5 and 6–7 are little-endian values converted by UpdateSensorDatatoUI
					// and scaled by DPIStep. For example, 0x20 and 0x01 give 0x0120, which is 288
					// before conversion.
					case 0xa0: // 0xa0
						{
							// Both ProfileData and ProfileTempData are updated only when a
							// ProfileDPI callback is set. Without one the report is dropped, but
							// the method still returns true.
							if (ProfileDPI != null)
							{
								ProfileData.Profilelevels = (byte)Data[3][2];
								ProfileData.FullData[(int)ProfileData.ProfileNum][DPI] = (byte)Data[3][3];
								ProfileTempData.Profilelevels = ProfileData.Profilelevels;
								ProfileTempData.FullData[(int)ProfileData.ProfileNum][DPI] = ProfileData.FullData[(int)ProfileData.ProfileNum][DPI];
								ProfileDPI.Invoke(new int[]{((Data[3][2] >> 4) & 0xf),
															(Data[3][2] & 0xf),
															((Data[3][3] >> 4) & 0xf),
															(Data[3][3] & 0xf),
															UpdateSensorDatatoUI(Data[3][4] + (Data[3][5] * 0x100)) * DPIStep,
															UpdateSensorDatatoUI(Data[3][6] + (Data[3][7] * 0x100)) * DPIStep
															});
							}
							return true;
						}
					// Three bytes carry 24 button bits, most significant bit first. Each paired
					// check copies one bit into its ButtonState slot, so the array always mirrors
					// the latest report.
					case 0xa6: // 0xa6 : Keys=DATA[2..4]
						{
							byte[] keyData = new byte[3];
							keyData[0] = (byte)Data[3][2];
							keyData[1] = (byte)Data[3][3];
							keyData[2] = (byte)Data[3][4];

							// Byte 0 bits 7..0 fill slots 0–7, and byte 1 bits 7..5 fill slots
							// 8–10. The remaining slots use the indexes held by the named
							// constants, apart from 16 and 17.
							if (GetBitState(keyData[0], 7) && ButtonState[0] == false)
							{
								ButtonState[0] = true;
							}
							if (!(GetBitState(keyData[0], 7)) && (ButtonState[0] == true))
							{
								ButtonState[0] = false;
							}
							if (GetBitState(keyData[0], 6) && (ButtonState[1] == false))
							{
								ButtonState[1] = true;
							}
							if ((GetBitState(keyData[0], 6) == false) && (ButtonState[1] == true))
							{
								ButtonState[1] = false;
							}
							if (GetBitState(keyData[0], 5) && (ButtonState[2] == false))
							{
								ButtonState[2] = true;
							}
							if ((GetBitState(keyData[0], 5) == false) && (ButtonState[2] == true))
							{
								ButtonState[2] = false;
							}
							if (GetBitState(keyData[0], 4) && (ButtonState[3] == false))
							{
								ButtonState[3] = true;
							}
							if ((GetBitState(keyData[0], 4) == false) && (ButtonState[3] == true))
							{
								ButtonState[3] = false;
							}
							if (GetBitState(keyData[0], 3) && (ButtonState[4] == false))
							{
								ButtonState[4] = true;
							}
							if ((GetBitState(keyData[0], 3) == false) && (ButtonState[4] == true))
							{
								ButtonState[4] = false;
							}
							if (GetBitState(keyData[0], 2) && (ButtonState[5] == false))
							{
								ButtonState[5] = true;
							}
							if ((GetBitState(keyData[0], 2) == false) && (ButtonState[5] == true))
							{
								ButtonState[5] = false;
							}
							if (GetBitState(keyData[0], 1) && (ButtonState[6] == false))
							{
								ButtonState[6] = true;
							}
							if ((GetBitState(keyData[0], 1) == false) && (ButtonState[6] == true))
							{
								ButtonState[6] = false;
							}
							if (GetBitState(keyData[0], 0) && (ButtonState[7] == false))
							{
								ButtonState[7] = true;
							}
							if ((GetBitState(keyData[0], 0) == false) && (ButtonState[7] == true))
							{
								ButtonState[7] = false;
							}
							if (GetBitState(keyData[1], 7) && (ButtonState[8] == false))
							{
								ButtonState[8] = true;
							}
							if ((GetBitState(keyData[1], 7) == false) && (ButtonState[8] == true))
							{
								ButtonState[8] = false;
							}
							if (GetBitState(keyData[1], 6) && (ButtonState[9] == false))
							{
								ButtonState[9] = true;
							}
							if ((GetBitState(keyData[1], 6) == false) && (ButtonState[9] == true))
							{
								ButtonState[9] = false;
							}
							if (GetBitState(keyData[1], 5) && (ButtonState[10] == false))
							{
								ButtonState[10] = true;
							}
							if ((GetBitState(keyData[1], 5) == false) && (ButtonState[10] == true))
							{
								ButtonState[10] = false;
							}
							if (GetBitState(keyData[1], 4) && (ButtonState[Min_SQUAL_Run_Default] == false))
							{
								ButtonState[Min_SQUAL_Run_Default] = true;
							}
							if ((GetBitState(keyData[1], 4) == false) && (ButtonState[Min_SQUAL_Run_Default] == true))
							{
								ButtonState[Min_SQUAL_Run_Default] = false;
							}
							if (GetBitState(keyData[1], 3) && (ButtonState[Current_Lift_cut_off] == false))
							{
								ButtonState[Current_Lift_cut_off] = true;
							}
							if ((GetBitState(keyData[1], 3) == false) && (ButtonState[Current_Lift_cut_off] == true))
							{
								ButtonState[Current_Lift_cut_off] = false;
							}
							if (GetBitState(keyData[1], 2) && (ButtonState[Pixel_Threshold_1] == false))
							{
								ButtonState[Pixel_Threshold_1] = true;
							}
							if ((GetBitState(keyData[1], 2) == false) && (ButtonState[Pixel_Threshold_1] == true))
							{
								ButtonState[Pixel_Threshold_1] = false;
							}
							if (GetBitState(keyData[1], 1) && (ButtonState[Min_SQUAL_Run_1] == false))
							{
								ButtonState[Min_SQUAL_Run_1] = true;
							}
							if ((GetBitState(keyData[1], 1) == false) && (ButtonState[Min_SQUAL_Run_1] == true))
							{
								ButtonState[Min_SQUAL_Run_1] = false;
							}
							if (GetBitState(keyData[1], 0) && (ButtonState[Pixel_Threshold_2] == false))
							{
								ButtonState[Pixel_Threshold_2] = true;
							}
							if ((GetBitState(keyData[1], 0) == false) && (ButtonState[Pixel_Threshold_2] == true))
							{
								ButtonState[Pixel_Threshold_2] = false;
							}
							if (GetBitState(keyData[2], 7) && (ButtonState[16] == false))
							{
								ButtonState[16] = true;
							}
							if ((GetBitState(keyData[2], 7) == false) && (ButtonState[16] == true))
							{
								ButtonState[16] = false;
							}
							if (GetBitState(keyData[2], 6) && (ButtonState[17] == false))
							{
								ButtonState[17] = true;
							}
							if ((GetBitState(keyData[2], 6) == false) && (ButtonState[17] == true))
							{
								ButtonState[17] = false;
							}
							if (GetBitState(keyData[2], 5) && (ButtonState[Min_SQUAL_Run_3] == false))
							{
								ButtonState[Min_SQUAL_Run_3] = true;
							}
							if ((GetBitState(keyData[2], 5) == false) && (ButtonState[Min_SQUAL_Run_3] == true))
							{
								ButtonState[Min_SQUAL_Run_3] = false;
							}
							if (GetBitState(keyData[2], 4) && (ButtonState[DPI] == false))
							{
								ButtonState[DPI] = true;
							}
							if ((GetBitState(keyData[2], 4) == false) && (ButtonState[DPI] == true))
							{
								ButtonState[DPI] = false;
							}
							if (GetBitState(keyData[2], 3) && (ButtonState[DPIONOFF] == false))
							{
								ButtonState[DPIONOFF] = true;
							}
							if ((GetBitState(keyData[2], 3) == false) && (ButtonState[DPIONOFF] == true))
							{
								ButtonState[DPIONOFF] = false;
							}
							if (GetBitState(keyData[2], 2) && (ButtonState[DPI1X_Low] == false))
							{
								ButtonState[DPI1X_Low] = true;
							}
							if ((GetBitState(keyData[2], 2) == false) && (ButtonState[DPI1X_Low] == true))
							{
								ButtonState[DPI1X_Low] = false;
							}
							if (GetBitState(keyData[2], 1) && (ButtonState[DPI1X_High] == false))
							{
								ButtonState[DPI1X_High] = true;
							}
							if ((GetBitState(keyData[2], 1) == false) && (ButtonState[DPI1X_High] == true))
							{
								ButtonState[DPI1X_High] = false;
							}
							if (GetBitState(keyData[2], 0) && (ButtonState[DPI1Y_Low] == false))
							{
								ButtonState[DPI1Y_Low] = true;
							}
							if ((GetBitState(keyData[2], 0) == false) && (ButtonState[DPI1Y_Low] == true))
							{
								ButtonState[DPI1Y_Low] = false;
							}

							#region Call ButtonTesModeCallBack
							if (ButtonTesMode != null)
							{
								// The shared ButtonState array itself is handed to the callback,
								// so later reports change what the callback holds.
								ButtonTesMode.Invoke(ButtonState);
							}
							#endregion

							return true;
						}
					case 0xa5: // 0xa5 : Key=DATA[2],Parameter1=DATA[3]
						{
							#region Call LaunchAPCallBack
							if (LaunchAP != null)
							{
								// The callback receives the two 4-bit fields of byte 2 and the
								// parameter in byte 3.
								LaunchAP.Invoke(new int[] { ((Data[3][2] >> 4) & 0xf), (Data[3][2] & 0xf), Data[3][3] });
							}
							#endregion

							if (LaunchAP_Run == true)
							{
								// The application is launched only when LaunchAP_Run is set, using
								// the low 4-bit field as the key.
								GetLaunchAP(Data[3][2] & 0xf, Data[3][3], LaunchAP_Run);
							}

							return true;
						}
					case 0xac: // 0xac
						{
							#region Call ButtonEnableCallBack
							if (ButtonEnable != null)
							{
								// Forwards bytes 2 and 3 unchanged to the ButtonEnable callback.
								ButtonEnable.Invoke(new int[] { Data[3][2], Data[3][3] });
							}
							#endregion

							return true;
						}
					case 0xab: // 0xab
						{
							// SensorData[0] holds the sub-code. Only sub-code 1 fills the two
							// following values; any other sub-code leaves them as 0.
							int[] SensorData = new int[3];
							SensorData[0] = Data[3][2];
							switch (Data[3][2])
							{
								case 1:
									{
										SensorData[1] = Data[3][3];
										SensorData[2] = Data[3][4];
										break;
									}
							}

							#region Call Cal_SensorCallBack
							if (Cal_Sensor != null)
							{
								Cal_Sensor.Invoke(SensorData);
							}
							#endregion

							return true;
						}
					case 0xaf: // 0xaf : X=(Data[3][2] + Data[3][3] * 256), Y=(Data[3][4] + Data[3][5] * 256)
						{
							// The cursor is moved to the origin first and then to the reported
							// position.
							SetCursorPos(0, 0);

							int sValue1 = 0;
							int sValue2 = 0;

							// Each coordinate is a little-endian 16-bit value, for example 0x80
							// and 0x02 give 640.
							if ((Data[3][2] + Data[3][3] * 256) >= 0)
								sValue1 = (Data[3][2] + Data[3][3] * 256);
							else
								sValue1 = 65536 - (Data[3][2] + Data[3][3] * 256);
							if ((Data[3][4] + Data[3][5] * 256) >= 0)
								sValue2 = (Data[3][4] + Data[3][5] * 256);
							else
								sValue2 = 65536 - (Data[3][4] + Data[3][5] * 256);

							SetCursorPos(sValue1, sValue2);

							return true;
						}
					default:
						return false;
				}
			}
			return false;
		}

	}
}
