// Plain stand-in for the Kii Cloud SDK's analytics API: events are uploaded to KiiServer.Events on a later frame.
using System;
using System.Collections.Generic;
using KiiCorp.Cloud.Storage;

namespace KiiCorp.Cloud.Analytics
{
	public class KiiEvent
	{
		readonly Dictionary<string, object> fields = new Dictionary<string, object>();

		internal KiiEvent(string type)
		{
			Type = type;
		}

		public string Type { get; private set; }

		public object this[string key]
		{
			get { return fields.GetValueOrDefault(key); }
			set { fields[key] = value; }
		}
	}

	public static class KiiAnalytics
	{
		public static KiiEvent NewEvent(string type)
		{
			return new KiiEvent(type);
		}

		public static void Upload(Action<Exception> callback, params KiiEvent[] eventList)
		{
			KiiServer.Send(delegate {
				KiiServer.Events.AddRange(eventList);
				return null;
			}, callback);
		}
	}
}
