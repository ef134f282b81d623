/*
 * Wraps Unity PlayerPrefs with one in-memory cache per value type and exposes named settings as
 * static properties of nested classes. Each Get reads a key from PlayerPrefs on first use, caches
 * it, and writes the value back, so an absent key gets its default stored. Later Gets return the
 * cached value and never touch PlayerPrefs. Each Set writes PlayerPrefs and then the cache, so the
 * two agree only while the keys are changed through this class. Booleans are kept as the ints 0
 * and 1 in the int cache.
 */
using UnityEngine;
using System.Collections.Generic;

public static class ConfigurationDirector
{
    /// <summary>
    /// The caches are separate, so reading one key as a float and as an int fills two independent
    /// entries.
    /// </summary>
    private static Dictionary<string, float> cachedFloatProps = new Dictionary<string, float>();
    private static Dictionary<string, string> cachedStringProps = new Dictionary<string, string>();
    private static Dictionary<string, int> cachedIntProps = new Dictionary<string, int>();

    public static float GetFloat(string prefName, float defaultValue)
    {
        if (!cachedFloatProps.ContainsKey(prefName))
        {
            cachedFloatProps.Add(prefName, PlayerPrefs.GetFloat(prefName, defaultValue));
            // Writing back the value just read stores the default when the key was absent; for
            // example, the first SfxVolume read with no saved value stores 0.5.
            PlayerPrefs.SetFloat(prefName, PlayerPrefs.GetFloat(prefName, defaultValue));
        }
        // Once a key is cached, the defaultValue passed on later calls is ignored.
        return cachedFloatProps[prefName];
    }

    public static void SetFloat(string prefName, float newValue)
    {
        PlayerPrefs.SetFloat(prefName, newValue);
        if (!cachedFloatProps.ContainsKey(prefName))
        {
            cachedFloatProps.Add(prefName, newValue);
        }
        else
        {
            cachedFloatProps[prefName] = newValue;
        }
    }

    public static string GetString(string prefName, string defaultValue)
    {
        if (!cachedStringProps.ContainsKey(prefName))
        {
            cachedStringProps.Add(prefName, PlayerPrefs.GetString(prefName, defaultValue));
            PlayerPrefs.SetString(prefName, PlayerPrefs.GetString(prefName, defaultValue));
        }
        return cachedStringProps[prefName];
    }

    public static void SetString(string prefName, string newValue)
    {
        PlayerPrefs.SetString(prefName, newValue);
        if (!cachedStringProps.ContainsKey(prefName))
        {
            cachedStringProps.Add(prefName, newValue);
        }
        else
        {
            cachedStringProps[prefName] = newValue;
        }
    }

    public static int GetInt(string prefName, int defaultValue)
    {
        if (!cachedIntProps.ContainsKey(prefName))
        {
            cachedIntProps.Add(prefName, PlayerPrefs.GetInt(prefName, defaultValue));
            PlayerPrefs.SetInt(prefName, PlayerPrefs.GetInt(prefName, defaultValue));
        }
        return cachedIntProps[prefName];
    }

    public static void SetInt(string prefName, int newValue)
    {
        PlayerPrefs.SetInt(prefName, newValue);
        if (!cachedIntProps.ContainsKey(prefName))
        {
            cachedIntProps.Add(prefName, newValue);
        }
        else
        {
            cachedIntProps[prefName] = newValue;
        }
    }

    public static bool GetBool(string prefName, bool defaultValue)
    {
        // Any nonzero stored int reads as true, so a stored 2 returns true; the default is turned
        // into 1 or 0 before it reaches GetInt.
        return (GetInt(prefName, defaultValue ? 1 : 0) == 0 ? false : true);
    }

    public static void SetBool(string prefName, bool newValue)
    {
        SetInt(prefName, newValue ? 1 : 0);
    }
    /// <summary>
    /// Each property key is prefixed with the nested class name, as in Player.Money, and forwards
    /// to the typed getters and setters above.
    /// </summary>
    public static class Player
    {
        public static string Name
        {
            get
            {
                return GetString("Player.Name", string.Empty);
            }

            set
            {
                SetString("Player.Name", value);
            }
        }

        public static int Money
        {
            get
            {
                return GetInt("Player.Money", 0);
            }

            set
            {
                SetInt("Player.Money", value);
            }
        }

        /// <summary>
        /// Used as the fallback for Hue whenever Player.Hue has never been stored.
        /// </summary>
        public static float DefaultHue
        {
            get { return 62f; }
        }

        public static float Hue
        {
            get
            {
                return GetFloat("Player.Hue", DefaultHue);
            }

            set
            {
                SetFloat("Player.Hue", value);
            }
        }

        /// <summary>
        /// Kept as the int 0 or 1 under Player.HasSeenTutorial through GetBool and SetBool.
        /// </summary>
        public static bool HasSeenTutorial
        {
            get
            {
                return GetBool("Player.HasSeenTutorial", false);
            }

            set
            {
                SetBool("Player.HasSeenTutorial", value);
            }
        }
    }

    /// <summary>
    /// Volumes are not clamped; whatever float is set is stored and returned as is.
    /// </summary>
    public static class Audio
    {
        public static float DefaultSFXVolume
        {
            get { return 0.5f; }
        }

        public static float SFXVolume
        {
            get
            {
                return GetFloat("Audio.SFXVolume", DefaultSFXVolume);
            }

            set
            {
                SetFloat("Audio.SFXVolume", value);
            }
        }

        public static float DefaultMusicVolume
        {
            get { return 0.4f; }
        }
        public static float MusicVolume
        {
            get
            {
                return GetFloat("Audio.MusicVolume", DefaultMusicVolume);
            }

            set
            {
                SetFloat("Audio.MusicVolume", value);
            }
        }
    }

    /// <summary>
    /// GameName falls back to a literal default and Port to DefaultPort; Port is stored as a plain
    /// int with no range check.
    /// </summary>
    public static class NetworkSettings
    {
        public static string GameName
        {
            get
            {
                return GetString("Network.GameName", "My Game");
            }

            set
            {
                SetString("Network.GameName", value);
            }
        }

        public static int DefaultPort
        {
            get { return 12345; }
        }

        public static int Port
        {
            get
            {
                return GetInt("Network.Port", DefaultPort);
            }

            set
            {
                SetInt("Network.Port", value);
            }
        }
    }

    /// <summary>
    /// Unlocks.Enabled has its own key, separate from the raw Unlock key that Stats and XPBannerAds
    /// read straight from PlayerPrefs.
    /// </summary>
    public static class Unlocks
    {
        public static bool Enabled
        {
            get
            {
                return GetBool("Unlocks.Enabled", false);
            }

            set
            {
                SetBool("Unlocks.Enabled", value);
            }
        }
    }
}
