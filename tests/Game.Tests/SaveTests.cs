/*
 * Boots a fresh player to the start button and checks the save: each Write/Read pair on
 * GameDataConfig round-trips through JSON unchanged, and a coin value written before a restart is
 * read back after it.
 */
using System.Linq;
using System.Reflection;
using LitJson;
using UnityEngine;
using Xunit;

public class SaveTests
{
    static void BootToStart()
    {
        Frames.Boot();
        Frames.Until(() => GameObject.Find("UIRoot/Top/AssetCheckUI/StarButton") != null);
    }

    [Fact]
    public void EveryManagersSaveReadsBackAsWritten()
    {
        Frames.NewPlayer();
        BootToStart();
        GameDataConfig config = ISingleton<GameDataConfig>.Instance();
        MethodInfo[] methods = typeof(GameDataConfig).GetMethods();
        int pairs = 0;
        foreach (MethodInfo write in methods.Where(m => m.Name.StartsWith("Write") && m.GetParameters().Length == 1))
        {
            // Substring(5) drops the "Write" prefix, so WritePlayerData pairs with a parameterless
            // ReadPlayerData. A Write that has no such Read is skipped.
            MethodInfo read = methods.FirstOrDefault(m => m.Name == "Read" + write.Name.Substring(5) && m.GetParameters().Length == 0);
            if (read == null) continue;
            object saved = read.Invoke(config, null);
            write.Invoke(config, new[] { saved });
            Assert.Equal(JsonMapper.ToJson(saved), JsonMapper.ToJson(read.Invoke(config, null)));
            pairs++;
        }
        // Guards against the name filter matching fewer pairs than the config holds.
        Assert.True(pairs >= 28);
    }

    [Fact]
    public void ASecondStartReadsTheSave()
    {
        Frames.NewPlayer();
        BootToStart();
        GameDataMgr player = ISingleton<GameDataMgr>.Instance();
        player.Coin = 1234;
        ISingleton<GameDataConfig>.Instance().WritePlayerData(player);

        // Restart keeps the save written above, so the second boot must load it.
        Frames.Restart();
        BootToStart();
        Assert.Equal(1234, ISingleton<GameDataMgr>.Instance().Coin);
        Assert.NotEmpty(ItemDataMgr.Instance().GetItemListByID(42101));
    }
}
