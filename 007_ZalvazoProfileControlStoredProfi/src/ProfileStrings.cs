namespace Zalvazo.ProfileControl.StoredProfiles
{
    #region Using Statements
    using System;
    using System.Text;
    #endregion

    public static class ProfileStrings
    {
        public const int MaxNameLength = 29;  // Accounting for the minus 1 for the null terminator
        public const int MaxLengthInBytes = 58;

        public static byte[] SetString(byte[] buffer, int index, string name)
        {
            UnicodeEncoding unicode = new UnicodeEncoding();

            if (!String.IsNullOrEmpty(name))
            {
                if (name.Length > MaxNameLength)
                {
                    name = name.Substring(0, MaxNameLength);
                }

                byte[] wideString = unicode.GetBytes(name);

                // No need to have a length as we are using a fixed sized array
                wideString.CopyTo(buffer, index);
            }
            return buffer;
        }

        public static string GetString(byte[] data, int index)
        {
            UnicodeEncoding unicode = new UnicodeEncoding();

            string name = String.Empty;

            name = unicode.GetString(data, index, MaxLengthInBytes);

            // Trim excessive rubbish that AVR seems to stick on the end
            name = name.Trim(new char[] { '\0', '\uffff' });

            return name;
        }
    }
}
