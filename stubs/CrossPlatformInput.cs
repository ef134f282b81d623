// Stand-in for Unity's Standard Assets CrossPlatformInput: axes and held buttons that the host
// (the start, or a test) sets between frames.
using System.Collections.Generic;
using UnityEngine;

namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static readonly Dictionary<string, int> pressedInFrame = new Dictionary<string, int>();
        static readonly Dictionary<string, int> releasedInFrame = new Dictionary<string, int>();

        public static void SetAxis(string name, float value) { axes[name] = value; }

        /// <summary>
        /// A press or release takes effect from the next frame that is stepped.
        /// </summary>
        public static void SetButton(string name, bool held)
        {
            if (held == GetButton(name))
                return;
            if (held)
                pressedInFrame[name] = Time.frameCount;
            else
                releasedInFrame[name] = Time.frameCount;
        }

        public static float GetAxis(string name)
        {
            float value;
            return axes.TryGetValue(name, out value) ? value : 0;
        }

        public static bool GetButton(string name)
        {
            int pressed, released;
            return pressedInFrame.TryGetValue(name, out pressed)
                && (!releasedInFrame.TryGetValue(name, out released) || released < pressed);
        }

        public static bool GetButtonDown(string name)
        {
            int frame;
            return GetButton(name) && pressedInFrame.TryGetValue(name, out frame) && frame == Time.frameCount;
        }

        public static bool GetButtonUp(string name)
        {
            int frame;
            return !GetButton(name) && releasedInFrame.TryGetValue(name, out frame) && frame == Time.frameCount;
        }
    }
}
