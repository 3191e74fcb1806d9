using System.IO;
using ProtoBuf;
using VALRARIX;
using Xunit;

public class WireContractTests
{
	[Fact]
	public void RequestBatchKeepsItsRequestsInOrderOnTheWire()
	{
		var batch = new RpcRequestBatch { token = "session-1" };
		batch.requestList.Add(new RpcRequest { rpcType = 3, rpcTime = 1000, data = new byte[] { 1, 2, 3 } });
		batch.requestList.Add(new RpcRequest { rpcType = 7, rpcTime = 2000, data = new byte[0] });

		var stream = new MemoryStream();
		Serializer.Serialize(stream, batch);
		stream.Position = 0;
		var back = Serializer.Deserialize<RpcRequestBatch>(stream);

		Assert.Equal("session-1", back.token);
		Assert.Equal(2, back.requestList.Count);
		Assert.Equal(3, back.requestList[0].rpcType);
		Assert.Equal(1000, back.requestList[0].rpcTime);
		Assert.Equal(new byte[] { 1, 2, 3 }, back.requestList[0].data);
		Assert.Equal(7, back.requestList[1].rpcType);
	}
}
