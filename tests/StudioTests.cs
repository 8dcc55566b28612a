/*
 * Runs the start screen's banner, info and code features against a local StudioServer that is
 * started once for the class on a free port. WithServer sets HOST_MAP to map "*" to that server,
 * or, when up is false, to a second free port with nothing listening, and then creates a Game.
 * Markers and Center read the banner marker objects and the centre image texture, so tests can
 * wait on them and compare them.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using UnityEngine.UI;
using UnityStandIn;
using Xunit;

public class StudioTests
{
    /// <summary>
    /// port must stay declared above server. Static initializers run in textual order, so swapping
    /// them would start the server with port still 0.
    /// </summary>
    static readonly int port = FreePort();
    static readonly HttpListener server = StudioServer.Start(port, StudioServer.DataFolder);

    /// <summary>
    /// Binds port 0 on loopback so the OS assigns a free port, reads the number and releases it.
    /// The port is only known to be free at that moment.
    /// </summary>
    static int FreePort()
    {
        var l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        int p = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return p;
    }

    static Game WithServer(bool up = true)
    {
        // With up false, a second free port is used that nothing listens on, so the game gets no
        // server answers.
        Environment.SetEnvironmentVariable("HOST_MAP", up ? "*=127.0.0.1:" + port : "*=127.0.0.1:" + FreePort());
        return Game.New();
    }

    static bool[] Markers(Game game, string kind)
    {
        // Marker objects are named kind1 to kind5, and the result holds their activeSelf in that
        // order.
        return Enumerable.Range(1, 5).Select(i => game.Obj("Start/banner/" + kind + i).activeSelf).ToArray();
    }

    static string Center(Game game)
    {
        Texture t = game.Obj("Start/banner/RawImage_center").GetComponent<RawImage>().texture;
        // Null means no texture has reached the centre image yet.
        return t == null ? null : t.name;
    }

    [Fact]
    public void StartScreenOpensTheTermsAndHidesRestore()
    {
        Game game = WithServer();
        Assert.Equal((true, false), (game.Shown("Start/button_code"), game.Shown("Start/button_restore")));
        Assert.Contains("opened: http://studio.example/", game.Run("tap Start/button_info"));
        game.Run("tap Start/button_start");
        Assert.False(game.Shown("Start"));
    }

    [Fact]
    public void BannersSlideBothWaysWrappingAndOpenTheirPage()
    {
        Game game = WithServer();
        // Until waits for both textures to arrive from the server before anything is compared.
        game.Until(() => Center(game) != null && game.Obj("Start/image").GetComponent<RawImage>().texture != null);
        Assert.Equal("banner01.png", Center(game));
        Assert.Equal("banner.png", game.Obj("Start/image").GetComponent<RawImage>().texture.name);
        // Three b_number markers are active, one per banner. r_number marks the banner in the
        // centre.
        Assert.Equal(new[] { true, true, true, false, false }, Markers(game, "b_number"));
        Assert.Equal(new[] { true, false, false, false, false }, Markers(game, "r_number"));

        // A swipe moves the marker only after its slide: it still reads 1 right away and 2 after
        // 0.4 seconds.
        game.Run("swipe Start/banner left");
        Assert.Equal(new[] { true, false, false, false, false }, Markers(game, "r_number"));
        game.Run("wait 0.4");
        Assert.Equal(new[] { false, true, false, false, false }, Markers(game, "r_number"));
        // Two right swipes from the second banner go to the first, then wrap to the third.
        game.Run("swipe Start/banner right\nwait 0.4\nswipe Start/banner right\nwait 0.4");
        Assert.Equal(new[] { false, false, true, false, false }, Markers(game, "r_number"));
        Assert.Contains("opened: http://studio.example/apps/3", game.Run("tap Start/banner"));
        // A list that ends in a blank line, as a server may send it, is read up to that line.
        CSVRead.ReadBunner("number,name,icon,url\n4,Winter garden,banner01.png,http://studio.example/apps/4\n\n");
        // Four is the three served banners plus the added row; the trailing blank lines add none.
        Assert.Equal(4, CSVData.bunnerDataList.Count);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void WithoutTheServerThereAreNoBannersAndNothingBreaks()
    {
        Game game = WithServer(false);
        game.Run("wait 1");
        Assert.Null(Center(game));
        Assert.Empty(CSVData.bunnerDataList);
        // A code that cannot be checked shows the error panel.
        game.Run("tap Start/button_code\nwait 0.1\ntype Window02Zahyou/p_code/input GARDEN2026\ntap Window02Zahyou/p_code/button_send");
        game.Until(() => game.Shown("Window02Zahyou/p_cerror"));
        Assert.True(game.Shown("Window02Zahyou/p_cerror"));
        game.Run("tap Window02Zahyou/p_cerror/button_ok\ntap Start/button_start");
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void ListedCodeGrantsOnceAndOthersShowTheError()
    {
        Game game = WithServer();
        const string Code = "Window02Zahyou/p_code/";
        // An empty input shows the error panel at once, without waiting.
        game.Run("tap Start/button_code\ntap " + Code + "button_send");
        Assert.True(game.Shown("Window02Zahyou/p_cerror"));
        game.Run("tap Window02Zahyou/p_cerror/button_ok\ntap Start/button_code\nwait 0.1\ntype " + Code + "input NOPE\ntap " + Code + "button_send");
        game.Until(() => game.Shown("Window02Zahyou/p_cerror"));
        // Neither refused code changed the points or num_t_mata.
        Assert.Equal((500, 0), (SaveData.Instance.neko_point, SaveData.Instance.num_t_mata));

        game.Run("tap Window02Zahyou/p_cerror/button_ok\ntap Start/button_code\nwait 0.1\ntype " + Code + "input GARDEN2026\ntap " + Code + "button_send");
        game.Until(() => game.Shown("RewardCodeZahyou"));
        // The accepted code adds 5000 to the 500 points and 10 to num_t_mata, and the reward panel
        // shows the same amounts.
        Assert.Equal((5500, 10), (SaveData.Instance.neko_point, SaveData.Instance.num_t_mata));
        Assert.Equal(("5000", "10"), (game.Text("RewardCodeZahyou/text_right_40_3_np"), game.Text("RewardCodeZahyou/text_right_40_3_matatabi")));
        game.Run("tap RewardCodeZahyou/button_back");
        // After the reward the code button is hidden on the start screen.
        Assert.Equal((true, false, false), (game.Shown("Start"), game.Shown("Start/button_code"), game.Shown("RewardCodeZahyou")));

        // A used code is refused at once.
        Scode.Instance.showInputCode();
        game.Run("type " + Code + "input GARDEN2026\ntap " + Code + "button_send");
        Assert.True(game.Shown("Window02Zahyou/p_cerror"));
        Assert.Equal(5500, SaveData.Instance.neko_point);

        // The grant was saved: it is there after a restart.
        game = game.Restart();
        Assert.Equal((5500, 10), (SaveData.Instance.neko_point, SaveData.Instance.num_t_mata));
    }
}
