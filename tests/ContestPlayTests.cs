/*
 * Plays the contest from the routine onward. EnterWithRoutine fills the four common slots. Next
 * then saves the chosen skills and runs a countdown, after which the dance plays while per-slot
 * bars fill. Category buttons slide effect layers in, and a layer hides again after a period with
 * no click. Items in a layer spawn effects under the Effects object, at the dancer or under its
 * bones. Body effects watch the foot bones, which SetFeet moves by hand: each landing starts foot
 * particles and plays a jump sound picked by how high the feet went. Choices made while the
 * progress shows are recorded with a frame stamp.
 */
using System.Collections.Generic;
using System.Linq;
using Game;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using ZenmeNia;

public class ContestPlayTests : ContestTest
{
    /// <summary>
    /// Jump sounds from small to big; the theory below picks one by index.
    /// </summary>
    static readonly string[] Sounds = { "contest_17_small_jump", "contest_16_medium_jump", "contest_15_big_jump" };

    /// <summary>Enters the contest and fills the four common slots with the first four moves.</summary>
    void EnterWithRoutine()
    {
        StartGame();
        EnterContest();
        for (int i = 1; i <= 4; i++)
            TapMove(i);
    }

    static Image Bar(int n) { return Find("Bar" + n).GetComponent<Image>(); }

    static string CountDown() { return Find("CountDown").GetComponent<Image>().sprite.name; }

    /// <summary>
    /// Every live effect is a direct child of Effects, so its child count is the number of effects
    /// on screen.
    /// </summary>
    static GameObject[] Effects() { return Find("Effects").transform.Cast<Transform>().Select(t => t.gameObject).ToArray(); }

    static Transform Bone(CocoRoleBoneID bone) { return Get<ContestData>().MyTeam.MainDancerControl.GetComponent<CocoRoleEntity>().Body.GetBone(bone); }

    static void SetFeet(float y)
    {
        Bone(CocoRoleBoneID.LeftFoot).localPosition = new Vector3(0, y, 0);
        Bone(CocoRoleBoneID.RightFoot).localPosition = new Vector3(0, y, 0);
        // One frame lets the body effect read the new foot height.
        Engine.Frames(1);
    }

    /// <summary>Opens the category's layer and waits until it is in.</summary>
    static void Open(ContestCategory category)
    {
        Click(category.GetName());
        // Forty frames let the opened layer finish sliding in.
        Engine.Frames(40);
    }

    [Fact]
    public void NextSavesTheRoutineAndDancesItWithCountdownAndProgress()
    {
        EnterWithRoutine();

        Click("Next");
        Assert.Equal(new[] { "dance_01", "dance_02", "dance_03", "dance_04" }, Get<ContestData>().SelectSkills.Select(s => s.AnimName));
        Engine.Frames(24);
        Assert.Equal("tip_3", CountDown());
        // Twenty-four frames after Next the first tip is still scaled up, above 1.9, and six
        // frames later the design has slid out and Pause is in.
        Assert.True(Find("CountDown").transform.localScale.x > 1.9f);
        Engine.Frames(6);
        Assert.Equal(new[] { 84f, -200f, 64f }, new[] { Y("Slots"), Y("Moves"), X("Pause") });
        foreach (string tip in new[] { "tip_2", "tip_1", "tip_go" })
        {
            // Each later tip shows 60 frames after the one before.
            Engine.Frames(60);
            Assert.Equal(tip, CountDown());
        }

        Engine.Frames(62);
        Assert.Null(Host.Find("CountDown"));
        Assert.Equal(new[] { -42f, 0f }, new[] { Y("Progress"), X("EffectPanel") });
        // Six bars exist, but only the four filled slots have live bars; bars 5 and 6 stay grey.
        Assert.Equal(new[] { false, false, false, false, true, true }, Enumerable.Range(1, 6).Select(n => Shown("Bar" + n, "grey")));
        Assert.Equal("dance_01", Playing());
        Assert.InRange(Bar(1).fillAmount, 0.2f, 0.35f);
        Assert.Equal(0, Bar(2).fillAmount);

        // Ninety more frames fill Bar1 and start the second move.
        Engine.Frames(90);
        Assert.Equal("dance_02", Playing());
        Assert.Equal(1, Bar(1).fillAmount);
        // The remaining moves take 90, 150, 120 and 60 frames. After them the progress and effect
        // panel slide away and the design panels return.
        Engine.Frames(90 + 150 + 120 + 60);
        Assert.Equal(new[] { 1f, 1f, 1f, 1f }, Enumerable.Range(1, 4).Select(n => Bar(n).fillAmount));
        Assert.Equal(new[] { 84f, 380f, -200f }, new[] { Y("Progress"), X("EffectPanel"), X("Pause") });
        Assert.Equal(new[] { -73f, 40f }, new[] { Y("Slots"), Y("Moves") });
    }

