// Stand-in for the iOS_PostToServices plug-in: iOS sharing, never available on this platform.
public static class iOS_PostToServices
{
	public static bool CanPostToActivity()
	{
		return false;
	}

	public static int GetActivityState()
	{
		return 9999;
	}
}
