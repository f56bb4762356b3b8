using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;
using System.Linq;
using System.Text;
using System.Text.Json;
using Zalvazo.Devices;
using Zalvazo.RATPro;

namespace GalraZo
{
    //
    public class MacroData_BAT6_Plus
    {
        // raw macro area: 4 header bytes followed by 4 bytes per entry
        private const int RAW_DATA_SIZE = 120;
        private const int HEADER_SIZE = 4;
        private const int CONTENT_SIZE = 4;
        private const int MAX_CONTENT_COUNT = (RAW_DATA_SIZE - HEADER_SIZE) / CONTENT_SIZE;

        public ExecutionMethod_T ExeMethod = ExecutionMethod_T.OneShot;
        public int LoopTimes = 1;
        public int TimeBaseUnit = 1;
        public List<MacroContent_T> listMacroContent = new List<MacroContent_T>();

        public bool ParseData(byte[] rawData)
        {
            if (rawData == null || rawData.Length < RAW_DATA_SIZE)
                return false;

            if (!Enum.IsDefined(typeof(ExecutionMethod_T), (int)rawData[0]))
                return false;

            this.ExeMethod = (ExecutionMethod_T)rawData[0];
            this.LoopTimes = rawData[1];
            this.TimeBaseUnit = rawData[2];

            int count = Math.Min((int)rawData[3], MAX_CONTENT_COUNT);
            this.listMacroContent = new List<MacroContent_T>();

            for (int i = 0; i < count; i++)
            {
                int offset = HEADER_SIZE + (CONTENT_SIZE * i);
                MacroContent_T content = new MacroContent_T();
                content.ContentType = (MacroContent_T.ContentType_T)(rawData[offset] >> 4);
                content.CodeType = (MacroContent_T.CodeType_T)(rawData[offset] & 0x0F);
                content.Code = rawData[offset + 1];
                content.DelayTime = (ushort)(rawData[offset + 2] | (rawData[offset + 3] << 8));
                this.listMacroContent.Add(content);
            }

            return true;
        }

        public void NewMacro()
        {
            this.ExeMethod = ExecutionMethod_T.OneShot;
            this.LoopTimes = 1;
            this.TimeBaseUnit = 1;
            this.listMacroContent = new List<MacroContent_T>();
        }

        public void ClearMacro()
        {
            if (this.listMacroContent == null)
                this.listMacroContent = new List<MacroContent_T>();
            else
                this.listMacroContent.Clear();
        }

        public void AddMarcoContent(MacroContent_T content)
        {
            if (content == null)
                return;

            if (this.listMacroContent == null)
                this.listMacroContent = new List<MacroContent_T>();

            if (this.listMacroContent.Count < MAX_CONTENT_COUNT)
                this.listMacroContent.Add(content);
        }

        public byte[] GetRawData()
        {
            byte[] rawData = new byte[RAW_DATA_SIZE];
            int count = this.listMacroContent == null ? 0 : Math.Min(this.listMacroContent.Count, MAX_CONTENT_COUNT);

            rawData[0] = (byte)this.ExeMethod;
            rawData[1] = (byte)this.LoopTimes;
            rawData[2] = (byte)this.TimeBaseUnit;
            rawData[3] = (byte)count;

            for (int i = 0; i < count; i++)
            {
                int offset = HEADER_SIZE + (CONTENT_SIZE * i);
                MacroContent_T content = this.listMacroContent[i];
                rawData[offset] = (byte)((((int)content.ContentType & 0x0F) << 4) | ((int)content.CodeType & 0x0F));
                rawData[offset + 1] = content.Code;
                rawData[offset + 2] = (byte)(content.DelayTime & 0xFF);
                rawData[offset + 3] = (byte)(content.DelayTime >> 8);
            }

            return rawData;
        }

        public string GetJson()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("{\"ExeMethod\":").Append((int)this.ExeMethod);
            sb.Append(",\"LoopTimes\":").Append(this.LoopTimes);
            sb.Append(",\"TimeBaseUnit\":").Append(this.TimeBaseUnit);
            sb.Append(",\"MacroContent\":[");

