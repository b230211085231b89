/*
 * Checks that Udf.Slovima writes an amount in Croatian words as kuna and lipa, joining the words
 * of one number without spaces. The cases cover units, tens, hundreds, thousands and a million.
 * Lipa are added only when the decimals are nonzero, and a negative amount is written without its
 * sign.
 */
using Xunit;

namespace Altetro.Tests
{
    public class SlovimaTests : Pomoc
    {
        [Fact]
        public void WritesAmountsInWords()
        {
            Assert.Equal("jedna kuna", Udf.Slovima(1));
            Assert.Equal("pet kuna", Udf.Slovima(5));
            Assert.Equal("dvadesetjedna kuna", Udf.Slovima(21));
            Assert.Equal("sto kuna", Udf.Slovima(100));
            Assert.Equal("stopetnaest kuna", Udf.Slovima(115));
            Assert.Equal("dvanaest kuna i deset lipa", Udf.Slovima(12.10));
            Assert.Equal("pet kuna", Udf.Slovima(-5));
            Assert.Equal("dvijehiljadajedna kuna i jedna lipa", Udf.Slovima(2001.01));
            Assert.Equal("jednahiljadadvjestatridesetčetri kuna i pedesetšest lipa", Udf.Slovima(1234.56));
            Assert.Equal("jedanmilion kuna", Udf.Slovima(1000000));
            Assert.Equal("jedanmiliondvjestatridesetčetrihiljadapetstošezdesetsedam kuna i osamdesetdevet lipa", Udf.Slovima(1234567.89));
            Assert.EndsWith("pedeset lipa", Udf.Slovima(0.50));
        }
    }
}
