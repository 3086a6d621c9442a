/*
 * Boots a brand-new player frame by frame and checks three stages: the loading window appearing,
 * the shipped data being extracted into the data path, and the state reached by the time the Start
 * button shows.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BootTests
{
    [Fact]
    public void FirstRunOpensTheLoadingWindowAndCopiesAndUnzipsTheShippedData()
    {
        Frames.NewPlayer();
        Frames.Boot();
        Frames.Run(2);
        GameObject window = GameObject.Find("UIRoot/Top/AssetCheckUI");
        Assert.NotNull(window);

        // Extraction is done once HasFinishExtractRes returns 1; the unpacked files must then
        // exist and no data_data.zip may remain in the data path.
        Frames.Until(() => Util.HasFinishExtractRes() == 1);
        Assert.True(File.Exists(Util.DataPath + "files.txt"));
        Assert.True(File.Exists(Util.DataPath + "assetbundle/data/Atlas.json"));
        Assert.False(File.Exists(Util.DataPath + "data_data.zip"));
        Assert.Contains(window.GetComponentsInChildren<Text>(), t => t.text.Length > 0);

        // Tables, the new game's save and the preloaded windows, then the Start button.
        Frames.Until(() => GameObject.Find("UIRoot/Top/AssetCheckUI/StarButton") != null);
        Assert.NotNull(GameObject.Find("UIRoot/Windows/MainCityUI"));
        Assert.NotEmpty(ItemDataMgr.Instance().GetItemListByID(42101));
    }
}
