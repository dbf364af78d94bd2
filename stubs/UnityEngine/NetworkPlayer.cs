// Stand-in of the Unity engine: NetworkPlayer.
namespace UnityEngine
{
	public struct NetworkPlayer
	{
		public string ipAddress { get { return "127.0.0.1"; } }
	}
}
