// Stand-in for the Unity engine's scene and video namespaces, which the game names in a using only.
namespace UnityEngine.SceneManagement { public static class SceneManager { } }
namespace UnityEngine.Video { public class VideoPlayer : Behaviour { } }
