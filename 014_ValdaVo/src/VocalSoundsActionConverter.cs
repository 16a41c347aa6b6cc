/*
 * Carries the sound file behind a vocal sound action across manikins by copying a .wav into the
 * temporary sounds folder under the same name. Each method takes the sound name from the first
 * semicolon-separated token and builds the target path in SOUNDS_DIR_TEMP. It derives the source
 * path by replacing the target manikin's name in that path with the source manikin's. The copy
 * runs only when the target file is absent, and its errors are logged, not thrown.
 * SimBaby_to_SimNewB swaps two cry sounds for another sound, and the SimJunior and SimMom
 * directions first reject sounds listed in a table.
 */
using System;
using System.Collections.Generic;
using System.Linq; 
using System.Text;
using System.IO;
using ValdaVo;

namespace ValdaVo
{
    public class VocalSoundsActionConverter : ItemConverter
    {
        /// <summary>
        /// Maps a target manikin name to the sound names that must not be carried over to it. Only
        /// the constructor fills it. List.Contains compares names exactly, so a name differing in
        /// case or spacing is not rejected.
        /// </summary>
        Dictionary<String, List<String>> disallowedSounds = new Dictionary<string, List<string>>();

        public VocalSoundsActionConverter()
        {
            // SimJunior and SimMom get identical lists, and each needs its own entry because
            // lookups use the target manikin name as the key.
            disallowedSounds.Add("SimJunior", new List<string> { "No diabetes", "No allergies", "No lung or cardiac problems" });
            disallowedSounds.Add("SimMom", new List<string> { "No diabetes", "No allergies", "No lung or cardiac problems" });
        
        }

        /// <summary>
        /// Returns the action type name this converter handles, not its own class name.
        /// </summary>
        public override string getClassName()
        {
            return "VocalSoundsAction";
        }

        /// <summary>
        /// Copies the SimBaby sound into the temporary folder for ValdaVo. Example: with
        /// SOUNDS_DIR_TEMP "…\ValdaVo\Temp\" and the name "Cough", the target is
        /// "…\ValdaVo\Temp\Cough.wav" and the source is "…\SimBaby\Temp\Cough.wav". Replace changes
        /// every occurrence in the path, not just the first.
        /// </summary>
        public override string SimBaby_to_ValdaVo(string _attributeString, String _oldID)
        {
            SupportClass.Tokenizer st = new SupportClass.Tokenizer(_attributeString, ";");
            String SoundName = st.NextToken();
            String TmpSoundBase = Params.SOUNDS_DIR_TEMP + SoundName + ".wav";            
            // If SOUNDS_DIR_TEMP does not contain "ValdaVo", Replace changes nothing and SoundBase
            // equals TmpSoundBase. The copy then fails, and the failure is only logged.
            String SoundBase = TmpSoundBase.Replace("ValdaVo", "SimBaby");
            // The copy happens only when the target is absent. When the target exists, nothing is
            // copied, and description and notification keep whatever they held. File.Copy without
            // the overwrite flag would throw on an existing target.
            if (File.Exists(TmpSoundBase) == false)
            {
                try
                {
                    File.Copy(SoundBase, TmpSoundBase);

                    // The format arguments are the sound name, then the target manikin, then the
                    // source manikin; every method here uses this order.
                    this.description = String.Format(Params.resTranslate("VocalSoundActionConvertedText"), SoundName, "ValdaVo", "SimBaby");
                    this.notification = ConverterNotificationObject.NotificationTypes.ALERT;
                }
                catch (Exception e)
                {
                    // Any copy failure, including an absent source, is only logged, and this call
                    // then sets no description.
                    Params.log(System.DateTime.Now + " (TypeConverter.cs) VocalSoundsActionConverter.SimBaby_to_ValdaVo(): " + e.Message);
                }

            }

            // The attribute string comes back unchanged whether or not a copy took place.
            return _attributeString;
        }

