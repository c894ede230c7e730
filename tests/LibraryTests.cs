/*
 * Exercises the game library's data types under xUnit: how counter-attack settings order and
 * compare, when an observed list raises its change event, how a proxied bubble becomes a type/data
 * pair, how levels load from a Resources folder, and how FlatBuffers tables and structs read back
 * after building. Library log lines are caught with Player.Capture so the tests can assert on
 * them. The level test creates Resources/LevelData under the working directory.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Google.FlatBuffers;
using QuameVio.BubbleShooter;
using QuameVio.BubbleShooter.FlatBuffers;
using Xunit;

public class LibraryTests
{
    [Fact]
    public void CounterAttackSettingsSortByHealthThenEnabledThenTheOtherFields()
    {
        var healthy = new CounterAttackSetting {enabled = true, healthPercent = 50};
        var disabled = new CounterAttackSetting {healthPercent = 30};
        var twoAttacks = new CounterAttackSetting {enabled = true, healthPercent = 30, numberOfAttacks = 2};
        var oneAttack = new CounterAttackSetting {enabled = true, healthPercent = 30, numberOfAttacks = 1};
        var settings = new List<CounterAttackSetting> {healthy, disabled, twoAttacks, oneAttack};
        // Settings sort by health ascending, then enabled before disabled, then the remaining
        // fields. Both 30% settings come before the 50% one. Of those, the two enabled ones come
        // before the disabled one, and one attack comes before two.
        settings.Sort();
        Assert.Equal(new[] {oneAttack, twoAttacks, disabled, healthy}, settings);

        // The assertions below show that copy is a separate value. Setting its dragonfly weight
        // leaves oneAttack at 0, so the two no longer match, and 0 sorts first.
        var copy = oneAttack;
        Assert.True(oneAttack.Equals(copy));
        Assert.Equal(0, oneAttack.CompareTo(copy));
        copy.dragonFlyWeight = 1;
        Assert.False(oneAttack.Equals(copy));
        Assert.True(oneAttack.CompareTo(copy) < 0);
    }

    [Fact]
    public void ObservedListRaisesChangedAfterTheStore()
    {
        var list = new ObservedList<string> {"a", "b"};
        var seen = new List<string>();
        // The handler reads the list while the event fires, so the recorded text shows the value
        // already stored, not the old one.
        list.Changed += index => seen.Add(index + "=" + list[index]);
        list[1] = "c";
        list.Add("d");
        list.Insert(0, "z");
        list.Remove("a");
        list.RemoveAll(item => item == "z");
        // Trace: setting index 1 gives a,c. Add puts d at 2. Insert puts z at 0, giving z,a,c,d.
        // Removing a raises its old index 1, which now holds c. Removing z raises 0, which now
        // holds c.
        Assert.Equal(new[] {"1=c", "2=d", "0=z", "1=c", "0=c"}, seen);
    }

    public class BubbleProxy : DispatchProxy
    {
        /// <summary>
        /// Static so the test can check by reference that the pair keeps this exact dictionary.
        /// </summary>
        public static readonly Dictionary<string, object> SaveData = new Dictionary<string, object> {{"lives", 2}};

        protected override object Invoke(MethodInfo method, object[] args)
        {
            // Only the bubbleType getter and GetSaveData get real answers; every other call gets
            // null.
            return method.Name == "get_bubbleType" ? 7 : method.Name == "GetSaveData" ? SaveData : null;
        }
    }

    [Fact]
    public void FromBubbleCopiesTypeAndSaveData()
    {
        var pair = BubbleTypeBubbleDataPair.FromBubble(DispatchProxy.Create<IBubble, BubbleProxy>());
        Assert.Equal(7, pair.bubbleType);
        Assert.Same(BubbleProxy.SaveData, pair.bubbleData);
    }

    [Fact]
    public void LevelsLoadFromResources()
    {
        var loader = new StubLevelLoader();
        ILevelData level = null;
        // As the logged path shows, only the extension is dropped before the LevelData/ prefix is
        // added. A missing asset logs an error and leaves level null.
        var output = Player.Capture(() => Assert.False(loader.TryLoadFromResources("missing.txt", out level)));
        Assert.Null(level);
        Assert.Contains("fileWithoutExtension LevelData/missing", output);
        Assert.Contains("Error: [QuameVio.BubbleShooter.StubLevelLoader] null levelTextAsset from LevelData/missing", output);
        Player.Capture(() => Assert.Null(loader.LoadFromResources("missing")));
        Assert.False(loader.TryLoadFromResourcesPath("", out level));

        // These paths are relative to the working directory. With a one-byte file present the
        // asset is found, and the stub loader then throws NotImplementedException instead of
        // returning false.
        Directory.CreateDirectory("Resources/LevelData");
        File.WriteAllBytes("Resources/LevelData/present.bytes", new byte[] {1});
        Player.Capture(() => Assert.Throws<NotImplementedException>(() => loader.TryLoadFromResources("present.bytes", out level)));

        // A .txt extension is replaced, a missing one is added, and null gives the bare extension.
        Assert.Equal("level1.bytes", loader.CorrectFileExtension("level1.txt"));
        Assert.Equal("level1.bytes", loader.CorrectFileExtension("level1"));
        Assert.Equal(".bytes", loader.CorrectFileExtension(null));
    }

    [Fact]
    public void BubbleDataReadsBack()
    {
        var builder = new FlatBufferBuilder(64);
        var item = builder.CreateString("key");
        builder.Finish(BubbleData.CreateBubbleData(builder, bubbleType: 3, col: -2, row: 5, colorMask: 12,
            isRandomizable: true, randomType: 4, wofLetter: 7, itemOffset: item, secondaryColor: 8,
            secondaryRandomComplimentMethod: 2).Value);

        var bubble = BubbleData.GetRootAsBubbleData(builder.DataBuffer);
        Assert.Equal((3, -2, 5, 12, true, 4), (bubble.BubbleType, bubble.Col, bubble.Row, bubble.ColorMask, bubble.IsRandomizable, bubble.RandomType));
        Assert.Equal((7, "key", 8, 2), (bubble.WofLetter, bubble.Item, bubble.SecondaryColor, bubble.SecondaryRandomComplimentMethod));
        // Fields not passed to CreateBubbleData read back as their defaults.
        Assert.Equal((false, 0), (bubble.IsOn, bubble.Lives));
    }

    [Fact]
    public void BossCounterAttackReadsBack()
    {
        var builder = new FlatBufferBuilder(32);
        var offset = BossCounterAttack.CreateBossCounterAttack(builder, true, 40, 10, 1, 2, 3, 4, 5, 6, 7, 8, 9, 11);
        // A struct is written inline without Finish, and a FlatBuffers offset counts back from the
        // end of the buffer, so the struct starts at Length minus the offset.
        var attack = new BossCounterAttack().__assign(builder.DataBuffer.Length - offset.Value, builder.DataBuffer);
        Assert.Equal((true, 40, 10, 1, 2, 3), (attack.Enabled, attack.HealthPercent, attack.CoverPercent, attack.RedWeight, attack.BlueWeight, attack.YellowWeight));
        Assert.Equal((4, 5, 6, 7, 8, 9, 11), (attack.GreenWeight, attack.TealWeight, attack.PurpleWeight, attack.StoneWeight, attack.ChompyWeight, attack.DragonflyWeight, attack.NumberOfAttacks));
    }

    [Fact]
    public void WheelLevelDataReadsBack()
    {
        var builder = new FlatBufferBuilder(64);
        var letters = new Offset<RandomLetterTable>[2];
        for (int i = 0; i < letters.Length; i++)
        {
            // Each letter entry is an empty table; the test only needs offsets to build the
            // vector.
            builder.StartTable(0);
            letters[i] = new Offset<RandomLetterTable>(builder.EndTable());
        }

        var vector = WheelLevelData.CreateRandomLetterBubblesVector(builder, letters);
        var clue = builder.CreateString("A fruit");
        var answer = builder.CreateString("APPLE");
        builder.Finish(WheelLevelData.CreateWheelLevelData(builder, clue, answer, 0.5f, 0.25f, vector).Value);

        var wheel = WheelLevelData.GetRootAsWheelLevelData(builder.DataBuffer);
        Assert.Equal(("A fruit", "APPLE", 0.5f, 0.25f), (wheel.CluePrompt, wheel.Answer, wheel.SuperFillRate, wheel.SuperDrainRate));
        Assert.Equal(2, wheel.RandomLetterBubblesLength);
        // Vector elements are read in place from the builder's own buffer, not copied out.
        Assert.Same(builder.DataBuffer, wheel.RandomLetterBubbles(1).Value.ByteBuffer);
    }
}
