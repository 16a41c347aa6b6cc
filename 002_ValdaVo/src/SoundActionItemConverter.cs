/*
 * Converts the SoundAction attribute between simulator formats; it is a ;-separated list whose
 * first four fields are the left lung, right lung, heart and bowel sound numbers. Conversions out
 * of SimBaby and ValdaVo send the sound fields through mapsound with that direction's static
 * tables, while the Als conversions only copy and pad them; fields after the fourth are always
 * copied verbatim. mapsound adds a note to description and sets the instance's mismatch flag when
 * a sound is only approximated. Each conversion clears that flag on entry and turns it into an
 * ALERT before returning.
 */
using System;

namespace ValdaVo
{
	public class SoundActionItemConverter : ItemConverter
	{
        public SoundActionItemConverter()
		{}

        /// <summary>
        /// One remapping rule: index is the zero-based source sound number, matched against the
        /// one-based field value, and replaceIndex is the value written out. A replaceIndex of 100
        /// or more means the sound has no exact counterpart, so 100 is subtracted and a note is
        /// added. The two names appear only in that note.
        /// </summary>
        public struct IndexStringPair
        {
            public int index;
            public string name;

            public int replaceIndex;
            public string replaceName;

            /// <summary>
            /// Only code in this assembly can use this constructor; the tables below rely on it.
            /// </summary>
            internal IndexStringPair(int _index, string _name, int _replaceIndex, string _replaceName)
            {
                index = _index;
                name = _name;
                replaceIndex = _replaceIndex;
                replaceName = _replaceName;
            }
        }

        /// <summary>
        /// SimBaby to ValdaVo lungs: the field value 9 (index 8) becomes 2 with no note.
        /// </summary>
        public static IndexStringPair[] baby_to_man_lung_mapping_invalid = {new IndexStringPair(8, "Fine Crackles", 2, "Crackles")
                                                                           };

        /// <summary>
        /// SimBaby to ValdaVo heart: 13 and 14 become 2 silently, while 16 becomes 2 and 15 becomes
        /// 1, each with a note because their replaceIndex is above 100.
        /// </summary>
        public static IndexStringPair[] baby_to_man_heart_mapping_invalid = {new IndexStringPair(13, "Early Systolic Murmur", 2, "Systolic Murmur"), 
                                                                                new IndexStringPair(12, "Holosystolic Murmur", 2, "Systolic Murmur"), 
                                                                                new IndexStringPair(15, "Continuous Murmur", 102, "Systolic Murmur"), 
                                                                                new IndexStringPair(14, "Gallop", 101, "Normal")
                                                                            };

        /// <summary>
        /// SimBaby to SimNewB lungs: every replaceIndex is below 100, so lung values are renumbered
        /// (1 stays 1, 8 becomes 5, 6 becomes 7) but never produce a note.
        /// </summary>
        public static IndexStringPair[] baby_to_SimNewB_lung_mapping_invalid = {new IndexStringPair(0, "Normal", 1, "Normal"), 
                                                                                new IndexStringPair(7, "Rhonchi", 5, "Rhonchi"), 
                                                                                new IndexStringPair(4, "Stridor", 6, "Stridor"), 
                                                                                new IndexStringPair(5, "Wheezes", 7, "Wheezes"), 
                                                                                new IndexStringPair(1, "Coarse Crackles", 2, "Coarse Crackles"), 
                                                                                new IndexStringPair(8, "Fine Crackles", 3, "Fine Crackles")
                                                                                };

        /// <summary>
        /// SimBaby to SimNewB heart: 1 stays 1 silently, while 13, 14 and 16 become 4 and 3 and 15
        /// become 1, all five with a note.
        /// </summary>
        public static IndexStringPair[] baby_to_SimNewB_heart_mapping_invalid = { new IndexStringPair(0, "Normal", 1, "Normal"), 
                                                                                    new IndexStringPair(13, "Early Systolic Murmur", 104, "Systolic Murmur"), 
                                                                                    new IndexStringPair(12, "Holosystolic Murmur", 104, "Systolic Murmur"), 
                                                                                    new IndexStringPair(2, "Diastolic Murmur", 101, "Normal"), 
                                                                                    new IndexStringPair(15, "Continuous Murmur", 104, "Systolic Murmur"), 
                                                                                    new IndexStringPair(14, "Gallop", 101, "Normal")};

