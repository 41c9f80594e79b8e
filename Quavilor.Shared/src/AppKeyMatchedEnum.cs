namespace Quavilor.Shared
{
    /// <summary>
    /// The numbers are stored as AppBase.AppId; renumbering breaks saved configs.
    /// </summary>
    public enum AppKeyMatchedEnum : int
    {
        AccountsManager = 0,	// Manager kont
        TestClient = 1,			// Test client
        Contracts = 2,			// Kontrakty
        ProdPlans = 3,          // PlanProdukcji
        Terminal = 4,			// Terminal
        Chat = 5                // Chat
    }
}
