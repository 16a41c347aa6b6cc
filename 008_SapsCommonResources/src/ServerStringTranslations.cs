/*
 * Supplies localized label and help text for monitor setup, alarm limits, display units, user
 * skill levels and simulation options, each as a read-only static string property. Every getter
 * passes one fixed English sentence as the lookup key to ResourceManager.GetString together with
 * resourceCulture. The returned text is whatever the resources hold for that key and culture at
 * the moment of the call. When resourceCulture is null, ResourceManager uses the current thread's
 * UI culture instead. No getter changes any state, and the properties can be read in any order.
 * Each property name is its key with every character that is not a letter or digit replaced by an
 * underscore.
 */
namespace SapsCommonResources {
    
    
    internal partial class ServerStringTranslations {

        /// <summary>
        /// Worked example of the naming rule: in the key, "Monitor. The" becomes "Monitor__The" in
        /// the name and "0 (silent) and" becomes "0__silent__and". The 0 to 9 range exists only
        /// inside the returned sentence. Nothing here checks a volume value, so any range check
        /// belongs to whatever code shows this text and accepts the setting.
        /// </summary>
        internal static string Set_the_default_QRS_beep_sound_level_for_the_Patient_Monitor__The_volume_must_be_between_0__silent__and_9__max_volume__ {
            // There is no backing field. Each read performs a fresh lookup, so if resourceCulture
            // changes between two reads, the second read can return text in a different language.
            get {
                // The language joins the two literal pieces into one constant before the call, so
                // the split in the middle of "between" has no effect at run time. When editing,
                // keep the joined text identical to the resource name. ResourceManager matches the
                // key character for character, and case-sensitively unless IgnoreCase is turned on
                // for it.
                return ResourceManager.GetString("Set the default QRS beep sound level for the Patient Monitor. The volume must be betw" +
                        "een 0 (silent) and 9 (max volume).", resourceCulture);
            }
        }

        /// <summary>
        /// The \' escape is a plain apostrophe, so the key contains "instructor's". The property
        /// name turns that apostrophe into a single underscore, giving "instructor_s".
        /// </summary>
        internal static string Set_the_default_setup_for_the_instructor_s_monitor {
            get {
                return ResourceManager.GetString("Set the default setup for the instructor\'s monitor", resourceCulture);
            }
        }

        /// <summary>
        /// Differs from the instructor key above only in its closing words, yet it is a separate
        /// resource entry. The capital P in "Patient" is part of the key, so changing its case
        /// would point the lookup at a different entry.
        /// </summary>
        internal static string Set_the_default_setup_for_the_Patient_monitor {
            get {
                return ResourceManager.GetString("Set the default setup for the Patient monitor", resourceCulture);
            }
        }

        /// <summary>
        /// The desaturation limit has its own key, separate from the lower SpO2 limit keys further
        /// down. The two texts can therefore be translated differently even though both mention
        /// SpO2.
        /// </summary>
        internal static string Set_the_desaturation_SpO2_alarm_limit_for_adult_patients_ {
            get {
                // If no culture in the resource fallback chain holds this key, GetString returns
                // null rather than the English literal. A caller would then receive null instead
                // of text.
                return ResourceManager.GetString("Set the desaturation SpO2 alarm limit for adult patients.", resourceCulture);
            }
        }

        /// <summary>
        /// The adult and infant variants share every word except the patient group, which gives one
        /// key per group. The same adult/infant pairing repeats for almost every alarm limit below;
        /// pH is the exception.
        /// </summary>
        internal static string Set_the_desaturation_SpO2_alarm_limit_for_infant_patients_ {
            get {
                return ResourceManager.GetString("Set the desaturation SpO2 alarm limit for infant patients.", resourceCulture);
            }
        }

        /// <summary>
        /// The lower-limit texts start here and run in alphabetical order of property name,
        /// ignoring case. That is why "DES" sorts before "diastolic": when case is ignored, "e"
        /// comes before "i".
        /// </summary>
        internal static string Set_the_lower_AGT_alarm_limit_for_adult_patients_ {
            get {
                return ResourceManager.GetString("Set the lower AGT alarm limit for adult patients.", resourceCulture);
            }
        }

        internal static string Set_the_lower_AGT_alarm_limit_for_infant_patients_ {
            get {
                return ResourceManager.GetString("Set the lower AGT alarm limit for infant patients.", resourceCulture);
            }
        }

        /// <summary>
        /// The key keeps the mixed-case abbreviation "awRR" exactly as written, and the property
        /// name carries the same casing. Normalising the case inside the string literal would
        /// change which resource entry is found.
        /// </summary>
        internal static string Set_the_lower_awRR_alarm_limit_for_adult_patients_ {
            get {
                return ResourceManager.GetString("Set the lower awRR alarm limit for adult patients.", resourceCulture);
            }
        }

        internal static string Set_the_lower_awRR_alarm_limit_for_infant_patients_ {
            get {
                return ResourceManager.GetString("Set the lower awRR alarm limit for infant patients.", resourceCulture);
            }
        }

        internal static string Set_the_lower_DES_alarm_limit_for_adult_patients_ {
            get {
                return ResourceManager.GetString("Set the lower DES alarm limit for adult patients.", resourceCulture);
            }
        }

