/*
 * Checks the radian to Deg16 conversion both ways: a quarter turn is 5184000 units, and a negative
 * angle wraps by adding a full turn of 20736000.
 */
using System;
using Melvovex.TotalStation.Calc.CogoCalc;
using Xunit;

namespace Melvovex.TotalStation.Calc.Tests
{
    public class CogoTests
    {
        [Fact]
        public void Deg16_ConvertsAndWrapsNegativeAngles()
        {
            Assert.Equal(5184000, Cogo.RadToDeg16(Math.PI / 2));
            Assert.Equal(15552000, Cogo.RadToDeg16(-Math.PI / 2));
            Assert.Equal(Math.PI / 2, Cogo.Deg16ToRad(5184000), 12);
            Assert.Equal(Math.PI * 3 / 2, Cogo.Deg16ToRad(-5184000), 12);
        }
    }
}
