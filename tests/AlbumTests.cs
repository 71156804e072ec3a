using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using UnityEngine;
using Xunit;

// Albums, secret albums and live videos, through the lobby's buttons.
public class AlbumTests
{
    static string ResFolder(string folder) => Path.Combine(Application.persistentDataPath, ConfigManager.GetConfigResVersion(), folder);
    static string AlbumFile(string name) => Path.Combine(Application.persistentDataPath, "album", name);

    // Taps after a short wait: the game ignores a second tap within 0.1 s.
    static bool Tap(string path)
    {
        EngineLoop.Run(0.5f);
        return ToolkitDebug.Tap(path);
    }

    // Plays a body at a level and balance, then puts both back for the other tests.
    static void At(int level, int coins, System.Action body)
    {
        GameBoot.ToLobby();
        int oldLevel = GameData.GameLevel.Value, oldCoins = GameData.Coin.Value;
        GameData.GameLevel.Value = level;
        GameData.Coin.Value = coins;
        try { body(); }
        finally
        {
            GameData.GameLevel.Value = oldLevel;
            GameData.Coin.Value = oldCoins;
        }
    }

    static void Close(string path)
    {
        Tap(path);
        GameBoot.RunUntil(() => ToolkitDebug.Find(path) == null, 2f);
    }

    // Passed levels' pictures are downloaded, kept encrypted and shown decrypted; one saved for coins lands in the album.
    [Fact]
    public void AlbumShowsPassedLevelsAndSavesAPictureForCoins()
    {
        At(4, 120, () =>
        {
            Assert.True(Tap("Normal/com_hall/btn_album"));
            var loader = () => ToolkitDebug.Find("Popup/com_albums/list_albums/#0/com_loader/loader") as ImageLoader;
            Assert.True(GameBoot.RunUntil(() => loader()?.texture != null, 10f), "first picture shown");
            string cached = Path.Combine(ResFolder("LevelAlbums"), "level_1.jpg");
            Assert.Equal("SGENCRY", File.ReadAllText(cached).Substring(0, 7));
            Assert.Equal(0, ((AlbumItem)ToolkitDebug.Find("Popup/com_albums/list_albums/#5")).isUnlock.selectedIndex);
            Assert.True(Tap("Popup/com_albums/list_albums/#5")); // locked: a tip instead of the picture
            Assert.True(GameBoot.RunUntil(() => (ToolkitDebug.Find("Tips/com_tips/node_tips/text_tips") as TextLabel)?.shownText == Localization.GetContent("lv_unlock"), 2f), "tip");
            Assert.Null(ToolkitDebug.Find("Popup/com_albumsDetail"));

            Assert.True(Tap("Popup/com_albums/list_albums/#0"));
            Assert.True(GameBoot.RunUntil(() => ToolkitDebug.Find("Popup/com_albumsDetail") != null, 3f), "detail");
            Assert.True(Tap("Popup/com_albumsDetail/com_item/btn_download_coin"));
            EngineLoop.Run(0.5f);
            Assert.Equal(70, GameData.Coin.Value);
            byte[] saved = File.ReadAllBytes(AlbumFile("level_1_temp.jpg"));
            Assert.Equal(0x89, saved[0]); // a PNG again
            Assert.Equal(VideoFileCrypto.DecryptFileToBytes(cached), saved);
            Close("Popup/com_albumsDetail/btn_close");
            Close("Popup/com_albums/btn_close1");
        });
    }

    // Too few coins: nothing is spent or saved, and the gold shop opens.
    [Fact]
    public void SavingWithTooFewCoinsOpensTheGoldShop()
    {
        At(4, 10, () =>
        {
            UiMessage(UiMessageIds.AlbumDetailUI_Open, 1);
            Assert.True(GameBoot.RunUntil(() => ToolkitDebug.Find("Popup/com_albumsDetail") != null, 3f), "detail");
            Assert.True(Tap("Popup/com_albumsDetail/com_item/btn_download_coin"));
            Assert.True(GameBoot.RunUntil(() => ToolkitDebug.Find("Popup/com_buygold") != null, 3f), "gold shop");
            Assert.Equal(10, GameData.Coin.Value);
            Assert.False(File.Exists(AlbumFile("level_2_temp.jpg")));
            Close("Popup/com_buygold/btn_close");
            Close("Popup/com_albumsDetail/btn_close");
        });
    }

