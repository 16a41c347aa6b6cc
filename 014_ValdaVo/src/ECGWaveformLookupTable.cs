#region Using Directives

using System;

#endregion


namespace ValdaVo
{
	 /// <summary>
	 /// ECGWaveformLookupTable.cs stores the lists of basic rhythms and QRS types.
	 /// 
	 /// Associated files include: ECGGUI.cs, ECGModel.cs, ECGGUISupport.cs, ECGWaveformLookupTable.cs
	 /// </summary>	 
	 public class ECGWaveformLookupTable
	 {
      #region Private data members
      private PatientType patientType = null;
		 private System.Collections.ArrayList basicRhythms = null;
		 private string qrsTypes = null;
		 private BasicRhythms currentBR = null;
		 private bool ecgOptionsFinished = false;
      #endregion Private data members

      #region Private static fields
		 /// <summary>
		 /// Separator shared by the option strings built here; callers split on it.
		 /// </summary>
		 private static string delim = ";";
      #endregion // Private static fields

      #region Constructors
      ///<summary>
      ///Normal constructor
      ///</summary>
		 public ECGWaveformLookupTable()
		 {
			 basicRhythms = new System.Collections.ArrayList();
			 patientType = new PatientType();
			 // Copied at construction, so later changes to Params.QRSType are not seen by this
			 // instance.
			 qrsTypes = String.Copy (Params.QRSType.ToStringTranslate());
       currentBR = null;
		 }
      #endregion // Constructors

      #region Public members
      /// <summary>
      /// Accessor for qrsTypes
      /// 
      /// <seealso cref="ValdaVo.ECGWaveformLookupTable.qrsTypes"/>
      /// </summary>
      /// 
      /// <returns>string which is the names of possible QRS types</returns>
      public string getQRSTypes()
      {
        // Locks on the string instance itself, which is never reassigned in this class.
        lock(qrsTypes) //private data member may change at any time.
        {
          return qrsTypes;
        }
      }

		  public void setPatientType(PatientType pt)
		  {
        // Locks the old instance and then replaces the field, so later callers lock a different
        // object.
        lock(patientType) // may have already been set by Scenario Loader
        {
          patientType = pt;
        }
		  }

		  public void setEcgOptionsFinished(bool b)
		  {
			  ecgOptionsFinished = b;
		  }

		  public bool getEcgOptionsFinished()
		  {
			  return ecgOptionsFinished;
		  }

		  /// <summary>
      /// Accessor for basicRhythms
      /// 
      /// <seealso cref="ValdaVo.ECGWaveformLookupTable.basicRhythms"/>
      /// </summary>
      /// 
      /// <remarks>
      /// This method returns all the possible basic rhythms so that they
      /// can be loaded onto the ECG options GUI
      /// </remarks>
      /// 
      /// <returns>string which is the the names of possible basic rhythms</returns>
      public string getBasicRhythms()
      {
        string s;
        lock(basicRhythms) // data member might change somewhere else
        {
          // The result starts with a space followed by the separator, so splitting on ";" gives a
          // blank first entry that callers must skip.
          s = " ";
          foreach (BasicRhythms br in basicRhythms)
          {
						// Uses the translated name, while lookups below compare against getName();
						// use the NoTranslate list for lookups.
						s = s + ECGWaveformLookupTable.delim + br.getBasicRhythmName().ToString();
          }
        }

			  return s;
      }

      public string getBasicRhythmsNoTranslate()
      {
        string s;
        lock(basicRhythms) // data member might change somewhere else
        {
          s = " ";
          foreach (BasicRhythms br in basicRhythms)
          {
            s = s + ECGWaveformLookupTable.delim + br.getBasicRhythmName().getName();
          }
        }

        return s;
      }

