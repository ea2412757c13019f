using CaptureCard_Net;
using Xunit;

public class CaptureCardTests
{
    [Fact]
    public void GetVersion_ReturnsTheSdkVersion()
    {
        Assert.False(string.IsNullOrEmpty(CardDev.IMV_FG_GetVersion()));
    }
}
