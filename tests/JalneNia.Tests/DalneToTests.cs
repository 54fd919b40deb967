/*
 * DalneTo's parsers give false or zero for unparsable text or null, yet still convert a real bool
 * or number.
 */
using Xunit;

public class DalneToTests
{
    [Fact]
    public void TextThatDoesNotParseGivesFalseOrZero()
    {
        Assert.False(DalneTo.BoolParse("abc"));
        Assert.Equal(0m, DalneTo.DecimalParse("abc"));
        Assert.Equal(0, DalneTo.IntParse("abc"));
        Assert.Equal(0, DalneTo.IntParse(null));
        Assert.True(DalneTo.BoolParse(true));
        Assert.Equal(12, DalneTo.IntParse("12"));
    }
}
