/*
 * Front and back URLs for one app; an entry without a back URL counts as empty.
 */
namespace Quavilor.Shared.Model.ApiConfig
{
    public class AppUrl : AppBase
    {
        public string FrontUrl { get; set; }
        public string BackUrl { get; set; }
        public bool IsEmpty()
        {
            return string.IsNullOrEmpty(BackUrl);
        }
    }
}
