/*
 * Wraps a native login: login keeps the caller's success and fail delegates in static fields, then
 * passes a static callback to LyAccount_c, which turns the native result into a LoginInfo or a
 * reason string. The fields are shared, so a second login before the first finishes replaces the
 * pending listeners.
 */
using AOT;

namespace welvabex
{
    public class LoginInfo
    {
        public int timestamp;
        public string token;
        public string openId;
    }

    public class LyAccount
    {
        private static OnLoginSuccessListener s_onLoginSuccessListener;
        private static OnLoginFailListener s_onLoginFailListener;
        /// <summary>
        /// Result 0 calls the success listener and result 1 calls the fail listener; any other
        /// value, or a null listener, does nothing.
        /// </summary>
        [MonoPInvokeCallback(typeof(COnLoginFinishListener))]
        private static void s_CCOnLoginFinishListener(int result, string reason, int timestamp, string token, string openId)
        {
            if (result == 0 && s_onLoginSuccessListener != null)
            {
                LoginInfo loginInfo = new LoginInfo();
                loginInfo.timestamp = timestamp;
                loginInfo.token = token;
                loginInfo.openId = openId;
                s_onLoginSuccessListener(loginInfo);
                // Cleared after use so a repeated callback cannot fire it again; the fail listener
                // stays set.
                s_onLoginSuccessListener = null;
            }
            else if (result == 1 && s_onLoginFailListener != null)
            {
                s_onLoginFailListener(reason);
                s_onLoginFailListener = null;
            }
        }

        public static bool isSupportLogin(string loginType)
        {
            return LyAccount_c.Welvabex_Account_isSupportLogin(loginType);
        }

        public static void login(string loginType, OnLoginSuccessListener onLoginSuccessListener, OnLoginFailListener onLoginFailListener)
        {
            s_onLoginSuccessListener = onLoginSuccessListener;
            s_onLoginFailListener = onLoginFailListener;
            LyAccount_c.Welvabex_Account_login(loginType, s_CCOnLoginFinishListener);
        }
    }
}
