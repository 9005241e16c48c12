// Stand-in for the Unity engine: namespaces that the game's files name in a using and nothing more.
namespace UnityEngine.EventSystems { internal static class NamespaceMarker { } }
namespace UnityEngine.Networking { internal static class NamespaceMarker { } }
namespace UnityEngine.UIElements { internal static class NamespaceMarker { } }
