/*
 * Checks the collection scene: items built from enemy.xml, with a mosaic picture for undiscovered
 * creatures, lookups by name and id, the detail card, and the just-caught record in isyouguai.xml.
 * That record opens the card on entering and is cleared on closing the card or going home.
 * Discover puts an edited copy of the shipped enemy.xml in the save folder before the scene reads
 * it.
 */
using System.IO;
using System.Linq;
using System.Xml;
using UnityEngine;
using Xunit;

public class Collection : Play
{
    // enemy.xml with creature 1002 discovered.
    void Discover()
    {
        // Starting from the file in streaming assets lets every other creature keep its shipped
        // state. Index 1 is the second element.
        var doc = new XmlDocument();
        doc.Load(Path.Combine(Application.streamingAssetsPath, "enemy.xml"));
        ((XmlElement)doc.DocumentElement.ChildNodes[1]).SetAttribute("isvisible", "true");
        doc.Save(Path.Combine(save, "enemy.xml"));
    }

    [Fact]
    public void Collection_OneItemACreatureDiscoveredOnesShowTheirPicture()
    {
        Discover();
        Enter("Collect");
        // There are nine items, one per creature. The first is undiscovered and shows its mosaic,
        // while the second was discovered by Discover.
        Assert.Equal(9, Player.Objects.Count(o => o.name == "item(Clone)"));
        Assert.Equal("神怪1马赛克", Picture("item(Clone)", 1));
        Assert.Equal("神怪2", Picture("item(Clone)", 2));
        Assert.Equal("青木灵", Player.Find("item(Clone)", 2).transform.GetChild(0).GetComponent<UnityEngine.UI.Text>().text);
        Assert.Equal("传说", Picture("xiyou", 9));
        // The name shown on the discovered item maps back to id 1002.
        Assert.Equal(1002, Get<LoadIfo>("list").FindEnemyForName("青木灵").ID);
    }

    [Fact]
    public void Collection_FindEnemyForIDFindsTheCreatureWithThatId()
    {
        Enter("Collect");
        // The id goes in as a string and comes back as the int 1001, with no discovery needed for
        // the lookup.
        EnemyInfo found = Get<LoadIfo>("list").FindEnemyForID("1001");
        Assert.Equal(1001, found.ID);
        Assert.Equal("小火狐", found.name);
        Assert.Equal("神怪1", found.Image);
    }

    [Fact]
    public void Card_ADiscoveredItemOpensItAMosaicOneDoesNot()
    {
        Discover();
        Enter("Collect");
        // Clicking an undiscovered item opens no card.
        Click("item(Clone)", 1);
        Assert.Null(Player.Find("card"));
        Click("item(Clone)", 2);
        Assert.Equal("神怪2", Picture("picture"));
        Assert.Equal("青木灵", Player.Find("picture").transform.GetChild(0).GetComponent<UnityEngine.UI.Text>().text);
        Assert.Equal("森林里的精灵，能让枯枝发芽。", Text("text"));
        Assert.Equal("站着不动的时候像一棵树。", Text("tucao"));
    }

    [Fact]
    public void JustCaught_CardOpensOnEnteringAndClosingItClearsTheRecord()
    {
        // asd 1 marks a catch not yet seen, so the card for 1009 opens without a click.
        Save("isyouguai.xml", "<Isyouguai><isyouguai isyou=\"true\" Id=\"1009\" currentime=\"0\" currentBool=\"true\" asd=\"1\" name=\"金翅鸟\" /></Isyouguai>");
        Enter("Collect");
        Assert.Equal("神怪9", Picture("picture"));
        Assert.Equal("传说中的神鸟，一年只出现几次。", Text("text"));
        Click("close");
        Assert.Null(Player.Find("card"));
        // Closing resets asd to 0, so the card won't open again on the next entry.
        Assert.Equal("0", Saved("isyouguai.xml").GetAttribute("asd"));
    }

    [Fact]
    public void JustCaught_GoingBackHomeClearsTheRecord()
    {
        Save("isyouguai.xml", "<Isyouguai><isyouguai isyou=\"true\" Id=\"1009\" currentime=\"0\" currentBool=\"true\" asd=\"1\" name=\"金翅鸟\" /></Isyouguai>");
        Enter("Collect");
        // Leaving through back clears the record the same way, even though the card was never
        // closed.
        Click("back");
        Assert.Equal("HP", Player.Scene);
        Assert.Equal("0", Saved("isyouguai.xml").GetAttribute("asd"));
    }
}