        /// <summary>
        /// ValdaVo to SimBaby lungs: 3 and 4 become 8 without a note, and 7 becomes 1 with one.
        /// </summary>
        public static IndexStringPair[] man_to_baby_lung_mapping_invalid = { new IndexStringPair(2, "Gurgling Rhonchi", 8, "Rhonchi"), 
                                                                                new IndexStringPair(6, "Pleural Rub", 101, "Normal"), 
                                                                                new IndexStringPair(3, "Pneumonia", 8, "Rhonchi")
                                                                            };

        /// <summary>
        /// ValdaVo to SimBaby heart: only the value 4 (index 3) carries a note and becomes 1; the
        /// other six entries renumber silently, so 5 becomes 13.
        /// </summary>
        public static IndexStringPair[] man_to_baby_heart_mapping_invalid = { new IndexStringPair(3, "Friction Rub", 101, "Normal"), 
                                                                            new IndexStringPair(4, "Mitral Valve Prolapse", 13, "Holosystolic Murmur"), 
                                                                            new IndexStringPair(7, "OS70 (opening snap of Mitral Stenosis)", 3, "Diasystolic Murmur"), 
                                                                            new IndexStringPair(8, "Stills Murmur", 14, "Early Systolic Murmur"), 
                                                                            new IndexStringPair(9, "Ventricular Septal Defect", 15, "Gallop"), 
                                                                            new IndexStringPair(10, "Atrial Septal Defect", 15, "Gallop"), 
                                                                            new IndexStringPair(11, "Pulmonary Stenosis", 13, "Holosystolic Murmur")
                                                                            };

        /// <summary>
        /// ValdaVo to Als lungs: the value 2 becomes 3 and 3 becomes 6, both with a note; 4 to 8
        /// are renumbered silently, so 8 becomes 6.
        /// </summary>
        public static IndexStringPair[] man_to_als_lung_mapping_invalid = { new IndexStringPair(1, "Crackles", 103, "Fine Crackles"), 
                                                                            new IndexStringPair(2, "Gurgling Rhonchi", 106, "Rhonchi"), 
                                                                            new IndexStringPair(3, "Pneumonia", 5, "Pneumonia"), 
                                                                            new IndexStringPair(4, "Stridor", 7, "Stridor"), 
                                                                            new IndexStringPair(5 ,"Wheezes", 8, "Wheezes"), 
                                                                            new IndexStringPair(6, "Pleural Rub", 4, "Pleural Rub"), 
                                                                            new IndexStringPair(7, "Rhonchi", 6, "Rhonchi")};

        /// <summary>
        /// ValdaVo to Als heart: every replaceIndex is below 100, so heart values 2 to 8 are only
        /// renumbered; 6 becomes 2.
        /// </summary>
        public static IndexStringPair[] man_to_als_heart_mapping_invalid = { new IndexStringPair(1, "Systolic Murmur", 6, "Systolic Murmur"), 
                                                                            new IndexStringPair(2, "Diastolic Murmur", 7, "Diastolic Murmur"), 
                                                                            new IndexStringPair(3, "Friction Rub", 4, "Friction Rub"), 
                                                                            new IndexStringPair(4, "Mitral Valve Prolapse", 5, "Mitral Valve Prolapse"), 
                                                                            new IndexStringPair(5, "Aortic Stenosis", 2, "Aortic Stenosis"), 
                                                                            new IndexStringPair(6, "Austin Flint Murmur", 3, "Austin Flint Murmur"), 
                                                                            new IndexStringPair(7, "OS70 (Opening snap of Mitral Stenosis)", 8, "OS70 (Opening snap of Mitral Stenosis)")
                                                                            };

