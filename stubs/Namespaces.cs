// Stand-in of namespaces that src only names in using lines: an empty namespace is not emitted, so each holds one placeholder type.
namespace Holoville.HOTween { internal static class Placeholder { } }
namespace DG.Tweening { internal static class Placeholder { } }
namespace gcloud_UGS_Csharp { internal static class Placeholder { } }
namespace Game.Manager { internal static class Placeholder { } }
namespace Game.CustomEvent { internal static class Placeholder { } }
namespace Spine.Unity { internal static class Placeholder { } }
namespace UnityEngine.UI { internal static class Placeholder { } }
