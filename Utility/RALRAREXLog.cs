/*
 * Gives the product one shared TracerX logger named "WorkSure", with a helper that logs an
 * exception as an error.
 */
using System;
using TracerX;

namespace Utility
{
    /// <summary>
    /// The product's log.
    /// </summary>
    public static class RALRAREXLog
    {
        public static readonly Logger Log = Logger.GetLogger("WorkSure");

        public static void Error(Exception e)
        {
            Log.Error(e);
        }
    }
}
