/*
 * Holds a patient description as public fields, most of them starting empty. Equality compares
 * every one of the eighteen fields by value, and the hash uses only patientInformation.
 */
using System;
using System.Windows.Forms;
using OpenSaveLibrary;
using GraphicControls;
using ValdaVo;

namespace ValdaVo
{
	public class PatientDescriptionStruct
	{
		public string name = String.Empty;
		public string age = String.Empty;
		/// <summary>
		/// The age unit flags are separate booleans, so Equals treats the same age text with a
		/// different flag as unequal.
		/// </summary>
		public bool ageInMinutes = false;
		public bool ageInHours = false;
		public bool ageInMonths = false;
		public bool ageInWeeks = false;
		public string weight = String.Empty;
		public bool weightInPounds = false;
		public string height = String.Empty;
		public bool heightInInches = false;
		public bool isWoman = false;
		public bool showAtStart = true;
		public bool availableDuringSimulation = true;
		public string background = String.Empty;
		public string setting = String.Empty;
		public string patientInformation = String.Empty;
		public string imageFullPath = String.Empty;
		public string imageName = String.Empty;

		public override bool Equals(Object obj)
		{
			// A null or a different type returns false here, because "is" fails for both.
			if(!(obj is PatientDescriptionStruct))
			{
				return false;
			}

			PatientDescriptionStruct other = (PatientDescriptionStruct)obj;

			// For strings, == compares contents, so two separately built instances with the same
			// text are equal.
			return ( 
				other.name == this.name &&
				other.age == this.age &&
				other.ageInMinutes == this.ageInMinutes &&
				other.ageInHours == this.ageInHours &&
				other.ageInMonths == this.ageInMonths &&
				other.ageInWeeks == this.ageInWeeks &&
				other.weight == this.weight &&
				other.weightInPounds == this.weightInPounds &&
				other.height == this.height &&
				other.heightInInches == this.heightInInches &&
				other.isWoman == this.isWoman &&
				other.showAtStart == this.showAtStart &&
				other.availableDuringSimulation == this.availableDuringSimulation &&
				other.background == this.background &&
				other.setting == this.setting &&
				other.patientInformation == this.patientInformation && 
				other.imageFullPath == this.imageFullPath &&
				other.imageName == this.imageName
				);
		}

		public override int GetHashCode()
		{
			// Objects that are equal share patientInformation, so their hashes match. Descriptions
			// that differ only in other fields get the same hash and collide in hashed
			// collections.
			return this.patientInformation.GetHashCode();
		}
	}
}
