/* Stand-in for the publisher's native sign-in library "welvabex" (account part only), written from
 * the game's binding in src/welvabex/LyAccount_c.cs. No account service is called: a login answers
 * at once through the callback, with a token and openId made from the login type. */
#include <stdio.h>
#include <time.h>

/* Matches the delegate COnLoginFinishListener(int result, string reason, int timestamp, string token, string openId). */
typedef void (*COnLoginFinishListener)(int result, const char* reason, int timestamp, const char* token, const char* openId);

/* The binding marshals the result as a 4-byte BOOL. */
int Welvabex_Account_isSupportLogin(const char* loginType)
{
	return loginType != NULL && loginType[0] != '\0';
}

void Welvabex_Account_login(const char* loginType, COnLoginFinishListener onLoginFinishListener)
{
	char token[256];
	char openId[256];

	if (onLoginFinishListener == NULL)
	{
		return;
	}

	if (!Welvabex_Account_isSupportLogin(loginType))
	{
		onLoginFinishListener(1, "login type not supported", (int)time(NULL), "", "");
		return;
	}

	snprintf(token, sizeof(token), "token-%s", loginType);
	snprintf(openId, sizeof(openId), "openid-%s", loginType);
	onLoginFinishListener(0, "", (int)time(NULL), token, openId);
}
