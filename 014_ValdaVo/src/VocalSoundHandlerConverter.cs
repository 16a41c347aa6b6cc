/*
 * Converts a named vocal sound handler file from one manikin's format to another's. Each method
 * builds a source path and a target path in the user's vocal sound handler folder and passes both,
 * with a direction key, to TypeConverter.read_convert_writeback. Every method takes the handler
 * name from the first semicolon-separated token of the attribute string and returns that string
 * unchanged. The caller learns the outcome only through the inherited description and notification
 * fields: both are set to an error text before the conversion and replaced with a converted text
 * after it returns. Exceptions raised during the conversion are logged and swallowed.
 */
using System;
using System.IO;
using ValdaVo;


namespace ValdaVo
{
    /// <summary>
    /// Converts vocal sound handler files between manikin models. Each model uses its own file
    /// extension: .vhb for SimBaby, .vhn for ValdaVo, .vht for SimNewB, .vha for ALS, .vhj for
    /// SimJunior and .vhm for SimMom. The file content is converted through
    /// TypeConverter.read_convert_writeback with a direction key.
    /// </summary>
    public class VocalSoundHandlerConverter : ItemConverter
    {
        /// <summary>
        /// Returns the action type name this converter handles, which is not the converter's own
        /// class name.
        /// </summary>
        public override string getClassName()
        {
            return "VocalSoundHandlerAction";
        }

        /// <summary>
        /// Reads the SimBaby handler and writes the ValdaVo one beside it. Example: the attribute
        /// string "Cry;2" gives the name "Cry", so "Cry.vhb" under UserBase plus
        /// VOCAL_SOUND_HANDLERS_DIR is converted into "Cry.vhn" in the same folder, and "Cry;2" is
        /// returned.
        /// </summary>
        public override string SimBaby_to_ValdaVo(string _attributeString, String _oldID)
        {
            // Only the first token is used; any further tokens are ignored here and survive only
            // because the whole string is returned as it came in.
            SupportClass.Tokenizer st = new SupportClass.Tokenizer(_attributeString, ";");
            String SoundName = st.NextToken();
            // Source and target share the folder and the name and differ only in extension, so the
            // converted file lands next to its source.
            String SoundBase = Params.UserBase + Params.VOCAL_SOUND_HANDLERS_DIR + SoundName + ".vhb";
            String TmpSoundBase = Params.UserBase + Params.VOCAL_SOUND_HANDLERS_DIR + SoundName + ".vhn";

            // Tokenizing and path building sit outside the try, so anything they throw reaches the
            // caller instead of the log.
            try
            {
                // The error state is written before the conversion. If read_convert_writeback
                // throws, none of the handlers below touch these fields, so the failure text and
                // ERROR remain the result.
                this.description = String.Format(Params.resTranslate("VocSoundHandler0NotConvertedText"), SoundName);
                this.notification = ConverterNotificationObject.NotificationTypes.ERROR;                
                // The direction key tells the shared converter which format change to apply, so it
                // must agree with the extensions of the two paths above.
                TypeConverter.read_convert_writeback(SoundBase, TmpSoundBase, "SimBabyToValdaVo");

                // Reached only when the conversion returns without throwing. A success is reported
                // as ALERT, and a failure stays at ERROR.
                this.description = String.Format(Params.resTranslate("VocSoundHandler0ConvertedText"), SoundName);
                this.notification = ConverterNotificationObject.NotificationTypes.ALERT;
            }
            catch (FileParseException e)
            {
                // All three handlers do the same thing: they log the time, the method and the
                // message, then continue to the return. C# rejects a catch that follows one
                // already covering its type, so the Exception handler must stay last.
                Params.log(System.DateTime.Now + " (TypeConverter.cs) VocalSoundHandlerConverter.SimBaby_to_ValdaVo(): " + e.Message);
            }
            catch (IOException e)
            {
                Params.log(System.DateTime.Now + " (TypeConverter.cs) VocalSoundHandlerConverter.SimBaby_to_ValdaVo(): " + e.Message);
            }
            catch (Exception e)
            {
                Params.log(System.DateTime.Now + " (TypeConverter.cs) VocalSoundHandlerConverter.SimBaby_to_ValdaVo(): " + e.Message);
            }
            // Returned unchanged in every outcome, so the result of this call lies only in
            // description and notification.
            return _attributeString;
        }

