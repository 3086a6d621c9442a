/*
 * These tests drive the game's resource update against a local update server on port 8080. Each
 * test starts a fresh player, boots a GameManager with bUpdate on, and writes update sources that
 * DataGen.MakeUpdate turns into the served update. It then steps frames until a UI object appears,
 * clicks the message box where needed, and checks the downloaded files, the stored version_code
 * and the UI.
 */
using System;
using System.IO;
using System.Net;
using System.Threading;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

// The resource update (GameManager.bUpdate): the update server stand-in serves, on the fixed
// address of Util.GetWebURL (localhost:8080), what DataGen makes from an update source folder.
public class UpdateTests
{
    /// <summary>Makes the update from the given source files and serves it on localhost:8080.</summary>
    static HttpListener Serve(params string[] nameThenText)
    {
        string source = Path.GetFullPath("update-source");
        // The arguments come in name/text pairs, so an odd count throws on the missing text.
        for (int i = 0; i < nameThenText.Length; i += 2)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(source, nameThenText[i])));
            File.WriteAllText(Path.Combine(source, nameThenText[i]), nameThenText[i + 1]);
        }
        // MakeUpdate turns tables/X.json into protobuf at assetbundle/data/x and copies other
        // subfolder files to assetbundle/<path>. Top-level files such as version_code.txt are
        // copied but left out of files_diff.txt.
        DataGen.MakeUpdate(source, "update");
        return UpdateServer.Start("update", 8080);
    }

    /// <summary>Frames.Until, giving the downloads (real time) a moment each frame.</summary>
    static void Until(Func<bool> done) { Frames.Until(() => { Thread.Sleep(2); return done(); }, 15000); }

    static GameManager BootWithUpdate()
    {
        GameManager gm = Frames.Boot();
        gm.bUpdate = true;
        return gm;
    }

    [Fact]
    public void AChangedTableIsDownloadedAfterTheConfirmBoxAndTheGameUsesIt()
    {
        Frames.NewPlayer();
        using (Serve("version_code.txt", "2", "platform.txt", "0",
                     "tables/Information.json", "[{\"ID\":1,\"TEXT\":\"updated\"}]",
                     "ui/Notice.txt", "not a table: the game asks before it downloads"))
        {
            BootWithUpdate();
            Until(() => GameObject.Find("UIRoot/Top/Msgbox/OkButton") != null);
            // Notice.txt is not a table, yet it lands under assetbundle/ui, so its absence shows
            // nothing downloads before OK.
            Assert.False(File.Exists(Util.DataPath + "assetbundle/ui/Notice.txt"));
            EventSystem.Click(GameObject.Find("UIRoot/Top/Msgbox/OkButton"));

            Until(() => GameObject.Find("UIRoot/Top/AssetCheckUI/StarButton") != null);
        }
        // Disposing the listener stopped the server, so these checks only read local files.
        Assert.Equal(File.ReadAllBytes("update/Sgxml/Windows/assetbundle/data/information"), File.ReadAllBytes(Util.DataPath + "assetbundle/data/information"));
        Assert.True(File.Exists(Util.DataPath + "assetbundle/ui/Notice.txt"));
        Assert.Equal("updated", DicDataManager.GetInstance().dic_Information[1].TEXT);
        // The stored version now matches version_code.txt's "2".
        Assert.Equal(2, PlayerPrefs.GetInt("version_code"));
        Assert.Contains(GameObject.Find("UIRoot/Top/AssetCheckUI").GetComponentsInChildren<Text>(), t => t.text.StartsWith("下载速度:"));
    }

    [Fact]
    public void WithoutTheUpdateServerTheGameAsksForPlatformTxtAgainUntilItAnswers()
    {
        Frames.NewPlayer();
        GameManager gm = BootWithUpdate();
        // No server answers, so the game schedules a retry and shows no AssetCheckUI; serving
        // afterwards lets that retry succeed.
        Until(() => gm.IsInvoking("CheckStrongUpdateAgain"));
        Assert.Null(GameObject.Find("UIRoot/Top/AssetCheckUI"));

        using (Serve("version_code.txt", "1", "platform.txt", "0"))
            Until(() => GameObject.Find("UIRoot/Top/AssetCheckUI/StarButton") != null);
    }

    [Fact]
    public void PlatformTxtNamingANewAppAsksToDownloadItAndQuits()
    {
        Frames.NewPlayer();
        PlayerPrefs.SetInt("version_code", 7);
        using (Serve("version_code.txt", "1", "platform.txt", "0|http://localhost:8080/app"))
        {
            BootWithUpdate();
            Until(() => GameObject.Find("UIRoot/Top/Msgbox/OkButton") != null);
        }
        EventSystem.Click(GameObject.Find("UIRoot/Top/Msgbox/OkButton"));
        Assert.True(Application.quitRequested);
        // Confirming the new app resets the stored version_code from 7 to 0.
        Assert.Equal(0, PlayerPrefs.GetInt("version_code"));
        Assert.Null(GameObject.Find("UIRoot/Top/AssetCheckUI"));
    }
}