        /// <summary>
        /// ValdaVo to Als bowel: every entry yields a note. 5 and 6 become 1, 9 becomes 2, 10 to 12
        /// become 4, and 7, 8, 13 and 14 become 0.
        /// </summary>
        public static IndexStringPair[] man_to_als_bowel_mapping_invalid = {new IndexStringPair(4, "Normal Bowel 20 Year Old", 101, "Normal"),
                                                                            new IndexStringPair(5, "Normal Bowel 60 Year Old", 101, "Normal"),
                                                                            new IndexStringPair(8, "Hyperactive Bowel 16 Year Old", 102, "Hyperactive"),
                                                                            new IndexStringPair(9, "Hypoactive Bowel Codeine", 104, "Hypoactive"),
                                                                            new IndexStringPair(10, "Hypoactive Bowel Postop", 104, "Hypoactive"),
                                                                            new IndexStringPair(11, "Hypoactive Bowel Preop", 104, "Hypoactive"),
                                                                            new IndexStringPair(6, "Crohns Disease", 100, "No Change"),
                                                                            new IndexStringPair(7, "Diarrhea", 100, "No Change"),
                                                                            new IndexStringPair(12, "Irritable Bowel Syndrome", 100, "No Change"),
                                                                            new IndexStringPair(13, "Ulcerative Colitis", 100, "No Change")
                                                                            };

        /// <summary>
        /// Set by mapsound when it adds a note. Each conversion clears it on entry and checks it
        /// before returning, so it only carries state within one conversion.
        /// </summary>
        bool mismatch;

        public override string getClassName()
        {
            return "SoundAction";
        }

        /// <summary>
        /// Returns the replacement for one field value. The table is scanned to the end, so if an
        /// index occurred twice the later entry would win.
        /// </summary>
        private string mapsound(ref IndexStringPair[] array, string sound_to_map, string _bodypart)
        {
            // The value -1 bypasses the table scan entirely and never adds a note.
            if (sound_to_map.Equals("-1"))
                return "-1";

            bool incompatible = false;
            string sound_NameOld = string.Empty; // name we will give the sound being mapped
            string sound_NameReplace = string.Empty; // name we are replacing it with
            // Defaults to the input, which is what is returned when no entry matches.
            string sound_index = sound_to_map;

            foreach (IndexStringPair available_sound_info in array)
            {
                if ((available_sound_info.index+1).ToString().Equals(sound_to_map))
                {
                    // Worked case: the heart value 16 against baby_to_man_heart_mapping_invalid
                    // hits index 15 with replaceIndex 102, so 2 is returned and a note is queued.
                    if(available_sound_info.replaceIndex >= 100)
                    {
                        // For example, 104 becomes 4 and 100 becomes 0.
                        sound_index = ((available_sound_info.replaceIndex-100).ToString());
                        incompatible = true;
                    }
                    else
                    {
                        // The written value is replaceIndex itself; only the matching side adds
                        // one.
                        sound_index = (available_sound_info.replaceIndex).ToString();
                    }

                    sound_NameOld = available_sound_info.name;

                    sound_NameReplace = available_sound_info.replaceName;
                }
            }

            // The note is the translated format filled with the old name, the body part label and
            // the replacement name in that order, followed by a blank line. Notes from several
            // fields therefore stack in the order the fields are mapped.
            if (incompatible)
            {
                mismatch = true;
                description += string.Format(Params.resTranslate("Sound0NoExistSound1Set2Text"), sound_NameOld, _bodypart, sound_NameReplace);
                description +=  "\r\n\r\n";
            }

            return sound_index;

        }

