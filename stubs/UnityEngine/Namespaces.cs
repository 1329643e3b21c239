// Stand-in for Unity's UnityEngine.Rendering, .Audio, .Networking and .Serialization namespaces
// (UnityEngine): declared so that the scripts' using directives resolve; nothing of them is called.
namespace UnityEngine.Rendering { }
namespace UnityEngine.Audio { }
namespace UnityEngine.Networking { }
namespace UnityEngine.Serialization { }
// Stand-in for Unity's mobile native plug-in namespace (Unity.Mobile.Native), which SagaMap imports.
namespace Unity.Mobile.Native { }
