/*
 * Checks the game's scripts through Scene, which feeds them taps and fixed steps as input lines
 * do, and reads the results back from game_class and from the GUITexture and GUIText objects found
 * by name. Each test first calls Load, which resets the static game_class values and builds a new
 * scene; the new GameObjects replace the old ones of the same name. Place puts a barrier straight
 * into a slot, so collisions can be tested without waiting for random ones.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// One class, so that the tests run one at a time: game_class is static.
public class GameTests
{
    // game_class outlives a scene, as in the engine: put back the values that a first start sees.
    static Scene Load(int width = 420, int height = 720)
    {
        // Without this reset, a test would see the previous test's run state, because the scene is
        // rebuilt but game_class is not.
        game_class.res_x = game_class.res_y = 0;
        game_class.barrier_no = 1;
        game_class.user_item = -1;
        game_class.game_stop = true;
        game_class.user_shoot = game_class.user_victory = false;
        return new Scene(width, height);
    }

    static GUITexture Texture(string name)
    {
        return GameObject.Find(name).GetComponent<GUITexture>();
    }

    /// <summary>
    /// The zero width keeps Show from listing the barrier, since Show prints only barriers with a
    /// width above zero.
    /// </summary>
    static void Place(int slot, int type, float x, float y)
    {
        game_class.barrier_bool[slot] = true;
        game_class.barrier_type[slot] = type;
        Texture("barrier_" + slot).pixelInset = new Rect(x, y, 0, 0);
    }

    [Fact]
    public void StartCentresThePlayAreaOnceAndSetsTheFirstBarrier()
    {
        // The screen is 200 wider and 200 taller than 420x720, so the expected offsets are 100 on
        // each side: the cart goes from lane 150 to 250, and barrier_1 goes from 720 to 820.
        Load(620, 920);
        Assert.Equal(100, game_class.res_x);
        Assert.Equal(100, game_class.res_y);
        Assert.Equal(250, Texture("cart").pixelInset.x);
        Assert.Equal(100, Texture("bg_game").pixelInset.y);
        Assert.Equal(100, GameObject.Find("display_distance").GetComponent<GUIText>().pixelOffset.x);
        var barrier = Texture("barrier_1");
        Assert.Equal(820, barrier.pixelInset.y);
        Assert.Contains(barrier.pixelInset.x, new float[] { 150, 250, 350 });
        Assert.InRange(game_class.barrier_type[1], 1, 5);
        Assert.Equal("barrier_" + game_class.barrier_type[1], barrier.texture.name);
    }

    [Fact]
    public void ItemTapStartsARunAndRestartsItOnceTheBatteryIsEmpty()
    {
        var scene = Load();
        scene.Handle("item");
        Assert.False(game_class.game_stop);
        Assert.Equal(180, game_class.user_power);
        Assert.Equal("item_0", Texture("item").texture.name);
        Assert.All(new[] { 1, 2, 3, 4, 5, 6 }, i => Assert.Equal(720, Texture("barrier_" + i).pixelInset.y));

        // A full battery of 180 is used up within 400 steps, which stops the run; a second tap
        // then starts a fresh run from a full battery and zero distance.
        scene.Handle("400");
        Assert.True(game_class.game_stop);
        scene.Handle("item");
        Assert.False(game_class.game_stop);
        Assert.Equal(180, game_class.user_power);
        Assert.Equal(0, game_class.user_distance);
        Texture("track").pixelInset = new Rect(0, 0, 420, 1000);
        scene.Handle("1");
        Assert.Equal(-1, Texture("track").pixelInset.y);

        // With the run going and item 2 held, a tap fires the shot and does not refill the
        // battery.
        game_class.user_power = 100;
        game_class.user_item = 2;
        scene.Handle("item");
        Assert.Equal(100, game_class.user_power);
        Assert.Equal("item_shoot_2", Texture("item_shoot").texture.name);
    }

    [Fact]
    public void StepsDrainTheBatteryScrollTheTrackBringBarriersAndStopAtZero()
    {
        var scene = Load();
        scene.Handle("item");
        scene.Handle("1");
        Assert.Equal(179, game_class.user_power);
        Assert.Equal(1, game_class.user_distance);
        Assert.Equal(-1, Texture("track").pixelInset.y);

        // After 25 steps in all, no barrier has appeared yet; the 26th step brings the first one
        // at the top of the screen.
        scene.Handle("24");
        Assert.DoesNotContain(true, game_class.barrier_bool);
        scene.Handle("1");
        Assert.Single(game_class.barrier_bool, true);
        Assert.Equal(720, Texture("barrier_" + (game_class.barrier_no - 1)).pixelInset.y);
        // Each batch adds 0.5 to the speed: the track scrolls 1.5 a step and the next batch comes
        // 17 steps later.
        scene.Handle("16");
        Assert.Single(game_class.barrier_bool, true);
        Assert.Equal(-50, Texture("track").pixelInset.y);
        scene.Handle("1");
        Assert.Equal(2, Array.FindAll(game_class.barrier_bool, b => b).Length);
        scene.Handle("14");
        Assert.Equal(-80, Texture("track").pixelInset.y);
        // The track is expected to go from -80 back to 0 on this step.
        scene.Handle("1");
        Assert.Equal(0, Texture("track").pixelInset.y);

        // Only one unit of power is left, so the first of the two steps empties it and stops the
        // run at distance 59, which is 58 earlier steps plus 1. The second step and the later 30
        // steps leave the screen unchanged.
        game_class.user_power = 1;
        var screen = scene.Handle("2");
        Assert.True(game_class.game_stop);
        Assert.Equal(59, game_class.user_distance);
        Assert.Equal("button_restart", Texture("item").texture.name);
        Assert.Equal(screen, scene.Handle("30"));
    }

    [Theory]
    [InlineData(1, 150, 130, 180, 129)]
    [InlineData(5, 150, 130, 180, 109)]
    [InlineData(2, 150, 130, 100, 104)]
    [InlineData(2, 150, 130, 180, 179)]
    [InlineData(1, 50, 130, 180, 179)]
    [InlineData(1, 150, 146, 180, 179)]
    [InlineData(1, 150, 38, 180, 179)]
    public void BarrierInTheCartsLaneAndHitWindowCostsPowerOrRefillsOnce(int type, float x, float y, int power, int expected)
    {
        var scene = Load();
        scene.Handle("item");
        game_class.user_power = power;
        Place(1, type, x, y);
        scene.Handle("1");
        Assert.Equal(expected, game_class.user_power);
        Assert.Equal(expected, Texture("display_battery").pixelInset.height);
        // The second step costs only the usual 1, so a barrier hits only once.
        scene.Handle("1");
        Assert.Equal(expected - 1, game_class.user_power);
    }

    [Fact]
    public void ItemPickupFillsTheSlotAndMovesTheBarrierAway()
    {
        var scene = Load();
        scene.Handle("item");
        // Type 4 is an item pickup. It costs no power beyond the step, and the test expects it to
        // move its barrier to -100.
        Place(1, 4, 150, 130);
        scene.Handle("1");
        Assert.InRange(game_class.user_item, 1, 3);
        Assert.Equal("item_" + game_class.user_item, Texture("item").texture.name);
        Assert.Equal(-100, Texture("barrier_1").pixelInset.y);
        Assert.Equal(179, game_class.user_power);
    }

    [Fact]
    public void SteeringMovesCartAndShotOneLaneUpToTheOuterLanes()
    {
        var scene = Load();
        // Lanes are 100 apart, from 50 to 250. The second left and the third right are taps at the
        // edge, so they must leave the cart where it is.
        scene.Handle("button_left");
        scene.Handle("button_left");
        Assert.Equal(50, Texture("cart").pixelInset.x);
        Assert.Equal(50, Texture("item_shoot").pixelInset.x);
        scene.Handle("button_right");
        scene.Handle("button_right");
        scene.Handle("button_right");
        Assert.Equal(250, Texture("cart").pixelInset.x);
        Assert.Equal(250, Texture("item_shoot").pixelInset.x);
    }

    [Theory]
    [InlineData(1, false)]
    [InlineData(2, true)]
    public void ClearingItemsClearTheirLanesOnceAndTheShotRisesUntilHidden(int item, bool otherLaneCleared)
    {
        var scene = Load();
        scene.Handle("item");
        // Both barriers are at 400, in lanes 150 and 50. Item 1 should clear only lane 150, while
        // item 2 should clear both.
        Place(1, 1, 150, 400);
        Place(2, 1, 50, 400);
        game_class.user_item = item;
        scene.Handle("item");
        Assert.False(game_class.barrier_bool[1]);
        Assert.Equal(!otherLaneCleared, game_class.barrier_bool[2]);
        Assert.Equal("item_0", Texture("item").texture.name);
        Assert.Equal("item_shoot_" + item, Texture("item_shoot").texture.name);
        Assert.Equal(220, Texture("item_shoot").pixelInset.y);

        // The slot is now empty (item_0), so this tap must not clear the new barrier.
        Place(1, 1, 150, 400);
        scene.Handle("item");
        Assert.True(game_class.barrier_bool[1]);
        // The shot rises 8 a step, so 47 steps take it from 220 to 596. On the next step it hides,
        // with its texture named "null".
        scene.Handle("47");
        Assert.Equal(596, Texture("item_shoot").pixelInset.y);
        Assert.Equal("item_shoot_" + item, Texture("item_shoot").texture.name);
        scene.Handle("1");
        Assert.Equal("null", Texture("item_shoot").texture.name);
        scene.Handle("1");
        Assert.Equal(604, Texture("item_shoot").pixelInset.y);
    }

    [Fact]
    public void VictoryItemClearsTheLaneAtTheNextHitWithNoPowerLost()
    {
        var scene = Load();
        scene.Handle("item");
        game_class.user_item = 3;
        scene.Handle("item");
        Assert.Equal("cart_victory", Texture("item_shoot").texture.name);
        // Barrier 1 meets the cart now, barrier 2 is higher in the same lane, and barrier 3 is in
        // lane 50. The victory hit clears lane 150 only and costs no power.
        Place(1, 1, 150, 130);
        Place(2, 1, 150, 400);
        Place(3, 1, 50, 130);
        scene.Handle("1");
        Assert.Equal(179, game_class.user_power);
        Assert.False(game_class.barrier_bool[2]);
        Assert.True(game_class.barrier_bool[3]);
        Assert.Equal("item_shoot_3", Texture("item_shoot").texture.name);
        Assert.Equal(120, Texture("item_shoot").pixelInset.y);
        scene.Handle("1");
        Assert.Equal(128, Texture("item_shoot").pixelInset.y);

        // Once the victory is used, the next hit costs the usual 50: 178 - 1 - 50 = 127.
        Place(1, 1, 150, 130);
        scene.Handle("1");
        Assert.Equal(127, game_class.user_power);
    }

    [Fact]
    public void DistanceShowsKilometresCutToOneDecimal()
    {
        var scene = Load();
        // 2374 is shown as 2.3km, so the value is cut to one decimal, not rounded to 2.4.
        game_class.user_distance = 2374;
        Assert.StartsWith("distance=2.3km ", scene.Show());
    }

    [Fact]
    public void LivesShowAsABareNumber()
    {
        Assert.Contains(" lives=3 ", Load().Show());
    }

    [Fact]
    public void ShareButtonsOpenTheirAddressesWithTheDistanceFlooredToKilometres()
    {
        var scene = Load();
        game_class.user_distance = 2500;
        var printed = new StringWriter();
        var console = Console.Out;
        // OpenURL writes to the console, so the output is captured here. The finally block
        // restores the console even if a tap throws.
        Console.SetOut(printed);
        try
        {
            scene.Handle("button_fb");
            scene.Handle("button_twitter");
        }
        finally
        {
            Console.SetOut(console);
        }
        // Handle returns the screen line rather than printing it, so only the two open lines are
        // captured: the first button's line, then the second's. With a distance of 2500, both
        // expect 2km.
        var lines = printed.ToString().Split(Environment.NewLine);
        Assert.StartsWith("open https://www.facebook.com/dialog/feed?", lines[0]);
        Assert.Contains("I've driven 2km", lines[0]);
        Assert.StartsWith("open http://www.twitter.com/share?", lines[1]);
        Assert.Contains("I've driven 2km", lines[1]);
    }
}
