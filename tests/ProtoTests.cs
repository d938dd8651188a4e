/*
 * Checks protobuf-net serialization of the generated message classes, and that the messages the
 * client receives have unique ids. Messages are written to a MemoryStream and read back, either
 * with the generic Serializer or by runtime type through Serializer.NonGeneric.
 */
using System;
using System.IO;
using System.Linq;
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
        // The stream must be rewound, or deserializing would start at its end.
        stream.Position = 0;
        Assert.Equal("lord", Serializer.Deserialize<CheckRoleNameReq>(stream).name);
        // Each message's nested DEF enum carries its id.
        Assert.Equal(0xa4, (int)CheckRoleNameReq.DEF.ID);
    }

    [Fact]
    public void ResponseWithNestedListSurvivesRoundTripByType()
    {
        var sent = new RecvTaskRewardResp { id = 7, rewards = new Reward() };
        sent.rewards.items.Add(new ItemsField { item_id = 1001, count = 3 });
        // An item with count 0 must still come back as its own entry, keeping both items in order.
        sent.rewards.items.Add(new ItemsField { item_id = 1002, count = 0 });
        var stream = new MemoryStream();
        Serializer.NonGeneric.Serialize(stream, sent);
        stream.Position = 0;
        var got = (RecvTaskRewardResp)Serializer.NonGeneric.Deserialize(typeof(RecvTaskRewardResp), stream);
        Assert.Equal(7, got.id);
        Assert.Equal(new[] { 1001, 1002 }, got.rewards.items.Select(i => i.item_id));
        Assert.Equal(new[] { 3, 0 }, got.rewards.items.Select(i => i.count));
    }

    [Fact]
    public void ResponsesAndPushesHaveDistinctIds()
    {
        // The client finds the handler of an incoming frame by its id, so no two messages it receives may share one.
        var ids = typeof(CheckRoleNameReq).Assembly.GetTypes()
            .Where(t => t.Namespace == "SoltaTo.PB.Proto" && !t.Name.EndsWith("Req") && t.GetNestedType("DEF") != null)
            .Select(t => (t.Name, Id: (int)Enum.Parse(t.GetNestedType("DEF"), "ID")))
            .ToList();
        // Any id shared by two or more types becomes a comma-joined list of their names, so a
        // clash fails with those names shown.
        Assert.Empty(ids.GroupBy(x => x.Id).Where(g => g.Count() > 1).Select(g => string.Join(",", g.Select(x => x.Name))));
    }
}