        /// <summary>
        /// Reverse of SimBaby_to_ValdaVo. It reads the ValdaVo .vhn file, writes the SimBaby .vhb
        /// file and reports with the SimBaby-specific texts.
        /// </summary>
        public override string ValdaVo_to_SimBaby(string _attributeString, String _oldID)
        {
            SupportClass.Tokenizer st = new SupportClass.Tokenizer(_attributeString, ";");
            String SoundName = st.NextToken();
            String SoundBase = Params.UserBase + Params.VOCAL_SOUND_HANDLERS_DIR + SoundName + ".vhn";
            String TmpSoundBase = Params.UserBase + Params.VOCAL_SOUND_HANDLERS_DIR + SoundName + ".vhb";

            try
            {
                // SimBaby has its own resource texts, while the ValdaVo and SimNewB directions
                // share the generic ones.
                this.description = String.Format(Params.resTranslate("VocSoundHandler0NotConvertedSimbabyText"), SoundName);
                this.notification = ConverterNotificationObject.NotificationTypes.ERROR;                
                // "ValdaVoToSimBaby" is the inverse key of "SimBabyToValdaVo", and the two paths
                // are swapped to match it.
                TypeConverter.read_convert_writeback(SoundBase, TmpSoundBase, "ValdaVoToSimBaby");

                this.description = String.Format(Params.resTranslate("VocSoundHandler0ConvertedSimbabyText"), SoundName);
                this.notification = ConverterNotificationObject.NotificationTypes.ALERT;
            }
            catch (FileParseException e)
            {
                Params.log(System.DateTime.Now + " (TypeConverter.cs) VocalSoundHandlerConverter.ValdaVo_to_SimBaby(): " + e.Message);
            }
            catch (IOException e)
            {
                Params.log(System.DateTime.Now + " (TypeConverter.cs) VocalSoundHandlerConverter.ValdaVo_to_SimBaby(): " + e.Message);
            }
            catch (Exception e)
            {
                Params.log(System.DateTime.Now + " (TypeConverter.cs) VocalSoundHandlerConverter.ValdaVo_to_SimBaby(): " + e.Message);
            }
            return _attributeString;
        }

        /// <summary>
        /// Converts a SimBaby handler into the SimNewB .vht file. It uses the same generic
        /// ConvertedText and NotConvertedText resources as SimBaby_to_ValdaVo, so both directions
        /// report with the same wording.
        /// </summary>
        public override string SimBaby_to_SimNewB(string _attributeString, String _oldID)
        {
            SupportClass.Tokenizer st = new SupportClass.Tokenizer(_attributeString, ";");
            String SoundName = st.NextToken();
            String SoundBase = Params.UserBase + Params.VOCAL_SOUND_HANDLERS_DIR + SoundName + ".vhb";
            String TmpSoundBase = Params.UserBase + Params.VOCAL_SOUND_HANDLERS_DIR + SoundName + ".vht";           

            try
            {
                this.description = String.Format(Params.resTranslate("VocSoundHandler0NotConvertedText"), SoundName);
                this.notification = ConverterNotificationObject.NotificationTypes.ERROR;                
                TypeConverter.read_convert_writeback(SoundBase, TmpSoundBase, "SimBabyToSimNewB");

                this.description = String.Format(Params.resTranslate("VocSoundHandler0ConvertedText"), SoundName);
                this.notification = ConverterNotificationObject.NotificationTypes.ALERT;
            }
            catch (FileParseException e)
            {
                Params.log(System.DateTime.Now + " (TypeConverter.cs) VocalSoundHandlerConverter.SimBaby_to_SimNewB(): " + e.Message);
            }
            catch (IOException e)
            {
                Params.log(System.DateTime.Now + " (TypeConverter.cs) VocalSoundHandlerConverter.SimBaby_to_SimNewB(): " + e.Message);
            }
            catch (Exception e)
            {
                Params.log(System.DateTime.Now + " (TypeConverter.cs) VocalSoundHandlerConverter.SimBaby_to_SimNewB(): " + e.Message);
            }
            return _attributeString;
        }

