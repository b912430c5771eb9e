// Stand-in for the FlatRedBall engine: namespaces the engine and game name only in `using` lines; each
// holds one internal marker type, since a namespace without types is not seen by other assemblies.
namespace FlatRedBall.Graphics { class NamespaceMarker { } }
namespace FlatRedBall.Graphics.Animation { class NamespaceMarker { } }
namespace FlatRedBall.Graphics.Particle { class NamespaceMarker { } }
namespace FlatRedBall.Graphics.Model { class NamespaceMarker { } }
