// Stand-in for Unity packages the scripts import but use no type of (not Unity's code): the namespaces only.
namespace UnityEngine.Analytics { internal static class Namespace { } }

namespace UnityEngine.Networking { internal static class Namespace { } }

namespace UnityEngine.Rendering { internal static class Namespace { } }

namespace UnityEngine.EventSystems { internal static class Namespace { } }
