/*
 * Plays rounds from launch to game over: reminders and analytics at start, the launcher, gates
 * that change a ball's velocity, collider, mass, size or colour, scoring and best score, mission
 * counters, paddle width, power-ups, the continue offer and restarts. Triggers and collisions are
 * simulated with "enter <object> <ball>" and "hit <object> <ball>", where "all" targets every
 * ball, and "wait" advances time so coroutines and delays run. Most tests first click
 * StartGameFucntion, which launches the 39 balls the other commands act on. Asserts read back
 * rigidbodies, transforms, components, PlayerPrefs and the Host's recorded calls.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RoundTests : GameTest
{
    /// <summary>
    /// Prefix of the recorded Android calls made to the notification scheduler; tests append the
    /// method name.
    /// </summary>
    const string Scheduler = "android: com.games.notifications.NotificationScheduler.";

    [Fact]
    public void Launch_schedules_reminders_logs_the_screen_and_starts_a_round()
    {
        // Cancelling existing reminders must be the first Android call, before any reminder is
        // scheduled.
        Assert.Equal(Scheduler + "CancelAll()", Host.Calls.First(c => c.StartsWith("android")));
        // Exactly 99 reminders are scheduled, and the one with id 99 carries the "Physics Balls"
        // title.
        Assert.Equal(99, Count(Scheduler + "Schedule"));
        Assert.Contains(Host.Calls, c => c.StartsWith(Scheduler + "Schedule(99, 2475000000, Physics Balls"));
        Assert.Contains("analytics: screen \"User Started playing game\"", Host.Calls);
        Assert.Contains("ad: banner", Host.Calls);
        // Before a round starts, 39 balls are counted, the start and reward buttons are shown, and
        // the mission-four paddle and gameplay are hidden.
        Assert.Equal(39, Script<StartGame>().totalballs);
        Assert.True(Shown("StartGameBtn") && Shown("CollectGems"));
        Assert.False(Shown("mission_4_pdlRIGHT") || Shown("gameplay"));
        Assert.Equal("Best:0", Text("bestscoretxt"));

        // Starting swaps the menu for gameplay and launches all 39 balls.
        Play("click StartGame.StartGameFucntion");

        Assert.True(Shown("gameplay") && Shown("pausebtn"));
        Assert.False(Shown("Logo") || Shown("MenuButtons") || Shown("StartGameBtn"));
        Assert.Equal(39, Host.Balls.Count());
    }

    [Fact]
    public void First_launch_wipes_saved_prefs_and_later_launches_keep_them()
    {
        // DeleteAll makes the next start a first launch, which wipes the 70 gems. That launch
        // saves its own marker, so the second relaunch keeps the 70 written in between.
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("gems", 70);
        Relaunch();
        Assert.Equal(0, PlayerPrefs.GetInt("gems"));

        PlayerPrefs.SetInt("gems", 70);
        Relaunch();
        Assert.Equal("70", Text("GemsTxt"));
    }

    [Fact]
    public void Unlocked_missions_show_their_button_and_the_right_paddle()
    {
        // Mission3 unlocked shows the mission-four paddle and gives MissionButtons[2] its unlocked
        // image. MissionButtons[1] keeps its locked image because Mission2 is still locked.
        PlayerPrefs.SetString("Mission3", "UnLocked");
        Relaunch();
        var ui = Script<UiManager>();
        Assert.True(Shown("mission_4_pdlRIGHT"));
        Assert.Same(ui.MissionButtonImages[2], ui.MissionButtons[2].GetComponent<Image>().sprite);
        Assert.NotSame(ui.MissionButtonImages[1], ui.MissionButtons[1].GetComponent<Image>().sprite);
    }

    [Fact]
    public void Launcher_sets_the_preset_velocity_and_DeleteIt_puts_later_balls_in_the_first_balls_state()
    {
        // 0.05 s into the round, balanceVelocity is on and firstsender is still off; firstsender
        // appears by 0.15 s.
        Play("click StartGame.StartGameFucntion", "wait 0.05");
        Assert.True(Shown("balanceVelocity"));
        Assert.False(Shown("firstsender"));
        Play("wait 0.1");
        Assert.True(Shown("firstsender"));
        // slowu is a preset index chosen in 0 to 5 at start; the test overwrites it to check two
        // presets.
        Assert.InRange(Script<Addforce>().slowu, 0, 5);

        // Preset velocities are divided by 60: slowu 2 gives an x of 50/60, and slowu 9 gives a y
        // of 300/60.
        Script<Addforce>().slowu = 2;
        Play("enter Addforce ball1");
        Assert.Equal(50f / 60f, Body(Ball(1)).velocity.x, 3);
        Script<Addforce>().slowu = 9;
        Play("enter Addforce ball1");
        Assert.Equal(300f / 60f, Body(Ball(1)).velocity.y, 3);

        // DeleteIt stores the first entering ball's position, rotation and velocity, then copies
        // them onto a later ball. Ball 2 therefore ends at y 2, rotated 30°, moving at x 3.
        Ball(1).transform.position = new Vector3(1f, 2f, 0f);
        Ball(1).transform.rotation = Quaternion.Euler(0f, 0f, 30f);
        Body(Ball(1)).velocity = new Vector2(3f, 4f);
        Play("enter DeleteIt ball1", "enter DeleteIt ball2");
        Assert.Equal(2f, Ball(2).transform.position.y);
        Assert.True(Ball(2).transform.rotation == Quaternion.Euler(0f, 0f, 30f));
        Assert.Equal(3f, Body(Ball(2)).velocity.x);

        // After about a second, DeleteIt's first counter is back to 0 and balanceVelocity is
        // hidden again.
        Play("wait 1.1");
        Assert.Equal(0, Script<DeleteIt>().first);
        Assert.False(Shown("balanceVelocity"));
    }

    [Fact]
    public void Push_gates_set_the_entering_balls_velocity()
    {
        Play("click StartGame.StartGameFucntion", "wait 0.1");
        (string gate, float x, float y)[] pushes =
        {
            ("uppush", 0f, 35f), ("zeroforce", 0f, -1f), ("rightpush", 10f, 5f), ("LeftColliderThrow", -3f, 4f),
            ("gb2", 100f / 60f, 0f), ("threewaypoint", 0f, -50f / 60f), ("fourpuch", 3f - 100f / 60f, 4.08f), ("twowaypoint", -500f / 60f, 200f / 60f)
        };
        foreach (var push in pushes)
        {
            // Each gate gets the same incoming velocity (3, 4), so the table shows what the gate
            // sets. For example, zeroforce always gives (0, -1), and fourpuch subtracts 100/60
            // from x (3 − 1.667) and sets y to 4.08.
            Body(Ball(5)).velocity = new Vector2(3f, 4f);
            Play("enter " + push.gate + " ball5");
            Assert.Equal(push.x, Body(Ball(5)).velocity.x, 3);
            Assert.Equal(push.y, Body(Ball(5)).velocity.y, 3);
        }
        Play("hit PaddleMid ball6");
        // Compared through Vector2.ToString, which rounds to a few decimals so tiny float error
        // can't fail the check. PaddleMid sets (10, 5) and paddleLeft sets (-5, 5).
        Assert.Equal(new Vector2(10f, 5f).ToString(), Body(Ball(6)).velocity.ToString());
        Play("hit paddleLeft ball6");
        Assert.Equal(new Vector2(-5f, 5f).ToString(), Body(Ball(6)).velocity.ToString());
    }

    [Fact]
    public void Collider_gates_change_trigger_mass_and_radius()
    {
        Play("click StartGame.StartGameFucntion", "wait 0.1");
        var collider = Ball(1).GetComponent<CircleCollider2D>();
        // BALLS turns the ball's collider into a trigger, and BallsTriggerOnnn turns it back.
        Play("enter BALLS ball1");
        Assert.True(collider.isTrigger);
        Play("enter BallsTriggerOnnn ball1");
        Assert.False(collider.isTrigger);
        // twowaypoint makes the ball heavy (mass 2) and small (radius 0.6); triggerballs followed
        // by whiteup restores mass 1 with radius 0.8.
        Play("enter twowaypoint ball1");
        Assert.Equal(2f, Body(Ball(1)).mass);
        Assert.Equal(0.6f, collider.radius);
        Play("enter triggerballs ball1", "enter whiteup ball1");
        Assert.Equal(1f, Body(Ball(1)).mass);
        Assert.Equal(0.8f, collider.radius);
        // Even with the scale set to 0.2, downpush sets the radius to 0.9.
        Ball(1).transform.localScale = new Vector3(0.2f, 0.2f, 0.2f);
        Play("enter downpush ball1");
        Assert.Equal(0.9f, collider.radius);
        // ONOFFTRIGGER shows the rotator for a bit over two seconds.
        Play("enter ONOFFTRIGGER ball1");
        Assert.True(Shown("rotator"));
        Play("wait 2.1");
        Assert.False(Shown("rotator"));
    }

    [Fact]
    public void BallTriggerOn2_alternates_between_a_push_and_a_stop()
    {
        Play("click StartGame.StartGameFucntion", "wait 0.1");
        // BallTriggerOn2 alternates across successive entries, whichever ball enters. The first
        // and third entries turn the trigger off and push left at -10/60; the second stops the
        // ball.
        Play("enter BALLS ball1", "enter BallTriggerOn2 ball1", "enter BallTriggerOn2 ball2", "enter BallTriggerOn2 ball3");
        Assert.False(Ball(1).GetComponent<CircleCollider2D>().isTrigger);
        Assert.Equal(-10f / 60f, Body(Ball(1)).velocity.x, 3);
        Assert.Equal(0f, Body(Ball(2)).velocity.x);
        Assert.Equal(-10f / 60f, Body(Ball(3)).velocity.x, 3);
    }

    [Fact]
    public void Movers_turn_slide_and_fill_with_time()
    {
        // Two seconds of time are enough for all movers: BallsRotating has turned, MoveIcon slides
        // along x within [-1.28, 0.28] at a fixed y, and LoadingBar is half full.
        Play("wait 2");
        Assert.False(Find("BallsRotating").transform.rotation == Quaternion.identity);
        Assert.InRange(Find("MoveIcon").transform.position.x, -1.28f, 0.28f);
        Assert.Equal(-3.219f, Find("MoveIcon").transform.position.y);
        Assert.Equal(0.5f, Find("LoadingBar").GetComponent<Image>().fillAmount, 2);
    }

    [Fact]
    public void A_landing_ball_scores_and_a_beaten_best_is_saved()
    {
        // One landing ball gives a score of 1, shown and saved at once; the beaten best is only
        // saved and shown after a short wait.
        Play("click StartGame.StartGameFucntion", "enter ballrunning ball1");
        Assert.Equal("1", Text("ScoreTxt"));
        Assert.Equal(1, PlayerPrefs.GetInt("score"));
        Play("wait 0.1");
        Assert.Equal(1, PlayerPrefs.GetInt("bestscore"));
        Assert.Equal("Best:1", Text("bestscoretxt"));
    }

    [Fact]
    public void Points_go_by_colour_and_a_lower_score_keeps_the_best()
    {
        PlayerPrefs.SetInt("bestscore", 40);
        Relaunch();
        Play("click StartGame.StartGameFucntion");
        // Eight balls land, one per colour, and the round score totals 28. That is below the saved
        // best of 40, so bestscore stays at 40.
        Color[] ladder = { Color.white, Color.yellow, Color.green, Color.cyan, Color.blue, Color.magenta, Color.red, new Color(0.5f, 0.5f, 0.5f) };
        for (int i = 0; i < ladder.Length; i++)
        {
            Ball(i + 1).GetComponent<SpriteRenderer>().color = ladder[i];
            Play("enter ballrunning ball" + (i + 1));
        }
        Play("wait 0.1");
        // score is static on ballrunning, so it is read from the type.
        Assert.Equal(28, ballrunning.score);
        Assert.Equal(40, PlayerPrefs.GetInt("bestscore"));
    }

    [Fact]
    public void A_ball_through_the_multiplier_goes_one_colour_up_and_the_gate_flashes()
    {
        // One pass moves a white ball up to yellow, trail included. The gate's sprite flashes on
        // for under 0.6 s.
        Play("click StartGame.StartGameFucntion", "enter FscoreMultiplier ball1");
        Assert.Equal(Color.yellow, Colour(Ball(1)));
        Assert.Equal(Color.yellow, Ball(1).GetComponent<TrailRenderer>().material.color);
        Assert.True(Find("FscoreMultiplier").GetComponent<SpriteRenderer>().enabled);
        Play("wait 0.6");
        Assert.False(Find("FscoreMultiplier").GetComponent<SpriteRenderer>().enabled);
    }

    [Fact]
    public void The_ladder_climbs_to_red_and_stays_there()
    {
        Play("click StartGame.StartGameFucntion");
        Color[] ladder = { Color.green, Color.cyan, Color.blue, Color.magenta, Color.red, Color.red };
        // The first pass takes white to yellow. Each later pass goes one step up to red, and a
        // further pass stays red.
        Play("enter FscoreMultiplier ball1");
        foreach (var colour in ladder)
        {
            Play("enter FscoreMultiplier ball1");
            Assert.Equal(colour, Colour(Ball(1)));
        }
    }

    [Fact]
    public void Multiplier_hits_count_for_mission_three_only_while_it_runs()
    {
        Play("click StartGame.StartGameFucntion");
        // Without Consec3 set to "MIS3", passes don't count: 249 stays 249.
        PlayerPrefs.SetInt("ScoreIncreaser", 249);
        Play("enter FscoreMultiplier ball1");
        Assert.Equal(249, PlayerPrefs.GetInt("ScoreIncreaser"));

        // With mission three running, the pass reaches 250. That unlocks Mission3, starts mission
        // four by setting Consec4 to "MIS4", and shows "DONE".
        PlayerPrefs.SetString("Consec3", "MIS3");
        Play("enter FscoreMultiplier ball1");
        Assert.Equal(250, PlayerPrefs.GetInt("ScoreIncreaser"));
        Assert.Equal("UnLocked", PlayerPrefs.GetString("Mission3"));
        Assert.Equal("MIS4", PlayerPrefs.GetString("Consec4"));
        Assert.Equal("DONE", Text("missionText"));
    }

    [Fact]
    public void A_paddle_bounce_plays_the_effect_and_counts_for_mission_two()
    {
        // A paddle hit shows effect "s" for under 0.7 s, plays pdlsound, counts 1/250 for mission
        // two and sends the ball up at 7.
        Play("click StartGame.StartGameFucntion", "hit paddlecontroller ball1");
        Assert.True(Shown("s"));
        Assert.Contains("sound: pdlsound", Host.Calls);
        Assert.Equal("1/250", Text("missionText"));
        Assert.Equal(7f, Body(Ball(1)).velocity.y);
        Play("wait 0.7");
        Assert.False(Shown("s"));

        // At 249, the next hit unlocks Mission2 and selects it; one more hit leaves PaddleBounce
        // capped at 250.
        PlayerPrefs.SetInt("PaddleBounce", 249);
        Play("hit paddlecontroller ball1");
        Assert.Equal("UnLocked", PlayerPrefs.GetString("Mission2"));
        Assert.Equal("Mission2", PlayerPrefs.GetString("SelectedMission"));
        Play("hit paddlecontroller ball1");
        Assert.Equal(250, PlayerPrefs.GetInt("PaddleBounce"));
    }

    [Fact]
    public void Dragging_moves_the_paddle_sideways_within_its_range_and_a_UI_element_anywhere()
    {
        // A drag moves the paddle only along x, keeping y at 0. Screen x 270 maps to -1.406, and a
        // drag to 1080 leaves it at -1.406 too.
        Play("drag DragUI 270 500");
        Assert.Equal(-1.406f, Find("DragUI").transform.position.x, 3);
        Assert.Equal(0f, Find("DragUI").transform.position.y);
        Play("drag DragUI 1080 500");
        Assert.Equal(-1.406f, Find("DragUI").transform.position.x, 3);

        // mouse_drag follows the pointer exactly, taking the screen position as its own.
        Play("drag mouse_drag 300 400");
        Assert.Equal(new Vector3(300f, 400f, 0f).ToString(), Find("mouse_drag").transform.position.ToString());
    }

    [Fact]
    public void The_paddle_narrows_as_balls_fall()
    {
        // After the first fall the paddle is widest at 1.24. It narrows to 1 at 24 fallen balls,
        // 0.9 at 29, 0.8 at 33 and 0.5 at 36.
        Play("click StartGame.StartGameFucntion", "enter FAlledBalled ball1", "wait 0.05");
        Assert.Equal(1.24f, Find("DragUI").transform.localScale.x);
        (int fallen, float width)[] steps = { (24, 1f), (29, 0.9f), (33, 0.8f), (36, 0.5f) };
        // next carries over between steps, so each ball falls once and the counts accumulate.
        int next = 2;
        foreach (var step in steps)
        {
            for (; next <= step.fallen; next++)
            {
                Play("enter FAlledBalled ball" + next);
            }
            // The width is updated over time, not at the moment of the fall, hence the short wait
            // before each check.
            Play("wait 0.05");
            Assert.Equal(step.width, Find("DragUI").transform.localScale.x);
        }
    }

    [Fact]
    public void The_right_paddle_counts_for_mission_four_from_zero_each_start()
    {
        PlayerPrefs.SetString("Mission3", "UnLocked");
        PlayerPrefs.SetString("Consec4", "MIS4");
        // Start resets the mission-four count, so the saved 100 is ignored and the first
        // right-paddle hit shows "1/250".
        PlayerPrefs.SetInt("PaddleBounceMission4", 100);
        Relaunch();
        Play("click StartGame.StartGameFucntion", "enter mission_4_pdlRIGHT ball1");
        Assert.Equal("1/250", Text("missionText"));

        // The 249 written during the round is used by the next hit, which reaches 250, unlocks
        // Mission4 and queues its popup through AfterGameOverMissionAppear.
        PlayerPrefs.SetInt("PaddleBounceMission4", 249);
        Play("enter mission_4_pdlRIGHT ball1");
        Assert.Equal("UnLocked", PlayerPrefs.GetString("Mission4"));
        Assert.Equal("Mission4", PlayerPrefs.GetString("AfterGameOverMissionAppear"));
        Assert.Equal("DONE", Text("missionText"));
    }

    [Fact]
    public void Power_ups_add_balls_in_the_skin_shrink_a_ball_and_give_a_gem()
    {
        // The hearty skin is saved first so that spawned balls can be checked against it after the
        // restart.
        PlayerPrefs.SetString("selectedball", "hearty");
        Relaunch();
        var ui = Script<UiManager>();
        // ExtraBall and BallsInitiator together add eleven balls (39 to 50): balllz1 plus ten
        // bbalz… balls, all in the yellow hearty skin. Both power-ups hide themselves.
        Play("click StartGame.StartGameFucntion", "wait 0.1", "enter ExtraBall ball1", "enter BallsInitiator ball2");
        Assert.Equal(50, Script<StartGame>().totalballs);
        Play("wait 0.15");
        var spawned = Host.Balls.Where(b => b.name == "balllz1" || b.name.StartsWith("bbalz")).ToList();
        Assert.Equal(11, spawned.Count);
        Assert.All(spawned, b => Assert.Equal(Color.yellow, Colour(b)));
        Assert.All(spawned, b => Assert.Same(ui.ballMaterials[1], b.GetComponent<SpriteRenderer>().sprite));
        Assert.False(Shown("ExtraBall") || Shown("BallsInitiator"));

        // BallSize shrinks ball 3 to 0.3 and hides itself; anytxt shows for about a second.
        Play("enter BallSize ball3");
        Assert.Equal(0.3f, Ball(3).transform.localScale.x);
        Assert.False(Shown("BallSize"));
        Assert.True(Shown("anytxt"));
        Play("wait 1.1");
        Assert.False(Shown("anytxt"));

        // A gem is added and shown at once, while a GemTriggerObj clone flies up to about y 0.5 in
        // half a second and is gone by 0.8 s.
        Play("enter Gems ball4");
        Assert.Equal(1, PlayerPrefs.GetInt("gems"));
        Assert.Equal("1", Text("GemsTxt"));
        var flying = Host.Objects.First(o => o.name == "GemTriggerObj(Clone)");
        Play("wait 0.5");
        Assert.Equal(0.5f, flying.transform.position.y, 1);
        Play("wait 0.3");
        Assert.DoesNotContain(Host.Objects, o => o.name == "GemTriggerObj(Clone)");
    }

    [Fact]
    public void A_continue_adds_fifteen_balls_and_their_fall_ends_the_game_without_a_second_offer()
    {
        // Every ball lands and then falls. The continue offer appears between 0.5 s and 1.1 s
        // after that.
        Play("click StartGame.StartGameFucntion", "enter ballrunning all", "enter FAlledBalled all", "wait 0.5");
        Assert.False(Shown("ContinueMenu"));
        Play("wait 0.6");
        Assert.True(Shown("ContinueMenu"));

        // The shoot button fires the Arrow up at 500. Reaching BallsGen spawns 15 balls (39 to
        // 54), requests an interstitial and resumes gameplay.
        Play("click UiManager.ShootBtn");
        Assert.Equal(500f, Body(Find("Arrow")).velocity.y);
        Play("enter BallsGen Arrow", "wait 0.1");
        Assert.Equal(15, Host.Balls.Count());
        Assert.Equal(54, Script<StartGame>().totalballs);
        Assert.Contains("ad: interstitial", Host.Calls);
        Assert.True(Shown("gameplay"));
        Assert.False(Shown("ContinueMenu"));

        // After a continue, the next full fall goes straight to game over with no second offer.
        // The score of 39 comes from the landings before the continue.
        Play("enter FAlledBalled all", "wait 2");
        Assert.False(Shown("ContinueMenu"));
        Assert.True(Shown("GameOverMenu"));
        Assert.Equal("39", Text("ScoreForGM"));
    }

    [Fact]
    public void No_thanks_ends_the_game_at_once_and_the_countdown_after_fifteen_seconds()
    {
        // "No thanks" ends the game at once: the final score of 39 becomes the best.
        Play("click StartGame.StartGameFucntion", "enter ballrunning all", "enter FAlledBalled all", "wait 1.1", "click StartGame.nothanksbtn 0", "wait 0.05");
        Assert.False(Shown("ContinueMenu") || Shown("gameplay"));
        Assert.Equal("39", Text("ScoreForGM"));
        Assert.Equal("BEST:39", Text("BestScoreForGM"));

        Relaunch();
        // When the offer is left alone, it is still shown 14 s after the fall, with no final score
        // yet. It closes by 15.2 s and shows the score of 1.
        Play("click StartGame.StartGameFucntion", "enter ballrunning ball1", "enter FAlledBalled all", "wait 14");
        Assert.True(Shown("ContinueMenu"));
        Assert.Equal("", Text("ScoreForGM"));
        Play("wait 1.2");
        Assert.False(Shown("ContinueMenu"));
        Assert.Equal("1", Text("ScoreForGM"));
    }

    [Fact]
    public void A_newly_unlocked_mission_shows_its_popup_once_and_restart_reloads_the_scene()
    {
        // At 249, one paddle hit unlocks Mission2, so game over shows the first popup pair and
        // starts mission three with Consec3 set to "MIS3".
        PlayerPrefs.SetInt("PaddleBounce", 249);
        Play("click StartGame.StartGameFucntion", "hit paddlecontroller ball1", "enter FAlledBalled all", "wait 1.1", "click StartGame.nothanksbtn 0", "wait 0.05");
        Assert.True(Shown("AfterGameOverMissionAppear[0]") && Shown("AfterGameOverMissionAppear[1]"));
        Assert.Equal("MIS3", PlayerPrefs.GetString("Consec3"));

        // GameOverMenuFalse swaps to the second popup pair; OpenUnlockMenu hides it and leaves the
        // game-over menu.
        Play("click StartGame.GameOverMenuFalse");
        Assert.False(Shown("AfterGameOverMissionAppear[0]"));
        Assert.True(Shown("AfterGameOverMissionAppear1[0]") && Shown("AfterGameOverMissionAppear1[1]"));
        Play("click StartGame.OpenUnlockMenu");
        Assert.False(Shown("AfterGameOverMissionAppear1[0]"));
        Assert.True(Shown("GameOverMenu"));

        var round = Script<StartGame>();
        Play("click UiManager.loadlevel 0");
        // Unity's bool conversion is false for a destroyed object, so this shows the reload
        // destroyed the old StartGame.
        Assert.False(round);
        Assert.Contains("ad: interstitial", Host.Calls);
        // In the reloaded scene, a second game over doesn't repeat the popup for the
        // already-announced mission.
        Play("click StartGame.StartGameFucntion", "enter FAlledBalled all", "wait 1.1", "click StartGame.nothanksbtn 0", "wait 0.05");
        Assert.False(Shown("AfterGameOverMissionAppear[1]"));
        Assert.True(Shown("GameOverMenu"));
    }

    [Fact]
    public void Restart_shows_a_due_popup_instead_and_offline_reloads_without_an_ad()
    {
        PlayerPrefs.SetString("Mission3", "UnLocked");
        // With Mission3 unlocked and both counters at 86, restart shows the due mission-four popup
        // ([2]) instead of reloading, and sets Consec4 to "MIS4"; ui is still alive.
        PlayerPrefs.SetInt("SecondyMission", 86);
        PlayerPrefs.SetInt("SecondyyMission", 86);
        var ui = Script<UiManager>();
        Play("click UiManager.l");
        Assert.True(ui);
        Assert.True(Shown("AfterGameOverMissionAppear[2]"));
        Assert.Equal("MIS4", PlayerPrefs.GetString("Consec4"));
        Play("click UiManager.GameOverMenuFalse");
        Assert.False(Shown("AfterGameOverMissionAppear[0]"));
        Assert.True(Shown("AfterGameOverMissionAppear1[0]") && Shown("AfterGameOverMissionAppear1[2]"));

        // With no popup due, the second restart reloads the scene and destroys the old UiManager.
        Play("click UiManager.l");
        Assert.False(ui);

        var reloaded = Script<UiManager>();
        // Offline, loadlevel still reloads, and no interstitial is recorded at any point in the
        // test.
        Play("offline", "click UiManager.loadlevel 0");
        Assert.False(reloaded);
        Assert.DoesNotContain("ad: interstitial", Host.Calls);
    }
}