    [Fact]
    public void ACategoryClickSelectsItAndSlidesItsLayerInUnderTheGuideHand()
    {
        StartGame();
        EnterContest();
        // The four categories keep this order, and the guide hand starts on SceneEffect.
        Assert.Equal(new[] { "BodyEffect", "SceneEffect", "SceneLight", "Interactive" }, Find("Categories").transform.Cast<Transform>().Select(t => t.name));
        Assert.Equal("contest/category_SceneLight", Find("SceneLight").transform.Find("Icon").GetComponent<Image>().sprite.name);
        Assert.Equal("SceneEffect", Find("Hand").transform.parent.name);

        Click("SceneLight");
        Engine.Frames(1);
        // One frame after the click the layer is still off to the right; twenty more bring it to
        // 0.
        Assert.True(X("LightLayer") > 200);
        Engine.Frames(20);

        Assert.Equal(0, X("LightLayer"));
        Assert.Equal("contest/category_SceneLight_selected", Find("SceneLight").transform.Find("IconSelected").GetComponent<Image>().sprite.name);
        Assert.False(Shown("SceneLight", "Icon"));
        Assert.Equal("contest/category_bg_selected", Find("SceneLight").GetComponent<Image>().sprite.name);
        // After the layer opens, the guide hand moves on to the layer's first item.
        Assert.Equal("SceneLight_0", Find("Hand").transform.parent.name);
    }

    [Fact]
    public void AnotherCategorySwapsTheLayersAndTheOpenOneDoesNothing()
    {
        StartGame();
        EnterContest();
        Open(ContestCategory.SceneLight);

        // Clicking the category that is already open changes nothing. The other category closes
        // the light layer within 21 frames while the body layer is still sliding in.
        Click("SceneLight");
        Click("BodyEffect");
        Engine.Frames(21);
        Assert.Null(Host.Find("LightLayer"));
        Assert.True(X("BodyLayer") > 100);
        Engine.Frames(20);

        Assert.Equal(0, X("BodyLayer"));
        Assert.True(Shown("SceneLight", "Icon"));
        Assert.True(Shown("BodyEffect", "IconSelected"));
        Assert.Equal("BodyEffect_0", Find("Hand").transform.parent.name);

        // A quick switch back and forth still ends with only the last category's layer open.
        Click("SceneLight");
        Engine.Frames(5);
        Click("BodyEffect");
        Engine.Frames(60);
        Assert.Null(Host.Find("LightLayer"));
        Assert.Equal(0, X("BodyLayer"));
        Assert.True(Shown("BodyEffect", "IconSelected"));
    }

    [Fact]
    public void TheOpenLayerHidesAfterSixSecondsWithoutAClickAndEveryOtherClickRestartsThem()
    {
        StartGame();
        EnterContest();
        Open(ContestCategory.SceneEffect);
        // At 60 frames a second, 200 + 160 frames is six seconds. Clicking the open category at
        // frame 200 does not restart the count, so the layer is gone by then.
        Engine.Frames(200);
        Click("SceneEffect");
        Engine.Frames(160);
        Assert.Null(Host.Find("SceneLayer"));
        Assert.True(Shown("SceneEffect", "Icon"));

        Open(ContestCategory.SceneLight);
        Engine.Frames(200);
        // An item click at frame 200 restarts the count: 300 frames later the layer is still in,
        // and after 100 more it is gone.
        Click("SceneLight_0");
        Engine.Frames(300);
        Assert.Equal(0, X("LightLayer"));
        Engine.Frames(100);
        Assert.Null(Host.Find("LightLayer"));
        Assert.False(Shown("SceneLight", "IconSelected"));
    }