        internal static string Set_the_lower_DES_alarm_limit_for_infant_patients_ {
            get {
                return ResourceManager.GetString("Set the lower DES alarm limit for infant patients.", resourceCulture);
            }
        }

        /// <summary>
        /// Blood-pressure limits come from three sources: Arterial, non-invasive and pulmonary
        /// artery. Each source is split into diastolic, mean and systolic, then into adult and
        /// infant. That makes six lower-limit keys per source here and six matching upper-limit
        /// keys in the upper section.
        /// </summary>
        internal static string Set_the_lower_diastolic_Arterial_BP_alarm_limit_for_adult_patients_ {
            get {
                return ResourceManager.GetString("Set the lower diastolic Arterial BP alarm limit for adult patients.", resourceCulture);
            }
        }

        internal static string Set_the_lower_diastolic_Arterial_BP_alarm_limit_for_infant_patients_ {
            get {
                return ResourceManager.GetString("Set the lower diastolic Arterial BP alarm limit for infant patients.", resourceCulture);
            }
        }

        /// <summary>
        /// The hyphen in "non-invasive" becomes an underscore in the property name, so
        /// "non-invasive BP" in the key appears as "non_invasive_BP" in the name.
        /// </summary>
        internal static string Set_the_lower_diastolic_non_invasive_BP_alarm_limit_for_adult_patients_ {
            get {
                return ResourceManager.GetString("Set the lower diastolic non-invasive BP alarm limit for adult patients.", resourceCulture);
            }
        }

        internal static string Set_the_lower_diastolic_non_invasive_BP_alarm_limit_for_infant_patients_ {
            get {
                return ResourceManager.GetString("Set the lower diastolic non-invasive BP alarm limit for infant patients.", resourceCulture);
            }
        }

        /// <summary>
        /// Pulmonary artery pressure has diastolic, mean and systolic keys. Central venous pressure
        /// further down has only mean keys.
        /// </summary>
        internal static string Set_the_lower_diastolic_pulmonary_artery_pressure_alarm_limit_for_adult_patients_ {
            get {
                return ResourceManager.GetString("Set the lower diastolic pulmonary artery pressure alarm limit for adult patients.", resourceCulture);
            }
        }

        internal static string Set_the_lower_diastolic_pulmonary_artery_pressure_alarm_limit_for_infant_patients_ {
            get {
                return ResourceManager.GetString("Set the lower diastolic pulmonary artery pressure alarm limit for infant patients.", resourceCulture);
            }
        }

        internal static string Set_the_lower_ENF_alarm_limit_for_adult_patients_ {
            get {
                return ResourceManager.GetString("Set the lower ENF alarm limit for adult patients.", resourceCulture);
            }
        }

        internal static string Set_the_lower_ENF_alarm_limit_for_infant_patients_ {
            get {
                return ResourceManager.GetString("Set the lower ENF alarm limit for infant patients.", resourceCulture);
            }
        }

        /// <summary>
        /// Only the literal passed to GetString decides the lookup; the property name plays no
        /// part. Renaming this property leaves the returned text unchanged, but editing the literal
        /// needs a matching resource entry.
        /// </summary>
        internal static string Set_the_lower_etCO2_alarm_limit_for_adult_patients_ {
            get {
                return ResourceManager.GetString("Set the lower etCO2 alarm limit for adult patients.", resourceCulture);
            }
        }

        internal static string Set_the_lower_etCO2_alarm_limit_for_infant_patients_ {
            get {
                return ResourceManager.GetString("Set the lower etCO2 alarm limit for infant patients.", resourceCulture);
            }
        }

        internal static string Set_the_lower_HAL_alarm_limit_for_adult_patients_ {
            get {
                return ResourceManager.GetString("Set the lower HAL alarm limit for adult patients.", resourceCulture);
            }
        }

        internal static string Set_the_lower_HAL_alarm_limit_for_infant_patients_ {
            get {
                return ResourceManager.GetString("Set the lower HAL alarm limit for infant patients.", resourceCulture);
            }
        }

        /// <summary>
        /// Heart rate and pulse have separate keys. The pulse limits appear further down under
        /// "pulse", so each can be translated differently.
        /// </summary>
        internal static string Set_the_lower_heart_rate_alarm_limit_for_adult_patients_ {
            get {
                return ResourceManager.GetString("Set the lower heart rate alarm limit for adult patients.", resourceCulture);
            }
        }

        internal static string Set_the_lower_heart_rate_alarm_limit_for_infant_patients_ {
            get {
                return ResourceManager.GetString("Set the lower heart rate alarm limit for infant patients.", resourceCulture);
            }
        }

        /// <summary>
        /// inO2 has both lower and upper limit keys. Among these lower-limit properties there is no
        /// inCO2 or inN2O entry; those two quantities appear only in the upper section.
        /// </summary>
        internal static string Set_the_lower_inO2_alarm_limit_for_adult_patients_ {
            get {
                return ResourceManager.GetString("Set the lower inO2 alarm limit for adult patients.", resourceCulture);
            }
        }

        internal static string Set_the_lower_inO2_alarm_limit_for_infant_patients_ {
            get {
                return ResourceManager.GetString("Set the lower inO2 alarm limit for infant patients.", resourceCulture);
            }
        }