        /// <summary>
        /// Maps the left lung, right lung and heart through the SimBaby-to-ValdaVo tables, writes 0
        /// for the fourth field whatever the input holds, drops that input field, and appends the
        /// rest untouched. For example, 9;1;16;5;x gives 2;1;2;0;x with one heart note and an
        /// ALERT.
        /// </summary>
        public override string SimBaby_to_ValdaVo(string _attributeString, string _oldID)
        {
            mismatch = false;
            // NONE is the starting value; it is raised to ALERT at the end only if mapsound
            // reported a mismatch.
            notification = ConverterNotificationObject.NotificationTypes.NONE;
            description = Params.resTranslate("AvailableSoundsDifferText");
            description += "\r\n\r\n";
            oldID = _oldID.Replace("§", "\r\n");

            // Fields are split on ; and read strictly in order, so each HasMoreTokens check
            // decides whether the next field exists.
            SupportClass.Tokenizer t = new SupportClass.Tokenizer(_attributeString, ";");
            System.Text.StringBuilder ret = new System.Text.StringBuilder();

            string s;

            // A missing field is filled with 0, so the output always has at least four fields.
            if (t.HasMoreTokens())
            {
                s = t.NextToken();
                ret.Append(mapsound(ref baby_to_man_lung_mapping_invalid, s, "Left Lung"));
            }
            else
            {
                ret.Append("0");
            }

            if (t.HasMoreTokens())
            {
                s = t.NextToken();
                ret.Append(";" + mapsound(ref baby_to_man_lung_mapping_invalid, s, "Right Lung"));
            }
            else
            {
                ret.Append(";0");
            }

            // The heart uses its own table; a heart value absent from it passes through unchanged.
            if (t.HasMoreTokens())
            {
                s = t.NextToken();
                ret.Append(";" + mapsound(ref baby_to_man_heart_mapping_invalid, s, "Heart"));
            }
            else
            {
                ret.Append(";0");
            }

            ret.Append(";0");

            // The input's fourth field is consumed here so that the copy loop starts at the fifth.
            if (t.HasMoreTokens())
            {
                t.NextToken();
            }

            while (t.HasMoreTokens()) // don't modify these with the mapping functions!
            {
                ret.Append(";" + t.NextToken());
            }

            if (mismatch)
            {
                notification = ConverterNotificationObject.NotificationTypes.ALERT;
            }

            return ret.ToString();
        }

        /// <summary>
        /// Same layout as SimBaby_to_ValdaVo. Here a present bowel field is dropped with an ALERT
        /// and a removal note, even when it holds "0".
        /// </summary>
        public override string ValdaVo_to_SimBaby(string _attributeString, string _oldID)
        {
            // State is reset first so a previous conversion on this instance does not leak its
            // flag or notes.
            mismatch = false;
            notification = ConverterNotificationObject.NotificationTypes.NONE;
            description = Params.resTranslate("AvailableSoundsDifferText");
            description += "\r\n\r\n";
            oldID = _oldID.Replace("§", "\r\n");

            SupportClass.Tokenizer t = new SupportClass.Tokenizer(_attributeString, ";");
            System.Text.StringBuilder ret = new System.Text.StringBuilder();

            string s;

            // The lungs use man_to_baby_lung_mapping_invalid, so a field value 7 becomes 1 and
            // adds a note naming Left Lung.
            if (t.HasMoreTokens())
            {
                s = t.NextToken();
                ret.Append(mapsound(ref man_to_baby_lung_mapping_invalid, s, "Left Lung"));
            }
            else
            {
                ret.Append("0");
            }

            if (t.HasMoreTokens())
            {
                s = t.NextToken();
                ret.Append(";" + mapsound(ref man_to_baby_lung_mapping_invalid, s, "Right Lung"));
            }
            else
            {
                ret.Append(";0");
            }

            if (t.HasMoreTokens())
            {
                s = t.NextToken();
                ret.Append(";" + mapsound(ref man_to_baby_heart_mapping_invalid, s, "Heart"));
            }
            else
            {
                ret.Append(";0");
            }

            ret.Append(";0");

            // Because this sets ALERT directly, the mismatch check below can keep it at ALERT but
            // never lower it. The bowel note follows any sound notes, and its two parts are joined
            // by a space rather than a blank line.
            if (t.HasMoreTokens())
            {
                t.NextToken();
                notification = ConverterNotificationObject.NotificationTypes.ALERT;
                description +=  Params.resTranslate("BowelSoundNoAvailValdavoText");
                description +=  " ";
                description += Params.resTranslate("ItemRemovedText");
            }

            while (t.HasMoreTokens()) // don't modify these with the mapping functions!
            {
                ret.Append(";" + t.NextToken());
            }

            if (mismatch)
            {
                notification = ConverterNotificationObject.NotificationTypes.ALERT;
            }

            return ret.ToString();
        }

