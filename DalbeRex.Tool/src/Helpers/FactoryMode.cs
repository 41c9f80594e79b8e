namespace DalbeRex.Tool.Helpers
{
    /// <summary>
    /// Stored as a DWORD in the tool's registry key: 0 registered with administrator rights, 1 for the
    /// user only.
    /// </summary>
    internal static class FactoryMode
    {
        public const int GPO = 0;
        public const int User = 1;
    }
}