        internal static string Set_the_lower_ISO_alarm_limit_for_adult_patients_ {
            get {
                return ResourceManager.GetString("Set the lower ISO alarm limit for adult patients.", resourceCulture);
            }
        }

        internal static string Set_the_lower_ISO_alarm_limit_for_infant_patients_ {
            get {
                return ResourceManager.GetString("Set the lower ISO alarm limit for infant patients.", resourceCulture);
            }
        }

        internal static string Set_the_lower_mean_Arterial_BP_alarm_limit_for_adult_patients_ {
            get {
                return ResourceManager.GetString("Set the lower mean Arterial BP alarm limit for adult patients.", resourceCulture);
            }
        }

        internal static string Set_the_lower_mean_Arterial_BP_alarm_limit_for_infant_patients_ {
            get {
                return ResourceManager.GetString("Set the lower mean Arterial BP alarm limit for infant patients.", resourceCulture);
            }
        }

        /// <summary>
        /// Central venous pressure is looked up only as a mean value. There are no diastolic or
        /// systolic keys for it, unlike the three blood-pressure sources.
        /// </summary>
        internal static string Set_the_lower_mean_central_venous_pressure_alarm_limit_for_adult_patients_ {
            get {
                return ResourceManager.GetString("Set the lower mean central venous pressure alarm limit for adult patients.", resourceCulture);
            }
        }

        internal static string Set_the_lower_mean_central_venous_pressure_alarm_limit_for_infant_patients_ {
            get {
                return ResourceManager.GetString("Set the lower mean central venous pressure alarm limit for infant patients.", resourceCulture);
            }
        }

        /// <summary>
        /// ICP limits form four keys: two units (cmH2O, mmHg) times two patient groups. The keys
        /// say "patient" in the singular, and the lookup must use that exact wording. The unit is
        /// part of the key, so the caller must pick the property that matches the unit being shown.
        /// </summary>
        internal static string Set_the_lower_mean_ICP_alarm_limit_for_adult_patient__cmH2O__ {
            get {
                return ResourceManager.GetString("Set the lower mean ICP alarm limit for adult patient (cmH2O).", resourceCulture);
            }
        }

        /// <summary>
        /// Differs from the cmH2O adult key above only in the unit inside the parentheses. The
        /// parentheses and the closing period each become one underscore in the name, giving
        /// "mmHg__".
        /// </summary>
        internal static string Set_the_lower_mean_ICP_alarm_limit_for_adult_patient__mmHg__ {
            get {
                return ResourceManager.GetString("Set the lower mean ICP alarm limit for adult patient (mmHg).", resourceCulture);
            }
        }

        internal static string Set_the_lower_mean_ICP_alarm_limit_for_infant_patient__cmH2O__ {
            get {
                return ResourceManager.GetString("Set the lower mean ICP alarm limit for infant patient (cmH2O).", resourceCulture);
            }
        }

        internal static string Set_the_lower_mean_ICP_alarm_limit_for_infant_patient__mmHg__ {
            get {
                return ResourceManager.GetString("Set the lower mean ICP alarm limit for infant patient (mmHg).", resourceCulture);
            }
        }

        internal static string Set_the_lower_mean_non_invasive_BP_alarm_limit_for_adult_patients_ {
            get {
                return ResourceManager.GetString("Set the lower mean non-invasive BP alarm limit for adult patients.", resourceCulture);
            }
        }

        internal static string Set_the_lower_mean_non_invasive_BP_alarm_limit_for_infant_patients_ {
            get {
                return ResourceManager.GetString("Set the lower mean non-invasive BP alarm limit for infant patients.", resourceCulture);
            }
        }

        internal static string Set_the_lower_mean_pulmonary_artery_pressure_alarm_limit_for_adult_patients_ {
            get {
                return ResourceManager.GetString("Set the lower mean pulmonary artery pressure alarm limit for adult patients.", resourceCulture);
            }
        }

        internal static string Set_the_lower_mean_pulmonary_artery_pressure_alarm_limit_for_infant_patients_ {
            get {
                return ResourceManager.GetString("Set the lower mean pulmonary artery pressure alarm limit for infant patients.", resourceCulture);
            }
        }

        /// <summary>
        /// The pH limit has no adult or infant split. One key serves the lower limit, and one key
        /// in the upper section serves the upper limit.
        /// </summary>
        internal static string Set_the_lower_pH_alarm_limit_ {
            get {
                return ResourceManager.GetString("Set the lower pH alarm limit.", resourceCulture);
            }
        }

        /// <summary>
        /// Pulse limits are kept apart from heart rate limits, with the same adult and infant
        /// pairing.
        /// </summary>
        internal static string Set_the_lower_pulse_alarm_limit_for_adult_patients_ {
            get {
                return ResourceManager.GetString("Set the lower pulse alarm limit for adult patients.", resourceCulture);
            }
        }

        internal static string Set_the_lower_pulse_alarm_limit_for_infant_patients_ {
            get {
                return ResourceManager.GetString("Set the lower pulse alarm limit for infant patients.", resourceCulture);
            }
        }

        internal static string Set_the_lower_SEV_alarm_limit_for_adult_patients_ {
            get {
                return ResourceManager.GetString("Set the lower SEV alarm limit for adult patients.", resourceCulture);
            }
        }

