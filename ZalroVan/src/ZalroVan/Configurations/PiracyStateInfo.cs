using System.Runtime.Serialization;
namespace ZalroVan.Configurations
{
	/// <summary>
	/// Configuration class for piracy state.
	/// Saves whether the specific state should be displayed as true or false.
	/// </summary>
	[DataContract]
	internal class PiracyStateInfo
	{
		/// <summary>
		/// Whether displays kidnap state.
		/// </summary>
		[DataMember]
		public bool IsShowKidnap { get; set; }
		/// <summary>
		/// Whether displays hijack state.
		/// </summary>
		[DataMember]
		public bool IsShowHijack { get; set; }
		/// <summary>
		/// Whether displays attempted robbery state.
		/// </summary>
		[DataMember]
		public bool IsShowAttemptedRobbery { get; set; }
		/// <summary>
		/// Whether displays suspicious approach state.
		/// </summary>
		[DataMember]
		public bool IsShowSuspiciousApproach { get; set; }
		/// <summary>
		/// Whether displays theft state.
		/// </summary>
		[DataMember]
		public bool IsShowTheft { get; set; }
		/// <summary>
		/// Whether displays attempted attack state.
		/// </summary>
		[DataMember]
		public bool IsShowAttemptedAttack { get; set; }
		/// <summary>
		/// Whether displays attempted boarding state.
		/// </summary>
		[DataMember]
		public bool IsShowAttemptedBoarding { get; set; }
		/// <summary>
		/// Whether displays armed robbery state.
		/// </summary>
		[DataMember]
		public bool IsShowArmedRobbery { get; set; }
		/// <summary>
		/// Whether displays armed assault state.
		/// </summary>
		[DataMember]
		public bool IsShowArmedAssault { get; set; }

		/// <summary>
		/// compare whether the display states are the same
		/// </summary>
		/// <param name="obj">target object</param>
		/// <returns>return true if the reference is same or all display states are equal</returns>       
		public override bool Equals(object obj)
		{
			// same reference
			if (this == obj)
			{
				// With no == operator defined on this class, this is a reference check: the same
				// instance always counts as equal without comparing flags.
				return true;
			}

			// compare PiracyStateInfo
			PiracyStateInfo message = obj as PiracyStateInfo;
			// The "as" cast gives null both for a null argument and for an object that is not a
			// PiracyStateInfo, so either case is unequal. An instance of a derived class still
			// passes the cast.
			if (message == null)
			{
				return false;
			}


			// All nine display flags must match. A newly added DataMember flag has to be compared
			// here too, or two settings that differ only in that flag will compare as equal.
			return message.IsShowKidnap == IsShowKidnap &&
				message.IsShowHijack == IsShowHijack &&
				message.IsShowAttemptedRobbery == IsShowAttemptedRobbery &&
				message.IsShowSuspiciousApproach == IsShowSuspiciousApproach &&
				message.IsShowTheft == IsShowTheft &&
				message.IsShowAttemptedAttack == IsShowAttemptedAttack &&
				message.IsShowAttemptedBoarding == IsShowAttemptedBoarding &&
				message.IsShowArmedRobbery == IsShowArmedRobbery &&
				message.IsShowArmedAssault == IsShowArmedAssault;
		}
	}
}
