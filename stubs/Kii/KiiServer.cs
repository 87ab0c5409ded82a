// Plain stand-in for the Kii Cloud server: users, tokens, objects and analytics events in memory for the life of the process.
using System;
using System.Collections.Generic;
using UnityEngine;
using KiiCorp.Cloud.Analytics;

namespace KiiCorp.Cloud.Storage
{
	public static class KiiServer
	{
		public static readonly List<KiiUser> Users = new List<KiiUser>();
		public static readonly List<KiiEvent> Events = new List<KiiEvent>();
		static readonly Dictionary<string, KiiUser> tokens = new Dictionary<string, KiiUser>();
		static readonly Dictionary<string, Dictionary<string, object>> objects = new Dictionary<string, Dictionary<string, object>>();

		static KiiServer()
		{
			Host.Resetting += delegate {
				Users.Clear();
				Events.Clear();
				tokens.Clear();
				objects.Clear();
				KiiUser.CurrentUser = null;
			};
		}

		public static void PutObject(string uri, string field, object value)
		{
			Dictionary<string, object> fields;
			if (!objects.TryGetValue(uri, out fields))
			{
				fields = new Dictionary<string, object>();
				fields["_version"] = 0L;
				objects[uri] = fields;
			}
			fields[field] = value;
			fields["_version"] = (long)fields["_version"] + 1;
		}

		public static void InvalidateTokens()
		{
			tokens.Clear();
			foreach (KiiUser user in Users)
				user.token = null;
		}

		internal static void Send(Func<Exception> work, Action<Exception> done)
		{
			bool online = Host.Online;
			Host.Later(delegate {
				done(online ? work() : new Exception("Network unreachable: the device is offline"));
			});
		}

		internal static KiiUser NewUser(bool pseudo)
		{
			KiiUser user = new KiiUser(pseudo);
			Users.Add(user);
			return user;
		}

		internal static KiiUser FacebookUser(string facebookToken)
		{
			KiiUser user = Users.Find(u => u.facebookToken == facebookToken);
			if (user == null)
			{
				user = NewUser(false);
				user.facebookToken = facebookToken;
			}
			return user;
		}

		internal static void SignIn(KiiUser user)
		{
			if (user.token == null)
			{
				user.token = Guid.NewGuid().ToString("N");
				tokens[user.token] = user;
			}
			KiiUser.CurrentUser = user;
		}

		internal static KiiUser UserByToken(string token)
		{
			KiiUser user;
			if (token != null && tokens.TryGetValue(token, out user))
				return user;
			return null;
		}

		internal static Dictionary<string, object> ObjectFields(Uri uri)
		{
			Dictionary<string, object> fields;
			return objects.TryGetValue(uri.AbsoluteUri, out fields) ? new Dictionary<string, object>(fields) : null;
		}

		internal static List<KiiObject> BucketObjects(string bucket)
		{
			List<KiiObject> found = new List<KiiObject>();
			foreach (KeyValuePair<string, Dictionary<string, object>> entry in objects)
				if (entry.Key.StartsWith("kiicloud://buckets/" + bucket + "/objects/", StringComparison.Ordinal))
					found.Add(new KiiObject(new Uri(entry.Key), new Dictionary<string, object>(entry.Value)));
			return found;
		}
	}
}
