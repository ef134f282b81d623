/*
 * Drives the Skater in "ThePark" through CrossPlatformInputManager axes and buttons held for whole
 * frames of 1/60 s. It then checks speed, position, score, trick text, Animator values, falls and
 * half-pipe launches. The constructor loads the scene anew for each test and keeps the "Rider"
 * Skater.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

/// <summary>
/// The rider in the start's "ThePark": flat ground, an obstacle trigger 10 units ahead and a ramp
/// on layer 8 at 40.
/// </summary>
public class RidingTests : EngineTest
{
    readonly Skater rider;

    public RidingTests()
    {
        Application.LoadLevel("ThePark");
        rider = Find<Skater>("Rider");
    }

    [Fact]
    public void PushingReachesMaxSpeedAndMovesForwardAndHoldingBackSlows()
    {
        // Ten frames of full push must reach maxSpeed exactly, and a second of full back must
        // leave the speed between 10 and 11.9.
        Hold("Vertical", 1, 10);
        Assert.Equal(rider.maxSpeed, rider.playerSpeed);
        Assert.True(rider.transform.position.z > 1);

        Hold("Vertical", -1, 60);
        Assert.InRange(rider.playerSpeed, 10, 11.9f);
    }

    [Fact]
    public void AnOllieScoresAndItsTextShowsThenClears()
    {
        // An ollie is worth 100. Counting Press's frame, the trick text is still shown 91 frames
        // in and gone by 93, about a second and a half.
        Press("Ollie");
        Frames(1);
        Assert.Equal(100, rider.score);
        Assert.Equal("Ollie 100", Find<Text>("TrickText").text);
        Assert.Equal("Score : 100", Find<Text>("ScoreText").text);
        Assert.Equal(true, Find<Animator>("Rider").parameters["OllieUp"]);

        Frames(89);
        Assert.Equal("Ollie 100", Find<Text>("TrickText").text);
        Frames(2);
        Assert.Equal("", Find<Text>("TrickText").text);
    }

    [Fact]
    public void KickFlipAndPopShoveItPressesAreSampled()
    {
        Press("KickFlip");
        Assert.True(Find<SkaterInput>("Rider").kickFlipButtonDown);
        Press("PopShoveIt");
        Assert.True(Find<SkaterInput>("Rider").popShoveItButtonDown);
    }

    [Fact]
    public void BarspinsAndTailwhipsInATrickWindowAddThreePointsAFrameEach()
    {
        // The no hander gives 150, then ten frames with both spin buttons held add 3 each a frame:
        // 150 + 10 * 6 = 210.
        Press("NoHander");
        CrossPlatformInputManager.SetButton("BarSpin", true);
        CrossPlatformInputManager.SetButton("DeckSpin", true);
        Frames(10);
        CrossPlatformInputManager.SetButton("BarSpin", false);
        CrossPlatformInputManager.SetButton("DeckSpin", false);
        Assert.Equal(150 + 10 * 6, rider.score);
        Assert.Equal("No hander 150 points! * Barspin *  * Tailwhip * ", rider.tricksString);
        Assert.Contains("NoHander", Find<Animator>("Rider").triggersSet);
    }

    [Fact]
    public void TurningThroughTheTrickWindowLandsAScoredSpin()
    {
        // Ollie plus 50 frames of turning lands cleanly: 100 for the ollie and 200 for the spin
        // 180 make 300.
        Press("Ollie");
        Hold("Horizontal", 1, 50);
        Assert.False(rider.hasFallen);
        Assert.Equal(300, rider.score);
        Assert.Equal("Spin 180 --  200 points!!!", rider.tricksString);
    }

    [Fact]
    public void LandingTooFarOffTheLineFallsAndGetsUpTwoSecondsLater()
    {
        // Turning for 20 frames and then coasting lands off the line, so the rider falls and only
        // the ollie's 100 counts. The rider is still down 110 frames later and up within 10 more,
        // near 120 frames or two seconds.
        Press("Ollie");
        Hold("Horizontal", 1, 20);
        Frames(30);
        Assert.True(rider.hasFallen);
        Assert.Equal(100, rider.score);

        Frames(110);
        Assert.True(rider.hasFallen);
        Frames(10);
        Assert.False(rider.hasFallen);
    }

    [Theory]
    [InlineData(8, true)]
    [InlineData(0, false)]
    public void OnlyARampOnLayer8LaunchesAHalfPipeAirThatLandsTurnedRound(int layer, bool launches)
    {
        // The ramp's layer is set before pushing. The search stops after 300 frames (five
        // seconds), and a forward z below -0.5 after landing means the rider faces roughly back
        // the way it came.
        Find<Transform>("Ramp").gameObject.layer = layer;
        Hold("Vertical", 1, 10);
        bool launched = false;
        for (int frame = 0; frame < 300 && !launched; frame++)
        {
            Frames(1);
            launched = rider.halfPipeUp;
        }
        Assert.Equal(launches, launched);
        if (launches)
        {
            Assert.Equal("Half pipe!", rider.tricksString);
            while (rider.halfPipeUp)
                Frames(1);
            Assert.True(rider.transform.forward.z < -0.5f);
            Assert.False(rider.hasFallen);
        }
    }

    [Fact]
    public void ManFallPrintsWhenTheRiderMovesIntoATrigger()
    {
        // A second of full push carries the rider past the obstacle trigger 10 units ahead.
        string output = Output(() => Hold("Vertical", 1, 60));
        Assert.Contains("Fall overObstacle", output);
    }
}
