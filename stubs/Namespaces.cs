// Stand-in for packages only named in `using` lines: UnityAtoms, UniTask, Easy Mobile and the analytics SDK.
namespace UnityAtoms { internal class NamespaceMarker { } }
namespace UnityAtoms.BaseAtoms { internal class NamespaceMarker { } }
namespace Cysharp.Threading.Tasks { internal class NamespaceMarker { } }
namespace EasyMobile { internal class NamespaceMarker { } }
namespace LC.GA { internal class NamespaceMarker { } }
namespace LC.GA.Types { internal class NamespaceMarker { } }
