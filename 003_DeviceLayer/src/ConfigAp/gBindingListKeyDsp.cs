using System;
using System.Collections.Generic;

namespace ConfigAp
{
    /// <summary>
    /// Sorts what a button is bound to (the text its label shows) into the kind of key it is,
    /// and for a button on one of the mouse's edges (Top_Left, Side_Down2 ...) gives that edge and
    /// the button's place on it.
    /// </summary>
    public static class gBindingListKeyDsp
    {
        public enum KeyName
        {
            None,
            Fn_Key,
            Mouse_Key,
            Function_Key,
            Keyboard_Key
        }

        private static readonly List<string> Edges = new List<string> { "Top", "Bottom", "Side" };
        private static readonly List<string> Places = new List<string> { "Left", "Down", "Right", "Left2", "Down2", "Right2" };

        public static KeyName indexToName(string text, out string edgeLocate, out int edgeArray, string product)
        {
            edgeLocate = "";
            edgeArray = -1;
            if (string.IsNullOrEmpty(text) || text.Equals("None", StringComparison.OrdinalIgnoreCase))
                return KeyName.None;
            if (text.Equals("Fn", StringComparison.OrdinalIgnoreCase))
                return KeyName.Fn_Key;
            if (text.StartsWith("menu_") || text.StartsWith("<menu_item"))
                return KeyName.Function_Key;

            string[] parts = text.Split('_');
            if (parts.Length == 2 && Edges.Contains(parts[0]) && Places.Contains(parts[1]))
            {
                edgeLocate = parts[0];
                edgeArray = Places.IndexOf(parts[1]);
                return KeyName.Mouse_Key;
            }
            return KeyName.Keyboard_Key;
        }
    }
}
