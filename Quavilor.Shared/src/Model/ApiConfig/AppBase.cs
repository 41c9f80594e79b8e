/*
 * Base for per-app config entries: AppId is cast to AppKeyMatchedEnum unchecked, and AppText gives
 * its display name.
 */
using System;

namespace Quavilor.Shared.Model.ApiConfig
{
    public abstract class AppBase
    {
        public Int16 AppId { get; set; }
        public string AppText()
        {
            return EnumHelper.GetAppText(AppEnum());
        }
        public AppKeyMatchedEnum AppEnum()
        {
            return (AppKeyMatchedEnum)AppId;
        }
    }
}
