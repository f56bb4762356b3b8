using System;
using System.Collections.Generic;

namespace Pr0fileEditorForms
{
    /// <summary>
    /// The editor's command line: the profile file name and the arguments it does not know.
    /// </summary>
    public static class STCommandLineArgs
    {
        /// <summary>
        /// Profile file named on the command line (the first argument that is not a switch).
        /// </summary>
        public static string FileName { get { return m_fileName; } }

        /// <summary>
        /// Switches ( -x, /x ) and further arguments; a path starting with '/' lands here too.
        /// </summary>
        public static IEnumerable<string> UnknwonArguments { get { return m_unknown; } }

        /// <summary>
        /// Read the command line given to Main.
        /// </summary>
        /// <param name="args">Command line arguments</param>
        public static void Parse( string[] args )
        {
            m_fileName = String.Empty;
            m_unknown = new List<string>();
            foreach( string arg in args )
            {
                if( string.IsNullOrEmpty( m_fileName ) && !string.IsNullOrEmpty( arg ) && arg[0] != '-' && arg[0] != '/' )
                {
                    m_fileName = arg;
                }
                else
                {
                    m_unknown.Add( arg );
                }
            }
        }

        static string m_fileName = String.Empty;
        static List<string> m_unknown = new List<string>();
    }
}
