/*
 * Wraps one remote call as a protobuf-net message: a required int call type, a required long time
 * value and an optional byte payload whose contents this class does not interpret.
 */
using System;
using ProtoBuf;

namespace VALRARIX
{
	[global::System.Serializable, ProtoBuf.ProtoContract(Name = @"RpcRequest")]
  public class RpcRequest : IExtensible
  {
		public RpcRequest() {}
		
		private int _rpcType;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"rpcType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int rpcType
		{
			get { return _rpcType; }
			set { _rpcType = value; }
		}

		private long _rpcTime;
		/// <summary>
		/// Written as a plain varint, so a large positive value takes up to nine bytes and any
		/// negative value takes ten.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"rpcTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long rpcTime
		{
			get { return _rpcTime; }
			set { _rpcTime = value; }
		}
		
		private byte[] _data;
		/// <summary>
		/// Optional, with a null default. When data is null, nothing is written for tag 3, and a
		/// message without tag 3 reads back with data still null, so callers must check before use.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public byte[] data
		{
			get { return _data; }
			set { _data = value; }
		}
		 
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
