/*
 * Declares a two-method settings contract and a value-type record of printout on/off flags plus a
 * technician name string.
 */
namespace Taltavex.Audiometer.Records
{
	public interface ISettingsCollection
	{
		void SetDefault();

		void Fix();
	}

	/// <summary>
	/// As a struct, assigning or passing it copies every flag; a default instance has all flags
	/// false.
	/// </summary>
	public struct PrintingOptionsRecord
	{
		public bool TonalReference;
		public bool Levels;
		public bool TonalBinaural;
		public bool TonalRight;
		public bool TonalLeft;
		public bool TonalSwapEars;
		public bool TonalBiggerPrint;
		public bool ABLBReference;
		public bool ABLBLaddergram;
		public bool SISITableLeft;
		public bool SISITableRight;
		public bool InstitutionLogo;
		public bool ShowHearingLossInPrintout;
		public bool ShowPureToneAverage;
		public bool DateInHeader;
		public bool ShowGapTest;
		public bool ShowMiddleNameRank;
		public bool ShowInstitutionInfo;
		public bool ShowFooter;
		/// <summary>
		/// Null in a default-constructed record; no constructor sets it.
		/// </summary>
		public string MedicalTechnician;
	}
}
