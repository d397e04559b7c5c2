using System.Runtime.InteropServices;

namespace welvabex
{
    /// <summary>
    /// P/Invoke entry points into the native "welvabex" library's account functions.
    /// </summary>
    internal class LyAccount_c
    {
        /// <summary>
        /// Default bool marshalling expects the native function to return a 4-byte BOOL.
        /// </summary>
        [DllImport("welvabex", EntryPoint = "Welvabex_Account_isSupportLogin")]
        internal static extern bool Welvabex_Account_isSupportLogin(string loginType);

        [DllImport("welvabex", EntryPoint = "Welvabex_Account_login")]
        internal static extern void Welvabex_Account_login(string loginType, COnLoginFinishListener onLoginFinishListener);
    }
}
