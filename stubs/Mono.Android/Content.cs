// Stand-in for Android.Content, Android.OS, Android.Graphics and Android.Runtime of the Android
// framework (Mono.Android), with only the members the app calls.
using System;
using System.Collections.Generic;
using Android.Views.InputMethods;

namespace Android.Content
{
    public class Context
    {
        public const string InputMethodService = "input_method";

        public object GetSystemService(string name) => name == InputMethodService ? new InputMethodManager() : null;
    }

    public class Intent
    {
        readonly Dictionary<string, int> extras = new Dictionary<string, int>();

        public Intent(Context packageContext, Type type)
        {
            Component = type;
        }

        /// <summary>
        /// The activity class the intent starts.
        /// </summary>
        public Type Component { get; }

        public Intent PutExtra(string name, int value)
        {
            extras[name] = value;
            return this;
        }

        public int GetIntExtra(string name, int defaultValue) => extras.TryGetValue(name, out var value) ? value : defaultValue;
    }
}

namespace Android.Content.PM
{
    [Flags]
    public enum ConfigChanges
    {
        Orientation = 128,
        ScreenSize = 1024
    }

    public enum Permission
    {
        Denied = -1,
        Granted = 0
    }
}

namespace Android.OS
{
    public class Bundle
    {
    }
}

namespace Android.Graphics
{
    public struct Color
    {
        public Color(int r, int g, int b)
        {
            R = (byte)r;
            G = (byte)g;
            B = (byte)b;
        }

        public byte R { get; }
        public byte G { get; }
        public byte B { get; }

        public static Color OrangeRed => new Color(255, 69, 0);

        public override string ToString() => $"#{R:X2}{G:X2}{B:X2}";
    }
}

namespace Android.Runtime
{
    public static class ResourceIdManager
    {
        /// <summary>
        /// The app's Resource numbers are final here: there are no library resources to renumber.
        /// </summary>
        public static void UpdateIdValues() { }
    }

    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public sealed class GeneratedEnumAttribute : Attribute
    {
    }
}

// MainActivity says `using Android.Util; using Android.Webkit;` and takes nothing from them; a
// namespace only exists in an assembly when it holds a type.
namespace Android.Util
{
    static class NamespaceMarker { }
}

namespace Android.Webkit
{
    static class NamespaceMarker { }
}
