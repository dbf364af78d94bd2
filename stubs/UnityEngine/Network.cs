// Stand-in of the Unity engine: Network (this machine is its loopback address).
namespace UnityEngine
{
	public static class Network
	{
		public static NetworkPlayer player { get { return new NetworkPlayer(); } }
	}
}
