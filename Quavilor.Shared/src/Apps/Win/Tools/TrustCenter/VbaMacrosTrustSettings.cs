namespace Quavilor.Shared.Apps.Win.Tools.TrustCenter
{
    /// <summary>
    /// A null value is left as Excel has it.
    /// </summary>
    public class VbaMacrosTrustSettings
    {
        public bool? AccessVbom { get; set; }
        public VbaMacroWarnings? MacroWarnings { get; set; }
    }
}
