using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine stand-in's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MyPathTests
{
    private readonly MyPath path;

    // A new game: a fresh YYPATH object, started by the first frame.
    public MyPathTests()
    {
        Player.Reset();
        // Nulling the private static tw field lets get_tw hand out a fresh object instead of the
        // previous test's.
        typeof(MyPath).GetField("tw", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        Screen.SetResolution(1920, 1080, true);
        AndroidJavaObject.calls.Clear();
        path = MyPath.get_tw();
        Player.Frame();
    }

    [Fact]
    public void StartSendsInitAfterOneSecondAndRunsCheckApp()
    {
        // At 1/64 s a frame, 0.95 s rounds to 61 frames, so with the constructor's frame game time
        // is 62/64 s; 0.1 s adds 6 more, reaching 68/64 s, past one second.
        Player.Run(0.95f);
        Assert.Empty(AndroidJavaObject.calls);
        Player.Run(0.1f);
        Assert.Equal(new[] { "Android: com.yunmi.gun.Utils.init()" }, AndroidJavaObject.calls);
        // The later frames run whatever falls due afterwards; the test fails if any of it throws.
        Player.Run(4f);
    }

    [Fact]
    public void PanelShowsScaledToTheScreenAndHides()
    {
        Assert.Empty(GUI.drawn);
        Assert.False(path.is_show());
        path.BS();
        Screen.SetResolution(1280, 720, true);
        Player.Frame();
        Assert.True(path.is_show());
        Assert.Equal(new[] { 64, 64, 64, 64, 66, 960, 66 }, GUI.drawn.Select(button => button.image.width));
        // The sixth button sits centered at half the screen's width and height.
        Assert.Equal(new Rect(320, 180, 640, 360), GUI.drawn[5].rect);
        path.BH();
        Player.Frame();
        Assert.Empty(GUI.drawn);
    }

    [Fact]
    public void TapsNotifyTheJavaClassNamedInNoti()
    {
        path.BS();
        Player.Tap(100, 100);
        Player.Tap(960, 540);
        Player.Tap(1400, 300);
        path.set_notif("com.example.Other");
        Player.Tap(100, 100);
        // With no class name the tap notifies nothing, so only four calls are recorded.
        path.set_notif(null);
        Player.Tap(100, 100);
        Assert.Equal(new[] { "Android: com.yunmi.gun.Utils.AA()", "Android: com.yunmi.gun.Utils.AB()", "Android: com.yunmi.gun.Utils.AC()", "Android: com.example.Other.AA()" }, AndroidJavaObject.calls);
    }

    [Fact]
    public void ExitButtonShowsWhileThePanelIsHiddenAndCallsExit()
    {
        path.showET();
        Player.Tap(1700, 1000);
        Assert.Equal(345, Assert.Single(GUI.drawn).image.width);
        Assert.Equal(new[] { "Android: com.yunmi.gun.Utils.EXIT()" }, AndroidJavaObject.calls);
        path.hideET();
        Player.Frame();
        Assert.Empty(GUI.drawn);
    }

    [Fact]
    public void AddcashAddsToTheSavedCashAndRejectsText()
    {
        path.addcash("50");
        path.addcash("25");
        Assert.Equal(75, PlayerPrefs.GetInt("cashin"));
        // The bad text throws before anything is saved, so the total stays 75.
        Assert.Throws<FormatException>(() => path.addcash("abc"));
        Assert.Equal(75, PlayerPrefs.GetInt("cashin"));
    }

    [Fact]
    public void ShowDelayShowsThePanelAfterFiveSeconds()
    {
        path.show_delay();
        // Elapsed time is 314 frames, about 4.91 s, then 327 frames, about 5.11 s.
        Player.Run(4.9f);
        Assert.False(path.is_show());
        Player.Run(0.2f);
        Assert.True(path.is_show());
    }
}
