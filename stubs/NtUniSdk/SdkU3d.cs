// Stand-in for the platform SDK (NtUniSdk.SdkU3d): sign-in, version, device run time and the order
// check. Sign-in always succeeds and, like a native SDK, answers one frame later with a Unity message
// to a named object of the game. The order check credits nothing: billing stays closed.
using UnityEngine;

namespace NtUniSdk
{
    public static class SdkU3d
    {
        /// <summary>The object and method the SDK calls back on a finished sign-in.</summary>
        public const string CallbackObject = "GameManager";
        public const string LoginCallback = "OnSdkLoginFinish";

        public static void SdkLogin()
        {
            new GameObject("[SdkU3d]").AddComponent<SdkCallback>();
        }

        public static string SdkGetVersion() { return Application.version; }

        /// <summary>Seconds since the player started, on the engine's clock.</summary>
        public static int SdkGetPhoneRunTime() { return (int)Time.realtimeSinceStartup; }

        /// <summary>No order is pending with a store here: nothing is credited.</summary>
        public static void SdkCheckOrder() { Debug.Log("SdkCheckOrder: no paid order"); }
    }

    class SdkCallback : MonoBehaviour
    {
        void Update()
        {
            GameObject target = GameObject.Find(SdkU3d.CallbackObject);
            if (target != null)
                target.SendMessage(SdkU3d.LoginCallback, "{\"code\":0,\"uid\":\"" + SystemInfo.deviceUniqueIdentifier + "\"}", SendMessageOptions.DontRequireReceiver);
            Destroy(gameObject);
        }
    }
}