    [Fact]
    public void AnEffectItemSpawnsItsEffectOnTheDancer()
    {
        StartGame();
        EnterContest();
        // The dancer is moved to x 2, so the effect must appear at that spot, not at the origin.
        Get<ContestData>().MyTeam.MainDancerControl.transform.localPosition = new Vector3(2, 0, 0);
        Open(ContestCategory.SceneEffect);

        Click("SceneEffect_1");

        GameObject effect = Assert.Single(Effects());
        Assert.Equal("SceneEffect_1(Clone)", effect.name);
        Assert.Equal(new Vector3(2, 0, 0), effect.transform.position);
        // Using an item removes the guide hand.
        Assert.Null(Host.Find("Hand"));
    }

    [Fact]
    public void AnEffectShowsOnceUntilItIsGoneAndANewSceneLightReplacesTheOld()
    {
        StartGame();
        EnterContest();
        Open(ContestCategory.SceneEffect);

        Click("SceneEffect_0");
        // A second click while the effect is alive spawns nothing; after 180 frames it is gone and
        // a click spawns it again.
        Click("SceneEffect_0");
        Assert.Single(Effects());
        Engine.Frames(180);
        Assert.Empty(Effects());
        Click("SceneEffect_0");
        Assert.Single(Effects());

        Open(ContestCategory.SceneLight);
        Click("SceneLight_0");
        Click("SceneLight_1");
        // The new scene light replaces the old one, and one frame lets the old one be destroyed.
        Engine.Frames(1);
        Assert.Equal(new[] { "SceneEffect_0(Clone)", "SceneLight_1(Clone)" }, Effects().Select(e => e.name));
    }

    [Fact]
    public void ChoicesMadeDuringTheDanceAreStampedWithTheFramesSinceTheProgressShowed()
    {
        EnterWithRoutine();

        // The second dance of the same visit starts its own record and its own count.
        for (int dance = 0; dance < 2; dance++)
        {
            Open(ContestCategory.SceneEffect);
            Click("Next");
            // This choice comes right after Next, before the progress shows, so it is not
            // recorded; only the later click is in the list.
            Click("SceneEffect_0");
            Engine.Frames(239 + 30);

            Click("SceneEffect_1");

            // The progress showed 240 frames after Next; the count takes in that frame and the click's own.
            GameSceneEffectData choice = Assert.Single(Get<ContestData>().CurPlayerEffectData);
            Assert.Equal(new[] { 32, (int)ContestCategory.SceneEffect, 1 }, new[] { choice.m_Time, (int)choice.m_EffectCategory, choice.m_Index });
            // Four hundred eighty frames let the dance end before the next pass.
            Engine.Frames(480);
        }
    }

    [Fact]
    public void TearingTheEffectPanelDownDestroysItsEffects()
    {
        StartGame();
        EnterContest();
        Open(ContestCategory.SceneLight);
        Click("SceneLight_0");

        Object.Destroy(Find("EffectPanel"));
        // Destroying the panel takes the effects with it, and two frames let the destruction
        // finish.
        Engine.Frames(2);

        Assert.Empty(Effects());
    }

    [Fact]
    public void TheDancersFeetLandFootParticlesAndJumpSounds()
    {
        EnterWithRoutine();
        Open(ContestCategory.BodyEffect);
        Click("BodyEffect_1");
        Click("BodyEffect_2");
        Engine.Frames(1);
        ParticleSystem[] particles = Find("BodyEffect_1(Clone)").GetComponentsInChildren<ParticleSystem>();
        // The foot particles stay idle until the routine plays and the feet move.
        Assert.DoesNotContain(particles, p => p.isPlaying);

        Click("Play");
        Engine.Frames(90);

        Assert.All(particles, p => Assert.True(p.isPlaying));
        // The routine's landings play all three jump sounds, from small to big.
        Assert.Equal(Sounds.Select(s => "Sound: sound_effect/" + s), Log.Where(l => l.StartsWith("Sound:")));
    }

