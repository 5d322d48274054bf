using System.Runtime.Serialization;
using System.ServiceModel;
using System.CodeDom.Compiler;

namespace ZalroVan.NavBoxService
{
	[GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
	[DataContractAttribute(Name = "CorrectionType", Namespace = "http://schemas.datacontract.org/2004/07/NavService")]
	public enum CorrectionType
	{
		[EnumMemberAttribute()]
		Update = 0,

		[EnumMemberAttribute()]
		Temporary = 1,

		[EnumMemberAttribute()]
		Preliminary = 2,

		[EnumMemberAttribute()]
		TemporaryOrPreliminary = 3,

		[EnumMemberAttribute()]
		Miscellanious = 4
	}

	[GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
	[DataContractAttribute(Name = "EncDatabase", Namespace = "http://schemas.datacontract.org/2004/07/NavService")]
	public enum EncDatabase
	{
		[EnumMemberAttribute()]
		NoENC = 0,

		[EnumMemberAttribute()]
		Primar = 1,

		[EnumMemberAttribute()]
		Telrovel = 2,

		[EnumMemberAttribute()]
		AVCS = 3,

		[EnumMemberAttribute()]
		PaperChart = 4
	}

	[GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
	[DataContractAttribute(Name = "FileType", Namespace = "http://schemas.datacontract.org/2004/07/NavBoxServiceHosting")]
	public enum FileType
	{
		[EnumMemberAttribute()]
		TelrovelRoute = 0,

		[EnumMemberAttribute()]
		Weather = 1,

		[EnumMemberAttribute()]
		Routing = 2,

		[EnumMemberAttribute()]
		Log = 3,

		[EnumMemberAttribute()]
		NavAreaWarning = 4,

		[EnumMemberAttribute()]
		TelrovelPP = 5,

		[EnumMemberAttribute()]
		TelrovelPPBin = 6,

		[EnumMemberAttribute()]
		TelrovelRouteBin = 7,

		[EnumMemberAttribute()]
		PortsInfo = 8,

		[EnumMemberAttribute()]
		NavStationInfo = 9
	}
}
