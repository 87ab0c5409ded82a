// Plain stand-in for the Kii Cloud SDK's push messaging namespaces, which the game imports and does not use.
namespace KiiCorp.Cloud.Messaging
{
	internal static class MessagingPlaceholder
	{
	}
}

namespace KiiCorp.Cloud.Messaging.AndroidPushAdapter
{
	internal static class AndroidPushAdapterPlaceholder
	{
	}
}
