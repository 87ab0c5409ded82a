// Plain stand-in for the Kii Cloud SDK's storage API: users, buckets, objects and queries answered by KiiServer on a later frame.
using System;
using System.Collections.Generic;
using System.Linq;

namespace KiiCorp.Cloud.Storage
{
	public static class Kii
	{
		public static KiiBucket Bucket(string bucketName)
		{
			return new KiiBucket(bucketName);
		}
	}

	public static class Utils
	{
		public static bool ValidateObjectID(string objectID)
		{
			return !string.IsNullOrEmpty(objectID);
		}
	}

	public class UserFields
	{
		internal readonly Dictionary<string, object> fields = new Dictionary<string, object>();

		public string Displayname { get; set; }

		public object this[string key]
		{
			set { fields[key] = value; }
		}
	}

	public class KiiUser
	{
		internal readonly Dictionary<string, object> fields = new Dictionary<string, object>();
		internal string token;
		internal string facebookToken;

		internal KiiUser(bool pseudo)
		{
			IsPseudoUser = pseudo;
		}

		public static KiiUser CurrentUser { get; internal set; }

		public static string AccessToken
		{
			get { return CurrentUser == null ? null : CurrentUser.token; }
		}

		public bool IsPseudoUser { get; private set; }

		public string Displayname { get; internal set; }

		public static void RegisterAsPseudoUser(UserFields userFields, Action<KiiUser, Exception> callback)
		{
			SignIn(delegate {
				KiiUser user = KiiServer.NewUser(true);
				user.Store(userFields);
				return user;
			}, null, callback);
		}

		public static void LoginWithToken(string accessToken, Action<KiiUser, Exception> callback)
		{
			SignIn(() => KiiServer.UserByToken(accessToken), "Unauthorized: the access token is not valid", callback);
		}

		public static void LoginWithFacebookToken(string accessToken, Action<KiiUser, Exception> callback)
		{
			// Any non-empty Facebook token is accepted without asking Facebook, and the same token
			// string always finds the same user.
			SignIn(() => string.IsNullOrEmpty(accessToken) ? null : KiiServer.FacebookUser(accessToken), "Unauthorized: the Facebook token is not valid", callback);
		}

		public void Update(UserFields userFields, Action<KiiUser, Exception> callback)
		{
			KiiServer.Send(delegate {
				// Update fails once InvalidateTokens has cleared this user's token, until the user
				// signs in again and gets a new one.
				if (KiiServer.UserByToken(token) != this)
					return new Exception("Unauthorized: the user's access token is not valid");
				Store(userFields);
				KiiServer.Save();
				return null;
			}, e => callback(this, e));
		}

		static void SignIn(Func<KiiUser> find, string refusal, Action<KiiUser, Exception> callback)
		{
			KiiUser user = null;
			KiiServer.Send(delegate {
				user = find();
				if (user == null)
					return new Exception(refusal);
				KiiServer.SignIn(user);
				return null;
			}, e => callback(user, e));
		}

		void Store(UserFields userFields)
		{
			if (userFields.Displayname != null)
				Displayname = userFields.Displayname;
			foreach (KeyValuePair<string, object> field in userFields.fields)
				fields[field.Key] = field.Value;
		}
	}

	public class KiiObject
	{
		Dictionary<string, object> fields;

		internal KiiObject(Uri uri, Dictionary<string, object> fields)
		{
			Uri = uri;
			this.fields = fields;
		}

		public Uri Uri { get; private set; }

		public object this[string key]
		{
			get { return fields.GetValueOrDefault(key); }
		}

		public static KiiObject CreateByUri(Uri uri)
		{
			return new KiiObject(uri, new Dictionary<string, object>());
		}

		public void Refresh(Action<KiiObject, Exception> callback)
		{
			KiiServer.Send(delegate {
				Dictionary<string, object> found = KiiServer.ObjectFields(Uri);
				if (found == null)
					return new Exception("Object not found: " + Uri.AbsoluteUri);
				fields = found;
				return null;
			}, e => callback(this, e));
		}
	}

	public class KiiQuery
	{
		internal string sortField;
		public int Limit;

		public void SortByDesc(string field)
		{
			sortField = field;
		}
	}

	public class KiiQueryResult<T> : List<T>
	{
		internal KiiQueryResult(IEnumerable<T> items) : base(items)
		{
		}
	}

	public class KiiBucket
	{
		readonly string name;

		internal KiiBucket(string name)
		{
			this.name = name;
		}

		public void Query(KiiQuery query, Action<KiiQueryResult<KiiObject>, Exception> callback)
		{
			KiiQueryResult<KiiObject> result = null;
			KiiServer.Send(delegate {
				// Every object in the bucket matches; they are ordered by the sort field read as a
				// long, highest first, and cut to Limit, with no paging.
				result = new KiiQueryResult<KiiObject>(KiiServer.BucketObjects(name).OrderByDescending(o => (long)o[query.sortField]).Take(query.Limit));
				return null;
			}, e => callback(result, e));
		}
	}
}