        internal static string Set_the_lower_SEV_alarm_limit_for_infant_patients_ {
            get {
                return ResourceManager.GetString("Set the lower SEV alarm limit for infant patients.", resourceCulture);
            }
        }

        /// <summary>
        /// These lower SpO2 limit keys are distinct from the desaturation SpO2 keys above, although
        /// their wording is close.
        /// </summary>
        internal static string Set_the_lower_SpO2_alarm_limit_for_adult_patients_ {
            get {
                return ResourceManager.GetString("Set the lower SpO2 alarm limit for adult patients.", resourceCulture);
            }
        }

        internal static string Set_the_lower_SpO2_alarm_limit_for_infant_patients_ {
            get {
                return ResourceManager.GetString("Set the lower SpO2 alarm limit for infant patients.", resourceCulture);
            }
        }

        internal static string Set_the_lower_systolic_Arterial_BP_alarm_limit_for_adult_patients_ {
            get {
                return ResourceManager.GetString("Set the lower systolic Arterial BP alarm limit for adult patients.", resourceCulture);
            }
        }

        internal static string Set_the_lower_systolic_Arterial_BP_alarm_limit_for_infant_patients_ {
            get {
                return ResourceManager.GetString("Set the lower systolic Arterial BP alarm limit for infant patients.", resourceCulture);
            }
        }

        internal static string Set_the_lower_systolic_non_invasive_BP_alarm_limit_for_adult_patients_ {
            get {
                return ResourceManager.GetString("Set the lower systolic non-invasive BP alarm limit for adult patients.", resourceCulture);
            }
        }

        internal static string Set_the_lower_systolic_non_invasive_BP_alarm_limit_for_infant_patients_ {
            get {
                return ResourceManager.GetString("Set the lower systolic non-invasive BP alarm limit for infant patients.", resourceCulture);
            }
        }

        internal static string Set_the_lower_systolic_pulmonary_artery_pressure_alarm_limit_for_adult_patients_ {
            get {
                return ResourceManager.GetString("Set the lower systolic pulmonary artery pressure alarm limit for adult patients.", resourceCulture);
            }
        }

        internal static string Set_the_lower_systolic_pulmonary_artery_pressure_alarm_limit_for_infant_patients_ {
            get {
                return ResourceManager.GetString("Set the lower systolic pulmonary artery pressure alarm limit for infant patients.", resourceCulture);
            }
        }

        /// <summary>
        /// Tblood and Tperi each have an adult and an infant lower-limit key here, and matching
        /// upper-limit keys near the end of the upper section.
        /// </summary>
        internal static string Set_the_lower_Tblood_alarm_limit_for_adult_patients_ {
            get {
                return ResourceManager.GetString("Set the lower Tblood alarm limit for adult patients.", resourceCulture);
            }
        }

        internal static string Set_the_lower_Tblood_alarm_limit_for_infant_patients_ {
            get {
                return ResourceManager.GetString("Set the lower Tblood alarm limit for infant patients.", resourceCulture);
            }
        }

        internal static string Set_the_lower_Tperi_alarm_limit_for_adult_patients_ {
            get {
                return ResourceManager.GetString("Set the lower Tperi alarm limit for adult patients.", resourceCulture);
            }
        }

        internal static string Set_the_lower_Tperi_alarm_limit_for_infant_patients_ {
            get {
                return ResourceManager.GetString("Set the lower Tperi alarm limit for infant patients.", resourceCulture);
            }
        }

        /// <summary>
        /// This long key is split into three literal pieces that join into one sentence before the
        /// lookup. The fixed ambulance speed is mentioned only in the text; this getter neither
        /// reads nor stores any distance or speed.
        /// </summary>
        internal static string Set_the_minimum_and_maximum_distance_to_the_next_echelon_of_care_and_the_unit_of_measurement__This_will_influence_the_scenario_time_while_driving_in_the_program_as_the_ambulance_drives_with_a_fixed_speed_ {
            get {
                // The breaks fall inside words ("me" + "asurement", "a" + "s"). Any edit must keep
                // the joined sentence exactly equal to the resource name, or GetString will not
                // find the entry.
                return ResourceManager.GetString("Set the minimum and maximum distance to the next echelon of care and the unit of me" +
                        "asurement. This will influence the scenario time while driving in the program a" +
                        "s the ambulance drives with a fixed speed.", resourceCulture);
            }
        }

        /// <summary>
        /// The returned sentence names no particular units. It is a single key independent of
        /// patient group.
        /// </summary>
        internal static string Set_the_unit_used_to_display_the_capnometer_reading_ {
            get {
                return ResourceManager.GetString("Set the unit used to display the capnometer reading.", resourceCulture);
            }
        }

        /// <summary>
        /// This unit-selection text goes with the unit-specific ICP limit keys, which carry
        /// "(cmH2O)" or "(mmHg)" in both their wording and their names.
        /// </summary>
        internal static string Set_the_unit_used_to_display_the_ICP_reading_ {
            get {
                return ResourceManager.GetString("Set the unit used to display the ICP reading.", resourceCulture);
            }
        }

        /// <summary>
        /// The upper-limit texts start here and mirror the lower section: the same quantities, the
        /// same adult/infant pairs and the same alphabetical ordering of names.
        /// </summary>
        internal static string Set_the_upper_AGT_alarm_limit_for_adult_patients_ {
            get {
                return ResourceManager.GetString("Set the upper AGT alarm limit for adult patients.", resourceCulture);
            }
        }

