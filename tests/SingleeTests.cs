/*
 * Checks that CardTrans returns the request text unchanged, through both Singlee and SingleeClass,
 * including after AboutBox.
 */
using SINGLEELib;
using Xunit;

public class SingleeTests {
    [Fact]
    public void CardTransThroughTheCoclassInterfaceAnswersTheRequest() {
        Singlee control = new Singlee();
        // The comma decimal, euro sign and dash check that non-ASCII text comes back intact.
        Assert.Equal("SALE 12,50 € – Zürich", control.CardTrans("SALE 12,50 € – Zürich"));
    }

    [Fact]
    public void AboutBoxReturnsAndTheControlStillAnswers() {
        SingleeClass control = new SingleeClass();
        control.AboutBox();
        Assert.Equal("BALANCE", control.CardTrans("BALANCE"));
    }
}
