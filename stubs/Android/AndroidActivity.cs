// Stand-in for the Android side of the game: Unity's AndroidJavaClass/AndroidJavaObject bridge and
// the game's Java activity behind "com.unity3d.player.UnityPlayer".currentActivity, with its ad,
// billing, share, rating and redeem services (outside code and services: a plain stand-in, not
// rebuilt). It records every call and answers as the activity does, by UnitySendMessage to the
// object "SDKInteractive" (or "Game" for the time), delivered at the next frame. Billing answers
// unpaid unless a test's own call sets Paid; the redeem service always refuses.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        public virtual void Call(string methodName, params object[] args) { }

        public virtual T Call<T>(string methodName, params object[] args) { return default(T); }

        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        readonly string className;

        public AndroidJavaClass(string className) { this.className = className; }

        public T GetStatic<T>(string fieldName)
        {
            if (className == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity")
                return (T) (object) AndroidActivity.Current;
            return default(T);
        }
    }

    public class AndroidActivity : AndroidJavaObject
    {
        const string Sdk = "SDKInteractive";

        public static AndroidActivity Current { get; private set; } = new AndroidActivity();

        /// <summary>Every call the game made: the method's name and its arguments.</summary>
        public readonly List<(string method, object[] args)> Calls = new List<(string, object[])>();

        /// <summary>Unpaid unless a test's own call sets it.</summary>
        public bool Paid;
        public string Version = "1.0";
    public string Channel = "android";

        /// <summary>A fresh device for a fresh world.</summary>
        public static void Reset() { Current = new AndroidActivity(); }

        static void Answer(string method, string arg = "") { Engine.UnitySendMessage(Sdk, method, arg); }

        public override void Call(string methodName, params object[] args)
        {
            Calls.Add((methodName, args));
            switch (methodName)
            {
                case "GetTime":
                    Engine.UnitySendMessage("Game", "TimeBack", DateTimeOffset.UtcNow.ToUnixTimeSeconds().ToString());
                    break;
                case "GetVersionName": Answer("VersionName", Version); break;
                case "GetChannelName": Answer("ChannelName", Channel); break;
                case "HasAwardAds": Answer("HasVideo", (string) args[0]); break;
                case "ShowVideo": Answer("VideoBack", (string) args[0]); break;
                case "IsShowComment": Answer("ShowComment"); break;
                case "GotoMarket": Answer("CommentBack"); break;
                case "SwitchShare": Answer("OpenShare"); break;
                case "SwitchAboutUs": Answer("OpenAboutUs"); break;
                case "IsShowAdTip": Answer("ShowAdTip"); break;
                case "ExitSDK": Answer("OpenQuit"); break;
                case "IsCanPay":
                    if (!Paid) Answer("PayClose");
                    break;
                case "DoPay":
                    if (Paid) Answer("BuyDiams", (string) args[1]);
                    else Answer("PayError");
                    break;
                case "GetRedeemCode": Answer("GetRedeemCodeErr", "兑换码无效"); break;
            }
        }
    }
}
