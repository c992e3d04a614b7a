/*
 * Drives the menu, daily reward, skin shop, ad, share and store flows with Play command strings,
 * then checks the results in PlayerPrefs, scene objects, UI texts and the calls the Host records.
 * Each test starts from a freshly loaded scene through the GameTest base. Relaunch loads the scene
 * again while keeping what was saved, so a test can write a pref, relaunch, and check what the
 * next start reads back. Waits advance time so that coroutines and delayed steps finish before the
 * asserts, and Dispose fails any test whose run logged an exception.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void The_missions_menu_picks_an_unlocked_mission_and_ignores_a_locked_one()
    {
        // The UiManager reference is taken once; its sprite and button arrays stay valid because
        // this test never reloads the scene.
        var ui = Script<UiManager>();
        // Opening the missions menu also requests an interstitial, which shows up in Host.Calls.
        Play("click UiManager.MissionState");
        Assert.True(Shown("MissionMenu"));
        Assert.Contains("ad: interstitial", Host.Calls);

        // Mission2 has no "UnLocked" pref yet, so this click must leave SelectedMission empty and
        // the preview sprite unchanged.
        Play("click UiManager.MissionHandler 2");
        Assert.Equal("", PlayerPrefs.GetString("SelectedMission"));
        Assert.NotSame(ui.MissionImages[2], ui.MissionImage.sprite);

        PlayerPrefs.SetString("Mission2", "UnLocked");
        Play("click UiManager.MissionHandler 2");
        Assert.Equal("Mission2", PlayerPrefs.GetString("SelectedMission"));
        Assert.Same(ui.MissionImages[2], ui.MissionImage.sprite);
        // The button index is one below the mission number: mission 2 highlights
        // MissionButtons[1].
        Assert.Equal(Color.yellow, ui.MissionButtons[1].GetComponent<Image>().color);
        // The Mission2 layout recolours balls from 21 upward, so ball 20 stays white and ball 21
        // turns yellow.
        Assert.Equal(Color.white, Colour(Ball(20)));
        Assert.Equal(Color.yellow, Colour(Ball(21)));

        // A second MissionState click closes the same menu again.
        Play("click UiManager.MissionState");
        Assert.False(Shown("MissionMenu"));
    }

    [Fact]
    public void Start_lays_the_balls_out_for_the_saved_mission()
    {
        // Prefs are read at start, so they are written before Relaunch. A saved "Mission3" makes
        // the mission text show the PaddleBounceMission4 count out of 250, here "7/250".
        PlayerPrefs.SetString("SelectedMission", "Mission3");
        PlayerPrefs.SetInt("PaddleBounceMission4", 7);
        Relaunch();
        Assert.Equal("7/250", Text("missionText"));
        // The layout boundaries are checked at both edges: ball 19 white, 20 to 30 green, and 31
        // yellow.
        Assert.Equal(Color.white, Colour(Ball(19)));
        Assert.Equal(Color.green, Colour(Ball(20)));
        Assert.Equal(Color.green, Colour(Ball(30)));
        Assert.Equal(Color.yellow, Colour(Ball(31)));
    }

    [Fact]
    public void The_daily_reward_flies_its_path_and_adds_a_hundred_gems()
    {
        // Claiming hides the reward button at once and spawns the flying prefab clone.
        Play("click UiManager.CollectGemsFunc");
        Assert.False(Shown("CollectGems"));
        Assert.Contains(Host.Objects, o => o.name == "CollectGemsPrefab(Clone)");
        // After three seconds the flight has ended: 100 gems are saved and shown, and the clone is
        // destroyed.
        Play("wait 3");
        Assert.Equal(100, PlayerPrefs.GetInt("gems"));
        Assert.Equal("100", Text("GemsTxt"));
        Assert.DoesNotContain(Host.Objects, o => o.name == "CollectGemsPrefab(Clone)");
        Assert.False(Shown("CollectGems"));

        Relaunch();
        // A short wait lets the per-frame availability check run once after the restart; the claim
        // was made in the same period, so the button stays hidden.
        Play("wait 0.05");
        Assert.False(Shown("CollectGems"));
    }

    [Fact]
    public void Two_rewards_claimed_in_one_frame_each_remove_their_own_flight()
    {
        // Both claims happen before any time passes, so two flights overlap. 200 gems and no
        // leftover clone show that each flight adds its own 100 and destroys its own instance.
        Play("click UiManager.CollectGemsFunc", "click UiManager.CollectGemsFunc", "wait 3");
        Assert.Equal(200, PlayerPrefs.GetInt("gems"));
        Assert.DoesNotContain(Host.Objects, o => o.name == "CollectGemsPrefab(Clone)");
    }

    [Fact]
    public void The_reward_button_comes_back_on_a_later_date_or_twelve_hours_on()
    {
        // A saved day one before today, with coolectbtn at 1, must re-show the button.
        PlayerPrefs.SetString("oldday", DateTime.Now.Date.AddDays(-1).ToString());
        PlayerPrefs.SetInt("coolectbtn", 1);
        // The button is hidden first so the assert proves the check re-enabled it.
        Find("CollectGems").SetActive(false);
        Play("wait 0.05");
        Assert.True(Shown("CollectGems"));

        PlayerPrefs.SetString("oldday", DateTime.Now.Date.ToString());
        // Same day, but oldhour is thirteen hours back, which is more than twelve; at 15:00, for
        // example, oldhour is 2.
        PlayerPrefs.SetInt("oldhour", DateTime.Now.Hour - 13);
        PlayerPrefs.SetInt("coolectbtn", 1);
        Find("CollectGems").SetActive(false);
        Play("wait 0.05");
        Assert.True(Shown("CollectGems"));
    }

    [Fact]
    public void A_bought_ball_skin_is_saved_and_applied_at_the_next_start()
    {
        // With 300 gems, the hearty ball skin costs 250 and leaves 50. A red paddle, also priced
        // at 250 in the paddle test below, is then refused with "less Gems!" and leaves the gems
        // untouched.
        PlayerPrefs.SetInt("gems", 300);
        Play("click UiManager.ActiveBallsSkinMenu");
        Assert.True(Shown("SkinMenu") && Shown("BallsSkinMenu"));
        Assert.False(Shown("PaddleSkinMenu"));
        Play("click UiManager.ColorBalls hearty");
        Assert.Equal("UNLOCKED!", Text("test"));
        Assert.Equal("50", Text("ThisIsGemsText"));
        Assert.Equal(Color.yellow, Colour(Ball(1)));
        Play("click UiManager.ActivePaddleSkinMenu");
        Assert.True(Shown("PaddleSkinMenu"));
        Assert.False(Shown("BallsSkinMenu"));
        Play("click UiManager.ColorPaddle red");
        Assert.Equal("less Gems!", Text("test"));
        Assert.Equal(50, PlayerPrefs.GetInt("gems"));
        Play("click UiManager.DisActiveMenu");
        Assert.False(Shown("SkinMenu"));

        // After the restart, the saved skin is applied to the first and last balls, and
        // colorfornewball is set so that balls spawned later match.
        Relaunch();
        var ui = Script<UiManager>();
        Assert.Equal(Color.yellow, Colour(Ball(1)));
        Assert.Same(ui.ballMaterials[1], Ball(39).GetComponent<SpriteRenderer>().sprite);
        Assert.Equal(Color.yellow, ui.colorfornewball);
    }

    [Fact]
    public void An_owned_skin_is_selected_without_charge()
    {
        PlayerPrefs.SetInt("gems", 600);
        // Starting from 600 gems and ending at 100, only 500 was taken over the three clicks. The
        // second shutter click re-selects the owned skin with "Shutter Selected" and saves it as
        // selectedball.
        Play("click UiManager.ColorBalls shutter", "click UiManager.ColorBalls white", "click UiManager.ColorBalls shutter");
        Assert.Equal("Shutter Selected", Text("test"));
        Assert.Equal(100, PlayerPrefs.GetInt("gems"));
        Assert.Equal(Color.green, Colour(Ball(1)));
        Assert.Equal("shutter", PlayerPrefs.GetString("selectedball"));
    }

    [Fact]
    public void A_bought_paddle_refreshes_the_gems_and_the_saved_paddle_applies_at_the_next_start()
    {
        PlayerPrefs.SetInt("gems", 300);
        // Buying refreshes ThisIsGemsText at once (300 to 50) and saves the choice as
        // selectedpaddle.
        Play("click UiManager.ColorPaddle red");
        Assert.Equal("50", Text("ThisIsGemsText"));
        Assert.Equal("red", PlayerPrefs.GetString("selectedpaddle"));
        Relaunch();
        // The saved paddle is applied at start by tinting the DragUI renderer's material.
        Assert.Equal(Color.red, Find("DragUI").GetComponent<SpriteRenderer>().material.color);

        // Switching to white needs no gems here and saves it; the next start uses pdlSprite[3]
        // with a white material.
        Play("click UiManager.ColorPaddle white");
        Relaunch();
        var ui = Script<UiManager>();
        Assert.Same(ui.pdlSprite[3], Find("DragUI").GetComponent<SpriteRenderer>().sprite);
        Assert.Equal(Color.white, Find("DragUI").GetComponent<SpriteRenderer>().material.color);
    }

    [Fact]
    public void Menus_pause_resume_and_set_sound_links_and_exit()
    {
        // Pause freezes time with timeScale 0 and swaps gameplay for the pause menu.
        Play("click StartGame.StartGameFucntion", "click UiManager.Pause");
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Shown("pauseMenu"));
        Assert.False(Shown("gameplay"));
        // Opening and closing the settings twice must not resume time while paused.
        Play("click UiManager.settingMenuFunction", "click UiManager.settingMenuFunction");
        Assert.Equal(0f, Time.timeScale);
        Play("click UiManager.Resume");
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Shown("gameplay"));
        Assert.False(Shown("pauseMenu"));

        // The customise menu also pauses. Closing it, pressing play and opening help restores
        // timeScale 1 and leaves both help and menu buttons shown.
        Play("click UiManager.customizebtn");
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Shown("purchaseMenu"));
        Play("click UiManager.customizebtn", "click UiManager.playbtn", "click UiManager.HelpImage");
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Shown("helpImage") && Shown("MenuButtons"));

        // soundOnFunction mutes to volume 0 and shows the off button; soundOffFunction restores
        // volume 0.5.
        Play("click UiManager.soundOnFunction");
        Assert.Equal(0f, AudioListener.volume);
        Assert.True(Shown("soundOffBtn"));
        Play("click UiManager.soundOffFunction");
        Assert.Equal(0.5f, AudioListener.volume);

        // loadurl records the link it opens; dest removes AddBtn, which is only checked after a
        // short wait.
        Play("click UiManager.loadurl https://example.com/more", "click UiManager.dest", "wait 0.05");
        Assert.Contains("link: https://example.com/more", Host.Calls);
        Assert.DoesNotContain(Host.Objects, o => o.name == "AddBtn");
        Play("click UiManager.exit");
        Assert.True(Host.Quit);
    }

    [Fact]
    public void Gems_for_a_video_need_the_network_and_a_ready_ad()
    {
        // The first request finds a ready ad and adds 50 gems. The second, made at once, reports
        // "Check Internet" even though the device is online, because no ad is ready yet.
        Play("click UiManager.AddGemsByVideo");
        Assert.Equal("50 Gems Added", Text("test"));
        Assert.Equal("50", Text("GemsTxt"));
        Play("click UiManager.AddGemsByVideo");
        Assert.Equal("Check Internet", Text("test"));

        // Offline, the message turns red and the gems stay at 50.
        Play("offline", "wait 0.05", "click UiManager.AddGemsByVideo");
        Assert.Equal("Check Internet", Text("test"));
        Assert.Equal(Color.red, Find("test").GetComponent<Text>().color);
        Assert.Equal(50, PlayerPrefs.GetInt("gems"));
    }

    [Fact]
    public void Ten_more_balls_come_with_a_ready_ad_and_not_offline()
    {
        // Offline, the button only shows a message and spawns no balls.
        Play("offline", "click AddTen.addten");
        Assert.Equal("CHECK INTERNET", Text("tenballsaddedtxt"));
        Assert.Empty(Host.Balls);

        Play("online", "click AddTen.addten");
        // Online, ten balls named bbalz2… are spawned and totalballs rises from 39 to 49. The
        // button hides and an interstitial is requested.
        Assert.Equal(10, Host.Balls.Count(b => b.name.StartsWith("bbalz2")));
        Assert.Equal(49, Script<StartGame>().totalballs);
        Assert.False(Shown("AddBtn"));
        Assert.Contains("ad: interstitial", Host.Calls);
    }

    [Fact]
    public void Share_sends_a_screenshot_one_at_a_time_and_grants_ten_balls()
    {
        // Two presses in one frame produce a single screenshot, so a press while a share is
        // running is ignored. The share goes out as an Android intent carrying the PNG as
        // EXTRA_STREAM, and ten balls are granted (39 to 49).
        Play("click UiManager.ShareBtnPress", "click UiManager.ShareBtnPress", "wait 0.5");
        Assert.Equal(1, Count("screenshot: screenshot.png"));
        Assert.Contains(Host.Calls, c => c.StartsWith("android: android.content.Intent.putExtra(android.content.Intent.EXTRA_STREAM, android.net.Uri.parse(file://"));
        Assert.Contains("android: android.content.Intent.setType(image/png)", Host.Calls);
        Assert.Contains(Host.Calls, c => c.StartsWith("android: com.unity3d.player.UnityPlayer.currentActivity.startActivity"));
        Assert.Equal(49, Script<StartGame>().totalballs);

        // The game-over share takes a second screenshot but grants no further balls.
        Play("wait 1", "click UiManager.ShareBtnPressfORgAMEOVER", "wait 0.1");
        Assert.Equal(2, Count("screenshot: screenshot.png"));
        Assert.Equal(49, Script<StartGame>().totalballs);
    }

    [Fact]
    public void The_store_answers_unpaid_and_a_paid_purchase_removes_every_ad()
    {
        // The store reports OnInitialized on launch; an unpaid purchase logs OnPurchaseFailed,
        // leaving AdsRemovel at 0 and the button visible.
        Assert.Contains("log: OnInitialized: PASS", Host.Calls);
        Play("click Purchaser.BuyNoAds");
        Assert.Contains("store: purchase noads unpaid", Host.Calls);
        Assert.Contains(Host.Calls, c => c.StartsWith("log: OnPurchaseFailed"));
        Assert.Equal(0, PlayerPrefs.GetInt("AdsRemovel"));
        Assert.True(Shown("RemoveAdsBtn"));

        // A paid purchase sets AdsRemovel to 1 and hides both remove-ads buttons.
        Store.PayForTest("noads");
        Assert.Equal(1, PlayerPrefs.GetInt("AdsRemovel"));
        Assert.False(Shown("RemoveAdsBtn") || Shown("RemoveAdsBtn1"));
        // After the purchase, neither the missions menu nor the reload requests an interstitial.
        // The one banner counted is the one from launch, so the reloaded scene shows none.
        Play("click UiManager.MissionState", "click UiManager.loadlevel 0");
        Assert.Equal(0, Count("ad: interstitial"));
        Assert.Equal(1, Count("ad: banner"));
        Assert.False(Shown("RemoveAdsBtn"));
    }
}