        /// <summary>
        /// Mirror of SimBaby_to_ValdaVo: the source path is found by turning "SimBaby" into
        /// "ValdaVo" in the temp path.
        /// </summary>
        public override string ValdaVo_to_SimBaby(string _attributeString, String _oldID)
        {
            SupportClass.Tokenizer st = new SupportClass.Tokenizer(_attributeString, ";");
            String SoundName = st.NextToken();
            String TmpSoundBase = Params.SOUNDS_DIR_TEMP + SoundName + ".wav";
            String SoundBase = TmpSoundBase.Replace("SimBaby", "ValdaVo");
            if (File.Exists(TmpSoundBase) == false)
            {
                try
                {
                    File.Copy(SoundBase, TmpSoundBase);

                    this.description = String.Format(Params.resTranslate("VocalSoundActionConvertedText"), SoundName, "SimBaby", "ValdaVo");
                    this.notification = ConverterNotificationObject.NotificationTypes.ALERT;
                }
                catch (Exception e)
                {
                    Params.log(System.DateTime.Now + " (TypeConverter.cs) VocalSoundsActionConverter.ValdaVo_to_SimBaby(): " + e.Message);
                }
                
            }

            return _attributeString;
        }

        /// <summary>
        /// Copies the SimBaby sound for SimNewB. The two infant cry names are an exception: they
        /// are replaced by "Strong Cry", taken from the regular sounds folder.
        /// </summary>
        public override string SimBaby_to_SimNewB(string _attributeString, String _oldID)
        {
            SupportClass.Tokenizer st = new SupportClass.Tokenizer(_attributeString, ";");
            String SoundName = st.NextToken();
            String TmpSoundBase = Params.SOUNDS_DIR_TEMP + SoundName + ".wav";
            String SoundBase = TmpSoundBase.Replace("SimNewB", "SimBaby");

            // The existence check uses the temp path of the original name, before any cry
            // substitution. For a cry sound it therefore tests the original name's file. If
            // "Strong Cry.wav" is already in the temp folder, File.Copy throws, and the exception
            // is logged.
            if (File.Exists(TmpSoundBase) == false)
            {
                // Exact, case-sensitive match on the two names.
                if (SoundName == "Babycry" || SoundName == "CryInfant")
                {
                    // For these sounds the source comes from SOUNDS_DIR, not from a manikin swap
                    // of the temp path.
                    SoundBase = Params.SOUNDS_DIR + "Strong Cry.wav";
                    TmpSoundBase = Params.SOUNDS_DIR_TEMP + "Strong Cry.wav";
                    // Rebuilds the attribute string from the new name and at most the next two
                    // tokens; any later tokens are dropped. Example: "Babycry;5;1;x" becomes
                    // "Strong Cry;5;1", "Babycry;5" becomes "Strong Cry;5;" and "Babycry" becomes
                    // "Strong Cry;".
                    StringBuilder sb = new StringBuilder();
                    sb.Append("Strong Cry;");
                    if (st.HasMoreTokens())
                        sb.Append(st.NextToken() + ";");
                    if (st.HasMoreTokens())
                        sb.Append(st.NextToken());
                    // The rewrite happens before the copy, so the returned string names Strong Cry
                    // even if the copy below fails.
                    _attributeString = sb.ToString();

                    try
                    {
                        File.Copy(SoundBase, TmpSoundBase);

                        this.description = String.Format(Params.resTranslate("VocalSoundActionConvertedText_ToStrongCry"), SoundName, "SimNewB", "SimBaby");
                        this.notification = ConverterNotificationObject.NotificationTypes.ALERT;   
                    }

                    catch (Exception e)
                    {
                        Params.log(System.DateTime.Now + " (TypeConverter.cs) VocalSoundsActionConverter.SimBaby_to_SimNewB(): " + e.Message);
                    }                    
                }
                else
                {
                    try
                    {
                        File.Copy(SoundBase, TmpSoundBase);

                        this.description = String.Format(Params.resTranslate("VocalSoundActionConvertedText"), SoundName, "SimNewB", "SimBaby");
                        this.notification = ConverterNotificationObject.NotificationTypes.ALERT;   
                    }
                    
                    catch (Exception e)
                    {
                        Params.log(System.DateTime.Now + " (TypeConverter.cs) VocalSoundsActionConverter.SimBaby_to_SimNewB(): " + e.Message);
                    }
                }
            }
            return _attributeString;
        }

