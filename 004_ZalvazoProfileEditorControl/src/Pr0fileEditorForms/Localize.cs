namespace Pr0fileEditorForms
{
    /// <summary>
    /// The editor's user interface strings.
    /// </summary>
    public static class Localize
    {
        public static string Untitled { get { return "Untitled"; } }
        public static string ProfileEditor { get { return "Profile Editor"; } }
        public static string Profiles { get { return "Profiles"; } }
        public static string AllFiles { get { return "All Files"; } }

        public static string PrintPageNumberString { get { return "Page "; } }
        public static string PrintMouseString { get { return " = Mouse"; } }
        public static string PrintMouseXString { get { return " = Mouse X"; } }
        public static string PrintMouseYString { get { return " = Mouse Y"; } }
        public static string PrintDocumentName { get { return "Profile: "; } }

        public static string FileOpenFailed { get { return "The profile could not be opened."; } }
        public static string FileSaveFailed { get { return "The profile could not be saved."; } }
        public static string DoUWant2SaveChanges2 { get { return "Do you want to save the changes to {0}?"; } }
    }
}
