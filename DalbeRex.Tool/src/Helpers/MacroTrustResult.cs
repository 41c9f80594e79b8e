namespace DalbeRex.Tool.Helpers
{
    internal class MacroTrustResult
    {
        public bool Success { get; set; }
        public string Msg { get; set; }
    }
}
