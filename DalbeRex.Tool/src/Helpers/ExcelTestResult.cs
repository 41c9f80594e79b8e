namespace DalbeRex.Tool.Helpers
{
    /// <summary>
    /// Outcome of DoTestLogic. ApiVersion and DistroVersion stay 0 unless the test workbook was
    /// read.
    /// </summary>
    internal class ExcelTestResult
    {
        public bool Success { get; set; }
        public string Msg { get; set; }
        public int ApiVersion { get; set; }
        public int DistroVersion { get; set; }
        public MacroTrustResult MacroTrustResult { get; set; }

        /// <summary>
        /// True whenever a macro trust change was attempted, even a failed one.
        /// MacroTrustResult.Success gives the outcome.
        /// </summary>
        public bool WasMacroTrustSet
        {
            get { return MacroTrustResult != null; }
        }
    }
}
