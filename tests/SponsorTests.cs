/*
 * Tests the video reward on the CM tab, its cooldown countdown, the level cap, the AppLovinManager
 * callback rules and the balloon bonus, each through a new Game. OnSponsorTab starts a game and
 * opens the CM tab. Some steps go past the screen: Priv.Set writes a non-public field of
 * CMDouga.Instance, and several tests set SaveData fields or call singleton methods directly.
 * Later taps or waits then show the result on screen.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityStandIn;
using Xunit;

public class SponsorTests
{
    const string Video = "CM/obj_douga/button_douga";
    const string Countdown = "CM/obj_kaihuku_txt/text_right_36_2_kaihuku";

    static Game OnSponsorTab()
    {
        Game game = Game.New();
        game.Run("tap Start/button_start\ntap tabs/tab_cm\nwait 0.2");
        return game;
    }

    [Fact]
    public void VideoRaisesTheLevelGrantsItsRewardsAndStartsTheCooldown()
    {
        Game game = OnSponsorTab();
        Assert.Equal(("1", "120", "1"), (game.Text("CM/text_center_120_0_sponsorlv"), game.Text("CM/text_right_40_3_np"), game.Text("CM/text_right_40_3_matatabi")));
        // Backing out of the bonus window closes it without playing the video.
        game.Run("tap " + Video + "\ntap Window02Zahyou/p_bonus/button_back");
        Assert.False(game.Shown("Window02Zahyou/p_bonus"));
        // Two seconds after the video is chosen the level has not changed yet. After 3.5 seconds
        // in total it has.
        game.Run("tap " + Video + "\ntap Window02Zahyou/p_bonus/button_douga\nwait 2");
        Assert.Equal(1, SaveData.Instance.sponsor_lv);
        game.Run("wait 1.5");
        // Level 2 adds 120 points, taking 500 to 620, and leaves num_n_mata at 1. The panel then
        // shows the next reward of 140.
        Assert.Equal((2, 620, 1), (SaveData.Instance.sponsor_lv, SaveData.Instance.neko_point, SaveData.Instance.num_n_mata));
        Assert.Contains("level level_id=level2", AppLovin.TrackedEvents);
        Assert.Equal(("1", "2", "120", "1"), (game.Text("RewardZahyou/text_right_40_3_lv01"), game.Text("RewardZahyou/text_right_40_3_lv02"),
            game.Text("RewardZahyou/text_right_40_3_np"), game.Text("RewardZahyou/text_right_40_3_matatabi")));
        Assert.Equal(("2", "140", "2"), (game.Text("CM/text_center_120_0_sponsorlv"), game.Text("CM/text_right_40_3_np"), game.Text("header/text_left_25_0_sponsorlv")));
        Assert.Equal((false, true), (game.Shown(Video), game.Shown("CM/obj_kaihuku")));
        // The cooldown starts at 30 minutes. 29:59 is also accepted in case a second passes before
        // the text is read.
        Assert.Matches("^(30:00|29:59)$", game.Text(Countdown));
        game.Run("tap RewardZahyou/button_back");
        Assert.False(game.Shown("RewardZahyou"));

        // The cooldown ends: the video button returns.
        Priv.Set(CMDouga.Instance, "nextDt_Ticks", DateTime.Now.Ticks + TimeSpan.FromSeconds(0.5).Ticks);
        // The deadline is half a second ahead, so a 1.1 second wait lets the countdown reach 00:00
        // and the button return.
        game.Run("wait 1.1");
        Assert.Equal(("00:00", true), (game.Text(Countdown), game.Shown(Video)));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void CooldownResumesOnReopenAndRestartUntilItsDeadline()
    {
        Game game = OnSponsorTab();
        // The deadline is saved so that both the reopen and the restart read it. The extra half
        // second keeps the first reading at 01:40.
        SaveData.Instance.dmdouga_dt_Ticks = DateTime.Now.Ticks + TimeSpan.FromSeconds(100.5).Ticks;
        SaveData.Instance.Save();
        game.Run("tap tabs/tab_saibai\ntap tabs/tab_cm\nwait 0.1");
        Assert.Equal(("01:40", false), (game.Text(Countdown), game.Shown(Video)));
        game = game.Restart();
        game.Run("tap Start/button_start\ntap tabs/tab_cm\nwait 0.1");
        Assert.Matches("^01:(40|39)$", game.Text(Countdown));
        Assert.False(game.Shown(Video));

        // A deadline one tick in the past brings the video button back on the next visit.
        SaveData.Instance.dmdouga_dt_Ticks = DateTime.Now.Ticks - 1;
        game.Run("tap tabs/tab_saibai\ntap tabs/tab_cm");
        Assert.True(game.Shown(Video));
    }

    [Fact]
    public void LevelUpStopsAt300AndCapsThePoints()
    {
        OnSponsorTab();
        SaveData.Instance.sponsor_lv = 300;
        SaveData.Instance.neko_point = 999990;
        // At level 300 leveUp keeps the level and adds points only up to 999999 (999990 becomes
        // 999999); num_n_mata ends at 2.
        CMZahyou.Instance.leveUp();
        Assert.Equal((300, 999999, 2), (SaveData.Instance.sponsor_lv, SaveData.Instance.neko_point, SaveData.Instance.num_n_mata));
    }

    [Fact]
    public void RewardNeedsApprovalBeforeTheAdHidesAndNoAdMeansFailure()
    {
        OnSponsorTab();
        string result = null;
        var options = new AdFurikunOptions { finishedPlayingDelegate = () => result = "finished", failedPlayingDelegate = () => result = "failed" };
        AppLovinManager m = AppLovinManager.Instance;
        m.play(options);
        Assert.Null(result);
        m.play(options);
        Assert.Equal("failed", result);

        result = null;
        // HIDDENREWARDED before REWARDAPPROVEDINFO reports failure. Only after the approval event
        // does the hide report finished.
        m.gameObject.SendMessage("onAppLovinEventReceived", "HIDDENREWARDED");
        Assert.Equal("failed", result);
        m.gameObject.SendMessage("onAppLovinEventReceived", "REWARDAPPROVEDINFO");
        m.gameObject.SendMessage("onAppLovinEventReceived", "HIDDENREWARDED");
        Assert.Equal("finished", result);
    }

    [Fact]
    public void BalloonBonusPlaysAVideoWithoutCooldownAndBackReturnsToCultivation()
    {
        Game game = Game.Started();
        // The half hour has come.
        Fuusen.Instance.fuusenActive = Fuusen.Instance.fuusenFlag = true;
        // setFuusenActive runs after both flags are set. It puts the Animator on astate=10, which
        // turns into astate=11 within about a second.
        Fuusen.Instance.setFuusenActive();
        Animator cat = game.Obj("Saibai/p_mid/neko").GetComponent<Animator>();
        Assert.Equal("astate=10", cat.currentState);
        game.Run("wait 1.05");
        Assert.Equal("astate=11", cat.currentState);

        // Tapping the bonus clears both flags, opens the bonus window and returns the Animator to
        // astate=1.
        game.Run("tap Saibai/p_mid/neko/bouns");
        Assert.Equal((false, false, true), (Fuusen.Instance.fuusenActive, Fuusen.Instance.fuusenFlag, game.Shown("Window02Zahyou/p_bonus")));
        Assert.Equal("astate=1", cat.currentState);
        game.Run("tap Window02Zahyou/p_bonus/button_douga\nwait 3.5");
        // The bonus video raises sponsor_lv but leaves dmdouga_dt_Ticks at 0, so no cooldown
        // starts.
        Assert.Equal((2, 0L), (SaveData.Instance.sponsor_lv, SaveData.Instance.dmdouga_dt_Ticks));
        Assert.True(game.Shown("RewardZahyou"));
        // Back returns to the Saibai screen even though the zukan tab was tapped in between.
        game.Run("tap tabs/tab_zukan\ntap RewardZahyou/button_back");
        Assert.True(game.Shown("Saibai"));

        // The second cat's bonus opens the sponsor tab and plays at once.
        game.Run("tap Saibai/p_mid/p_midtop/neko02/bouns\nwait 3.5");
        Assert.True(game.Shown("CM"));
        Assert.Equal((3, 0L, 0), (SaveData.Instance.sponsor_lv, SaveData.Instance.dmdouga_dt_Ticks, CMZahyou.Instance.fronTukareFlag));
        // That reward's back stays on the sponsor tab.
        game.Run("tap RewardZahyou/button_back");
        Assert.Equal((true, false), (game.Shown("CM"), game.Shown("Saibai")));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void NextBalloonIsAtTheNextHalfHour()
    {
        DateTime before = DateTime.Now;
        Game.New();
        // Takes the last nextDt= line that startup wrote to Player.log and parses it with the
        // current culture, so the log must use that culture's date format.
        string line = File.ReadLines(Path.Combine(Application.persistentDataPath, "Player.log")).Last(l => l.StartsWith("nextDt="));
        DateTime next = DateTime.Parse(line.Substring("nextDt=".Length), CultureInfo.CurrentCulture);
        Assert.Contains(next.Minute, new[] { 0, 30 });
        // The next time must fall on minute 0 or 30 and lie between one second and thirty minutes
        // plus two seconds after the start.
        Assert.InRange(next - before, TimeSpan.FromSeconds(1), TimeSpan.FromMinutes(30) + TimeSpan.FromSeconds(2));
        // The seconds carry over from the start time, or one more. For example, a start at
        // 10:14:27 gives 10:30:27.
        Assert.InRange((next.Second - before.Second + 60) % 60, 0, 1);
    }
}