      /// <summary>
      /// Mutator for basicRhythms
      /// 
      /// <seealso cref="ValdaVo.ECGWaveformLookupTable.basicRhythms"/>
      /// </summary>
      /// 
      /// <remarks>
      /// This method creates a new instance of class BasicRhythms when called.
      /// </remarks>
      /// 
      /// <param name="br">This is the basic rhythm name passed in from the onClick
      /// event of the radio button.</param>
      /// 
      /// <returns>This is void</returns>
      public void setBasicRhythm(BasicRhythmName br)
      {
         //create a new instance of basic rhythms
         currentBR = new BasicRhythms(br);
         basicRhythms.Add(currentBR);

      }

		  /// <summary>
		  /// Accessor for hr
		  /// 
		  /// <seealso cref="ValdaVo.BasicRhythms.hr"/>
		  /// </summary>
		  /// 
		  /// <remarks>
		  /// This method returns all the possible heart rates so that they
		  /// can be loaded onto the ECG Options GUI.
		  /// </remarks>
		  /// 
		  /// <param name = "br">This is the basic rhythm which was selected by 
		  /// the user. This variable is used to figure out the heart rates
		  /// associated with this basic rhythm</param>
		  /// 
		  /// <returns>string which is all the possible heart rates</returns>
		  public string getHeartRates(string br)
		  {
			  string s = "";
			  foreach (BasicRhythms brythm in basicRhythms)
			  {
          // When names repeat, the last match wins here, while getDefaultHR returns the first
          // match.
          if (br.Equals (brythm.getBasicRhythmName().getName()))
          {
			      s = brythm.getHeartRates();
          }
			  }
			  return s;
		  }

		  /// <summary>
		  /// Accessor for defaultHR
		  /// 
		  /// <seealso cref="ValdaVo.BasicRhythms.defaultHR"/>
		  /// </summary>
		  /// 
		  /// <remarks>
		  /// This method returns the default heart rate of the currently selected
		  /// basic rhythm.  It is used to reset the HR of the simulator after
		  /// the user checks off the edit HR checkbox
		  /// </remarks>
		  /// 
		  /// <param name = "br">The current basic rhythm</param>
		  /// 
		  /// <returns>The defaultHR of this basic rhythm</returns>
		  public int getDefaultHR(string br)
		  {
			  foreach (BasicRhythms brythm in basicRhythms)
			  {
          if (br.Equals (brythm.getBasicRhythmName().getName()))
          {
			      return brythm.getDefaultHR();
          }
			  }
			  // -1 means no rhythm has this name.
			  return -1;
		  }

      public int getDefaultHRNumber (string br)
      {
        foreach (BasicRhythms brythm in basicRhythms)
        {
          if (br.Equals (brythm.getBasicRhythmName().getName()))
          {
            return brythm.getDefaultHRNumber();
          }
        }
        return -1;
      }
      
      /// <summary>
		  /// Mutator for defaultHR
		  /// 
		  /// <seealso cref="ValdaVo.BasicRhythms.defaultHR"/>
		  /// </summary>
		  /// 
		  /// <remarks>
		  /// This method is used to set the default HR within the currentBR.
		  /// </remarks>
		  /// 
		  /// <param name = "defHR">The HR which corresponds to the HR listed
		  /// in ECGOptions.xml as default for the currentBR</param>
		  /// 
		  /// <returns>Void</returns>
		  public void setDefaultHR(int defHR)
		  {
			  currentBR.setDefaultHR(defHR);
		  }

		  /// <summary>
		  /// Mutator for heart rates
		  /// 
		  /// <seealso cref="ValdaVo.BasicRhythms.hr"/>
		  /// </summary>
		  /// 
		  /// <remarks>
		  /// This method is used to set the heart rate within the currentBR.
		  /// </remarks>
		  /// 
		  /// <param name = "hr">This is the list of hrs from ECGOptions.xml</param>
		  /// 
		  /// <returns>Void</returns>
		  public void setHeartRates(System.Collections.ArrayList hr)
		  {
			  currentBR.setHeartRates(hr);
		  }

