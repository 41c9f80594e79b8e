/*
 * Per-app limits; an entry with MaxClients of 0 counts as empty, and Captcha starts true.
 */
using System;

namespace Quavilor.Shared.Model.ApiConfig
{
    public class AppCfg : AppBase
    {
        public int MaxClients { get; set; }
        public DateTime NotAfter { get; set; }
        public bool Captcha { get; set; } = true;
        public bool IsEmpty()
        {
            return MaxClients == 0;
        }
    }
}
