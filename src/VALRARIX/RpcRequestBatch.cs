/*
 * Groups RpcRequest messages under one required token string so that they travel as a single
 * protobuf-net message, with each request nested under tag 2 in list order.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace VALRARIX
{
	[global::System.Serializable, ProtoBuf.ProtoContract(Name = @"RpcRequestBatch")]
  public class RpcRequestBatch : IExtensible
  {
		public RpcRequestBatch() {}
		
		private string _token;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"token", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string token
		{
			get { return _token; }
			set { _token = value; }
		}
		/// <summary>
		/// Never null. A batch with no requests still carries the token but writes no tag 2
		/// entries, and it reads back with an empty list.
		/// </summary>
		private readonly List<RpcRequest> _requestList = new List<RpcRequest>();
		[global::ProtoBuf.ProtoMember(2, Name=@"requestList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<RpcRequest> requestList
		{
			get { return _requestList; }
		}
		 
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
