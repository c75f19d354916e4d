// Stand-in for the Nano.Utils.Common library, which cannot be had here: only the members this project calls.
using System.Configuration;

namespace Nano.Utils.Common
{
    public static class ConfigurationParameterParser
    {
        /// <summary>
        /// The app setting under key, parsed, else defaultValue.
        /// </summary>
        public static long GetLong(string key, long defaultValue)
        {
            return long.TryParse(ConfigurationManager.AppSettings[key], out long value) ? value : defaultValue;
        }
    }
}
