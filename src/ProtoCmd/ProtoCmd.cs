/*
 * Declares the protobuf-net enums for archive sections, message commands, error codes and login
 * results. Each ProtoEnum attribute fixes a member's name and number. The number is what gets
 * serialized, so renaming a C# member keeps its wire value, while changing Value alters it.
 */
using ProtoBuf;
namespace ProtoCmd
{
	/// <summary>
	/// Max (4) is one past the last section, Bag (3), so the values 1 through 3 cover every real
	/// section.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"ArchiveNameCode")]
	public enum ArchiveNameCode
	{
		
		[global::ProtoBuf.ProtoEnum(Name=@"Player", Value=1)]
		Player = 1,		
		[global::ProtoBuf.ProtoEnum(Name=@"Activity", Value=2)]
		Activity = 2,		
		[global::ProtoBuf.ProtoEnum(Name=@"Bag", Value=3)]
		Bag = 3,		
		[global::ProtoBuf.ProtoEnum(Name=@"Max", Value=4)]
		Max = 4
	}
	
	/// <summary>
	/// Commands below 10000 are requests and those from 10000 up are responses; both sides are
	/// grouped by hundreds, with 1xx for login and ping, 2xx recharge, 3xx economy, 4xx active code
	/// and 5xx archive.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"CmdNumber")]
	public enum CmdNumber
	{
		
		[global::ProtoBuf.ProtoEnum(Name=@"ClientCmdNone", Value=0)]
		ClientCmdNone = 0,
		[global::ProtoBuf.ProtoEnum(Name=@"RequestLoginCmd", Value=101)]
		RequestLoginCmd = 101,
		[global::ProtoBuf.ProtoEnum(Name=@"RequestPingCmd", Value=102)]
		RequestPingCmd = 102,
		[global::ProtoBuf.ProtoEnum(Name=@"RequestRechargeOrderCmd", Value=201)]
		RequestRechargeOrderCmd = 201,
		[global::ProtoBuf.ProtoEnum(Name=@"RequestRechargeResultCmd", Value=202)]
		RequestRechargeResultCmd = 202,
		[global::ProtoBuf.ProtoEnum(Name=@"RequestRechargeConfirmCmd", Value=203)]
		RequestRechargeConfirmCmd = 203,
		[global::ProtoBuf.ProtoEnum(Name=@"RequestEconomyListCmd", Value=301)]
		RequestEconomyListCmd = 301,
		/// <summary>
		///list新增
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"RequestAddEconomyCmd", Value=302)]
		RequestAddEconomyCmd = 302,
		/// <summary>
		///List使用
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"RequestUseEconomyCmd", Value=303)]
		RequestUseEconomyCmd = 303,
		[global::ProtoBuf.ProtoEnum(Name=@"RequestExchangeActiveCodeCmd", Value=401)]
		RequestExchangeActiveCodeCmd = 401,
		[global::ProtoBuf.ProtoEnum(Name=@"RequestUpArchiveCmd", Value=501)]
		RequestUpArchiveCmd = 501,
		[global::ProtoBuf.ProtoEnum(Name=@"RequestDownArchiveCmd", Value=502)]
		RequestDownArchiveCmd = 502,
		/// <summary>
		/// Each response is its request number plus 10000, for example RequestRechargeOrderCmd 201
		/// and RespondRechargeOrderCmd 10201; ServerCmdNone 10000 likewise mirrors ClientCmdNone 0,
		/// and RspErrorCmd 19901 is the only response without a matching request.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"ServerCmdNone", Value=10000)]
		ServerCmdNone = 10000,
		[global::ProtoBuf.ProtoEnum(Name=@"RespondLoginCmd", Value=10101)]
		RespondLoginCmd = 10101,
		[global::ProtoBuf.ProtoEnum(Name=@"RespondPingCmd", Value=10102)]
		RespondPingCmd = 10102,
		[global::ProtoBuf.ProtoEnum(Name=@"RespondRechargeOrderCmd", Value=10201)]
		RespondRechargeOrderCmd = 10201,
		[global::ProtoBuf.ProtoEnum(Name=@"RespondRechargeResultCmd", Value=10202)]
		RespondRechargeResultCmd = 10202,
		[global::ProtoBuf.ProtoEnum(Name=@"RespondRechargeConfirmCmd", Value=10203)]
		RespondRechargeConfirmCmd = 10203,
		[global::ProtoBuf.ProtoEnum(Name=@"RespondEconomyListCmd", Value=10301)]
		RespondEconomyListCmd = 10301,
		[global::ProtoBuf.ProtoEnum(Name=@"RespondAddEconomyCmd", Value=10302)]
		RespondAddEconomyCmd = 10302,
		/// <summary>
		///使用经济点
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"RespondUseEconomyCmd", Value=10303)]
		RespondUseEconomyCmd = 10303,
		[global::ProtoBuf.ProtoEnum(Name=@"RespondExchangeActiveCodeCmd", Value=10401)]
		RespondExchangeActiveCodeCmd = 10401,
		/// <summary>
		/// RespondFinishUpArchiveCmd and RespondFinishDownArchiveCmd still follow the plus-10000
		/// rule despite the Finish in their names, answering RequestUpArchiveCmd 501 and
		/// RequestDownArchiveCmd 502.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"RespondFinishUpArchiveCmd", Value=10501)]
		RespondFinishUpArchiveCmd = 10501,
		[global::ProtoBuf.ProtoEnum(Name=@"RespondFinishDownArchiveCmd", Value=10502)]
		RespondFinishDownArchiveCmd = 10502,
		/// <summary>
		///错误处理
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"RspErrorCmd", Value=19901)]
		RspErrorCmd = 19901
	}
	
	/// <summary>
	/// Numbering starts at 1 and no member is 0, so default(ErrorCode), which is the value of an
	/// unset field, matches none of the named codes.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"ErrorCode")]
	public enum ErrorCode
	{
		[global::ProtoBuf.ProtoEnum(Name=@"UNKNOWN_EEEOR", Value=1)]
		UNKNOWN_EEEOR = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"NO_EXIST_CODE", Value=2)]
		NO_EXIST_CODE = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"GET_CODE", Value=3)]
		GET_CODE = 3,
		[global::ProtoBuf.ProtoEnum(Name=@"TYPE_CODE", Value=4)]
		TYPE_CODE = 4,
		[global::ProtoBuf.ProtoEnum(Name=@"OVERDUE_CODE", Value=5)]
		OVERDUE_CODE = 5
	}
	
	/// <summary>
	/// As with ErrorCode there is no 0 member, so a zero value reads as none of the three login
	/// results.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"LoginCode")]
	public enum LoginCode
	{
		[global::ProtoBuf.ProtoEnum(Name=@"LOGIN_SUCCESS", Value=1)]
		LOGIN_SUCCESS = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"LOGIN_FORBID", Value=2)]
		LOGIN_FORBID = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"LOGIN_ERROR", Value=3)]
		LOGIN_ERROR = 3
	}
	
}
