// Plain stand-in for the Facebook SDK for Unity: it initialises, but no account is signed in on this machine, so login is cancelled, API calls fail and app requests reach no one.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Facebook
{
	public enum HttpMethod
	{
		GET
	}
}

public class FBResult
{
	public readonly string Text;
	public readonly string Error;

	internal FBResult(string text, string error)
	{
		Text = text;
		Error = error;
	}
}

public static class FB
{
	static FB()
	{
		Host.Resetting += delegate {
			IsInitialized = false;
		};
	}

	public static bool IsInitialized { get; private set; }

	public static bool IsLoggedIn
	{
		get { return false; }
	}

	public static string AccessToken
	{
		get { return string.Empty; }
	}

	public static void Init(Action onInitComplete)
	{
		Host.Later(delegate {
			IsInitialized = true;
			onInitComplete();
		});
	}

	public static void Login(string scope, Action<FBResult> callback)
	{
		Answer(callback, new FBResult(string.Empty, null));
	}

	public static void API(string query, Facebook.HttpMethod method, Action<FBResult> callback)
	{
		Answer(callback, new FBResult(string.Empty, Host.Online ? "No Facebook account is signed in" : "Network unreachable: the device is offline"));
	}

	public static void AppRequest(string message, string[] to, List<object> filters, string[] excludeIds, int? maxRecipients, string data, string title, Action<FBResult> callback)
	{
		Answer(callback, new FBResult("{\"cancelled\":true}", null));
	}

	static void Answer(Action<FBResult> callback, FBResult result)
	{
		Host.Later(delegate { callback(result); });
	}
}