    // A picture missing on the server is asked for three times, then reported as failed.
    [Fact]
    public void FailedDownloadIsRetriedThenReported()
    {
        GameBoot.ToLobby();
        bool done = false;
        ImageLoadResult result = null;
        ImageLoader2.SetImgLoader(new ImageLoader(), "missing_1", r => { result = r; done = true; }, "LevelAlbums/", "LevelAlbums");
        Assert.True(GameBoot.RunUntil(() => done, 10f), "reported");
        Assert.Null(result);
        Assert.Equal(3, ServerFixture.Requests("v1/LevelAlbums/missing_1.jpg").Split("\"GET\"").Length - 1);
    }

    // A secret album unlocked with gold shows its pictures; one is saved for coins.
    [Fact]
    public void SecretAlbumUnlocksByGoldAndSavesAPicture()
    {
        At(3, 600, () =>
        {
            Assert.True(Tap("Normal/com_hall/LV.3"));
            Assert.True(GameBoot.RunUntil(() => ToolkitDebug.Find("Popup/com_scAlbums/sc_list/#0") != null, 3f), "secret albums");
            Assert.True(Tap("Popup/com_scAlbums/sc_list/#0/btn_unlock"));
            Assert.True(GameBoot.RunUntil(() => ToolkitDebug.Find("Popup/com_scAlbumPreview") != null, 3f), "album preview");
            Assert.True(Tap("Popup/com_scAlbumPreview/btn_gold"));
            Assert.Equal(100, GameData.Coin.Value);
            Assert.Contains(0, GameData.SecretUnlockList.Value);
            Assert.True(Tap("Popup/com_scAlbumPreview/list/#0/btn_detail"));
            Assert.True(GameBoot.RunUntil(() => (ToolkitDebug.Find("Popup/com_secretDetail/com_loader/loader") as ImageLoader)?.texture != null, 5f), "picture shown");
            Assert.True(Tap("Popup/com_secretDetail/btn_download_coin"));
            Assert.Equal(50, GameData.Coin.Value);
            Assert.True(File.Exists(AlbumFile("secret_1_1_temp.jpg")));
            Close("Popup/com_secretDetail/btn_close");
            Close("Popup/com_scAlbumPreview/btn_close");
            Close("Popup/com_scAlbums/btn_close");
        });
    }

    // Each ad counts once its cooldown has passed; the last one unlocks the album.
    [Fact]
    public void SecretAlbumAdsCountAndHonourTheCooldown()
    {
        At(3, GameData.Coin.Value, () =>
        {
            Assert.True(Tap("Normal/com_hall/LV.3"));
            Assert.True(GameBoot.RunUntil(() => ToolkitDebug.Find("Popup/com_scAlbums/sc_list/#1") != null, 3f), "secret albums");
            Assert.True(Tap("Popup/com_scAlbums/sc_list/#1/btn_unlock")); // album 2 unlocks by 3 ads
            const string watch = "Popup/com_scAlbumPreview/btn_watch";
            Assert.True(GameBoot.RunUntil(() => ToolkitDebug.Find(watch) != null, 3f), "album preview");
            try
            {
                for (int ad = 1; ad <= 3; ad++)
                {
                    Assert.True(Tap(watch));
                    int seen = ad;
                    Assert.True(GameBoot.RunUntil(() => GameData.SecretUnlockADs.Value.GetValueOrDefault(1) == seen, 5f), "ad counted");
                    if (ad == 3) break; // the last ad turns the button into the unlock
                    Assert.False(Tap(watch)); // cooling down
                    ServerClock.Init(GameHelper.GetNowTime() + 61);
                    EngineLoop.Run(1.5f);
                }
                Assert.DoesNotContain(1, GameData.SecretUnlockList.Value);
                Assert.True(Tap(watch));
                Assert.True(GameBoot.RunUntil(() => GameData.SecretUnlockList.Value.Contains(1), 5f), "unlocked");
            }
            finally
            {
                ServerClock.Init(System.DateTimeOffset.UtcNow.ToUnixTimeSeconds());
                Close("Popup/com_scAlbumPreview/btn_close");
                Close("Popup/com_scAlbums/btn_close");
            }
        });
    }