        internal static string Set_the_upper_AGT_alarm_limit_for_infant_patients_ {
            get {
                return ResourceManager.GetString("Set the upper AGT alarm limit for infant patients.", resourceCulture);
            }
        }

        internal static string Set_the_upper_awRR_alarm_limit_for_adult_patients_ {
            get {
                return ResourceManager.GetString("Set the upper awRR alarm limit for adult patients.", resourceCulture);
            }
        }

        internal static string Set_the_upper_awRR_alarm_limit_for_infant_patients_ {
            get {
                return ResourceManager.GetString("Set the upper awRR alarm limit for infant patients.", resourceCulture);
            }
        }

        internal static string Set_the_upper_DES_alarm_limit_for_adult_patients_ {
            get {
                return ResourceManager.GetString("Set the upper DES alarm limit for adult patients.", resourceCulture);
            }
        }

        internal static string Set_the_upper_DES_alarm_limit_for_infant_patients_ {
            get {
                return ResourceManager.GetString("Set the upper DES alarm limit for infant patients.", resourceCulture);
            }
        }

        internal static string Set_the_upper_diastolic_Arterial_BP_alarm_limit_for_adult_patients_ {
            get {
                return ResourceManager.GetString("Set the upper diastolic Arterial BP alarm limit for adult patients.", resourceCulture);
            }
        }

        internal static string Set_the_upper_diastolic_Arterial_BP_alarm_limit_for_infant_patients_ {
            get {
                return ResourceManager.GetString("Set the upper diastolic Arterial BP alarm limit for infant patients.", resourceCulture);
            }
        }

        internal static string Set_the_upper_diastolic_non_invasive_BP_alarm_limit_for_adult_patients_ {
            get {
                return ResourceManager.GetString("Set the upper diastolic non-invasive BP alarm limit for adult patients.", resourceCulture);
            }
        }

        internal static string Set_the_upper_diastolic_non_invasive_BP_alarm_limit_for_infant_patients_ {
            get {
                return ResourceManager.GetString("Set the upper diastolic non-invasive BP alarm limit for infant patients.", resourceCulture);
            }
        }

        internal static string Set_the_upper_diastolic_pulmonary_artery_pressure_alarm_limit_for_adult_patients_ {
            get {
                return ResourceManager.GetString("Set the upper diastolic pulmonary artery pressure alarm limit for adult patients.", resourceCulture);
            }
        }

        internal static string Set_the_upper_diastolic_pulmonary_artery_pressure_alarm_limit_for_infant_patients_ {
            get {
                return ResourceManager.GetString("Set the upper diastolic pulmonary artery pressure alarm limit for infant patients.", resourceCulture);
            }
        }

        internal static string Set_the_upper_ENF_alarm_limit_for_adult_patients_ {
            get {
                return ResourceManager.GetString("Set the upper ENF alarm limit for adult patients.", resourceCulture);
            }
        }

        internal static string Set_the_upper_ENF_alarm_limit_for_infant_patients_ {
            get {
                return ResourceManager.GetString("Set the upper ENF alarm limit for infant patients.", resourceCulture);
            }
        }

        internal static string Set_the_upper_etCO2_alarm_limit_for_adult_patients_ {
            get {
                return ResourceManager.GetString("Set the upper etCO2 alarm limit for adult patients.", resourceCulture);
            }
        }

        internal static string Set_the_upper_etCO2_alarm_limit_for_infant_patients_ {
            get {
                return ResourceManager.GetString("Set the upper etCO2 alarm limit for infant patients.", resourceCulture);
            }
        }

        internal static string Set_the_upper_HAL_alarm_limit_for_adult_patients_ {
            get {
                return ResourceManager.GetString("Set the upper HAL alarm limit for adult patients.", resourceCulture);
            }
        }

        internal static string Set_the_upper_HAL_alarm_limit_for_infant_patients_ {
            get {
                return ResourceManager.GetString("Set the upper HAL alarm limit for infant patients.", resourceCulture);
            }
        }

        internal static string Set_the_upper_heart_rate_alarm_limit_for_adult_patients_ {
            get {
                return ResourceManager.GetString("Set the upper heart rate alarm limit for adult patients.", resourceCulture);
            }
        }

        internal static string Set_the_upper_heart_rate_alarm_limit_for_infant_patients_ {
            get {
                return ResourceManager.GetString("Set the upper heart rate alarm limit for infant patients.", resourceCulture);
            }
        }

        /// <summary>
        /// inCO2 has only upper-limit keys, one for adults and one for infants.
        /// </summary>
        internal static string Set_the_upper_inCO2_alarm_limit_for_adult_patients_ {
            get {
                return ResourceManager.GetString("Set the upper inCO2 alarm limit for adult patients.", resourceCulture);
            }
        }

        internal static string Set_the_upper_inCO2_alarm_limit_for_infant_patients_ {
            get {
                return ResourceManager.GetString("Set the upper inCO2 alarm limit for infant patients.", resourceCulture);
            }
        }

        /// <summary>
        /// inN2O, like inCO2, has only upper-limit keys.
        /// </summary>
        internal static string Set_the_upper_inN2O_alarm_limit_for_adult_patients_ {
            get {
                return ResourceManager.GetString("Set the upper inN2O alarm limit for adult patients.", resourceCulture);
            }
        }

