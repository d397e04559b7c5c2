namespace welvabex
{
    public delegate void OnLoginSuccessListener(LoginInfo loginInfo);

    public delegate void OnLoginFailListener(string reason);

    /// <summary>
    /// Called by the native library when a login ends: result 0 is a success with timestamp,
    /// token and openId; 1 is a failure with a reason.
    /// </summary>
    public delegate void COnLoginFinishListener(int result, string reason, int timestamp, string token, string openId);
}