		  /// <summary>
		  /// Mutator for blood pressures
		  /// 
		  /// <seealso cref="ValdaVo.BasicRhythms.bp"/>
		  /// </summary>
		  /// 
		  /// <remarks>
		  /// This method is used to set the blood pressure within the currentBR.
		  /// </remarks>
		  /// 
		  /// <param name = "bp">This is the list of Blood pressures as read in from
		  /// ECGOptions.xml</param>
		  /// 
		  /// <returns>Void</returns>
		  public void setBloodPressures(System.Collections.ArrayList bp)
		  {
			  currentBR.setBloodPressures(bp);
		  }

		  /// <summary>
		  /// Mutator for defaultBP
		  /// 
		  /// <seealso cref="ValdaVo.BasicRhythms.defaultBP"/>
		  /// </summary>
		  /// 
		  /// <remarks>
		  /// This method is used to set the default BP within the currentBR.
		  /// </remarks>
		  /// 
		  /// <param name = "defBP">The default blood pressure of the currentBR</param>
		  /// 
		  /// <returns>Void</returns>
		  public void setDefaultBP(BloodPressure defBP)
		  {
			  currentBR.setDefaultBP(defBP);
		  }

		  /// <summary>
		  /// Mutator for prematureComplexes
		  /// 
		  /// <seealso cref="ValdaVo.BasicRhythms.premComp"/>
		  /// </summary>
		  /// 
		  /// <remarks>
		  /// This method is used to set the prematureComplexes within the currentBR.
		  /// </remarks>
		  /// 
		  /// <param name = "pc">This is the list prematureComplexes as read in from
		  /// ECGOptions.xml</param>
		  /// 
		  /// <returns>void</returns>
		  public void setPrematureComplex(System.Collections.ArrayList pc)
		  {
			  currentBR.setPrematureComplex(pc);
		  }

		  /// <summary>
		  /// Accessor for bloodPressures
		  /// 
		  /// <seealso cref="ValdaVo.BasicRhythms.bp"/>
		  /// </summary>
		  /// 
		  /// <remarks>
		  /// This method returns all the possible blood pressures so
		  /// that they can be loaded on the ECG Options GUI.
		  /// </remarks>
		  /// 
		  /// <param name = "br">This is the current basic rhythm which is used
		  /// to get the possible blood pressures associated with this basic
		  /// rhythm</param>
		  /// 
		  /// <returns>string which is all of the possible blood pressures</returns>
		  public string getBloodPressures(string br)
		  {
			  string s = "";
			  foreach (BasicRhythms brythm in basicRhythms)
			  {
          if (br.Equals (brythm.getBasicRhythmName().getName()))
          {
			      s = brythm.getBloodPressures();
          }
			  }
			  return s;
		  }

		  /// <summary>
		  /// Accessor for defaultBP
		  /// 
		  /// <seealso cref="ValdaVo.BasicRhythms.defaultBP"/>
		  /// </summary>
		  /// 
		  /// <remarks>
		  /// This method returns the default blood pressure of the currently selected
		  /// basic rhythm.  It is used to reset the BP of the simulator after
		  /// the user checks off the edit BP checkbox
		  /// </remarks>
		  /// 
		  /// <param name = "br">The current basic rhythm</param>
		  /// 
		  /// <returns>The defaultBP of this basic rhythm</returns>
		  public BloodPressure getDefaultBP(string br)
		  {
			  foreach (BasicRhythms brythm in basicRhythms)
			  {
          if (br.Equals (brythm.getBasicRhythmName().getName()))
          {
				    return brythm.getDefaultBP();
          }	
			  }
			  // null means no rhythm has this name.
			  return null;
		  }

      public int getDefaultBPNumber (string br)
      {
        lock(basicRhythms) // data member might change somewhere else
        {
          foreach (BasicRhythms brythm in basicRhythms)
          {
            if (br.Equals (brythm.getBasicRhythmName().getName()))
            {
              return brythm.getDefaultBPNumber();
            }
          }
        }
        return -1;
      }
      