        internal static string Set_the_upper_inN2O_alarm_limit_for_infant_patients_ {
            get {
                return ResourceManager.GetString("Set the upper inN2O alarm limit for infant patients.", resourceCulture);
            }
        }

        /// <summary>
        /// inO2 is one of the gas readings with both lower and upper limit keys, so it pairs with
        /// the lower inO2 entries above.
        /// </summary>
        internal static string Set_the_upper_inO2_alarm_limit_for_adult_patients_ {
            get {
                return ResourceManager.GetString("Set the upper inO2 alarm limit for adult patients.", resourceCulture);
            }
        }

        internal static string Set_the_upper_inO2_alarm_limit_for_infant_patients_ {
            get {
                return ResourceManager.GetString("Set the upper inO2 alarm limit for infant patients.", resourceCulture);
            }
        }

        internal static string Set_the_upper_ISO_alarm_limit_for_adult_patients_ {
            get {
                return ResourceManager.GetString("Set the upper ISO alarm limit for adult patients.", resourceCulture);
            }
        }

        internal static string Set_the_upper_ISO_alarm_limit_for_infant_patients_ {
            get {
                return ResourceManager.GetString("Set the upper ISO alarm limit for infant patients.", resourceCulture);
            }
        }

        internal static string Set_the_upper_mean_Arterial_BP_alarm_limit_for_adult_patients_ {
            get {
                return ResourceManager.GetString("Set the upper mean Arterial BP alarm limit for adult patients.", resourceCulture);
            }
        }

        internal static string Set_the_upper_mean_Arterial_BP_alarm_limit_for_infant_patients_ {
            get {
                return ResourceManager.GetString("Set the upper mean Arterial BP alarm limit for infant patients.", resourceCulture);
            }
        }

        internal static string Set_the_upper_mean_central_venous_pressure_alarm_limit_for_adult_patients_ {
            get {
                return ResourceManager.GetString("Set the upper mean central venous pressure alarm limit for adult patients.", resourceCulture);
            }
        }

        internal static string Set_the_upper_mean_central_venous_pressure_alarm_limit_for_infant_patients_ {
            get {
                return ResourceManager.GetString("Set the upper mean central venous pressure alarm limit for infant patients.", resourceCulture);
            }
        }

        /// <summary>
        /// Upper ICP limits repeat the four unit and patient-group combinations of the lower
        /// section, with the same singular "patient" wording in each key.
        /// </summary>
        internal static string Set_the_upper_mean_ICP_alarm_limit_for_adult_patient__cmH2O__ {
            get {
                return ResourceManager.GetString("Set the upper mean ICP alarm limit for adult patient (cmH2O).", resourceCulture);
            }
        }

        internal static string Set_the_upper_mean_ICP_alarm_limit_for_adult_patient__mmHg__ {
            get {
                return ResourceManager.GetString("Set the upper mean ICP alarm limit for adult patient (mmHg).", resourceCulture);
            }
        }

        internal static string Set_the_upper_mean_ICP_alarm_limit_for_infant_patient__cmH2O__ {
            get {
                return ResourceManager.GetString("Set the upper mean ICP alarm limit for infant patient (cmH2O).", resourceCulture);
            }
        }

        internal static string Set_the_upper_mean_ICP_alarm_limit_for_infant_patient__mmHg__ {
            get {
                return ResourceManager.GetString("Set the upper mean ICP alarm limit for infant patient (mmHg).", resourceCulture);
            }
        }

        internal static string Set_the_upper_mean_non_invasive_BP_alarm_limit_for_adult_patients_ {
            get {
                return ResourceManager.GetString("Set the upper mean non-invasive BP alarm limit for adult patients.", resourceCulture);
            }
        }

        internal static string Set_the_upper_mean_non_invasive_BP_alarm_limit_for_infant_patients_ {
            get {
                return ResourceManager.GetString("Set the upper mean non-invasive BP alarm limit for infant patients.", resourceCulture);
            }
        }

        internal static string Set_the_upper_mean_pulmonary_artery_pressure_alarm_limit_for_adult_patients_ {
            get {
                return ResourceManager.GetString("Set the upper mean pulmonary artery pressure alarm limit for adult patients.", resourceCulture);
            }
        }

        internal static string Set_the_upper_mean_pulmonary_artery_pressure_alarm_limit_for_infant_patients_ {
            get {
                return ResourceManager.GetString("Set the upper mean pulmonary artery pressure alarm limit for infant patients.", resourceCulture);
            }
        }

        /// <summary>
        /// The counterpart of the lower pH key. It is also a single key with no patient group.
        /// </summary>
        internal static string Set_the_upper_pH_alarm_limit_ {
            get {
                return ResourceManager.GetString("Set the upper pH alarm limit.", resourceCulture);
            }
        }

        internal static string Set_the_upper_pulse_alarm_limit_for_adult_patients_ {
            get {
                return ResourceManager.GetString("Set the upper pulse alarm limit for adult patients.", resourceCulture);
            }
        }

        internal static string Set_the_upper_pulse_alarm_limit_for_infant_patients_ {
            get {
                return ResourceManager.GetString("Set the upper pulse alarm limit for infant patients.", resourceCulture);
            }
        }