        /// <summary>
        /// Writes the ALS .vha file from the ValdaVo .vhn file. This .vha path is the one
        /// AlsToSimJunior and AlsToSimMom read, so for a given name this direction can supply their
        /// input.
        /// </summary>
        public override string ValdaVo_to_Als(string _attributeString, String _oldID)
        {
            SupportClass.Tokenizer st = new SupportClass.Tokenizer(_attributeString, ";");
            String SoundName = st.NextToken();
            String SoundBase = Params.UserBase + Params.VOCAL_SOUND_HANDLERS_DIR + SoundName + ".vhn";
            String TmpSoundBase = Params.UserBase + Params.VOCAL_SOUND_HANDLERS_DIR + SoundName + ".vha";

            try
            {
                this.description = String.Format(Params.resTranslate("VocSoundHandler0NotConvertedAlsText"), SoundName);
                this.notification = ConverterNotificationObject.NotificationTypes.ERROR;                
                TypeConverter.read_convert_writeback(SoundBase, TmpSoundBase, "ValdaVoToAls");

                this.description = String.Format(Params.resTranslate("VocSoundHandler0ConvertedAlsText"), SoundName);
                this.notification = ConverterNotificationObject.NotificationTypes.ALERT;
            }
            catch (FileParseException e)
            {
                Params.log(System.DateTime.Now + " (TypeConverter.cs) VocalSoundHandlerConverter.ValdaVo_to_Als(): " + e.Message);
            }
            catch (IOException e)
            {
                Params.log(System.DateTime.Now + " (TypeConverter.cs) VocalSoundHandlerConverter.ValdaVo_to_Als(): " + e.Message);
            }
            catch (Exception e)
            {
                Params.log(System.DateTime.Now + " (TypeConverter.cs) VocalSoundHandlerConverter.ValdaVo_to_Als(): " + e.Message);
            }
            return _attributeString;
        }

        /// <summary>
        /// Converts the ALS handler into the SimJunior format. It reports with the same SimJunior
        /// texts as ValdaVoToSimJunior, so the message does not show which source was used.
        /// </summary>
        public override string AlsToSimJunior(string _attributeString, String _oldID)
        {
            SupportClass.Tokenizer st = new SupportClass.Tokenizer(_attributeString, ";");
            String SoundName = st.NextToken();
            // ALS-sourced handlers are read from the .vha file. It exists only if a ValdaVo_to_Als
            // conversion, or something else, has already written it.
            String SoundBase = Params.UserBase + Params.VOCAL_SOUND_HANDLERS_DIR + SoundName + ".vha";
            // SimJunior targets are written as .vhj, whether the source is ALS or ValdaVo.
            String TmpSoundBase = Params.UserBase + Params.VOCAL_SOUND_HANDLERS_DIR + SoundName + ".vhj";

            try
            {
                this.description = String.Format(Params.resTranslate("VocSoundHandler0NotConvertedSimJuniorText"), SoundName);
                this.notification = ConverterNotificationObject.NotificationTypes.ERROR;                
                TypeConverter.read_convert_writeback(SoundBase, TmpSoundBase, "AlsToSimJunior");

                this.description = String.Format(Params.resTranslate("VocSoundHandler0ConvertedSimJuniorText"), SoundName);
                this.notification = ConverterNotificationObject.NotificationTypes.ALERT;
            }
            catch (FileParseException e)
            {
                Params.log(System.DateTime.Now + " (TypeConverter.cs) VocalSoundHandlerConverter.AlsToSimJunior(): " + e.Message);
            }
            catch (IOException e)
            {
                Params.log(System.DateTime.Now + " (TypeConverter.cs) VocalSoundHandlerConverter.AlsToSimJunior(): " + e.Message);
            }
            catch (Exception e)
            {
                Params.log(System.DateTime.Now + " (TypeConverter.cs) VocalSoundHandlerConverter.AlsToSimJunior(): " + e.Message);
            }
            return _attributeString;
        }

        /// <summary>
        /// Converts the ALS .vha handler into the SimMom .vhm file. For a given name it targets the
        /// same path as ValdaVoToSimMom, and both use the same SimMom texts.
        /// </summary>
        public override string AlsToSimMom(string _attributeString, String _oldID)
        {
            SupportClass.Tokenizer st = new SupportClass.Tokenizer(_attributeString, ";");
            String SoundName = st.NextToken();
            String SoundBase = Params.UserBase + Params.VOCAL_SOUND_HANDLERS_DIR + SoundName + ".vha";
            String TmpSoundBase = Params.UserBase + Params.VOCAL_SOUND_HANDLERS_DIR + SoundName + ".vhm";

            try
            {
                this.description = String.Format(Params.resTranslate("VocSoundHandler0NotConvertedSimMomText"), SoundName);
                this.notification = ConverterNotificationObject.NotificationTypes.ERROR;                
                TypeConverter.read_convert_writeback(SoundBase, TmpSoundBase, "AlsToSimMom");

                this.description = String.Format(Params.resTranslate("VocSoundHandler0ConvertedSimMomText"), SoundName);
                this.notification = ConverterNotificationObject.NotificationTypes.ALERT;
            }
            catch (FileParseException e)
            {
                Params.log(System.DateTime.Now + " (TypeConverter.cs) VocalSoundHandlerConverter.AlsToSimMom(): " + e.Message);
            }
            catch (IOException e)
            {
                Params.log(System.DateTime.Now + " (TypeConverter.cs) VocalSoundHandlerConverter.AlsToSimMom(): " + e.Message);
            }
            catch (Exception e)
            {
                Params.log(System.DateTime.Now + " (TypeConverter.cs) VocalSoundHandlerConverter.AlsToSimMom(): " + e.Message);
            }
            return _attributeString;
        }

