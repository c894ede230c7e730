/*
 * Checks bubble color masks and the weighted color randomizer through their public calls. Masks
 * are combined with | and the assertions pin each query, the order of Split and GetEnumerable, and
 * the colorless case. Randomizer cases build one through Randomizer, pick many times or in a fixed
 * order, and check that zero weights are skipped, that once keeps its picks until a reset, and
 * that change events fire only on a real change.
 */
using System;
using System.Collections.Generic;
using QuameVio.BubbleShooter;
using Xunit;
using static QuameVio.BubbleShooter.BubbleColorMask;

public class ColorTests
{
    [Fact]
    public void MaskQueries()
    {
        var redGreen = red | green;
        // IsColor needs every color of its argument in the mask: red|green holds red but not blue,
        // so red|blue fails.
        Assert.True(redGreen.IsColor(red));
        Assert.False(redGreen.IsColor(red | blue));
        // HasAtLeastOneColor needs any overlap; RemoveColor drops the shared colors and ignores
        // blue, which was never there.
        Assert.True(redGreen.HasAtLeastOneColor(red | blue));
        Assert.False(redGreen.HasAtLeastOneColor(blue));
        Assert.Equal(green, redGreen.RemoveColor(red | blue));
        Assert.Equal(2, redGreen.GetLength());
        Assert.True(redGreen.HasMultipleColors());
        Assert.False(redGreen.IsSingleColor());
        Assert.True(teal.IsSingleColor());
        // A mask with no color counts as neither single nor multiple.
        Assert.False(colorless.IsSingleColor() || colorless.HasMultipleColors());

        var all = red | yellow | green | blue | purple | teal;
        // The six named colors together make IsEverything true; removing teal makes it false.
        Assert.True(all.IsEverything());
        Assert.False(all.RemoveColor(teal).IsEverything());
        // Split lists blue, green, purple, red, teal, yellow, while GetEnumerable gives yellow
        // before teal, so the two walk the mask in different orders.
        Assert.Equal(new[] {blue, green, purple, red, teal, yellow}, all.Split());
        Assert.Empty(colorless.Split());
        Assert.Equal(new[] {yellow, teal}, (teal | yellow).GetEnumerable());
    }

    /// <summary>
    /// Passes the weights in the constructor's order blue, red, green, yellow, with zero for the
    /// last two weights and RandomType r1.
    /// </summary>
    private static ColorRandomizer Randomizer(RandomMethod method, float blue, float red, float green = 0, float yellow = 0)
    {
        return new ColorRandomizer(RandomType.r1, method, blue, red, green, yellow, 0, 0);
    }

    [Fact]
    public void ZeroWeightColorsAreNeverPicked()
    {
        var randomizer = Randomizer(RandomMethod.each, 0, 1, 0, 1);
        var picked = new HashSet<BubbleColorMask>();
        // With red and yellow weighted 1 each, missing one of them in 200 picks has a chance of
        // about 2 in 2^200, so the set must be exactly red and yellow.
        for (int i = 0; i < 200; i++)
            picked.Add(randomizer.GetRandomColor());
        Assert.Equal(new HashSet<BubbleColorMask> {red, yellow}, picked);
        // With every weight zero, the pick is colorless.
        Assert.Equal(colorless, Randomizer(RandomMethod.each, 0, 0).GetRandomColor());
    }

    [Fact]
    public void OnceKeepsItsPicksUntilReset()
    {
        var randomizer = Randomizer(RandomMethod.once, 0, 1, 1);
        var main = randomizer.GetRandomColor();
        Assert.True(main == red || main == green);
        // In once mode the complement is the other weighted color: a red main gives green.
        var complement = randomizer.GetRandomComplementOnce();
        Assert.Equal((red | green).RemoveColor(main), complement);
        Assert.Equal(complement, randomizer.GetRandomComplementEach());

        // Weighting only blue now would change any fresh pick, so equal results below prove the
        // picks were kept.
        randomizer.redRandomWeight = 0;
        randomizer.greenRandomWeight = 0;
        randomizer.blueRandomWeight = 1;
        Assert.Equal(main, randomizer.GetRandomColor());
        Assert.Equal(complement, randomizer.GetRandomComplementOnce());

        // After the reset the pick follows the new weights, and with blue the only weighted color
        // both complements come back colorless.
        randomizer.ResetActiveRandomBubble();
        Assert.Equal(blue, randomizer.GetRandomColor());
        Assert.Equal(colorless, randomizer.GetRandomComplementEach());
        Assert.Equal(colorless, randomizer.GetRandomComplementOnce());
    }

    [Fact]
    public void ComplementsNeedRandomMethodOnce()
    {
        var randomizer = Randomizer(RandomMethod.each, 1, 1);
        var complements = new List<BubbleColorMask>();
        // In each mode both complement calls give colorless and log the error, in LogIt's
        // [context] form behind the console's "Error: " lead.
        var output = Player.Capture(() =>
        {
            complements.Add(randomizer.GetRandomComplementOnce());
            complements.Add(randomizer.GetRandomComplementEach());
        });
        Assert.Equal(new[] {colorless, colorless}, complements);
        Assert.Contains("Error: [ColorRandomizer] GetRandomComplement only works if randomMethod is equal to RandomMethod.once.", output);
    }

    [Fact]
    public void ChangeEventsFireOnlyOnAChange()
    {
        var randomizer = Randomizer(RandomMethod.each, 1, 1);
        var changes = new List<object>();
        randomizer.RandomMethodChangedEvent += method => changes.Add(method);
        randomizer.BlueRandomWeightChangedEvent += weight => changes.Add(weight);
        // Setting the current method and weight again fires nothing; only the two real changes are
        // recorded, the weight as a float.
        randomizer.randomMethod = RandomMethod.each;
        randomizer.blueRandomWeight = 1;
        randomizer.randomMethod = RandomMethod.once;
        randomizer.blueRandomWeight = 2;
        Assert.Equal(new object[] {RandomMethod.once, 2f}, changes);
    }
}