    // A secret album paid in dollars makes a web order and opens its pay page; once the test
    // marks the order paid at the server, the player's return to the app polls it and unlocks the album.
    [Fact]
    public void SecretAlbumPaidInDollarsUnlocksOnTheReturnOnceTheOrderIsPaid()
    {
        At(3, GameData.Coin.Value, () =>
        {
            int urls = Application.OpenedUrls.Count;
            Assert.True(Tap("Normal/com_hall/LV.3"));
            Assert.True(GameBoot.RunUntil(() => ToolkitDebug.Find("Popup/com_scAlbums/sc_list/#2") != null, 3f), "secret albums");
            Assert.True(Tap("Popup/com_scAlbums/sc_list/#2/btn_unlock")); // album 3 is paid in dollars
            try
            {
                Assert.True(GameBoot.RunUntil(() => ToolkitDebug.Find("Popup/com_scAlbumPreview") != null, 3f), "album preview");
                Assert.True(Tap("Popup/com_scAlbumPreview/btn_pay"));
                Assert.True(GameBoot.RunUntil(() => Application.OpenedUrls.Count > urls, 5f), "pay page opened");
                string order = Application.OpenedUrls.Last().Split('/').Last();
                Assert.True(ServerFixture.Http.PostAsync(ServerFixture.Url + "/test/markPaid",
                    new StringContent("{\"order_id\":\"" + order + "\"}", Encoding.UTF8, "application/json")).Result.IsSuccessStatusCode);
                Assert.DoesNotContain(2, GameData.SecretUnlockList.Value);

                SaveManager.GetSaveObject().TurnOffTime = GameHelper.GetNowTime(); // no return reward in its cooldown
                EngineLoop.SendApplicationAway();
                Assert.True(GameBoot.RunUntil(() => GameData.SecretUnlockList.Value.Contains(2), 20f), "unlocked");
                Assert.Equal(3, ((AlbumPayWindow)ToolkitDebug.Find("Popup/com_scAlbumPreview")).pay_type.selectedIndex);
            }
            finally
            {
                Close("Popup/com_scAlbumPreview/btn_close");
                Close("Popup/com_scAlbums/btn_close");
            }
        });
    }

    // Each download answers: a level background with no loader gets its texture, a live video that
    // can't be decrypted gets null, and so does one dropped by a hard cancel of the fast queue.
    [Fact]
    public void DownloadsAnswerTheirCallersWhenTheyLoadFailOrAreCancelled()
    {
        GameBoot.ToLobby();
        string bg = ConfigManager.GetLevelUnlockConfig().Last().Name;
        File.Delete(Path.Combine(ImageLoader2.getResPath(), "LevelAlbums", bg + ".jpg"));
        ImageLoadResult shown = null;
        ImageLoader2.SetImgLoader(null, bg, r => shown = r, "LevelAlbums/", "LevelAlbums", true, false, true);
        Assert.True(GameBoot.RunUntil(() => shown != null, 5f), "background");

        string served = Path.Combine(System.AppContext.BaseDirectory, "res", "cdn", ConfigManager.GetConfigResVersion(), "LiveAlbums", "bad_1.mp4");
        File.WriteAllText(served, "not encrypted");
        try
        {
            string got = "none", dropped = "none";
            GartaZa.LiveVideoManager.Instance.GetVideoLocalPath("bad_1", p => got = p);
            Assert.True(GameBoot.RunUntil(() => got == null, 5f), "undecryptable video");
            GartaZa.LiveVideoManager.Instance.GetVideoLocalPath("none_1", p => dropped = p);
            EngineLoop.Run(0.1f);
            GartaZa.LiveVideoManager.Instance.GetVideoLocalPath("none_2", p => { }, true, 1, true);
            Assert.Null(dropped);
        }
        finally
        {
            File.Delete(served);
        }
    }

