// Stand-in for Unity's UnityEngine.Rendering, .Audio, .Networking and .Serialization namespaces
// (UnityEngine): declared so that the scripts' using directives resolve; nothing of them is called.
namespace UnityEngine.Rendering { }
namespace UnityEngine.Audio { }
namespace UnityEngine.Networking { }
namespace UnityEngine.Serialization { }
