namespace Quavilor.Shared.Apps.Win.Tools.TrustCenter
{
    /// <summary>
    /// Numbered as Excel's VBAWarnings value.
    /// </summary>
    public enum VbaMacroWarnings : int
    {
        Low = 1,
        High = 2,
        Vh = 3,
        Nw = 4
    }
}