        /// <summary>
        /// Copies the ValdaVo sound for ALS. The manikin name in the temp path is expected to be
        /// "AlsIA", so that text is replaced by "ValdaVo".
        /// </summary>
        public override string ValdaVo_to_Als(string _attributeString, String _oldID)
        {
            SupportClass.Tokenizer st = new SupportClass.Tokenizer(_attributeString, ";");
            String SoundName = st.NextToken();
            String TmpSoundBase = Params.SOUNDS_DIR_TEMP + SoundName + ".wav";
            String SoundBase = TmpSoundBase.Replace("AlsIA", "ValdaVo");
            if (File.Exists(TmpSoundBase) == false)
            {
                try
                {
                    File.Copy(SoundBase, TmpSoundBase);

                    this.description = String.Format(Params.resTranslate("VocalSoundActionConvertedText"), SoundName, "AlsIA", "ValdaVo");
                    this.notification = ConverterNotificationObject.NotificationTypes.ALERT;
                }

                catch (Exception e)
                {
                    Params.log(System.DateTime.Now + " (TypeConverter.cs) VocalSoundsActionConverter.ValdaVo_to_Als(): " + e.Message);
                }
            }

            return _attributeString;
        }

        /// <summary>
        /// Checks the SimJunior block list before anything else. A blocked sound copies no file,
        /// sets an ALERT text and returns an empty string in place of the attribute string.
        /// </summary>
        public override string AlsToSimJunior(string _attributeString, String _oldID)
        {
            SupportClass.Tokenizer st = new SupportClass.Tokenizer(_attributeString, ";");
            String SoundName = st.NextToken();
            String TmpSoundBase = Params.SOUNDS_DIR_TEMP + SoundName + ".wav";
            String SoundBase = TmpSoundBase.Replace("SimJunior", "AlsIA");

            // ContainsKey guards the indexer, which would throw KeyNotFoundException for a key the
            // constructor did not add.
            if (disallowedSounds.ContainsKey("SimJunior") && disallowedSounds["SimJunior"].Contains(SoundName))
            {
                this.description = String.Format(Params.resTranslate("VocalSoundActionConvertedTextSoundNotAllowedForThisManikin"), SoundName, "SimJunior", "AlsIA");
                this.notification = ConverterNotificationObject.NotificationTypes.ALERT;

                // Besides the notification, the empty return value is the only sign that the sound
                // was rejected.
                return "";
            }
            else
            {

                // Allowed sounds follow the same copy-only-if-absent rule as the other directions.
                if (File.Exists(TmpSoundBase) == false)
                {
                    try
                    {
                        File.Copy(SoundBase, TmpSoundBase);

                        this.description = String.Format(Params.resTranslate("VocalSoundActionConvertedText"), SoundName, "SimJunior", "AlsIA");
                        this.notification = ConverterNotificationObject.NotificationTypes.ALERT;
                    }

                    catch (Exception e)
                    {
                        Params.log(System.DateTime.Now + " (TypeConverter.cs) VocalSoundsActionConverter.AlsToSimJunior(): " + e.Message);
                    }
                }
                return _attributeString;
            }
        }
        
        /// <summary>
        /// Works like AlsToSimJunior, using the SimMom list and SimMom in the path swap.
        /// </summary>
        public override string AlsToSimMom(string _attributeString, String _oldID)
        {
            SupportClass.Tokenizer st = new SupportClass.Tokenizer(_attributeString, ";");
            String SoundName = st.NextToken();
            String TmpSoundBase = Params.SOUNDS_DIR_TEMP + SoundName + ".wav";            
            String SoundBase = TmpSoundBase.Replace("SimMom", "AlsIA");

            if (disallowedSounds.ContainsKey("SimMom") && disallowedSounds["SimMom"].Contains(SoundName))
            {
                this.description = String.Format(Params.resTranslate("VocalSoundActionConvertedTextSoundNotAllowedForThisManikin"), SoundName, "SimMom", "AlsIA");
                this.notification = ConverterNotificationObject.NotificationTypes.ALERT;

                return "";
            }
            else
            {

                if (File.Exists(TmpSoundBase) == false)
                {
                    try
                    {
                        File.Copy(SoundBase, TmpSoundBase);

                        this.description = String.Format(Params.resTranslate("VocalSoundActionConvertedText"), SoundName, "SimMom", "AlsIA");
                        this.notification = ConverterNotificationObject.NotificationTypes.ALERT;
                    }

                    catch (Exception e)
                    {
                        Params.log(System.DateTime.Now + " (TypeConverter.cs) VocalSoundsActionConverter.AlsToSimMom(): " + e.Message);
                    }
                }
                return _attributeString;
            } 
        }

