using UnityEngine;
using Xunit;

public class MainMenuTests : Play
{
    public MainMenuTests() => Host.Start(0);

    [Fact]
    public void MusicToggleFlipsThePreferenceAndTheMusicOffObject()
    {
        Assert.True(Scene("Music Off").activeInHierarchy);
        Do("click 1190 86", "wait 0.1");
        Assert.Equal("True", PlayerPrefs.GetString("Music On"));
        Assert.False(Scene("Music Off").activeInHierarchy);
        Assert.True(Shown("music on"));
        Do("click 1190 86", "wait 0.1");
        Assert.Equal("False", PlayerPrefs.GetString("Music On"));
        Assert.True(Scene("Music Off").activeInHierarchy);
    }
}
