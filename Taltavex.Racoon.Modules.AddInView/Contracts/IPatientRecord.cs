using System;

namespace Taltavex.Racoon.Modules.AddInView.Contracts
{
	/// <summary>
	/// Describes the patient.
	/// </summary>
	public interface IPatientRecord
	{
		/// <summary>
		/// Gets the first name of the patient.
		/// </summary>
		String FirstName { get;}

		/// <summary>
		/// Gets the second name of the patient.
		/// </summary>
		String SecondName { get;}

		/// <summary>
		/// Gets the last name of the patient.
		/// </summary>
		String LastName { get;}

		/// <summary>
		/// Gets date of birth of the patient.
		/// </summary>
		DateTime? DateOfBirth { get;}

		/// <summary>
		/// Gets the sex (male or female) of the patient.
		/// </summary>
		Sex Sex { get;}

		/// <summary>
		/// Gets the street address of the patient.
		/// </summary>
		String Address { get;}

		/// <summary>
		/// Gets the name of the city where the patient lives.
		/// </summary>
		String City { get;}

		/// <summary>
		/// Gets the name of the state in which the patient lives.
		/// </summary>
		String State { get;}

		/// <summary>
		/// Gets the name of the country in which the patient lives.
		/// </summary>
		String Country { get;}

		/// <summary>
		/// Gets the zip code of the patient.
		/// </summary>
		String PostalCode { get;}

		/// <summary>
		/// Gets the mobile phone number of the patient.
		/// </summary>
		String CellPhoneNumber { get;}

		/// <summary>
		/// Gets the home phone number of the patient.
		/// </summary>
		String HomePhoneNumber { get;}

		/// <summary>
		/// Gets the number of the office where the patien works.
		/// </summary>
		String OfficePhoneNumber { get;}

		/// <summary>
		/// Gets the e-mail address fo the patient.
		/// </summary>
		String Email { get;}

		/// <summary>
		/// Gets the personal ID of the patient.
		/// </summary>
		String IdentificationNumber { get;}

		/// <summary>
		/// Gets the general comments of the patient.
		/// </summary>
		String Comments { get;}

		/// <summary>
		/// Gets the name of the company where the patient works.
		/// </summary>
		String CompanyName { get;}
	}
}