      /// <summary>
		  /// Accessor for prematureComplexes
		  /// 
		  /// <seealso cref="ValdaVo.BasicRhythms.prematureComplexes"/>
		  /// </summary>
		  /// 
		  /// <remarks>
		  /// This method returns all the possible premature complexes so
		  /// that they can be loaded on the ECG Options GUI.
		  /// </remarks>
		  /// 
		  /// <returns>string which is all of the possible premature complexes</returns>
		  public string getPrematureComplex(string br)
		  {
			  string s = "";
			  foreach (BasicRhythms brythm in basicRhythms)
			  {
          if (br.Equals (brythm.getBasicRhythmName().getName()))
          {
				    s = brythm.getPrematureComplex();
          }
			  }
			  return s;
		  }
      #endregion Public members
	 }

	 /// <summary>
	 /// BasicRhythms.cs is a container class to hold the data parsed from the ECGOptions.xml file.
	 /// </summary>
	 /// 
	 /// <remarks>
	 /// Associated files include: 
	 ///		ECGGUI.cs
	 ///		ECGModel.cs
	 ///		ECGGUISupport.cs
	 ///		ECGWaveformLookupTable.cs
	 /// </remarks>
	 class BasicRhythms
	 {
      #region Private data members
      private BasicRhythmName basicRhythmName = null;
		  private System.Collections.ArrayList premComp = null;
		  private System.Collections.ArrayList bp = null;
		  private System.Collections.ArrayList hr= null;
		  private BloodPressure defaultBP = null;
		  private int defaultHR = 0;
      #endregion Private data members

      #region Private static fields
		  private static string d = ";";
      #endregion Private static fields

      #region Constructors
		  
      /// <summary>
      /// A new BasicRhythms instance starts with empty lists and a default HR of 0.
      /// </summary>
      public BasicRhythms(BasicRhythmName b)
		  {
			  basicRhythmName = b;
			  hr = new System.Collections.ArrayList();
			  bp = new System.Collections.ArrayList();
			  premComp = new System.Collections.ArrayList();
		  }
      #endregion Constructors


      /// <summary>
      /// Accessor for basicRhythmName
      /// 
      /// <seealso cref="ValdaVo.BasicRhythms.basicRhythmName"/>
      /// </summary>
      /// 
      /// <returns>Basic rhythm name which is the name as enumerated in 
      /// BasicRhythmName</returns>
      public BasicRhythmName getBasicRhythmName()
      {
         return this.basicRhythmName;
      }

		  /// <summary>
		  /// Accessor for heartRates
		  /// 
		  /// <seealso cref="ValdaVo.BasicRhythms.hr"/>
		  /// </summary>
		  /// 
		  /// <remarks>
		  /// This method converts the arraylist of possible heart rates
		  /// so that they can be read into the ECG GUI. The reason we use
		  /// one string and then pass this to ECGGuiSupport is because
		  /// windows seemed to have a problem with the way radio buttons are
		  /// dynamically created and then loaded.  So I decided to convert
		  /// all options into one string parsed by delimiters. This method
		  /// is used by getHeartRates in ECGWaveformLookupTable.cs
		  /// </remarks>
		  /// 
		  /// <returns>string which is all of the possible heart rates</returns>
		  public string getHeartRates()
		  {
			  string s = "";
			  System.Collections.IEnumerator e = hr.GetEnumerator();
			  // The first item is added without a separator; for example, 60, 80, 100 gives
			  // "60;80;100", and an empty list gives "".
			  if (e.MoveNext())
			  {
				  s = s + e.Current.ToString();
			  }
			  while (e.MoveNext())
			  {	
				  s = s + BasicRhythms.d + e.Current.ToString();
			  }
			  return s;
		  }

		  /// <summary>
		  /// Mutator for heartRates
		  /// 
		  /// <seealso cref="ValdaVo.BasicRhythms.hr"/>
		  /// </summary>
		  /// 
		  /// <remarks>
		  /// This method sets the loaded heart rate options.
		  /// 
		  /// associated files include: ECGOptions.cs
		  /// </remarks>
		  /// 
		  /// <param name = "inHR">This is the list loaded from ECGOptions.cs</param>
		  /// 
		  /// <returns>Void</returns>
		  public void setHeartRates(System.Collections.ArrayList inHR)
		  {
			  System.Collections.IEnumerator e = inHR.GetEnumerator();

			  while(e.MoveNext())
				  hr.Add(Int32.Parse(e.Current.ToString()));
		  }