    // A live video unlocked for coins is downloaded, decrypted for the player and played; it is saved for coins.
    [Fact]
    public void LiveVideoUnlocksForCoinsPlaysDecryptedAndIsSaved()
    {
        At(4, 400, () =>
        {
            Assert.True(Tap("Normal/com_hall/btn_live"));
            Assert.True(GameBoot.RunUntil(() => ToolkitDebug.Find("Popup/com_live/list_/#0") != null, 3f), "live list");
            Assert.True(Tap("Popup/com_live/list_/#0"));
            Assert.True(GameBoot.RunUntil(() => ToolkitDebug.Find("Popup/com_liveDetail") != null, 3f), "live detail");
            Assert.True(Tap("Popup/com_liveDetail/btn_pay"));
            Assert.Equal(400 - 297, GameData.Coin.Value);
            string video = Path.Combine(ResFolder("LiveVideos"), "live_1.mp4");
            var player = () => Object.FindObjectsOfType<UnityEngine.Video.VideoPlayer>().FirstOrDefault(p => (p.url ?? "").EndsWith("live_1.mp4") && p.isPlaying);
            Assert.True(GameBoot.RunUntil(() => player() != null, 10f), "video plays");
            string served = Path.Combine(System.AppContext.BaseDirectory, "res", "cdn", "v1", "LiveAlbums", "live_1.mp4");
            Assert.Equal("SGENCRY", File.ReadAllText(served).Substring(0, 7));
            Assert.Equal(VideoFileCrypto.DecryptFileToBytes(served), File.ReadAllBytes(video));
            Assert.True(Tap("Popup/com_liveDetail/btn_download_coin"));
            Assert.Equal(400 - 297 - 50, GameData.Coin.Value);
            Assert.Equal(File.ReadAllBytes(video), File.ReadAllBytes(AlbumFile("live_1.mp4")));
            Close("Popup/com_liveDetail/btn_close");
            Close("Popup/com_live/btn_close");
        });
    }

    // Each ad adds its share of progress, the cooldown refuses the next one, and the last ad completes it.
    [Fact]
    public void LiveAdsAddProgressAndHonourTheCooldown()
    {
        At(4, GameData.Coin.Value, () =>
        {
            Assert.True(Tap("Normal/com_hall/btn_live"));
            Assert.True(GameBoot.RunUntil(() => ToolkitDebug.Find("Popup/com_live/list_/#1") != null, 3f), "live list");
            Assert.True(Tap("Popup/com_live/list_/#1")); // video 2: 2 ads, 49% each
            Assert.True(GameBoot.RunUntil(() => ToolkitDebug.Find("Popup/com_liveDetail") != null, 3f), "live detail");
            try
            {
                Assert.True(Tap("Popup/com_liveDetail/btn_watchad"));
                Assert.True(GameBoot.RunUntil(() => Progress(1) == 2 + 49, 5f), "first ad");
                Assert.True(Tap("Popup/com_liveDetail/btn_watchad"));
                EngineLoop.Run(3f);
                Assert.Equal(51, Progress(1)); // cooling down
                ServerClock.Init(GameHelper.GetNowTime() + 61);
                Assert.True(Tap("Popup/com_liveDetail/btn_watchad"));
                Assert.True(GameBoot.RunUntil(() => Progress(1) == 100, 5f), "last ad");
            }
            finally
            {
                ServerClock.Init(System.DateTimeOffset.UtcNow.ToUnixTimeSeconds());
                Close("Popup/com_liveDetail/btn_close");
                Close("Popup/com_live/btn_close");
            }
        });
    }

    static int Progress(int index) => GameData.LiveDataDic.Value.TryGetValue(index, out var d) ? d.progress : -1;

    static void UiMessage(uint id, object data) => EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(id, data);
}
