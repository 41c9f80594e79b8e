/*
 * Int-backed macro warning choices; DtoConfigTool starts at DoNothing, 4.
 */
namespace Quavilor.Shared.Apps.Configuration
{
    public enum MacroWarningOptionEnum : int
    {
        VeryHigh = 0,
        Low = 1,
        NoWarnings = 2,
        BlockAll = 3,
        DoNothing = 4
    }
}
