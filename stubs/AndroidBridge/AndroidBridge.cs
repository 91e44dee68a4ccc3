// Stand-in for the game's Android device bridge: settings from environment variables instead of the phone.
// GAME_SMS_ENABLED=1 turns SMS payment on (default off); GAME_OPERATOR names the mobile operator (default none).
using System;

public static class AndroidBridge
{
    public static bool YesOrNo() { return Environment.GetEnvironmentVariable("GAME_SMS_ENABLED") == "1"; }

    public static string OperatorName() { return Environment.GetEnvironmentVariable("GAME_OPERATOR") ?? string.Empty; }
}
