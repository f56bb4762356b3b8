/*
 * Drives the device features of the configuration tool through a shared static API. Lighting test
 * patterns and firmware or battery queries are built as byte packets and sent with SendCommand,
 * SetInterrupt_out or SendInterrupt_Out, and replies are read back with GetFeature. Nearly every
 * device call first checks UseDevice and returns false when it is empty. Profile link settings
 * live under a per-model registry key that openModelRegistry creates on demand and all registry
 * helpers share. A background worker polls the foreground process every two seconds, looks it up
 * in those entries and sets ProfileData.ProfileNum when a linked, enabled program comes forward,
 * while the sensor helpers set DPIStep and translate raw values according to SensorID.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Threading;
using Microsoft.Win32;
using System.Windows.Forms;

namespace ConfigAp.handle;
public partial class API
{
	public static bool SetGalsaFenLEDTestMode(byte LED, byte[] Color)
	{
		if (UseDevice == "") return false;
		// Two setup packets that differ only in byte 7 (0, then 1) come before the colour, so the
		// target is prepared before any colour is written. Color must hold at least three entries.
		SendCommand(new byte[] { 0, 0, 0, 0, 0x05, 0x02, 0, 0, 1, 6, 0x10, 1 }, 10);
		SendCommand(new byte[] { 0, 0, 0, 0, 0x5, 0x02, 0, 1, 1, 6, 16, 1 }, 10);
		SendCommand(new byte[] { 0, 0, 0, 0, 0x4, 0x02, 0x1, 0x1, Color[0], Color[1], Color[2] }, 10);
		// The colour goes to target 1 first and target 0 last. Only this last send's result is
		// returned, so a failure in the earlier sends is not reported.
		return SendCommand(new byte[] { 0, 0, 0, 0, 0x4, 0x02, 0x1, 0, Color[0], Color[1], Color[2] }, 10);
	}

	public static bool SetASUSLEDTestMode(byte LED, byte[] Color)
	{
		if (UseDevice == "") return false;
		// The report carries the red, green and blue bytes at offsets 5 to 7. It goes out through
		// SetInterrupt_out rather than SendCommand.
		byte[] FeatureRaw = new byte[] {
				0,
				LEDZONE2_Color_3_G,
				1,
				0, 0, Color[0], Color[1], Color[2],
			};

		return SetInterrupt_out(ref FeatureRaw, 10, false);
	}

	public static bool SetEEPROM_ID_AP(byte ID)
	{
		// Address 147 is shared with GetEEPROM_ID_AP, so the two stay consistent only while both
		// use the same address.
		return WriteMemData(147, ID);
	}

	public static bool GetEEPROM_ID_AP(ref byte ID)
	{
		return ReadMemData(147, ref ID);
	}

	public static string Support_Device()
	{
		// The list is newline-separated, one model per line.
		return
		"MP416(Renvavan)\nMP423(Renvavan)\nMP453(Renvavan)\nMP451(Renvavan)\nMP452(Renvavan)\nMP458(Renvavan)";
	}

	public static bool SetQuasatia_MP389_LEDTestMode(byte RGB)
	{
		if (UseDevice == "") return false;
		// Values 0 to 2 run a two-step sequence; any value of 3 or more takes the single-packet
		// branch below.
		if (RGB < 3)
		{
			SendCommand(new byte[] { Current_Lift_cut_off, LEDZONE1_Color_2_R, 3, 3, 0, 0, 0, 0, 0 }, 10);
			// Channel RGB is selected first, then after the LEDZONE5_Color_4_R millisecond pause
			// channel RGB + 3 is selected. For example, RGB = 1 selects 1 and then 4.
			SendCommand(new byte[] { Current_Lift_cut_off, LEDZONE1_Color_2_R, 3, 1, RGB, 0, 0, 0 }, 10);
			Thread.Sleep(LEDZONE5_Color_4_R);
			return SendCommand(new byte[] { Current_Lift_cut_off, LEDZONE1_Color_2_R, 3, 1, (byte)(RGB + 3), 0, 0, 0 }, 10);
		}
		else
		{
			return SendCommand(new byte[] { Current_Lift_cut_off, LEDZONE1_Color_2_R, 3, 3, 1, 0, 0, 0, 0 }, 10);
		}

	}

	public static bool SetQuasatia_M390_LEDTestMode(byte[] Color)
	{
		if (UseDevice == "") return false;
		return SendCommand(new byte[] { Current_Lift_cut_off, LEDZONE1_Color_2_R, 3, 3, 1, Color[0], Color[1], Color[2], 0 }, 10);
	}

	public static bool SetQuasatia_M481_LEDTestMode(byte[] Color)
	{
		if (UseDevice == "") return false;

		// Indices 0, 1 and 2 are each sent with byte 3 = 0 before any channel is switched on
		// again. This way channels left on by an earlier call do not stay lit.
		for (byte i = 0; i < 3; i++)
		{
			SendCommand(new byte[] { Current_Lift_cut_off, LEDZONE1_Color_2_R, 3, 0, i, 0 }, 10);
		}

		// Only non-zero colour components get their channel enabled. For Color {255, 0, 0}, only
		// index 0 receives the LEDZONE2_Color_4_B packet.
		if (Color[0] > 0)
			SendCommand(new byte[] { Current_Lift_cut_off, LEDZONE1_Color_2_R, 3, 1, 0, LEDZONE2_Color_4_B }, 10);
		if (Color[1] > 0)
			SendCommand(new byte[] { Current_Lift_cut_off, LEDZONE1_Color_2_R, 3, 1, 1, LEDZONE2_Color_4_B }, 10);
		if (Color[2] > 0)
			SendCommand(new byte[] { Current_Lift_cut_off, LEDZONE1_Color_2_R, 3, 1, 2, LEDZONE2_Color_4_B }, 10);

		return SendCommand(new byte[] { Current_Lift_cut_off, LEDZONE1_Color_2_R, 3, 4, 2, 1, Color[0], Color[1], Color[2] }, 10);
	}

	public static bool SetQuasatia_GM70_LEDTestMode(byte[] Color, byte LEDRepeat)
	{
		if (UseDevice == "") return false;
		// The all-zero subcommand-3 packet is always sent first, before the zone selection below.
		SendCommand(new byte[] { Current_Lift_cut_off, LEDZONE1_Color_2_R, 3, 3, 0, 0, 0, 0, 0, 0 }, 10);
		switch (LEDRepeat)
		{
			case (byte)0://FRONT_LEFT
						 //disable FRONT_Right
				SendCommand(new byte[] { Current_Lift_cut_off, LEDZONE1_Color_2_R, 3, 1, 4, 0, 0, 0, 0, 0 }, 10);
				//enble FRONTLeft
				SendCommand(new byte[] { Current_Lift_cut_off, LEDZONE1_Color_2_R, 3, 1, 0, 0, 0, 0, 0, 0 }, 10);
				break;
			case (byte)1://FRONT_Right
				 //disable FRONT_LEFT
				SendCommand(new byte[] { Current_Lift_cut_off, LEDZONE1_Color_2_R, 3, 1, 5, 0, 0, 0, 0, 0 }, 10);
				//enble FRONTRIGHT
				SendCommand(new byte[] { Current_Lift_cut_off, LEDZONE1_Color_2_R, 3, 1, 1, 0, 0, 0, 0, 0 }, 10);
				break;
			case (byte)2://REAR
						 //enble FRONTREAR
				SendCommand(new byte[] { Current_Lift_cut_off, LEDZONE1_Color_2_R, 3, 1, 2, 0, 0, 0, 0, 0 }, 10);
				break;
			case (byte)3://ALL
			// The ALL case and every unknown LEDRepeat value share this path.
			default:
				 //disable FRONT_LEFT
				SendCommand(new byte[] { Current_Lift_cut_off, LEDZONE1_Color_2_R, 3, 1, 4, 0, 0, 0, 0, 0 }, 10);
				//disable FRONT_Right
				SendCommand(new byte[] { Current_Lift_cut_off, LEDZONE1_Color_2_R, 3, 1, 5, 0, 0, 0, 0, 0 }, 10);
				//enble FRONTREAR
				SendCommand(new byte[] { Current_Lift_cut_off, LEDZONE1_Color_2_R, 3, 1, 3, 0, 0, 0, 0, 0 }, 10);
				break;
		}

		SendCommand(new byte[] { Current_Lift_cut_off, LEDZONE1_Color_2_R, 3, 4, 0, 0, 0, 0, 0, 0 }, 10);

		// The same colour is written to indices 0, 1 and 2 of subcommand 4/1, after the
		// subcommand-4 packet with index 0.
		SendCommand(new byte[] { Current_Lift_cut_off, LEDZONE1_Color_2_R, 3, 4, 1, 0, Color[0], Color[1], Color[2], 0 }, 10);
		SendCommand(new byte[] { Current_Lift_cut_off, LEDZONE1_Color_2_R, 3, 4, 1, 1, Color[0], Color[1], Color[2], 0 }, 10);
		return SendCommand(new byte[] { Current_Lift_cut_off, LEDZONE1_Color_2_R, 3, 4, 1, 2, Color[0], Color[1], Color[2], 0 }, 10);
	}

	public static bool SetQuasatia_GM77V2_LEDTestMode(byte[] Color, byte LEDCount)
	{
		if (UseDevice == "") return false;

		// The packet length is B2Function, and bytes 4 onward are payload. A single-LED index must
		// satisfy 4 + LEDCount < B2Function, which the check against B1Parameter1 relies on.
		byte[] Arrayssss = new byte[B2Function];

		byte Valuess = 0;
		//AllON
		if (LEDCount < B1Parameter1)
		{
			// In this branch only one payload byte is set, so the sum below equals
			// LEDZONE2_Color_4_B.
			Arrayssss[4 + LEDCount] = LEDZONE2_Color_4_B;
			for (int SS555 = 4; SS555 < B2Function; SS555++)
			{
				Valuess += Arrayssss[SS555];
			}
		}
		else//Breath
		{
			for (int SS555 = 4; SS555 < B2Function; SS555++)
			{
				// The colour repeats across the payload in R, G, B order; for example, offset 7
				// gets Color[0] again because (7 - 4) % 3 = 0.
				Arrayssss[SS555] = Color[(SS555 - 4) % 3];
				Valuess += Arrayssss[SS555];

			}
		}

		// The sum wraps modulo 256 in the byte, and byte 3 becomes LEDZONE2_Color_4_B minus that
		// sum plus 1, also modulo 256. In the single-LED branch this always gives 1. A zero sum
		// leaves byte 3 at 0.
		if (Valuess != 0)
			Valuess = (byte)((byte)(LEDZONE2_Color_4_B) - (byte)Valuess + 1);
		Arrayssss[0] = Pixel_Threshold_2;
		Arrayssss[1] = 0;
		Arrayssss[2] = 0;
		Arrayssss[3] = Valuess;
		return SendCommand(Arrayssss, 10);
	}

	public static bool SetQuasatia_GM77V2_LEDTestMode_85(byte[] Color, byte LEDCount)
	{
		if (UseDevice == "") return false; 
		
		// This variant repeats the checksum scheme above, but uses B7Parameter2 as the packet
		// length and B6Parameter3 as the single-LED limit.
		byte[] Arrayssss = new byte[B7Parameter2];

		byte Valuess = 0;
		//AllON
		if (LEDCount < B6Parameter3)
		{
			Arrayssss[4 + LEDCount] = LEDZONE2_Color_4_B;
			for (int SS555 = 4; SS555 < B7Parameter2; SS555++)
			{
				Valuess += Arrayssss[SS555];
			}
		}
		else//Breath
		{
			for (int SS555 = 4; SS555 < B7Parameter2; SS555++)
			{
				Arrayssss[SS555] = Color[(SS555 - 4) % 3];
				Valuess += Arrayssss[SS555];

			}
		}

		if (Valuess != 0)
			Valuess = (byte)((byte)(LEDZONE2_Color_4_B) - (byte)Valuess + 1);
		Arrayssss[0] = Pixel_Threshold_2;
		Arrayssss[1] = 0;
		Arrayssss[2] = 0;
		Arrayssss[3] = Valuess;
		return SendCommand(Arrayssss, 10);
	}

	public static bool SetQuasatia_RENVAVAN_MOUSEPAD_LEDTestMode(byte[] Color, byte LEDCount)
	{
		if (UseDevice == "") return false;
		// Bytes 10 to 21 hold the colour four times over, so DPI1Y_Low must be at least 22. Bytes
		// 4 to 9 stay zero.
		byte[] Arrayssss = new byte[DPI1Y_Low];

		for (int SS555 = 0; SS555 < 4; SS555++)
		{
			Arrayssss[10 + SS555 * 3] = Color[0];
			Arrayssss[11 + SS555 * 3] = Color[1];
			Arrayssss[12 + SS555 * 3] = Color[2];
		}

		Arrayssss[0] = 9;
		Arrayssss[1] = 0;
		Arrayssss[2] = 0;
		Arrayssss[3] = 0;
		// The short subcommand-4 packet is sent before the colour packet.
		SendCommand(new byte[] { Current_Lift_cut_off, LEDZONE1_Color_2_R, 3, 4, 1, 0 }, 10);
		return SendCommand(Arrayssss, 10);
	}

	public static bool SetQuasatia_GM75V5_LEDTestMode(byte[] Color, byte LEDRepeat)
	{
		if (UseDevice == "") return false;
		// Bytes 0 to 4 are fixed, bytes 5 to 7 carry the colour, and byte 8 is B16Parameter1.
		byte[] Arrayssss = new byte[9];
		Arrayssss[0] = 12;
		Arrayssss[1] = 196;
		Arrayssss[2] = 3;
		Arrayssss[3] = 5;
		Arrayssss[5] = Color[0];
		Arrayssss[6] = Color[1];
		Arrayssss[7] = Color[2];
		Arrayssss[8] = B16Parameter1;
		Arrayssss[4] = 9;
		SendCommand(Arrayssss, 10);
		// The method returns true whatever SendCommand reports.
		return true;
	}

	public static bool Quasatia_Get_FW_Ver(ref byte FW)
	{
		if (UseDevice == "") return false;
		byte[] buffer = new byte[9];
		// The query is retried up to five times. The loop stops as soon as 0xB0 shows up in byte 0
		// or byte 1.
		for (int num = 0; num < 5; num++)
		{
			SendCommand(new byte[] { Current_Lift_cut_off, LEDZONE1_Color_2_R, 8, 0, 0 }, 10);
			Thread.Sleep(B10Parameter2);
			GetFeature(out buffer, Current_Lift_cut_off);
			Thread.Sleep(10);
			if (buffer[0] == 0xB0 || buffer[1] == 0xB0)
			{
				break;
			}
		}
		// The reply can be shifted by one byte, so the version is read from offset 3 or 4
		// depending on where WheelUpParameter3 sits. If neither byte matches, FW keeps its
		// incoming value and the method returns false.
		if (buffer[0] == WheelUpParameter3)
		{
			FW = buffer[3];
		}
		else if (buffer[1] == WheelUpParameter3)
		{
			FW = buffer[4];
		}
		else
		{
			return false;
		}

		return true;
	}
	public static bool Quasatia_Get_Dongle_FW_Ver(ref byte FW)
	{
		if (UseDevice == "") return false;
		byte[] buffer = new byte[9];
		for (int num = 0; num < 5; num++)
		{
			// This query differs from Quasatia_Get_FW_Ver only in its first byte, 0 instead of
			// Current_Lift_cut_off.
			SendCommand(new byte[] { 0, LEDZONE1_Color_2_R, 8, 0, 0 }, 10);
			Thread.Sleep(B10Parameter2);
			GetFeature(out buffer, Current_Lift_cut_off);
			Thread.Sleep(10);
			if (buffer[0] == 0xB0 || buffer[1] == 0xB0)
			{
				break;
			}
		}
		if (buffer[0] == WheelUpParameter3)
		{
			FW = buffer[3];
		}
		else if (buffer[1] == WheelUpParameter3)
		{
			FW = buffer[4];
		}
		else
		{
			return false;
		}
		return true;
	}

	public static bool Quasatia_Get_RF_FW_Ver(ref byte FW)
	{
		if (UseDevice == "") return false;
		byte[] buffer = new byte[9];
		for (int num = 0; num < 5; num++)
		{
			// Byte 3 of this query is 2, the only difference from Quasatia_Get_FW_Ver.
			SendCommand(new byte[] { Current_Lift_cut_off, LEDZONE1_Color_2_R, 8, 2, 0 }, 10);
			Thread.Sleep(B10Parameter2);
			GetFeature(out buffer, Current_Lift_cut_off);
			Thread.Sleep(10);
			if (buffer[0] == 0xB0 || buffer[1] == 0xB0)
			{
				break;
			}
		}
		if (buffer[0] == WheelUpParameter3)
		{
			FW = buffer[3];
		}
		else if (buffer[1] == WheelUpParameter3)
		{
			FW = buffer[4];
		}
		else
		{
			return false;
		}
		return true;
	}


	public static bool GalsaFen_Get_FW_Ver(ref int FW)
	{
		if (UseDevice == "") return false;
		byte[] buffer = new byte[16];
		for (int num = 0; num < 5; num++)
		{
			SendCommand(new byte[] { 0x00, 0x00, 0x00, 0x00, 0x03, 0x00, 0x81, 0x00 }, 10);
			Thread.Sleep(30);
			GetFeature(out buffer, Current_Lift_cut_off);
			// Any of the five replies with B22Parameter2 in byte 1 ends the call with false and
			// leaves FW untouched.
			if (buffer[1] == B22Parameter2)
				return false;
		}

		// Bytes 8 and 9 combine with byte 8 as the high part. For example, with byte 8 = 2 and
		// byte 9 = 5, FW = 2 * LEDZONE2_Color_5_Brightness + 5.
		FW = buffer[8] * LEDZONE2_Color_5_Brightness + buffer[9];
		return true;
	}

	public static bool BRIVERIA_Set_Get_BatteryCap(ref string Cap)
	{
		if (UseDevice == "") return false;

		byte[] messageFeatureData = new byte[]
		{
				0,
				LEDZONE2_Color_3_G,
				48,
				1,
				0,
				//Value
				0
		};
		// Indices 6 and 7 are read after this call, so the buffer handed back through ref must be
		// at least eight bytes long.
		SendInterrupt_Out(ref messageFeatureData, true);
		// The reading is little-endian: bytes 6 = 0x10 and 7 = 0x0F give 16 + 15 * 256 = 3856,
		// which is shown below as "3.856V".
		int number9 = (int)messageFeatureData[6] + ((int)messageFeatureData[7]) * 256;

		byte Battery = 0;

		// Battery becomes the index of the first BatS threshold that the reading is below. A
		// reading at or above every threshold gives 90. An empty BatS leaves Battery at 0.
		for (byte BatteryCount = 0; BatteryCount < BatS.Length; BatteryCount++)
		{
			if (number9 < (Convert.ToInt32(BatS[BatteryCount])))
			{
				Battery = BatteryCount;
				break;
			}
			else if (BatteryCount == BatS.Length - 1)
			{
				Battery = 90;
				break;
			}
		}

		messageFeatureData = new byte[]
		{
				0,
				LEDZONE2_Color_3_G,
				48,
				2,
				0,
				//Value
				Battery
		};
		// Subcommand 2 writes the computed level back to the device, after the subcommand-1 read.
		SendInterrupt_Out(ref messageFeatureData, true);
		// The decimal separator follows the current culture because ToString is called without a
		// format provider.
		Cap = (((double)number9) / 1000).ToString() + "V";
		return true;
	}

	public static bool BRIVERIA_Get_BatteryCap(ref string Cap)
	{
		if (UseDevice == "") return false;

		byte[] messageFeatureData = new byte[]
		{
				0,
				LEDZONE2_Color_3_G,
				48,
				1,
				0,
				//Value
				0
		};
		SendInterrupt_Out(ref messageFeatureData, true);
		int number9 = (int)messageFeatureData[6] + ((int)messageFeatureData[7]) * 256;

		Cap = (((double)number9) / 1000).ToString() + "V";
		return true;
	}

	public static bool GalsaFen_Get_BatteryCap(ref int[] Cap)
	{
		if (UseDevice == "") return false;
		byte[] buffer = new byte[16];
		for (int num = 0; num < 5; num++)
		{
			SendCommand(new byte[] { 0x00, 0x00, 0x00, 0x00, 0x02, 0x00, 0x83, 0 }, 10);
			Thread.Sleep(30);
			// This reply is read with 12 as the second GetFeature argument, unlike the other
			// queries here.
			GetFeature(out buffer, 12);
			if (buffer[1] == 0xA0)
                return false;
        }
		// Cap must have at least two elements, and both receive the same byte 8.
		Cap[0] = buffer[8];
		Cap[1] = buffer[8];
		return true;
	}

	public static bool Quasatia_Wired_Get_BatteryCap(ref int[] Cap)
	{
		if (UseDevice == "") return false;
		byte[] buffer = new byte[16];
		// All five requests are always sent, and only the last reply is used.
		for (int num = 0; num < 5; num++)
		{
			SendCommand(new byte[] { Current_Lift_cut_off, LEDZONE1_Color_2_R, 0x11, 0, 0, 0 }, 10);
			Thread.Sleep(30);
			GetFeature(out buffer, Current_Lift_cut_off);
		}
		Cap[0] = buffer[2];
		Cap[1] = buffer[2];
		return true;
	}

	internal static RegistryKey openModelRegistry()
	{
		// The key path is Software\GAMING MOUSE\ModelName under the current user. CreateSubKey
		// makes each level when it is missing and opens it writable.
		RegistryKey ConfigAP_Register = Registry.CurrentUser;
		using (RegistryKey SoftwareKey = ConfigAP_Register.OpenSubKey("Software", true))
		using (RegistryKey GamingMouseKey = SoftwareKey.CreateSubKey("GAMING MOUSE"))
		{
			ConfigAP_Register = GamingMouseKey.CreateSubKey(ModelName);
		}

		return ConfigAP_Register;
	}

	public static bool writeLaunchAPRegister(int  nProfile, int Button , string[] ProgramInfo)
	{
		RegistryKey ConfigAP_Register = openModelRegistry();

		// The value names combine profile and button; for example, nProfile 2 with Button 5 gives
		// "Profile2Button5App" and "Profile2Button5AppName". ProgramInfo needs at least two
		// entries.
		string PF__ = "Profile" + nProfile.ToString() + "Button" + Button.ToString();

		ConfigAP_Register.SetValue(PF__ + "App", ProgramInfo[0]);
		ConfigAP_Register.SetValue(PF__ + "AppName", ProgramInfo[1]);
		ConfigAP_Register.Close();


		return true;
	}

	internal static bool writeLinkProgramRegister(int nProfile, bool bEnable, string Path = "", string Name = "")
	{
		RegistryKey ConfigAP_Register = openModelRegistry();

		string On_Off = bEnable ? "TRUE" : "FALSE";

		// Enabling is refused, with false returned and nothing written, when any other profile
		// from 0 to 5 already links the same Name. A missing value never counts as a clash.
		if (bEnable)
        {
            for (int i = 0; i < 6; i++)
			{
				if (i != nProfile)
				{
					object aaa = ConfigAP_Register.GetValue("Profile" + i.ToString() + "LinkName");
					if (aaa != null && aaa.ToString() == Name)
					{
						ConfigAP_Register.Close();
						return false;
					}
				}
				// The write happens only at i = 5, after every other profile has passed the
				// duplicate check.
				if (i + 1 == 6)
                {
					ConfigAP_Register.SetValue("Profile" + nProfile.ToString() + "LinkName", Name);
					ConfigAP_Register.SetValue("Profile" + nProfile.ToString() + "LinkPath", Path);
					ConfigAP_Register.SetValue("Profile" + nProfile.ToString() + "LinkON", On_Off);
				}
			}

		}
		else
        {
			// Disabling writes unconditionally. With the default arguments this also clears the
			// stored name and path.
			ConfigAP_Register.SetValue("Profile" + nProfile.ToString() + "LinkName", Name);
			ConfigAP_Register.SetValue("Profile" + nProfile.ToString() + "LinkPath", Path);
			ConfigAP_Register.SetValue("Profile" + nProfile.ToString() + "LinkON", On_Off);
        }

		ConfigAP_Register.Close();
		return true;
	}

	internal static bool IsLinkProgramEnabled(int nProfile)
    {
		string strPath = "Profile" + nProfile.ToString() + "LinkON";

		RegistryKey ConfigAP_Register = openModelRegistry();

		Object o = ConfigAP_Register.GetValue(strPath);
		ConfigAP_Register.Close();
		// Only the exact string "TRUE" counts as enabled. A missing value gives false.
		if (o != null && o.ToString() == "TRUE")
			return true;
		else 
			return false;
	}

	internal static string[] SelectLinkFile(bool DereferenceLinks)
    {
        try
        {
            using (System.Windows.Forms.OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog())
            {
            openFileDialog.DereferenceLinks = DereferenceLinks;
            openFileDialog.Filter = "EXE File (*.exe)|*.exe|COM File (*.com)|*.com";
            openFileDialog.ValidateNames = true;
            DialogResult dialogResult = openFileDialog.ShowDialog();
            string CombinePackage = "";

            // Cancelling or an empty selection yields three empty strings, the same result as an
            // exception.
            if ((dialogResult == DialogResult.OK || dialogResult == DialogResult.Yes) && openFileDialog.FileName != "")
            {
	            // Without link dereferencing, the third entry stays empty.
	            if(DereferenceLinks)
                {
					// A file whose directory path contains both "Windows" and "Installer" is
					// matched by name against a fixed list of icon names, each mapped to a fixed
					// process name. A name not on the list leaves the third entry empty.
					if (Path.GetDirectoryName(openFileDialog.FileName).Contains("Windows") && Path.GetDirectoryName(openFileDialog.FileName).Contains("Installer") )
                    {
						if (Path.GetFileNameWithoutExtension(openFileDialog.FileName) == "_E0F0F46487D781D752E746")
							CombinePackage = "bushound";
						else if (Path.GetFileNameWithoutExtension(openFileDialog.FileName) == "accicons")
							CombinePackage = "MSACCESS";
						else if (Path.GetFileNameWithoutExtension(openFileDialog.FileName) == "xlicons")
							CombinePackage = "EXCEL";
						else if (Path.GetFileNameWithoutExtension(openFileDialog.FileName) == "inficon")
							CombinePackage = "INFOPATH";
						else if (Path.GetFileNameWithoutExtension(openFileDialog.FileName) == "joticon")
							CombinePackage = "ONENOTE";
						else if (Path.GetFileNameWithoutExtension(openFileDialog.FileName) == "outicon")
							CombinePackage = "OUTLOOK";
						else if (Path.GetFileNameWithoutExtension(openFileDialog.FileName) == "pptico")
							CombinePackage = "POWERPNT";
						else if (Path.GetFileNameWithoutExtension(openFileDialog.FileName) == "pubs")
							CombinePackage = "MSPUB";
						else if (Path.GetFileNameWithoutExtension(openFileDialog.FileName) == "grvicons")
							CombinePackage = "GROOVE";
						else if (Path.GetFileNameWithoutExtension(openFileDialog.FileName) == "wordicon")
							CombinePackage = "WINWORD";
                    }
                    else
						CombinePackage = Path.GetFileNameWithoutExtension(openFileDialog.FileName);
				}
            }
            else
            {
                return new string[] { "", "", "" };
            }
            // The result holds the full path, the bare file name and the mapped name, in that
            // order.
            return new string[] { openFileDialog.FileName, Path.GetFileNameWithoutExtension(openFileDialog.FileName) , CombinePackage };
            }
        }
        catch (SystemException)
        {
            return new string[] { "", "", "" };
        }
	}
	
	internal static string[] GetLinkProfileData(string AppName)
    {
		RegistryKey ConfigAP_Register = openModelRegistry();

		string[] outStr = new string[]{"","",""};
		string strPath;

		int i = 0;
		// Profiles 0 to 5 are scanned in order, and the first whose LinkName equals AppName wins.
		// The result holds the name, its LinkON text and the profile index, for example {"game",
		// "TRUE", "3"}.
		while (i < 6)
		{
            strPath = "Profile" + i.ToString() + "LinkName";
            try
			{
				outStr[0] = ConfigAP_Register.GetValue(strPath).ToString();
				strPath = "Profile" + i.ToString() + "LinkON";
				outStr[1] = ConfigAP_Register.GetValue(strPath).ToString();
				outStr[2] = i.ToString();

				if (outStr[0] == AppName)
				{
					ConfigAP_Register.Close();
					return outStr;
				}
				else
					outStr = new string[] { "", "", "" };
			}
			catch (SystemException)
			{
				// A missing LinkName or LinkON value makes ToString throw on null. That profile is
				// then rewritten as a disabled, empty link, so later scans read it without error.
				writeLinkProgramRegister(i,false,"","");
			}
			i++;
		}	

		outStr = new string[] { "", "", "" };

		ConfigAP_Register.Close();
		return outStr;
	}


	private static void LinkProgram_Thread_DoWork(object sender, DoWorkEventArgs e)
	{
		while (true)
		{
			// The loop ends when cancellation is requested or no device is selected. The worker's
			// Result is then false.
			if (((BackgroundWorker)sender).CancellationPending || UseDevice == "")
			{
				e.Result = false;
				break;
			}


			IntPtr foreground;
			uint processId;
			try
			{
				foreground = NativeMethods.GetForegroundWindow();
				NativeMethods.GetWindowThreadProcessId(foreground, out processId);


				var p = System.Diagnostics.Process.GetProcessById((int)processId);
				// NowApp holds the process name without extension, which is what
				// GetLinkProfileData compares against the stored LinkName.
				NowApp = p.ProcessName;

				if (p != null)
				{
					if (Device[0].Count > 0)
					{
						string[] dd = GetLinkProfileData(NowApp);
						if (dd[1] == "TRUE")
						{
							// The profile is set only when the linked program differs from
							// CurrentApp, so a program that stays in front does not re-set
							// ProfileNum on every poll.
							if (CurrentApp != NowApp)
							{
								ProfileData.ProfileNum = Convert.ToByte(dd[2]);
								CurrentApp = NowApp;
							}
						}
						else
							CurrentApp = dd[0];
					}
				}

				Thread.Sleep(2000);
			}
			catch (SystemException)
			{

			}
		}


	}

	public static bool Enable_API_LinkProgram(bool Enable)
	{
		if (LinkProgram != null)
		{
			if (LinkProgram.IsBusy)
			{
				// CancelAsync only sets the cancellation flag. The old loop stops at its next
				// check, up to one two-second poll later, and may still be running when the new
				// worker starts.
				LinkProgram.CancelAsync();

			}
			LinkProgram = null;
		}

		if (Enable)
		{
			LinkProgram = new BackgroundWorker();
			LinkProgram.WorkerReportsProgress = true;
			LinkProgram.WorkerSupportsCancellation = true;
			LinkProgram.DoWork += new DoWorkEventHandler(LinkProgram_Thread_DoWork);
			LinkProgram.RunWorkerAsync();
		}
		return true;
	}


	private static void UpdateDPIStep()
	{
		// Sensor IDs not listed leave DPIStep unchanged.
		switch (SensorID)
		{
			case 0x4c://76
				DPIStep = B10Parameter2;
				break;
			case 0x42://66
				DPIStep = B10Parameter2;
				break;
			case 0x47://71
				DPIStep = 50;
				break;
			default:
				break;
		}
	}
	private static int UpdateSensorDatatoUI(int Data)
	{
		switch (SensorID)
		{

			case 0x4c://76
				DPIStep = B10Parameter2;
				// Raw values map to consecutive UI indices, starting at 0x04 giving 0x02 and
				// continuing through 0x8c giving 0x3e. Two-byte values continue the sequence, up
				// to 0x148c giving 0x5d. For example, 0x2b gives 0x13.
				switch (Data)
				{
					case 0x04:
						return 0x02;
					case 0x06:
						return 0x03;
					case 0x09:
						return 0x04;
					case 0x0b:
						return 0x05;
					case 0x0d:
						return 0x06;
					case 0x0f:
						return 0x07;
					case 0x12:
						return 0x08;
					case 0x14:
						return 0x09;
					case 0x16:
						return 0x0a;
					case 0x18:
						return 0x0b;
					case 0x1b:
						return 0x0c;
					case 0x1d:
						return 0x0d;
					case 0x1f:
						return 0x0e;
					case 0x21:
						return 0x0f;
					case 0x24:
						return 0x10;
					case 0x26:
						return 0x11;
					case 0x28:
						return 0x12;
					case 0x2b://43
						return 0x13;
					case 0x2d://45
						return 0x14;
					case 0x2f://47
						return 0x15;
					case 0x31://49
						return 0x16;
					case 0x34://52
						return 0x17;
					case 0x36:
						return 0x18;
					case 0x38:
						return 0x19;
					case 0x3a:
						return 0x1a;
					case 0x3d:
						return 0x1b;
					case 0x3f:
						return 0x1c;
					case 0x41:
						return 0x1d;
					case 0x43:
						return 0x1e;
					case 0x46:
						return 0x1f;
					case 0x48:
						return 0x20;
					case 0x4a:
						return 0x21;


					case 0x4d:
						return 0x22;
					case 0x4f:
						return 0x23;
					case 0x51:
						return 0x24;
					case 0x53:
						return 0x25;
					case 0x56:
						return 0x26;
					case 0x58:
						return 0x27;
					case 0x5a:
						return 0x28;
					case 0x5c:
						return 0x29;
					case 0x5f:
						return 0x2a;
					case 0x61:
						return 0x2b;
					case 0x63:
						return 0x2c;
					case 0x66:
						return 0x2d;
					case 0x68:
						return 0x2e;
					case 0x6a:
						return 0x2f;
					case 0x6c:
						return 0x30;
					case 0x6f:
						return 0x31;
					case 0x71:
						return 0x32;
					case 0x73:
						return 0x33;
					case 0x75:
						return 0x34;
					case 0x78:
						return 0x35;
					case 0x7a:
						return 0x36;
					case 0x7c:
						return 0x37;
					case 0x7f:
						return 0x38;
					case 0x81:
						return 0x39;
					case 0x83:
						return 0x3a;
					case 0x85:
						return 0x3b;
					case 0x87:
						return 0x3c;
					case 0x8a:
						return 0x3d;
					case 0x8c:
						return 0x3e;


					case 0x18a:
						return 0x3f;
					case 0x287:
						return 0x40;
					case 0x28c:
						return 0x41;
					case 0x38a:
						return 0x42;
					case 0x487:
						return 0x43;
					case 0x48c:
						return 0x44;
					case 0x58a:
						return 0x45;
					case 0x58c:
						return 0x46;
					case 0x68c:
						return 0x47;
					case 0x78a:
						return 0x48;
					case 0x78c:
						return 0x49;
					case 0x88c:
						return 0x4a;
					case 0x98a:
						return 0x4b;
					case 0x98c:
						return 0x4c;
					case 0xa8a:
						return 0x4d;
					case 0xb8a:
						return 0x4e;
					case 0xb8c:
						return 0x4f;
					case 0xc8a:
						return 0x50;
					case 0xd8a:
						return 0x51;
					case 0xd8c:
						return 0x52;
					case 0xe8a:
						return 0x53;
					case 0xf8a:
						return 0x54;
					case 0xf8c:
						return 0x55;
					case 0x108a:
						return 0x56;
					case 0x118a:
						return 0x57;
					case 0x118c:
						return 0x58;
					case 0x128a:
						return 0x59;
					case 0x128c:
						return 0x5a;
					case 0x138c:
						return 0x5b;
					case 0x148a:
						return 0x5c;
					case 0x148c:
						return 0x5d;
					default:
						break;
				}


				// A raw value missing from the table breaks out here and is returned unchanged.
				break;

			case 0x42://66
				DPIStep = B10Parameter2;
				// For this sensor the UI value is one more than the raw value; for example, 5
				// becomes 6.
				return Data + 1;

			case 0x47://71
				DPIStep = 50;
				// For this sensor the raw value is shown as it is, with a step of 50.
				return Data;

			default:
				break;
		}

		return Data;
	}

	
}
