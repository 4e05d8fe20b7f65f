using CommunicationComponents;
using Xunit;

public class HelperTests
{
    [Fact]
    public void SerializedXmlStartsWithTheDeclaration()
    {
        string xml = CommunicationComponentsHelper.SerializeObject("text");
        Assert.Equal('<', xml[0]);
        Assert.Equal("text", CommunicationComponentsHelper.DeserializeObject<string>(xml));
    }
}
