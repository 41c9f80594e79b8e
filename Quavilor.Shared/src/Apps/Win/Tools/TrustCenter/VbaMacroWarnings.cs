namespace Quavilor.Shared.Apps.Win.Tools.TrustCenter
{
    /// <summary>
    /// Numbered as Excel's VBAWarnings value: Nw runs every macro with no warning, Low disables
    /// macros with a notification, Vh runs only signed ones and High disables all.
    /// </summary>
    public enum VbaMacroWarnings : int
    {
        Nw = 1,
        Low = 2,
        Vh = 3,
        High = 4
    }
}
