/*
 * Fallback key-to-text table for interface labels, covering the latitude, longitude and
 * ellipsoidal height captions.
 */
using System.Collections.Generic;

namespace ElviTor
{
    /// <summary>
    /// 按键名取的界面文字
    /// </summary>
    public static class Language
    {
        public static readonly Dictionary<string, string> DefaultLanguage = new Dictionary<string, string>
        {
            { "L_default_250", "纬度" },
            { "L_default_251", "经度" },
            { "L_default_252", "大地高" }
        };
    }
}
