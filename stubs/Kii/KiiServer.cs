// Plain stand-in for the Kii Cloud server: users and their tokens kept in a file beside the prefs file, objects and analytics events in memory for the life of the process.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using UnityEngine;
using KiiCorp.Cloud.Analytics;

namespace KiiCorp.Cloud.Storage
{
	public static class KiiServer
	{
		public static readonly List<KiiUser> Users = new List<KiiUser>();
		public static readonly List<KiiEvent> Events = new List<KiiEvent>();
		static readonly Dictionary<string, Dictionary<string, object>> objects = new Dictionary<string, Dictionary<string, object>>();
		static bool loaded;

		class SavedUser
		{
			public string Token { get; set; }
			public string FacebookToken { get; set; }
			public bool Pseudo { get; set; }
			public string Displayname { get; set; }
			public Dictionary<string, object> Fields { get; set; }
		}

		static KiiServer()
		{
			Host.Resetting += delegate {
				Users.Clear();
				Events.Clear();
				objects.Clear();
				loaded = false;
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
			foreach (KiiUser user in Users)
				user.token = null;
			Save();
		}

		static string UsersFile
		{
			get { return string.IsNullOrEmpty(PlayerPrefs.file) ? null : PlayerPrefs.file + ".kii"; }
		}

		static void Load()
		{
			if (loaded)
				return;
			loaded = true;
			if (UsersFile == null || !File.Exists(UsersFile))
				return;
			// The users file is read at most once per Host.Reset, on the first request, so later
			// edits to it go unseen until the next reset.
			foreach (SavedUser saved in JsonSerializer.Deserialize<List<SavedUser>>(File.ReadAllText(UsersFile)))
			{
				KiiUser user = NewUser(saved.Pseudo);
				user.token = saved.Token;
				user.facebookToken = saved.FacebookToken;
				user.Displayname = saved.Displayname;
				foreach (KeyValuePair<string, object> field in saved.Fields)
					user.fields[field.Key] = field.Value;
			}
		}

		internal static void Save()
		{
			if (UsersFile != null)
				File.WriteAllText(UsersFile, JsonSerializer.Serialize(Users.Select(u => new SavedUser { Token = u.token, FacebookToken = u.facebookToken, Pseudo = u.IsPseudoUser, Displayname = u.Displayname, Fields = u.fields }).ToList()));
		}

		internal static void Send(Func<Exception> work, Action<Exception> done)
		{
			Load();
			bool online = Host.Online;
			Host.Later(delegate {
				// The online state is read when the request is sent, and the work or the fixed
				// offline error reaches the callback one Host frame later instead of after a
				// network round trip.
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
				Save();
			}
			KiiUser.CurrentUser = user;
		}

		internal static KiiUser UserByToken(string token)
		{
			return token == null ? null : Users.Find(u => u.token == token);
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
