namespace Tests
{
    // The game has its own global Assert class (Assembly-CSharp); inside namespace Tests this name is found first,
    // so the tests' Assert.Equal / Assert.True ... stay xunit's.
    public class Assert : Xunit.Assert
    {
    }
}
