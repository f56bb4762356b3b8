/// <summary>
/// Holds two integer constants: COL, set to 17, and ROW, set to 8.
/// </summary>
public class KeyTable
{
    public const int COL = 17;
    public const int ROW = 8;
}
