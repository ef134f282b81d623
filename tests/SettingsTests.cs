/*
 * Checks that the first read of Audio.MusicVolume gives its 0.4 default and saves it under the
 * same PlayerPrefs key, and that a set value reads back and is saved.
 */
using UnityEngine;
using Xunit;

public class SettingsTests : EngineTest
{
    [Fact]
    public void FirstReadStoresTheDefaultAndASetIsReadBackAndStored()
    {
        Assert.Equal(0.4f, ConfigurationDirector.Audio.MusicVolume);
        Assert.Equal(0.4f, PlayerPrefs.GetFloat("Audio.MusicVolume"));

        ConfigurationDirector.Audio.MusicVolume = 0.9f;

        Assert.Equal(0.9f, ConfigurationDirector.Audio.MusicVolume);
        Assert.Equal(0.9f, PlayerPrefs.GetFloat("Audio.MusicVolume"));
    }
}
