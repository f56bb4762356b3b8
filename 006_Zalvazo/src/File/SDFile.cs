using SaiFile;

namespace Zalvazo.File
{
    /// <summary>
    /// The profile editor's file: an SD profile tree kept in the .pr0 format.
    /// </summary>
    public class SDFile : Pr0file
    {
    }
}