    [Theory]
    [InlineData(0.04f, -1)]
    [InlineData(0.3f, 0)]
    [InlineData(0.5f, 1)]
    [InlineData(1.5f, 2)]
    public void ALandingPlaysTheSoundOfTheHighestLevelSinceTheLastLanding(float peak, int sound)
    {
        StartGame();
        EnterContest();
        Open(ContestCategory.BodyEffect);
        Click("BodyEffect_2");
        Engine.Frames(1);

        // The feet start just above the ground, rise to the peak, come down to 0.03 and then land
        // at 0. A peak of 0.04 plays no sound; higher peaks choose the small, medium or big jump.
        SetFeet(0.02f);
        SetFeet(peak);
        SetFeet(0.03f);
        SetFeet(0);

        List<string> played = Log.Where(l => l.StartsWith("Sound:")).ToList();
        Assert.Equal(sound < 0 ? new string[0] : new[] { "Sound: sound_effect/" + Sounds[sound] }, played);
    }

    [Fact]
    public void AFootThatStaysOnTheGroundPlaysNothingWhileTheOtherIsUp()
    {
        StartGame();
        EnterContest();
        Open(ContestCategory.BodyEffect);
        Click("BodyEffect_2");
        Engine.Frames(1);

        // Only the right foot is lifted while the left stays down, so nothing plays until both
        // land; the 0.3 lift then plays the small jump.
        Bone(CocoRoleBoneID.RightFoot).localPosition = new Vector3(0, 0.3f, 0);
        Engine.Frames(5);
        Assert.DoesNotContain(Log, l => l.StartsWith("Sound:"));
        SetFeet(0);
        Assert.Equal(new[] { "Sound: sound_effect/" + Sounds[0] }, Log.Where(l => l.StartsWith("Sound:")));
    }

    [Fact]
    public void FootParticlesPlayOnTheFrameAFootPassesDownThroughTheGround()
    {
        StartGame();
        EnterContest();
        Open(ContestCategory.BodyEffect);
        Click("BodyEffect_1");
        Engine.Frames(1);
        ParticleSystem left = Find("BodyEffect_1(Clone)").transform.Find("LeftFoot").GetComponent<ParticleSystem>();

        SetFeet(0.7f);
        Assert.False(left.isPlaying);
        // The particle object follows the foot bone to height 0.7, compared to three decimals.
        Assert.Equal(0.7f, left.transform.position.y, 3);
        SetFeet(0);
        // The particle plays on the frame the foot moves from above the ground down to 0.
        Assert.True(left.isPlaying);
    }

    [Fact]
    public void AnEffectLivesItsLiftTimeAndKeepsItsObjectsOnTheGroundUnderItsBones()
    {
        StartGame();
        EnterContest();
        Open(ContestCategory.BodyEffect);
        Click("BodyEffect_0");
        Bone(CocoRoleBoneID.Head).localPosition = new Vector3(1, 3, 0);
        Engine.Frames(1);

        // The head bone sits at (1, 3, 0), but the effect's Head object stays at ground height 0.1
        // under it.
        Assert.Equal(new Vector3(1, 0.1f, 0), Find("BodyEffect_0(Clone)").transform.Find("Head").position);
        // The effect lives four seconds, 240 frames: it is still there after 239 and gone after
        // 240.
        Engine.Frames(4 * 60 - 1);
        Assert.Single(Effects());
        Engine.Frames(1);
        Assert.Empty(Effects());
    }

    [Fact]
    public void TheVersusAndTurnPanelsShowWhatTheyAreGivenAndTheVersusPanelStartsHidden()
    {
        StartGame();
        EnterContest();
        ContestPlayDanceUIControl play = Find("PlayDance").GetComponent<ContestPlayDanceUIControl>();
        // Hidden panels are not found at all, so null means the versus panel starts hidden.
        Assert.Null(Host.Find("VSPanel"));

        play.SetVsPanelEnable(true, new GameChallengerData { countrySimpleName = "us" }, new GameChallengerData { countrySimpleName = "fr" });
        play.SetTurnPanelEnable(true, "Tallenor");

        // Flags are loaded by "flag/" plus the country code, and the turn name by "turn/" plus the
        // given name.
        Assert.Equal("flag/us", Find("MyCountry").GetComponent<Image>().sprite.name);
        Assert.Equal("flag/fr", Find("OpponentCountry").GetComponent<Image>().sprite.name);
        Assert.Equal("turn/Tallenor", Find("TurnPanel").transform.Find("Name").GetComponent<Image>().sprite.name);
        play.SetVsPanelEnable(false);
        play.SetTurnPanelEnable(false);
        Assert.Null(Host.Find("VSPanel"));
        Assert.Null(Host.Find("TurnPanel"));
    }
}
