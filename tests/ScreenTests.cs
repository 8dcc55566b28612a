/*
 * Drives a started Game through scripted tap and wait commands on the Saibai screen and checks the
 * tip text, the Animator state strings, the touch stars and the audio sources afterwards. Each
 * test builds its own Game, but several checks go through static singletons such as
 * SaibaiZahyou02.Instance, TouchStar.Instance and AudioSource.lastPlayed. State set through those
 * singletons therefore acts on the game just started. TipNumber and Loop turn screen state into
 * short strings that the assertions compare.
 */
using System.Linq;
using UnityEngine;
using UnityStandIn;
using Xunit;

public class ScreenTests
{
    const string Tip = "Saibai/p_mid/p_midbot/text_midbot_hukidasi_comment";
    const string Paw = "Saibai/p_mid/p_midbot/midbot_nekoasi.png";
    const string Bubble = "Saibai/p_mid/p_midbot/midbot_hukidasi.png";
    const string Cat = "Saibai/p_mid/neko";


    /// <summary>
    /// Maps the shown tip text back to its 1-based row in tipsDataList. Text that matches no row
    /// makes FindIndex return -1, giving "0". Duplicate texts resolve to the first matching row.
    /// </summary>
    static string TipNumber(Game game)
    {
        return (CSVData.tipsDataList.FindIndex(t => t.tips_txt == game.Text(Tip)) + 1).ToString();
    }

    [Fact]
    public void FirstSixTipsComeInOrderAcrossRestartsThenRandomFromTheSeventh()
    {
        Game game = Game.Started();
        Assert.Equal("1", TipNumber(game));
        game.Run("tap " + Paw);
        Assert.Equal("2", TipNumber(game));
        game.Run("tap " + Cat + "\nwait 0.1");
        Assert.Equal("3", TipNumber(game));
        Assert.StartsWith("Sound/cat", AudioSource.lastPlayed.name);
        game.Run("tap " + Bubble);
        Assert.Equal("4", TipNumber(game));
        // The restart keeps the tip position, so the next start continues at 5 rather than going
        // back to 1.
        game = game.Restart();
        Assert.Equal("5", TipNumber(game));
        game.Run("tap " + Paw);
        Assert.Equal("6", TipNumber(game));
        // Thirty more paw taps each record a tip number, and every one must lie between 7 and the
        // table size, so numbers 1 to 6 do not come back after the ordered run.
        var later = Enumerable.Range(0, 30).Select(_ => { game.Run("tap " + Paw); return int.Parse(TipNumber(game)); }).ToList();
        Assert.All(later, n => Assert.InRange(n, 7, CSVData.tipsDataList.Count));
    }

    [Fact]
    public void TiredOrWitheredCatIgnoresTaps()
    {
        Game game = Game.Started();
        Animator cat = game.Obj(Cat).GetComponent<Animator>();
        // Each state is set directly through the singleton. A tap on Cat must then leave the tip
        // text unchanged and the Animator on astate=7.
        foreach (SaibaiZahyou02.State s in new[] { SaibaiZahyou02.State.s_tukare, SaibaiZahyou02.State.s_kareta })
        {
            SaibaiZahyou02.Instance.setState(s);
            string tip = game.Text(Tip);
            game.Run("tap " + Cat + "\nwait 0.1");
            Assert.Equal((tip, "astate=7"), (game.Text(Tip), cat.currentState));
        }
    }

    [Fact]
    public void BubbleTapSpreadsTenStarsThatGoAwayAndRunsItsClick()
    {
        Game game = Game.Started();
        game.Run("tap " + Bubble);
        // The pointer down plays the pi sound on the effect source; the click runs the cat tap.
        Assert.Equal(("2", "Sound/s_pi"), (TipNumber(game), SoundController.Instance.GetComponents<AudioSource>()[1].clip.name));
        Transform stars = game.Player.Canvas.Find("TouchStar");
        Assert.Equal(10, Enumerable.Range(0, stars.childCount).Count(i => stars.GetChild(i).gameObject.activeSelf));
        // Angles step by 36 per index: star 0 has 36, star 1 has 72 and star 9 has 360, one full
        // turn over ten stars.
        Assert.Equal(new[] { 36f, 72f, 360f }, new[] { 0, 1, 9 }.Select(i => TouchStar.Instance.starList[i].GetComponent<Star>().deg));
        game.Run("wait 0.3");
        Assert.All(TouchStar.Instance.starList, s => Assert.True(s.transform.localScale.x > 1f));
        // After two more seconds the star list is empty and the TouchStar container keeps a single
        // child.
        game.Run("wait 2");
        Assert.Empty(TouchStar.Instance.starList);
        Assert.Equal(1, stars.childCount);
    }

    /// <summary>
    /// Waits one second at a time and samples the Animator state after each wait, keeping the text
    /// after its first seven characters, so "astate=3" becomes "3". It returns one entry per
    /// second, and 0 seconds gives an empty array.
    /// </summary>
    static string[] Loop(Game game, int seconds)
    {
        Animator cat = game.Obj(Cat).GetComponent<Animator>();
        return Enumerable.Range(0, seconds).Select(_ => { game.Run("wait 1"); return cat.currentState.Substring(7); }).ToArray();
    }

    [Fact]
    public void CatLoopsItsAnimationsByStateAndReactsToATap()
    {
        Game game = Game.Started();
        game.Run("wait 0.05");
        // Idle: 1 seven times, 2 four times, 3 four times, 4 twice, then 1 again.
        Assert.Equal("1 1 1 1 1 1 2 2 2 2 3 3 3 3 4 4 1 1", string.Join(" ", Loop(game, 18)));

        SaibaiZahyou02.Instance.setState(SaibaiZahyou02.State.s_syuukakku);
        Assert.Equal("2 2 2 5 5 5 5 5 5 5 2", string.Join(" ", Loop(game, 11)));

        game.Run("tap tabs/tab_zukan\ntap tabs/tab_saibai");
        SaibaiZahyou02.Instance.setState(SaibaiZahyou02.State.s_saibai);
        Assert.Equal("1 1 1 1 1 1 2 2 2 2 4 4 6 6 6 6 6 6 6 1", string.Join(" ", Loop(game, 20)));

        SaibaiZahyou02.Instance.setState(SaibaiZahyou02.State.s_idle);
        game.Run("wait 0.5");
        Animator cat = game.Obj(Cat).GetComponent<Animator>();
        // The tap is sent through Player.Execute and the state is read straight after it, showing
        // astate=9; one second later the loop is back on 1.
        game.Player.Execute("tap " + Cat);
        Assert.Equal("astate=9", cat.currentState);
        Assert.Equal("1", Loop(game, 1)[0]);
    }

    [Fact]
    public void TabBarPointerUpPlaysThePiroriSound()
    {
        Game game = Game.Started();
        // A tab's pointer-up reaches the tab bar's SButtonBot.
        AudioSource.lastPlayed = null;
        game.Run("tap tabs/tab_zukan");
        Assert.Equal("Sound/s_pirori", AudioSource.lastPlayed.name);
    }
}
