/*
 * Holds an API location, kept as a byte and read or written through the enum methods, and a list
 * of per-app front and back URLs. IsValid walks the URLs in list order and stops at the first
 * problem, putting into msg a message that names the app through AppText. No URL may end with '/',
 * and a front URL needs a back URL in the same entry. At least one entry must have a back URL, so
 * a null or empty list fails.
 */
using System;
using System.Collections.Generic;

namespace Quavilor.Shared.Model.ApiConfig
{
    public class ApiLocationConfig
    {
        public byte ApiLocationValue { get; set; }
        public ApiLocationEnum GetApiLocation()
        {
            // The byte is cast without a range check, so a stored 5 gives an undefined
            // ApiLocationEnum value.
            return (ApiLocationEnum)ApiLocationValue;
        }
        public void SetApiLocation(ApiLocationEnum value)
        {
            // Convert.ToByte throws for enum values outside 0 to 255 instead of truncating them.
            ApiLocationValue = Convert.ToByte(value);
        }

        public List<AppUrl> Urls { get; set; }

        public bool IsValid(out string msg)
        {
            bool hasBackUrl = false;
            if (Urls != null)
            {
                // A null entry in Urls throws on the BackUrl read below.
                foreach (var url in Urls)
                {
                    if (!string.IsNullOrEmpty(url.BackUrl))
                    {
                        hasBackUrl = true;
                        if (url.BackUrl.EndsWith("/"))
                        {
                            msg = "'" + url.AppText() + "': wprowadź poprawny url API (backend) - nie może kończyć się znakiem '/'";
                            return false;
                        }
                    }
                    if (!string.IsNullOrEmpty(url.FrontUrl))
                    {
                        if (url.FrontUrl.EndsWith("/"))
                        {
                            msg = "'" + url.AppText() + "': wprowadź poprawny url klienta (frontend) - nie może kończyć się znakiem '/'";
                            return false;
                        }
                        else if (string.IsNullOrEmpty(url.BackUrl))
                        {
                            msg = "'" + url.AppText() + "': Wprowadź url API (backend)";
                            return false;
                        }
                    }
                }
            }

            // Also reached when Urls is null or every entry has an empty back URL.
            if (!hasBackUrl)
            {
                msg = "Wprowadź url API (backend) przynajmniej dla jednej z aplikacji";
                return false;
            }
            msg = string.Empty;
            return true;
        }
    }
}
