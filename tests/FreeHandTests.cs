/*
 * Opens the free-hand scene after the first scene and drives FreeHand's public methods. It checks
 * the text box, the colour picker, the scroll, blinking and reset. The scroll position is read
 * from the back image's local x.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class FreeHandTests : SceneTest
{
    readonly FreeHand board;

    // The first scene's "Ads" with its banner up, then the free-hand scene with the box and the
    // picker hidden.
    public FreeHandTests()
    {
        Make<AdBanner>("Ads");
        Make<Login>("Login");
        Host.Run(0.1);
        SceneManager.LoadScene("freehand");
        // The fields are assigned by hand before the one Host.Frame that sends FreeHand its Start.
        // The box and the picker are hidden first, so Start sees them hidden.
        board = Make<FreeHand>("FreeHand");
        board.inputText = Make<InputField>("Input");
        board.outputText = Make<Text>("Output");
        board.textBox = Make<Image>("TextBox");
        board.backImage = Make<Image>("Back");
        board.colorImage = Make<Image>("Colors");
        board.textBox.gameObject.SetActive(false);
        board.colorImage.gameObject.SetActive(false);
        Host.Frame();
    }

    float X => board.backImage.transform.localPosition.x;

    [Fact]
    public void TypedTextIsShownAndTheBannerComesBack()
    {
        board.inputText.text = "old";
        board.OpenTextBox();
        Assert.Empty(AdServer.Banners);
        Assert.True(board.textBox.gameObject.activeSelf);
        Assert.Equal("", board.inputText.text);

        board.inputText.text = "SLOW";
        board.CloseInput();
        Host.Frame();
        Assert.False(board.textBox.gameObject.activeSelf);
        Assert.Equal("SLOW", board.outputText.text);
        Assert.Single(AdServer.Banners);
    }

    [Fact]
    public void BoxAndPickerNeverOpenTogetherAndAColourButtonColoursTheText()
    {
        board.OpenTextBox();
        board.GetColor();
        Assert.False(board.colorImage.gameObject.activeSelf);
        board.CloseInput();

        board.GetColor();
        board.OpenTextBox();
        Assert.True(board.colorImage.gameObject.activeSelf);
        Assert.False(board.textBox.gameObject.activeSelf);

        board.Color1();
        // The comparison uses Color32 because Color holds unclamped floats. The conversion clamps
        // each channel to 0..1 before scaling, so a channel written as 255 and one written as 1
        // both read 255.
        Assert.Equal(new Color32(255, 255, 0, 255), (Color32)board.outputText.color);
        Assert.False(board.colorImage.gameObject.activeSelf);
        board.OpenTextBox();
        Assert.True(board.textBox.gameObject.activeSelf);
    }

    [Theory]
    [InlineData(nameof(FreeHand.StartLeft), 1200, -5)]
    [InlineData(nameof(FreeHand.StartRight), -1200, 5)]
    public void TextScrollsAcrossAndStartsOver(string button, float from, float step)
    {
        // For StartLeft, the text starts at 1200 and moves -5 a frame. 240 frames reach 0, and 239
        // more reach 1200 - 479 × 5 = -1195. The 480th frame puts it back at 1200 instead of
        // stepping on.
        typeof(FreeHand).GetMethod(button).Invoke(board, null);
        Assert.Equal(from, X);
        Host.Run(4.8);
        Assert.Equal(from + 240 * step, X);
        Host.Run(4.78);
        Assert.Equal(from + 479 * step, X);
        Host.Frame();
        Assert.Equal(from, X);
        Host.Frame();
        Assert.Equal(from + step, X);
    }

    [Fact]
    public void BlinkShowsTheColourForAThirdOfEachCycle()
    {
        board.StartLeft();
        Host.Run(1);
        board.Color8();
        board.Blink();
        Assert.Equal(new[] { "", "r1", "", "", "r1", "" }, Steps(new Graphic[] { null, board.outputText }, 0.45, 0.3, 6));
        // One second of left scroll would leave X at 1200 - 50 × 5 = 950, so 0 here means Blink
        // reset the position.
        Assert.Equal(0, X);
    }

    [Fact]
    public void ResetPutsEverythingBackAndStopsTheScroll()
    {
        board.inputText.text = "SLOW";
        board.outputText.text = "SLOW";
        board.Color8();
        board.StartRight();
        Host.Run(1);

        board.Reset();
        Host.Run(1);
        Assert.Equal("Text", board.outputText.text);
        Assert.Equal("", board.inputText.text);
        Assert.Equal(Color.white, board.outputText.color);
        // X stays 0 for a second after Reset, so the scroll has stopped. A later StartLeft is
        // expected not to bring back the Color8 colour.
        Assert.Equal(0, X);
        board.StartLeft();
        Assert.Equal(Color.white, board.outputText.color);
    }
}