        /// <summary>
        /// Same layout as SimBaby_to_ValdaVo, using the SimNewB tables and note text.
        /// </summary>
        public override string SimBaby_to_SimNewB(string _attributeString, string _oldID)
        {
            mismatch = false;
            notification = ConverterNotificationObject.NotificationTypes.NONE;
            // Starts the description with the SimNewB-specific heading; mapsound notes are
            // appended after it.
            description = Params.resTranslate("AvailableSoundsDifferSimNewBText");
            description += "\r\n\r\n";
            oldID = _oldID.Replace("§", "\r\n");

            SupportClass.Tokenizer t = new SupportClass.Tokenizer(_attributeString, ";");
            System.Text.StringBuilder ret = new System.Text.StringBuilder();

            string s;

            // Example: 8;1;3 becomes 5;1;1;0, with a heart note because the value 3 maps through
            // replaceIndex 101.
            if (t.HasMoreTokens())
            {
                s = t.NextToken();
                ret.Append(mapsound(ref baby_to_SimNewB_lung_mapping_invalid, s, "Left Lung"));
            }
            else
            {
                ret.Append("0");
            }

            if (t.HasMoreTokens())
            {
                s = t.NextToken();
                ret.Append(";" + mapsound(ref baby_to_SimNewB_lung_mapping_invalid, s, "Right Lung"));
            }
            else
            {
                ret.Append(";0");
            }

            if (t.HasMoreTokens())
            {
                s = t.NextToken();
                ret.Append(";" + mapsound(ref baby_to_SimNewB_heart_mapping_invalid, s, "Heart"));
            }
            else
            {
                ret.Append(";0");
            }

            ret.Append(";0");

            // The input's fourth field is discarded here too, without the bowel note that
            // ValdaVo_to_SimBaby adds.
            if (t.HasMoreTokens())
            {
                t.NextToken();
            }

            while (t.HasMoreTokens()) // don't modify these with the mapping functions!
            {
                ret.Append(";" + t.NextToken());
            }

            if (mismatch)
            {
                notification = ConverterNotificationObject.NotificationTypes.ALERT;
            }

            return ret.ToString();
        }

        /// <summary>
        /// Unlike the SimBaby directions, the fourth field is mapped through the bowel table
        /// instead of being replaced by 0. For example, 2;8;2;8 gives 3;6;6;0 with notes for the
        /// left lung and the bowel, and an ALERT.
        /// </summary>
        public override string ValdaVo_to_Als(string _attributeString, string _oldID)
        {
            mismatch = false;
            notification = ConverterNotificationObject.NotificationTypes.NONE;
            description = Params.resTranslate("AvailableSoundsDifferAlsText");
            description += "\r\n\r\n";
            oldID = _oldID.Replace("§", "\r\n");

            SupportClass.Tokenizer t = new SupportClass.Tokenizer(_attributeString, ";");
            System.Text.StringBuilder ret = new System.Text.StringBuilder();

            string s;

            if (t.HasMoreTokens())
            {
                s = t.NextToken();
                ret.Append(mapsound(ref man_to_als_lung_mapping_invalid, s, "Left Lung"));
            }
            else
            {
                ret.Append("0");
            }

            if (t.HasMoreTokens())
            {
                s = t.NextToken();
                // The right lung uses the same lung table as the left; only the body part label in
                // a note differs.
                ret.Append(";" + mapsound(ref man_to_als_lung_mapping_invalid, s, "Right Lung"));
            }
            else
            {
                ret.Append(";0");
            }

            if (t.HasMoreTokens())
            {
                s = t.NextToken();
                ret.Append(";" + mapsound(ref man_to_als_heart_mapping_invalid, s, "Heart"));
            }
            else
            {
                ret.Append(";0");
            }

            // A missing bowel field still becomes 0, with no note.
            if (t.HasMoreTokens())
            {
                s = t.NextToken();
                ret.Append(";" + mapsound(ref man_to_als_bowel_mapping_invalid, s, "Bowel"));
            }
            else
            {
                ret.Append(";0");
            }

            while (t.HasMoreTokens()) // don't modify these with the mapping functions!
            {
                ret.Append(";" + t.NextToken());
            }

            if (mismatch)
            {
                notification = ConverterNotificationObject.NotificationTypes.ALERT;
            }

            return ret.ToString();
        }

