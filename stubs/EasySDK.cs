// Stand-in for EasySDK, the feedback and sharing SDK: it writes what it was asked to do.
using System;

public static class EasySDK
{
	public static void CallFeedBack() => Console.WriteLine("feedback");
	public static void CallShare(string text) => Console.WriteLine("share: " + text);
}