            if (this.listMacroContent != null)
            {
                for (int i = 0; i < this.listMacroContent.Count; i++)
                {
                    if (i > 0)
                        sb.Append(",");
                    sb.Append(this.listMacroContent[i].GetJson());
                }
            }

            sb.Append("]}");
            return sb.ToString();
        }

        public void ParseJson(string jsonStr)
        {
            if (string.IsNullOrEmpty(jsonStr))
                return;

            using (JsonDocument doc = JsonDocument.Parse(jsonStr))
            {
                JsonElement root = doc.RootElement;

                this.ExeMethod = (ExecutionMethod_T)root.GetProperty("ExeMethod").GetInt32();
                this.LoopTimes = root.GetProperty("LoopTimes").GetInt32();
                this.TimeBaseUnit = root.GetProperty("TimeBaseUnit").GetInt32();
                this.listMacroContent = new List<MacroContent_T>();

                foreach (JsonElement item in root.GetProperty("MacroContent").EnumerateArray())
                {
                    MacroContent_T content = new MacroContent_T();
                    content.CodeType = (MacroContent_T.CodeType_T)item.GetProperty("CodeType").GetInt32();
                    content.ContentType = (MacroContent_T.ContentType_T)item.GetProperty("ContentType").GetInt32();
                    content.DelayTime = item.GetProperty("DelayTime").GetUInt16();
                    content.Code = item.GetProperty("Code").GetByte();
                    this.listMacroContent.Add(content);
                }
            }
        }

        public class MacroContent_T
        {
            private const uint MAPVK_VK_TO_VSC = 0;
            private const byte BREAK_FLAG = 0x80;
            private const byte MOUSE_CODE_BASE = 0xF0;

            [DllImport("user32.dll")]
            private static extern uint MapVirtualKey(uint uCode, uint uMapType);

            public CodeType_T CodeType;
            public ContentType_T ContentType;
            public ushort DelayTime;
            public byte Code;

            public static byte GetKDB_MakeCode(System.Windows.Input.Key key)
            {
                int virtualKey = System.Windows.Input.KeyInterop.VirtualKeyFromKey(key);
                return (byte)(MapVirtualKey((uint)virtualKey, MAPVK_VK_TO_VSC) & 0x7F);
            }

            public static byte GetKDB_BreakCode(System.Windows.Input.Key key)
            {
                return (byte)(GetKDB_MakeCode(key) | BREAK_FLAG);
            }

            public static CodeType_T GetCodeType(byte code)
            {
                if (code == 0)
                    return CodeType_T.None;
                if (code >= MOUSE_CODE_BASE)
                    return CodeType_T.Mouse;
                return CodeType_T.Keyboard;
            }

            public string CodeStr
            {
                get
                {
                    switch (this.CodeType)
                    {
                        case CodeType_T.Keyboard:
                            return ((this.Code & BREAK_FLAG) != 0 ? "Key Up 0x" : "Key Down 0x") + (this.Code & 0x7F).ToString("X2");
                        case CodeType_T.Mouse:
                            return "Mouse 0x" + this.Code.ToString("X2");
                        default:
                            return string.Empty;
                    }
                }
            }

            public string GetJson()
            {
                return "{\"CodeType\":" + (int)this.CodeType +
                       ",\"ContentType\":" + (int)this.ContentType +
                       ",\"DelayTime\":" + this.DelayTime +
                       ",\"Code\":" + this.Code + "}";
            }

            public enum CodeType_T
            {
                None,
                Mouse,
                Keyboard
            }

            public enum ContentType_T
            {
                StartLoop,
                EndLoop,
                Content
            }
        }

        public enum ExecutionMethod_T
        {
            OneShot = 1,
            Loop = 4,
            Hold = 7,
            Repeat = 12,
            ReportTime = 8
        }
    }
}