        /// <summary>
        /// Copies the first four fields as they are, padding missing ones with 0 (a lone 5 becomes
        /// 5;0;0;0), then copies the rest. mapsound is never called, so mismatch stays false,
        /// notification stays NONE and the description holds only the heading.
        /// </summary>
        public override string AlsToSimJunior(string _attributeString, string _oldID)
        {
            mismatch = false;
            notification = ConverterNotificationObject.NotificationTypes.NONE;
            description = Params.resTranslate("AvailableSoundsDifferAlsText");
            description += "\r\n\r\n";
            // oldID is stored as given, with any § marks kept.
            oldID = _oldID;

            SupportClass.Tokenizer t = new SupportClass.Tokenizer(_attributeString, ";");
            System.Text.StringBuilder ret = new System.Text.StringBuilder();

            if (t.HasMoreTokens())
            {
                ret.Append(t.NextToken());
            }
            else
            {
                ret.Append("0");
            }

            if (t.HasMoreTokens())
            {
                ret.Append(";" + t.NextToken());
            }
            else
            {
                ret.Append(";0");
            }

            if (t.HasMoreTokens())
            {
                ret.Append(";" + t.NextToken());
            }
            else
            {
                ret.Append(";0");
            }

            // The fourth field is kept here, unlike the SimBaby paths that zero it.
            if (t.HasMoreTokens())
            {
                ret.Append(";" + t.NextToken());
            }
            else
            {
                ret.Append(";0");
            }

            while (t.HasMoreTokens()) // don't modify these with the mapping functions!
            {
                ret.Append(";" + t.NextToken());
            }

            if (mismatch)
            {
                notification = ConverterNotificationObject.NotificationTypes.ALERT;
            }

            return ret.ToString();
        }

        /// <summary>
        /// Same field handling as AlsToSimJunior: fields are padded to four with 0, nothing is
        /// remapped, and notification stays at NONE.
        /// </summary>
        public override string AlsToSimMom(string _attributeString, string _oldID)
        {
            mismatch = false;
            notification = ConverterNotificationObject.NotificationTypes.NONE;
            description = Params.resTranslate("AvailableSoundsDifferAlsText");
            description += "\r\n\r\n";
            oldID = _oldID;

            SupportClass.Tokenizer t = new SupportClass.Tokenizer(_attributeString, ";");
            System.Text.StringBuilder ret = new System.Text.StringBuilder();

            // Each field is copied without a table lookup.
            if (t.HasMoreTokens())
            {
                ret.Append(t.NextToken());
            }
            else
            {
                ret.Append("0");
            }

            if (t.HasMoreTokens())
            {
                ret.Append(";" + t.NextToken());
            }
            else
            {
                ret.Append(";0");
            }

            if (t.HasMoreTokens())
            {
                ret.Append(";" + t.NextToken());
            }
            else
            {
                ret.Append(";0");
            }

            if (t.HasMoreTokens())
            {
                ret.Append(";" + t.NextToken());
            }
            else
            {
                ret.Append(";0");
            }

            while (t.HasMoreTokens()) // don't modify these with the mapping functions!
            {
                ret.Append(";" + t.NextToken());
            }

            if (mismatch)
            {
                notification = ConverterNotificationObject.NotificationTypes.ALERT;
            }

            return ret.ToString();
        }

        /// <summary>
        /// ValdaVo_to_Als maps the sounds. AlsToSimJunior then resets description, notification and
        /// oldID; the description and notification of the mapping pass are put back afterwards,
        /// while the mapped values survive in the returned string.
        /// </summary>
        public override string ValdaVoToSimJunior(string _attributeString, string _oldID)
        {
            string mapped = ValdaVo_to_Als(_attributeString, _oldID);
            ConverterNotificationObject.NotificationTypes mappedNotification = notification;
            string mappedDescription = description;
            // After this call oldID is the raw _oldID set by AlsToSimJunior, not the line-broken
            // form that ValdaVo_to_Als stored.
            string result = AlsToSimJunior(mapped, _oldID);
            notification = mappedNotification;
            description = mappedDescription;
            return result;
        }

        /// <summary>
        /// Same chain as ValdaVoToSimJunior, ending with the SimMom pass.
        /// </summary>
        public override string ValdaVoToSimMom(string _attributeString, string _oldID)
        {
            string mapped = ValdaVo_to_Als(_attributeString, _oldID);
            ConverterNotificationObject.NotificationTypes mappedNotification = notification;
            string mappedDescription = description;
            // As in the SimJunior chain, oldID ends up as the unmodified _oldID.
            string result = AlsToSimMom(mapped, _oldID);
            notification = mappedNotification;
            description = mappedDescription;
            return result;
        }
	}
}
