// Stand-in for the platform SDK (NtUniSdk.SdkU3d): init, sign-in, version, device run time and the order
// check. Init and sign-in always succeed and, like a native SDK, answer one frame later with a Unity message
// to a named object of the game. The order check credits nothing and a payment is always answered
// unpaid, one frame later: billing stays closed.
using UnityEngine;

namespace NtUniSdk
{
    public static class SdkU3d
    {
        /// <summary>The object and method the SDK calls back on a finished sign-in.</summary>
        public const string CallbackObject = "GameManager";
        public const string LoginCallback = "OnSdkLoginFinish";
        /// <summary>The method the SDK calls back on the same object once it is initialised.</summary>
        public const string InitCallback = "OnInitSDKCallBack";

        public static void SdkInit()
        {
            new GameObject("[SdkU3d]").AddComponent<SdkCallback>().method = InitCallback;
        }

        public static void SdkLogin()
        {
            new GameObject("[SdkU3d]").AddComponent<SdkCallback>();
        }

        public static string SdkGetVersion() { return Application.version; }

        /// <summary>Seconds since the player started, on the engine's clock.</summary>
        public static int SdkGetPhoneRunTime() { return (int)Time.realtimeSinceStartup; }

        /// <summary>Asks the store to charge the player for a product; the answer (paid or not) comes
        /// one frame later. No store is reached here: the answer is always unpaid.</summary>
        public static void SdkPay(string product, int price, System.Action<bool> onResult)
        {
            new GameObject("[SdkU3d]").AddComponent<SdkCallback>().payResult = onResult;
        }

        /// <summary>No order is pending with a store here: nothing is credited.</summary>
        public static void SdkCheckOrder() { Debug.Log("SdkCheckOrder: no paid order"); }
    }

    class SdkCallback : MonoBehaviour
    {
        internal string method = SdkU3d.LoginCallback;

        internal System.Action<bool> payResult;

        void Update()
        {
            if (payResult != null) { payResult(false); Destroy(gameObject); return; }
            GameObject target = GameObject.Find(SdkU3d.CallbackObject);
            if (target != null)
                target.SendMessage(method, "{\"code\":0,\"uid\":\"" + SystemInfo.deviceUniqueIdentifier + "\"}", SendMessageOptions.DontRequireReceiver);
            Destroy(gameObject);
        }
    }
}