        /// <summary>
        /// Produces the same .vhj target path as AlsToSimJunior for a given name, but reads the
        /// ValdaVo source and uses its own direction key.
        /// </summary>
        public override string ValdaVoToSimJunior(string _attributeString, String _oldID)
        {
            SupportClass.Tokenizer st = new SupportClass.Tokenizer(_attributeString, ";");
            String SoundName = st.NextToken();
            // The ValdaVo source is the .vhn file.
            String SoundBase = Params.UserBase + Params.VOCAL_SOUND_HANDLERS_DIR + SoundName + ".vhn";
            String TmpSoundBase = Params.UserBase + Params.VOCAL_SOUND_HANDLERS_DIR + SoundName + ".vhj";

            try
            {
                this.description = String.Format(Params.resTranslate("VocSoundHandler0NotConvertedSimJuniorText"), SoundName);
                this.notification = ConverterNotificationObject.NotificationTypes.ERROR;                
                // This direction converts directly from ValdaVo and does not go through the ALS
                // file.
                TypeConverter.read_convert_writeback(SoundBase, TmpSoundBase, "ValdaVoToSimJunior");

                this.description = String.Format(Params.resTranslate("VocSoundHandler0ConvertedSimJuniorText"), SoundName);
                this.notification = ConverterNotificationObject.NotificationTypes.ALERT;
            }
            catch (FileParseException e)
            {
                Params.log(System.DateTime.Now + " (TypeConverter.cs) VocalSoundHandlerConverter.ValdaVoToSimJunior(): " + e.Message);
            }
            catch (IOException e)
            {
                Params.log(System.DateTime.Now + " (TypeConverter.cs) VocalSoundHandlerConverter.ValdaVoToSimJunior(): " + e.Message);
            }
            catch (Exception e)
            {
                Params.log(System.DateTime.Now + " (TypeConverter.cs) VocalSoundHandlerConverter.ValdaVoToSimJunior(): " + e.Message);
            }
            return _attributeString;
        }

        /// <summary>
        /// ValdaVo counterpart of AlsToSimMom: it reads the .vhn file and writes the same .vhm path
        /// under the "ValdaVoToSimMom" key.
        /// </summary>
        public override string ValdaVoToSimMom(string _attributeString, String _oldID)
        {
            SupportClass.Tokenizer st = new SupportClass.Tokenizer(_attributeString, ";");
            String SoundName = st.NextToken();
            String SoundBase = Params.UserBase + Params.VOCAL_SOUND_HANDLERS_DIR + SoundName + ".vhn";
            String TmpSoundBase = Params.UserBase + Params.VOCAL_SOUND_HANDLERS_DIR + SoundName + ".vhm";

            try
            {
                this.description = String.Format(Params.resTranslate("VocSoundHandler0NotConvertedSimMomText"), SoundName);
                this.notification = ConverterNotificationObject.NotificationTypes.ERROR;                
                TypeConverter.read_convert_writeback(SoundBase, TmpSoundBase, "ValdaVoToSimMom");

                this.description = String.Format(Params.resTranslate("VocSoundHandler0ConvertedSimMomText"), SoundName);
                this.notification = ConverterNotificationObject.NotificationTypes.ALERT;
            }
            catch (FileParseException e)
            {
                Params.log(System.DateTime.Now + " (TypeConverter.cs) VocalSoundHandlerConverter.ValdaVoToSimMom(): " + e.Message);
            }
            catch (IOException e)
            {
                Params.log(System.DateTime.Now + " (TypeConverter.cs) VocalSoundHandlerConverter.ValdaVoToSimMom(): " + e.Message);
            }
            catch (Exception e)
            {
                Params.log(System.DateTime.Now + " (TypeConverter.cs) VocalSoundHandlerConverter.ValdaVoToSimMom(): " + e.Message);
            }
            // As in every method here, the input string is returned whatever the conversion did.
            return _attributeString;
        }


    }
}