        internal static string Set_the_upper_SEV_alarm_limit_for_adult_patients_ {
            get {
                return ResourceManager.GetString("Set the upper SEV alarm limit for adult patients.", resourceCulture);
            }
        }

        internal static string Set_the_upper_SEV_alarm_limit_for_infant_patients_ {
            get {
                return ResourceManager.GetString("Set the upper SEV alarm limit for infant patients.", resourceCulture);
            }
        }

        internal static string Set_the_upper_SpO2_alarm_limit_for_adult_patients_ {
            get {
                return ResourceManager.GetString("Set the upper SpO2 alarm limit for adult patients.", resourceCulture);
            }
        }

        internal static string Set_the_upper_SpO2_alarm_limit_for_infant_patients_ {
            get {
                return ResourceManager.GetString("Set the upper SpO2 alarm limit for infant patients.", resourceCulture);
            }
        }

        internal static string Set_the_upper_systolic_Arterial_BP_alarm_limit_for_adult_patients_ {
            get {
                return ResourceManager.GetString("Set the upper systolic Arterial BP alarm limit for adult patients.", resourceCulture);
            }
        }

        internal static string Set_the_upper_systolic_Arterial_BP_alarm_limit_for_infant_patients_ {
            get {
                return ResourceManager.GetString("Set the upper systolic Arterial BP alarm limit for infant patients.", resourceCulture);
            }
        }

        internal static string Set_the_upper_systolic_non_invasive_BP_alarm_limit_for_adult_patients_ {
            get {
                return ResourceManager.GetString("Set the upper systolic non-invasive BP alarm limit for adult patients.", resourceCulture);
            }
        }

        internal static string Set_the_upper_systolic_non_invasive_BP_alarm_limit_for_infant_patients_ {
            get {
                return ResourceManager.GetString("Set the upper systolic non-invasive BP alarm limit for infant patients.", resourceCulture);
            }
        }

        internal static string Set_the_upper_systolic_pulmonary_artery_pressure_alarm_limit_for_adult_patients_ {
            get {
                return ResourceManager.GetString("Set the upper systolic pulmonary artery pressure alarm limit for adult patients.", resourceCulture);
            }
        }

        internal static string Set_the_upper_systolic_pulmonary_artery_pressure_alarm_limit_for_infant_patients_ {
            get {
                return ResourceManager.GetString("Set the upper systolic pulmonary artery pressure alarm limit for infant patients.", resourceCulture);
            }
        }

        /// <summary>
        /// Upper temperature limits for Tblood and Tperi, each with an adult and an infant key,
        /// matching the lower section.
        /// </summary>
        internal static string Set_the_upper_Tblood_alarm_limit_for_adult_patients_ {
            get {
                return ResourceManager.GetString("Set the upper Tblood alarm limit for adult patients.", resourceCulture);
            }
        }

        internal static string Set_the_upper_Tblood_alarm_limit_for_infant_patients_ {
            get {
                return ResourceManager.GetString("Set the upper Tblood alarm limit for infant patients.", resourceCulture);
            }
        }

        internal static string Set_the_upper_Tperi_alarm_limit_for_adult_patients_ {
            get {
                return ResourceManager.GetString("Set the upper Tperi alarm limit for adult patients.", resourceCulture);
            }
        }

        internal static string Set_the_upper_Tperi_alarm_limit_for_infant_patients_ {
            get {
                return ResourceManager.GetString("Set the upper Tperi alarm limit for infant patients.", resourceCulture);
            }
        }

        /// <summary>
        /// The key has no closing period, so the property name ends in "_user" with no trailing
        /// underscore. Keys that end in a period get one extra underscore instead.
        /// </summary>
        internal static string Set_the_users__amount_of_experience_in_endotracheal_intubation__A_beginner_will_only_have_a_small_chance_of_success__whereas_an_expert_with_a_lot_of_experience_will_have_a_high_chance_of_success__Select_the_level_of_experience_that_corresponds_to_the_user {
            get {
                // In "users\' amount" the escaped apostrophe and the following space each become
                // one underscore, which gives "users__amount" in the name. The four literal pieces
                // join into one key before the call.
                return ResourceManager.GetString("Set the users\' amount of experience in endotracheal intubation. A beginner will only" +
                        " have a small chance of success, whereas an expert with a lot of experience wil" +
                        "l have a high chance of success. Select the level of experience that correspond" +
                        "s to the user", resourceCulture);
            }
        }

        /// <summary>
        /// This entry follows the same template as the intubation one; only the procedure phrase
        /// differs. Each full sentence is still its own resource entry, so the shared wording must
        /// be translated in every one of these entries.
        /// </summary>
        internal static string Set_the_users__amount_of_experience_in_inserting_an_IV_line__A_beginner_will_only_have_a_small_chance_of_success__whereas_an_expert_with_a_lot_of_experience_will_have_a_high_chance_of_success__Select_the_level_of_experience_that_corresponds_to_the_user {
            get {
                return ResourceManager.GetString("Set the users\' amount of experience in inserting an IV line. A beginner will only ha" +
                        "ve a small chance of success, whereas an expert with a lot of experience will h" +
                        "ave a high chance of success. Select the level of experience that corresponds t" +
                        "o the user", resourceCulture);
            }
        }

