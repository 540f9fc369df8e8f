using System;

namespace ZalroLio.UserRecords
{
    public partial class ajaxProxyHandlerMain
    {
        /// <summary>
        /// True when the application-relative path (e.g. "~/styles/site.css") lies under one of
        /// allowedRelativePaths ("styles/").
        /// </summary>
        private static bool isAllowedRelativePath(String pRelativePath)
        {
            String path = (pRelativePath ?? String.Empty).TrimStart('~', '/');
            foreach (String allowed in allowedRelativePaths)
            {
                if (path.StartsWith(allowed, StringComparison.OrdinalIgnoreCase))
                    return true;
            }
            return false;
        }
    }
}