		  /// <summary>
		  /// Accessor for defaultHR
		  /// 
		  /// <seealso cref="ValdaVo.BasicRhythms.defaultHR"/>
		  /// </summary>
		  /// 
		  /// <returns>The default heart rate</returns>
		  public int getDefaultHR()
		  {
			  return this.defaultHR;
		  }

		  /// <summary>
		  /// Returns the position of the default heart rate in the list of
		  /// heart rates, or -1 if it is not in the list.
		  /// </summary>
		  public int getDefaultHRNumber()
		  {
			  System.Collections.IEnumerator e = hr.GetEnumerator();
			  int counter = 0;
			  while(e.MoveNext())
			  {
				  // The list holds boxed ints from setHeartRates, so the unboxing cast succeeds.
				  if (defaultHR == (int)e.Current)
					  return counter;
				  counter++;
			  }
			  return -1;
		  }

		  /// <summary>
		  /// Mutator for defaultHR
		  /// 
		  /// <seealso cref="ValdaVo.BasicRhythms.defaultHR"/>
		  /// </summary>
		  /// 
		  /// <param name = "inHR">The default heart rate</param>
		  /// 
		  /// <returns>Void</returns>
		  public void setDefaultHR(int inHR)
		  {
			  this.defaultHR = inHR;
		  }

		  /// <summary>
		  /// Accessor for bloodPressures
		  /// 
		  /// <seealso cref="ValdaVo.BasicRhythms.bp"/>
		  /// </summary>
		  /// 
		  /// <remarks>
		  /// This method converts the arraylist of possible blood pressures so
		  /// that they can be read into the ECG GUI. The reason we use
		  /// one string and then pass this to ECGGuiSupport is because
		  /// windows seemed to have a problem with the way radio buttons are
		  /// dynamically created and then loaded.  So I decided to convert
		  /// all options into one string parsed by delimiters. This method
		  /// is used by getBloodPressures in ECGWaveformLookupTable.cs. Note,
		  /// this method doesn't really take advantage of polymorphism. It 
		  /// could be really useful to refactor this method to take advantage
		  /// of inheritance and polymorphism. But in the interest of time 
		  /// savings I'm leaving it like it is.
		  /// </remarks>
		  /// 
		  /// <returns>string which is all of the possible blood pressures</returns>
		  public string getBloodPressures()
		  {
			  string s = "";
			  System.Collections.IEnumerator e = bp.GetEnumerator();
			  if (e.MoveNext())
			    s = s + e.Current.ToString();
			
			  while (e.MoveNext())
				  s = s + d + e.Current.ToString();

			  return s;
		  }

		  /// <summary>
		  /// Mutator for bloodPressures
		  /// 
		  /// <seealso cref="ValdaVo.BasicRhythms.bp"/>
		  /// </summary>
		  /// 
		  /// <remarks>
		  /// This method sets the blood pressures. It takes an arraylist whose
		  /// items are arraylists holding the systolic and the
		  /// diastolic value.  Remember BasicRhythms holds an arraylist of BP
		  /// options so the method takes an arraylist of arraylists.
		  /// 
		  /// Associated Files Include: ECGOptions.cs
		  /// </remarks>
		  /// 
		  /// <param name = "inBP">This is the arraylist of blood pressures loaded
		  /// from ECGOptions.xml</param>
		  /// 
		  /// <returns>Void</returns>
		  public void setBloodPressures(System.Collections.ArrayList inBP)
		  {
			  System.Collections.IEnumerator e = inBP.GetEnumerator();
			  System.Collections.IEnumerator temp1 = null;
			  System.Collections.ArrayList temp2 = null;
			  while(e.MoveNext()) 
			  {
				  BloodPressure b = new BloodPressure();
				  temp2 = (System.Collections.ArrayList)e.Current;
				  temp1 = temp2.GetEnumerator();

				  // Each inner list is read as systolic then diastolic; a missing value leaves
				  // that field at the BloodPressure default.
				  if (temp1.MoveNext())
					  b.setSystolic(Int32.Parse(temp1.Current.ToString()));
				  if (temp1.MoveNext())
					  b.setDiastolic(Int32.Parse(temp1.Current.ToString()));
				  bp.Add(b);
			  }

		  }

