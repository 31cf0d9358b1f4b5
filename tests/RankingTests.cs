using System;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

public class RankingTests : Phone, IDisposable
{
	private readonly int port = FreePort();
	private HttpListener server;

	/// <summary>
	/// Port 0 makes the system pick a free port. The probe is stopped again so the server can bind
	/// that port.
	/// </summary>
	private static int FreePort()
	{
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		return port;
	}

	public RankingTests()
	{
		// Set in each test's constructor, before any request, so every WWW call goes to this
		// test's port.
		Environment.SetEnvironmentVariable("WWW_HOST", "127.0.0.1:" + port);
	}

	/// <summary>
	/// The server is null in the tests that never start it.
	/// </summary>
	public void Dispose() => server?.Stop();

	/// <summary>
	/// The scores are saved before Start so the title reads them. The 0.1-second wait gives the
	/// request time to be answered.
	/// </summary>
	private static void Visit(int easy, int hard)
	{
		PlayerPrefs.SetInt("easy", easy);
		PlayerPrefs.SetInt("hard", hard);
		Start();
		Do("tap OnClick_RANKING", "wait 0.1");
	}

	[Fact]
	public void T3_EachPlayerSeesItsRankAndTheSharedTopTen()
	{
		server = RankingServer.Program.Start(port);
		Visit(500, 70);
		string phone = Application.persistentDataPath, id = PlayerPrefs.GetString("id", "newplayer");
		NewPhone();
		Visit(300, 90);
		Assert.True(Shown("Rankinglevel") && !Shown("Loading") && !Shown("Title"));
		Do("tap OnClick_RANKINGLEVEL1");
		Assert.True(Shown("Ranking") && !Shown("Rankinglevel"));
		// On level 1, the second phone's 300 ranks second behind the first phone's 500. With only
		// two players, rank 3 is empty.
		Assert.Equal(("2", "300", "500", "300", "-----"), (Digits("MYRANK"), Digits("MYSCORE"), Digits("RANK1"), Digits("RANK2"), Digits("RANK3")));
		Do("tap OnClick_PREVLEVEL");
		// Previous from level 1 wraps round to level 3, where 90 beats 70.
		Assert.Equal(("1", "90", "70", "levelpage3", "rankpage3"), (Digits("MYRANK"), Digits("RANK1"), Digits("RANK2"), SpriteOf("LevelPage"), SpriteOf("RankPage")));
		Do("tap OnClick_NEXTLEVEL");
		Assert.Equal("levelpage1", SpriteOf("LevelPage"));
		Do("tap OnClick_RETURN_RD_RK");
		Assert.True(Shown("Rankinglevel") && !Shown("Ranking"));
		Do("tap OnClick_RETURN_RK_TL");
		Assert.True(Shown("Title") && !Shown("Rankinglevel"));

		Application.persistentDataPath = phone;
		Visit(500, 70);
		Do("tap OnClick_RANKINGLEVEL3");
		// The first phone keeps the id the server gave it, and on level 3 its 70 is now second.
		Assert.Equal((id, "2", "-----"), (PlayerPrefs.GetString("id", ""), Digits("MYRANK"), Digits("RANK3")));
	}

	[Fact]
	public void T3_OfflineShowsTheNetworkErrorDialog()
	{
		Start("--offline");
		Do("tap OnClick_RANKING");
		Assert.True(Shown("Dialog_networkerror") && !Shown("Loading"));
		Do("tap OnClick_Dialog_NetWorkError_ok");
		Assert.False(Shown("Dialog"));
	}

	[Fact]
	public void T3_ServerDownShowsTheServerErrorDialog()
	{
		Start();
		Do("tap OnClick_RANKING", "wait 0.1");
		Assert.True(Shown("Dialog_servererror") && Shown("Loading"));
		Do("tap OnClick_Dialog_ServerError_ok");
		Assert.False(Shown("Dialog") || Shown("Loading"));
		// A request that fails leaves no id saved.
		Assert.Equal("newplayer", PlayerPrefs.GetString("id", "newplayer"));
	}
}