        /// <summary>
        /// The combitube variant of the experience text. Its only change from the template is the
        /// procedure phrase, and the lookup still needs the whole sentence to match.
        /// </summary>
        internal static string Set_the_users__amount_of_experience_in_placing_a_combitube__A_beginner_will_only_have_a_small_chance_of_success__whereas_an_expert_with_a_lot_of_experience_will_have_a_high_chance_of_success__Select_the_level_of_experience_that_corresponds_to_the_user {
            get {
                return ResourceManager.GetString("Set the users\' amount of experience in placing a combitube. A beginner will only hav" +
                        "e a small chance of success, whereas an expert with a lot of experience will ha" +
                        "ve a high chance of success. Select the level of experience that corresponds to" +
                        " the user", resourceCulture);
            }
        }

        /// <summary>
        /// The key keeps "laryngeal Mask Airway" with a capital M. The property name keeps the same
        /// casing, and the lookup depends on it.
        /// </summary>
        internal static string Set_the_users__amount_of_experience_in_placing_a_laryngeal_Mask_Airway__A_beginner_will_only_have_a_small_chance_of_success__whereas_an_expert_with_a_lot_of_experience_will_have_a_high_chance_of_success__Select_the_level_of_experience_that_corresponds_to_the_user {
            get {
                return ResourceManager.GetString("Set the users\' amount of experience in placing a laryngeal Mask Airway. A beginner w" +
                        "ill only have a small chance of success, whereas an expert with a lot of experi" +
                        "ence will have a high chance of success. Select the level of experience that co" +
                        "rresponds to the user", resourceCulture);
            }
        }

        /// <summary>
        /// Worked name trace: "LMA-Fastrach" becomes "LMA_Fastrach", and "(TM). A" becomes
        /// "__TM___A". The space and opening parenthesis give two underscores, and the closing
        /// parenthesis, period and space give three.
        /// </summary>
        internal static string Set_the_users__amount_of_experience_in_using_a_LMA_Fastrach__TM___A_beginner_will_only_have_a_small_chance_of_success__whereas_an_expert_with_a_lot_of_experience_will_have_a_high_chance_of_success__Select_the_level_of_experience_that_corresponds_to_the_user {
            get {
                return ResourceManager.GetString("Set the users\' amount of experience in using a LMA-Fastrach (TM). A beginner will onl" +
                        "y have a small chance of success, whereas an expert with a lot of experience wi" +
                        "ll have a high chance of success. Select the level of experience that correspon" +
                        "ds to the user", resourceCulture);
            }
        }

        /// <summary>
        /// A short label key. It is a separate resource entry from the "/PTC" variant below,
        /// although one key starts with the other.
        /// </summary>
        internal static string Set_Train_of_four {
            get {
                return ResourceManager.GetString("Set Train of four", resourceCulture);
            }
        }

        /// <summary>
        /// The slash in "four/PTC" becomes a single underscore in the name, so the key keeps the
        /// slash while the property ends in "four_PTC".
        /// </summary>
        internal static string Set_Train_of_four_PTC {
            get {
                return ResourceManager.GetString("Set Train of four/PTC", resourceCulture);
            }
        }

        /// <summary>
        /// Worked name trace: ", Celsius or Fahrenheit." becomes "__Celsius_or_Fahrenheit_". The
        /// comma and space give two underscores, and the final period gives one.
        /// </summary>
        internal static string Set_unit_for_temperature__Celsius_or_Fahrenheit_ {
            get {
                return ResourceManager.GetString("Set unit for temperature, Celsius or Fahrenheit.", resourceCulture);
            }
        }

        /// <summary>
        /// A short title-style key with every word capitalised. The lookup matches that exact
        /// capitalisation.
        /// </summary>
        internal static string Set_Vital_Signs {
            get {
                return ResourceManager.GetString("Set Vital Signs", resourceCulture);
            }
        }

        /// <summary>
        /// Another short label key. Like the others it returns whatever the resources hold for the
        /// current culture, or null when no culture holds the key.
        /// </summary>
        internal static string Set_Waiting_Rhythm_BP {
            get {
                return ResourceManager.GetString("Set Waiting Rhythm BP", resourceCulture);
            }
        }

        /// <summary>
        /// The 1 to 30 per minute range and the note that the rate can change later exist only in
        /// the returned text. This getter validates no rate, so enforcing the range is left to the
        /// code that takes the setting.
        /// </summary>
        internal static string Sets_the_initial_ventilation_rate_when_you_start_ventilating__The_rate_must_be_between_1_and_30_per_minute__You_can_change_this_rate_at_any_time_during_the_simulation {
            get {
                return ResourceManager.GetString("Sets the initial ventilation rate when you start ventilating. The rate must be betwee" +
                        "n 1 and 30 per minute. You can change this rate at any time during the simulatio" +
                        "n", resourceCulture);
            }
        }

        /// <summary>
        /// The key must match the resource entry exactly as written, spelling included. Correcting
        /// the wording in the literal alone would make the lookup miss the existing entry.
        /// </summary>
        internal static string Sets_the_maximum_recording_time_regardeless_of_source {
            get {
                return ResourceManager.GetString("Sets the maximum recording time regardeless of source", resourceCulture);
            }
        }
    }
}
