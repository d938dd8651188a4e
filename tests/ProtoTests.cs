using System.IO;
using ProtoBuf;
using SoltaTo.PB.Proto;
using Xunit;

public class ProtoTests
{
    [Fact]
    public void RequestSurvivesProtobufRoundTrip()
    {
        var stream = new MemoryStream();
        Serializer.Serialize(stream, new CheckRoleNameReq { name = "lord" });
        stream.Position = 0;
        Assert.Equal("lord", Serializer.Deserialize<CheckRoleNameReq>(stream).name);
        Assert.Equal(0xa4, (int)CheckRoleNameReq.DEF.ID);
    }
}