		  /// <summary>
		  /// Accessor for defaultBP
		  /// 
		  /// <seealso cref="ValdaVo.BasicRhythms.defaultBP"/>
		  /// </summary>
		  /// 
		  /// <remarks>
		  /// This method is used to return the default BP option of the
		  /// currently selected basic rhythm.
		  /// </remarks>
		  /// 
		  /// <returns>The default blood pressure</returns>
		  public BloodPressure getDefaultBP()
		  {
			  return this.defaultBP;
		  }

		  /// <summary>
		  /// Mutator for defaultBP
		  /// 
		  /// <seealso cref="ValdaVo.BasicRhythms.defaultBP"/>
		  /// </summary>
		  /// 
		  /// <remarks>
		  /// This method is used to set the default BP option.
		  /// 
		  /// Associated files:	ECGWaveformLookupTable.cs //setDefaultBP
		  ///						ECGModel.cs //setDefaultBP
		  /// </remarks>
		  /// 
		  /// <param name = "inBP">The default blood pressure</param>
		  /// 
		  /// <returns>Void</returns>
		  public void setDefaultBP(BloodPressure inBP)
		  {
			  this.defaultBP = inBP;
		  }

		  /// <summary>
		  /// Accessor for Premature Complexes
		  /// 
		  /// <seealso cref="ValdaVo.BasicRhythms.premComp"/>
		  /// </summary>
		  /// 
		  /// <remarks>
		  /// This method returns all the possible premature complexes so
		  /// that they can be loaded on the ECG Options GUI.
		  /// </remarks>
		  /// 
		  /// <returns>string which is all of the possible premature complexes</returns>
		  public string getPrematureComplex()
		  {
			  string s = "";
			  System.Collections.IEnumerator e = premComp.GetEnumerator();
			  if (e.MoveNext())
			    s = s + e.Current.ToString();
			  while (e.MoveNext())
				  s = s + d + e.Current.ToString();
			  return s;
		  }

      /// <summary>
		  /// Mutator for Premature Complexes
		  /// 
		  /// <seealso cref="ValdaVo.BasicRhythms.premComp"/>
		  /// </summary>
		  /// 
		  /// <remarks>
		  /// This method is used to set the premature complexes loaded from
		  /// ECGOptions.xml.  This method takes an ArrayList which is
		  /// converted to an IEnumerator then stepped through.
		  /// 
		  /// associated files: ECGOptions.cs
		  ///					  ECGWaveformLookupTable.cs
		  /// </remarks>
		  /// 
		  /// <param name = "inPC">The list of premature complexes as loaded
		  /// from ECGOptions.xml</param>
		  /// 
		  /// <returns>Void</returns>
		  public void setPrematureComplex(System.Collections.ArrayList inPC)
		  {
			  System.Collections.IEnumerator e = inPC.GetEnumerator();
			  while(e.MoveNext())
			  {
				  PrematureComplex pc = new PrematureComplex();
				  pc.setType(e.Current.ToString());
				  premComp.Add(pc);
			  }
		  }

      public int getDefaultBPNumber()
      {
        System.Collections.IEnumerator e = bp.GetEnumerator();
        int counter = 0;
        while(e.MoveNext())
        {
          // Throws a NullReferenceException if setDefaultBP was never called and bp has entries;
          // the match relies on BloodPressure.Equals.
          if (defaultBP.Equals((BloodPressure)(e.Current)))
          return counter;
          counter++;
        }
        return -1;
      }
    } //End BasicRhythms.cs
}