        /// <summary>
        /// ValdaVo-source variant of AlsToSimJunior: the same block list applies, and the source
        /// path replaces "SimJunior" with "ValdaVo".
        /// </summary>
        public override string ValdaVoToSimJunior(string _attributeString, String _oldID)
        {   
            SupportClass.Tokenizer st = new SupportClass.Tokenizer(_attributeString, ";");
            String SoundName = st.NextToken();
            String TmpSoundBase = Params.SOUNDS_DIR_TEMP + SoundName + ".wav";            
            String SoundBase = TmpSoundBase.Replace("SimJunior", "ValdaVo");

            if (disallowedSounds.ContainsKey("SimJunior") && disallowedSounds["SimJunior"].Contains(SoundName))
            {
                this.description = String.Format(Params.resTranslate("VocalSoundActionConvertedTextSoundNotAllowedForThisManikin"), SoundName, "SimJunior", "ValdaVo");
                this.notification = ConverterNotificationObject.NotificationTypes.ALERT;

                return "";
            }
            else
            {
                if (File.Exists(TmpSoundBase) == false)
                {
                    try
                    {
                        File.Copy(SoundBase, TmpSoundBase);

                        this.description = String.Format(Params.resTranslate("VocalSoundActionConvertedText"), SoundName, "SimJunior", "ValdaVo");
                        this.notification = ConverterNotificationObject.NotificationTypes.ALERT;
                    }

                    catch (Exception e)
                    {
                        Params.log(System.DateTime.Now + " (TypeConverter.cs) VocalSoundsActionConverter.ValdaVoToSimJunior(): " + e.Message);
                    }
                }
                return _attributeString;
            }  
        }


        
        /// <summary>
        /// ValdaVo-source variant of AlsToSimMom, checked against the SimMom list.
        /// </summary>
        public override string ValdaVoToSimMom(string _attributeString, String _oldID)
        {            
            SupportClass.Tokenizer st = new SupportClass.Tokenizer(_attributeString, ";");
            String SoundName = st.NextToken();
            String TmpSoundBase = Params.SOUNDS_DIR_TEMP + SoundName + ".wav";            
            String SoundBase = TmpSoundBase.Replace("SimMom", "ValdaVo");

            if (disallowedSounds.ContainsKey("SimMom") && disallowedSounds["SimMom"].Contains(SoundName))
            {
                this.description = String.Format(Params.resTranslate("VocalSoundActionConvertedTextSoundNotAllowedForThisManikin"), SoundName, "SimMom", "ValdaVo");
                this.notification = ConverterNotificationObject.NotificationTypes.ALERT;

                return "";
            }
            else
            {
                if (File.Exists(TmpSoundBase) == false)
                {
                    try
                    {
                        File.Copy(SoundBase, TmpSoundBase);

                        this.description = String.Format(Params.resTranslate("VocalSoundActionConvertedText"), SoundName, "SimMom", "ValdaVo");
                        this.notification = ConverterNotificationObject.NotificationTypes.ALERT;
                    }

                    catch (Exception e)
                    {
                        Params.log(System.DateTime.Now + " (TypeConverter.cs) VocalSoundsActionConverter.ValdaVoToSimMom(): " + e.Message);
                    }
                }

                // Reached only for allowed sounds, and the attribute string comes back unchanged.
                return _attributeString;
            }             
        }


    }
}
