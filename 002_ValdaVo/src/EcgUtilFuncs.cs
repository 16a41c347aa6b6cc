/*
 * Supplies the rhythm catalogue for each simulator runtime mode. Each catalogue row holds a
 * rhythm's default, minimum and maximum rate and its extrasystole permission bits, and rows in the
 * newer modes also carry a list of allowed rate steps loaded from an ini file. A fixed table of
 * extrasystole sets and a table that maps rhythm labels, QRS letters and rates onto base rhythm,
 * curve form and amplitude sit alongside. getEcgs picks the catalogue by asking
 * RuntimeModeController which mode is active, and every index-based accessor goes through it, so
 * an index only has meaning in the mode that was active when it was obtained. All tables are
 * instance fields built when an EcgUtilFuncs is constructed, which translates every description
 * and consults the heart-rate ini files for each row of the last four catalogues. Catalogue
 * accessors turn an out-of-range index into a neutral default, while the mapping accessors index
 * directly and need a valid index from getMapIndex.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace ValdaVo
{
    /// <summary>
    /// Utility class for SimMang ecg
    /// </summary>
    public class EcgUtilFuncs
    {
        /// <summary>
        /// Rhythm catalogue used in SimBaby mode. Arguments follow the EcgTypes constructor: key,
        /// translated description, curve name, extrasystole bit mask, complex name (string or int
        /// overload), default heart rate, atrial value, minimum and maximum rate. The mask is
        /// tested by allowVes (bit 1), allowSves (bit 2) and allowMultifocalPVC (bit 8): 11 is
        /// 8+2+1 so all three are allowed, 9 is 8+1 so ventricular and multifocal but not
        /// supraventricular, and 0 allows none. Rows built with nine arguments get no allowed-value
        /// list and the unit "rpm". A row's position in the array is its index for every accessor.
        /// </summary>
        private EcgTypes[] ecgsSimBaby = new EcgTypes[]
            {
                new EcgTypes("sinus", Params.resTranslate("sinusrtm"), "sinus", 11, "None", -120, 0, 20, 240),
                new EcgTypes("sinusIschaemia", Params.resTranslate("sinusIschaemia"), "sinusIschaemia", 11, "Ischaemia", -120, 0, 20, 240),
                new EcgTypes("sinusPostIschaemia", Params.resTranslate("sinusPostIschaemia"), "sinusPostIschaemia", 11, 0, -120, 0, 20, 240), 
                new EcgTypes("sinusAMIInferior", Params.resTranslate("sinusAMIInferior"), "inf_early_st_extinguished", 11, 0, -120, 0, 20, 240), 
                new EcgTypes("sinusAMIAnterior", Params.resTranslate("sinusAMIAnterior"), "ant_early_st_extinguished", 11, 0, -120, 0, 20, 240), 
                new EcgTypes("sinusAMIAnteriorLate", Params.resTranslate("sinusAMIAnteriorLate"), "ant_late_st_intermedia", 11, 0, -120, 0, 20, 240), 
                new EcgTypes("sinusLBBB", Params.resTranslate("sinusLBBB"), "sinusLBBB", 11, "LBBB", -120, 0, 20, 240), 
                new EcgTypes("sinusRBBB", Params.resTranslate("sinusRBBB"), "sinusRBBB", 11, "RBBB", -120, 0, 20, 240), 
                new EcgTypes("sinusHypertrofia", Params.resTranslate("sinusHypertrofia"), "sinusHypertrofi", 11, "Hyperthrophia", -120, 0, 20, 240), 
                new EcgTypes("hyperKalemia", Params.resTranslate("hyperKalemia"), "sinus", 11, 0, -120, 0, 20, 240), 
                new EcgTypes("sinusWPW", Params.resTranslate("sinusWPW"), "sinusWPW", 11, "None", -120, 0, 20, 240), 
                new EcgTypes("sinusRightHypertrophia", Params.resTranslate("sinusRightAxisDeviation"), "sinusRightHypertrophia", 11, "None", -120, 0, 20, 240), 
                new EcgTypes("sinusRightHypertrophiaStressed", Params.resTranslate("sinusRightVentricularHypertrophy"), "sinusRightHypertrophiaStressed", 11, "None", -120, 0, 20, 240), 
                new EcgTypes("sinusProlongedQT", Params.resTranslate("sinusProlongedQT"), "sinus", 11, "None", -120, 0, 20, 240), 
                new EcgTypes("avBlock1", Params.resTranslate("avBlock1"), "avBlock1", 11, 0, -120, 0, 20, 135), 
                new EcgTypes("avBlock2I", Params.resTranslate("avBlock2I"), "avBlock2I", 9, 0, -100, 1, 50, 110), 
                new EcgTypes("avBlock2II", Params.resTranslate("avBlock2II"), "avBlock2II", 9, 0, -100, 1, 50, 110), 
                new EcgTypes("avBlock3", Params.resTranslate("avBlock3"), "avBlock3", 0, 0, -50, 0, 20, 100), 
                new EcgTypes("ventricularStandstill", Params.resTranslate("Ventricular Standstill"), "asystoleVentricular", 0, 0, 0, 0, 0, 0), 
                new EcgTypes("svt", Params.resTranslate("svt"), "sinusPostIschaemia", 0, 0, -200, 0, 90, 320), 
                new EcgTypes("wanderingPacemaker", Params.resTranslate("wanderingPacemaker"), "wanderingPacemaker", 0, 0, -180, 0, 90, 320), 
                new EcgTypes("aFlutter", Params.resTranslate("aFlutter"), "aFlutter", 0, 0, 0, 0, 0, 0), 
                new EcgTypes("aFib", Params.resTranslate("aFib"), "aFib", 0, 0, -180, 0, 50, 240), 
                new EcgTypes("junctionalRhythm", Params.resTranslate("Junctional Rhythm"), "ectopicAtrial", 0, 0, -170, 0, 110, 220), 
                new EcgTypes("asystoleIdioventricular", Params.resTranslate("Idioventricular"), "asystoleIdioventricular", 0, 0, -70, 0, 0, 100), 
                new EcgTypes("vt", Params.resTranslate("vt"), "vt", 0, 0, -205, 0, 120, 320), 
                new EcgTypes("torsadeDePoint", Params.resTranslate("torsadeDePoint"), "torsadeDePoint", 0, 0, -200, 0, 120, 320), 
                new EcgTypes("vf", Params.resTranslate("vf"), "vf", 0, 0, 0, 0, 0, 0), 
                new EcgTypes("asystole", Params.resTranslate("ecgasystole"), "asystole", 0, 0, 0, 0, 0, 0), 
                new EcgTypes("pacerVVI", Params.resTranslate("pacerVVI"), "pacerVVI", 0, 0, -120, 0, 50, 150), 
                new EcgTypes("pacerDDD", Params.resTranslate("pacerDDD"), "pacerDDD", 0, 0, -120, 0, 50, 150), 
                new EcgTypes("pacerVVIMalefunction", Params.resTranslate("pacerVVIMalefunction"), "pacerVVIMalefunction", 0, 0, -120, 0, 50, 150)
            };

        /// <summary>
        /// Same layout as the SimBaby table, with ValdaVo's own default rates and limits.
        /// </summary>
        private EcgTypes[] ecgsValdaVo = new EcgTypes[]
            {
                new EcgTypes("sinus", Params.resTranslate("sinusrtm"), "sinus", 11, "None", -80, 0, 20, 200),
                new EcgTypes("sinusIschaemia", Params.resTranslate("sinusIschaemia"), "sinusIschaemia", 11, "Ischaemia", -80, 0, 20, 200),
                new EcgTypes("sinusPostIschaemia", Params.resTranslate("sinusPostIschaemia"), "sinusPostIschaemia", 11, 0, -80, 0, 20, 200), 
                new EcgTypes("sinusAMIInferior", Params.resTranslate("sinusAMIInferior"), "inf_early_st_extinguished", 11, 0, -80, 0, 20, 200), 
                new EcgTypes("sinusAMIAnterior", Params.resTranslate("sinusAMIAnterior"), "ant_early_st_extinguished", 11, 0, -80, 0, 20, 200), 
                new EcgTypes("sinusAMIAnteriorLate", Params.resTranslate("sinusAMIAnteriorLate"), "ant_late_st_intermedia", 11, 0, -80, 0, 20, 200), 
                new EcgTypes("sinusLBBB", Params.resTranslate("sinusLBBB"), "sinusLBBB", 11, "LBBB", -80, 0, 20, 200), 
                new EcgTypes("sinusRBBB", Params.resTranslate("sinusRBBB"), "sinusRBBB", 11, "RBBB", -80, 0, 20, 200), 
                new EcgTypes("sinusHypertrofia", Params.resTranslate("sinusHypertrofia"), "sinusHypertrofi", 11, "Hyperthrophia", -80, 0, 20, 200), 
                new EcgTypes("hyperKalemia", Params.resTranslate("hyperKalemia"), "sinus", 11, 0, -80, 0, 20, 200), 
                new EcgTypes("sinusWPW", Params.resTranslate("sinusWPW"), "sinusWPW", 11, "None", -80, 0, 20, 200), 
                new EcgTypes("sinusRightHypertrophia", Params.resTranslate("sinusRightAxisDeviation"), "sinusRightHypertrophia", 11, "None", -80, 0, 20, 200), 
                new EcgTypes("sinusRightHypertrophiaStressed", Params.resTranslate("sinusRightVentricularHypertrophy"), "sinusRightHypertrophiaStressed", 11, "None", -80, 0, 20, 200), 
                new EcgTypes("sinusProlongedQT", Params.resTranslate("sinusProlongedQT"), "sinus", 11, "None", -80, 0, 20, 200), 
                new EcgTypes("avBlock1", Params.resTranslate("avBlock1"), "avBlock1", 11, 0, -80, 0, 20, 135), 
                new EcgTypes("avBlock2I", Params.resTranslate("avBlock2I"), "avBlock2I", 9, 0, -60, 1, 50, 110), 
                new EcgTypes("avBlock2II", Params.resTranslate("avBlock2II"), "avBlock2II", 9, 0, -60, 1, 50, 110), 
                new EcgTypes("avBlock3", Params.resTranslate("avBlock3"), "avBlock3", 0, 0, -30, 0, 10, 50), 
                new EcgTypes("ventricularStandstill", Params.resTranslate("Ventricular Standstill"), "asystoleVentricular", 0, 0, 0, 0, 0, 0), 
                new EcgTypes("svt", Params.resTranslate("svt"), "sinusPostIschaemia", 0, 0, -180, 0, 90, 260), 
                new EcgTypes("wanderingPacemaker", Params.resTranslate("wanderingPacemaker"), "wanderingPacemaker", 0, 0, -140, 0, 90, 260), 
                new EcgTypes("aFlutter", Params.resTranslate("aFlutter"), "aFlutter", 0, 0, 0, 0, 0, 0), 
                new EcgTypes("aFib", Params.resTranslate("aFib"), "aFib", 0, 0, -160, 0, 50, 240), 
                new EcgTypes("junctionalRhythm", Params.resTranslate("Junctional Rhythm"), "ectopicAtrial", 0, 0, -170, 0, 110, 220), 
                new EcgTypes("asystoleIdioventricular", Params.resTranslate("Idioventricular"), "asystoleIdioventricular", 0, 0, -70, 0, 0, 100), 
                
                new EcgTypes("vt", Params.resTranslate("vt"), "vt", 0, 0, -180, 0, 120, 240), 
                new EcgTypes("torsadeDePoint", Params.resTranslate("torsadeDePoint"), "torsadeDePoint", 0, 0, -200, 0, 120, 320), 
                new EcgTypes("vf", Params.resTranslate("vf"), "vf", 0, 0, 0, 0, 0, 0), 
                new EcgTypes("asystole", Params.resTranslate("ecgasystole"), "asystole", 0, 0, 0, 0, 0, 8), // Max 8, jf. bug 1803516
                new EcgTypes("pacerVVI", Params.resTranslate("pacerVVI"), "pacerVVI", 0, 0, -80, 0, 50, 150), 
                new EcgTypes("pacerDDD", Params.resTranslate("pacerDDD"), "pacerDDD", 0, 0, -80, 0, 50, 150), 
                new EcgTypes("pacerVVIMalefunction", Params.resTranslate("pacerVVIMalefunction"), "pacerVVIMalefunction", 0, 0, -80, 0, 50, 150)
            };

        /// <summary>
        /// SimNewB catalogue, built with the eleven-argument constructor that attaches ini-loaded
        /// rate steps and a unit text. Each row calls getAllowedIniValues and getInitUniText while
        /// the instance is constructed, whatever mode is active; getAllowedIniValues yields null
        /// outside SimNewB and AlsIA modes, and such rows then behave like nine-argument ones. Some
        /// rows read another rhythm's ini section: hyperKalemia and sinusProlongedQT use "sinus",
        /// svt and junctionalRhythm use "ectopicAtrial". Row order differs from the SimBaby table,
        /// so one index names different rhythms across modes; index 1 is sinusWPW here but
        /// sinusIschaemia in SimBaby.
        /// </summary>
        private EcgTypes[] ecgsSimNewB = new EcgTypes[]
            {
                new EcgTypes("sinus", Params.resTranslate("sinusrtm"), "sinus", 11, "None", -80, 0, 20, 240, getAllowedIniValues("sinus"), getInitUniText("sinus")),
                new EcgTypes("sinusWPW", Params.resTranslate("sinusWPW"), "sinusWPW", 11, "None", -80, 0, 20, 240, getAllowedIniValues("sinusWPW"), getInitUniText("sinusWPW")),
                new EcgTypes("hyperKalemia", Params.resTranslate("hyperKalemia"), "sinus", 11, "None", -80, 0, 20, 240, getAllowedIniValues("sinus"), getInitUniText("sinus")),
                new EcgTypes("sinusProlongedQT", Params.resTranslate("sinusProlongedQT"), "sinus", 11, "None", -80, 0, 20, 240, getAllowedIniValues("sinus"), getInitUniText("sinus")),
                new EcgTypes("sinusIschaemia", Params.resTranslate("sinusIschaemia"), "sinusIschaemia", 11, "Ischaemia", -80, 0, 20, 240, getAllowedIniValues("sinusIschaemia"), getInitUniText("sinusIschaemia")),
                new EcgTypes("sinusAMIInferior", Params.resTranslate("sinusAMIInferior"), "inf_early_st_extinguished", 11, "None", -80, 0, 20, 240, getAllowedIniValues("inf_early_st_extinguished"), getInitUniText("inf_early_st_extinguished")),
                new EcgTypes("sinusLBBB", Params.resTranslate("sinusLBBB"), "sinusLBBB", 11, "LBBB", -80, 0, 20, 240, getAllowedIniValues("sinusLBBB"), getInitUniText("sinusLBBB")),
                new EcgTypes("sinusRBBB", Params.resTranslate("sinusRBBB"), "sinusRBBB", 11, "RBBB", -80, 0, 20, 240, getAllowedIniValues("sinusRBBB"), getInitUniText("sinusRBB")),
                new EcgTypes("wanderingPacemaker", Params.resTranslate("Atrial Tachycardia"), "wanderingPacemaker", 0, 0, -180, 0, 90, 320, getAllowedIniValues("wanderingPacemaker"), getInitUniText("wanderingPacemaker")),
                new EcgTypes("svt", Params.resTranslate("svt"), "ectopicAtrial", 0, 0, -200, 0, 90, 320, getAllowedIniValues("ectopicAtrial"), getInitUniText("ectopicAtrial")),
                new EcgTypes("aFlutter", Params.resTranslate("aFlutter"), "aFlutter", 0, 0, -100, 0, 75, 150, getAllowedIniValues("aFlutter"), getInitUniText("aFlutter")),
                new EcgTypes("aFib", Params.resTranslate("aFib"), "aFib", 0, 0, -160, 0, 50, 240, getAllowedIniValues("aFib"), getInitUniText("aFib")),
                new EcgTypes("junctionalRhythm", Params.resTranslate("Junctional Rhythm"), "ectopicAtrial", 0, 0, -50, 0, 40, 220, getAllowedIniValues("ectopicAtrial"), getInitUniText("ectopicAtrial")), 
                new EcgTypes("avBlock1", Params.resTranslate("avBlock1"), "avBlock1", 11, 0, -80, 0, 20, 135, getAllowedIniValues("avBlock1"), getInitUniText("avBlock1")), 
                new EcgTypes("avBlock2I", Params.resTranslate("avBlock2I"), "avBlock2I", 9, 0, -80, 1, 50, 110, getAllowedIniValues("avBlock2I"), getInitUniText("avBlock2I")), 
                new EcgTypes("avBlock2II", Params.resTranslate("avBlock2II"), "avBlock2II", 9, 0, -80, 1, 50, 110, getAllowedIniValues("avBlock2II"), getInitUniText("avBlock2II")), 
                new EcgTypes("avBlock3", Params.resTranslate("avBlock3"), "avBlock3", 0, 0, -50, 0, 20, 100, getAllowedIniValues("avBlock3"), getInitUniText("avBlock3")), 
                new EcgTypes("vt", Params.resTranslate("vt"), "vt", 0, 0, -180, 0, 120, 320, getAllowedIniValues("vt"), getInitUniText("vt")), 
                new EcgTypes("torsadeDePoint", Params.resTranslate("torsadeDePoint"), "torsadeDePoint", 0, 0, -180, 0, 180, 180, getAllowedIniValues("torsadeDePoint"), getInitUniText("torsadeDePoint")), 
                new EcgTypes("asystoleIdioventricular", Params.resTranslate("Idioventricular"), "asystoleIdioventricular", 0, 0, -40, 0, 14, 100, getAllowedIniValues("asystoleIdioventricular"), getInitUniText("asystoleIdioventricular")),                
                new EcgTypes("vf", Params.resTranslate("vf"), "vf", 0, 0, 0, 0, 0, 0, getAllowedIniValues("vf"), getInitUniText("vf")), 
                new EcgTypes("asystole", Params.resTranslate("ecgasystole"), "asystole", 0, 0, 0, 0, 0, 0, getAllowedIniValues("asystole"), getInitUniText("asystole")),
                new EcgTypes("ventricularStandstill", Params.resTranslate("ventricularStandstill"), "asystoleVentricular", 0, 0, 0, 0, 0, 0, getAllowedIniValues("asystoleVentricular"), getInitUniText("asystoleVentricular")), 
                new EcgTypes("pacerVVI", Params.resTranslate("pacerVVI"), "pacerVVI", 0, 0, -80, 0, 50, 150, getAllowedIniValues("pacerVVI"), getInitUniText("pacerVVI"))
            };

        /// <summary>
        /// AlsIA catalogue, with the same rhythms in the same order as SimNewB but narrower limits
        /// on some rows, e.g. wanderingPacemaker 140 to 260 against 90 to 320, and avBlock3 10 to
        /// 50 against 20 to 100. In AlsIA mode getAllowedIniValues reads the AlsIA snapping file,
        /// so the rate steps come from a different file than in SimNewB mode.
        /// </summary>
        private EcgTypes[] ecgsAlsIA = new EcgTypes[]
            {
                new EcgTypes("sinus", Params.resTranslate("sinusrtm"), "sinus", 11, "None", -80, 0, 20, 200, getAllowedIniValues("sinus"), getInitUniText("sinus")),
                new EcgTypes("sinusWPW", Params.resTranslate("sinusWPW"), "sinusWPW", 11, "None", -80, 0, 20, 200, getAllowedIniValues("sinusWPW"), getInitUniText("sinusWPW")),
                new EcgTypes("hyperKalemia", Params.resTranslate("hyperKalemia"), "sinus", 11, "None", -80, 0, 20, 200, getAllowedIniValues("sinus"), getInitUniText("sinus")),
                new EcgTypes("sinusProlongedQT", Params.resTranslate("sinusProlongedQT"), "sinus", 11, "None", -80, 0, 20, 200, getAllowedIniValues("sinus"), getInitUniText("sinus")),
                new EcgTypes("sinusIschaemia", Params.resTranslate("sinusIschaemia"), "sinusIschaemia", 11, "Ischaemia", -80, 0, 20, 200, getAllowedIniValues("sinusIschaemia"), getInitUniText("sinusIschaemia")),
                new EcgTypes("sinusAMIInferior", Params.resTranslate("sinusAMIInferior"), "inf_early_st_extinguished", 11, "None", -80, 0, 20, 200, getAllowedIniValues("inf_early_st_extinguished"), getInitUniText("inf_early_st_extinguished")),
                new EcgTypes("sinusLBBB", Params.resTranslate("sinusLBBB"), "sinusLBBB", 11, "LBBB", -80, 0, 20, 200, getAllowedIniValues("sinusLBBB"), getInitUniText("sinusLBBB")),
                new EcgTypes("sinusRBBB", Params.resTranslate("sinusRBBB"), "sinusRBBB", 11, "RBBB", -80, 0, 20, 200, getAllowedIniValues("sinusRBBB"), getInitUniText("sinusRBB")),
                new EcgTypes("wanderingPacemaker", Params.resTranslate("Atrial Tachycardia"), "wanderingPacemaker", 0, 0, -180, 0, 140, 260, getAllowedIniValues("wanderingPacemaker"), getInitUniText("wanderingPacemaker")),
                new EcgTypes("svt", Params.resTranslate("svt"), "ectopicAtrial", 0, 0, -200, 0, 140, 260, getAllowedIniValues("ectopicAtrial"), getInitUniText("ectopicAtrial")),
                new EcgTypes("aFlutter", Params.resTranslate("aFlutter"), "aFlutter", 0, 0, -100, 0, 75, 150, getAllowedIniValues("aFlutter"), getInitUniText("aFlutter")),
                new EcgTypes("aFib", Params.resTranslate("aFib"), "aFib", 0, 0, -160, 0, 50, 240, getAllowedIniValues("aFib"), getInitUniText("aFib")),
                new EcgTypes("junctionalRhythm", Params.resTranslate("Junctional Rhythm"), "ectopicAtrial", 0, 0, -50, 0, 40, 220, getAllowedIniValues("ectopicAtrial"), getInitUniText("ectopicAtrial")), 
                new EcgTypes("avBlock1", Params.resTranslate("avBlock1"), "avBlock1", 11, 0, -80, 0, 20, 135, getAllowedIniValues("avBlock1"), getInitUniText("avBlock1")), 
                new EcgTypes("avBlock2I", Params.resTranslate("avBlock2I"), "avBlock2I", 9, 0, -80, 1, 50, 110, getAllowedIniValues("avBlock2I"), getInitUniText("avBlock2I")), 
                new EcgTypes("avBlock2II", Params.resTranslate("avBlock2II"), "avBlock2II", 9, 0, -80, 1, 50, 110, getAllowedIniValues("avBlock2II"), getInitUniText("avBlock2II")), 
                new EcgTypes("avBlock3", Params.resTranslate("avBlock3"), "avBlock3", 0, 0, -50, 0, 10, 50, getAllowedIniValues("avBlock3"), getInitUniText("avBlock3")), 
                new EcgTypes("vt", Params.resTranslate("vt"), "vt", 0, 0, -180, 0, 120, 240, getAllowedIniValues("vt"), getInitUniText("vt")), 
                new EcgTypes("torsadeDePoint", Params.resTranslate("torsadeDePoint"), "torsadeDePoint", 0, 0, -180, 0, 180, 180, getAllowedIniValues("torsadeDePoint"), getInitUniText("torsadeDePoint")), 
                new EcgTypes("asystoleIdioventricular", Params.resTranslate("Idioventricular"), "asystoleIdioventricular", 0, 0, -40, 0, 1, 100, getAllowedIniValues("asystoleIdioventricular"), getInitUniText("asystoleIdioventricular")),                
                new EcgTypes("vf", Params.resTranslate("vf"), "vf", 0, 0, 0, 0, 0, 0, getAllowedIniValues("vf"), getInitUniText("vf")), 
                new EcgTypes("asystole", Params.resTranslate("ecgasystole"), "asystole", 0, 0, 0, 0, 0, 0, getAllowedIniValues("asystole"), getInitUniText("asystole")),
                new EcgTypes("ventricularStandstill", Params.resTranslate("ventricularStandstill"), "asystoleVentricular", 0, 0, 0, 0, 0, 0, getAllowedIniValues("asystoleVentricular"), getInitUniText("asystoleVentricular")), 
                new EcgTypes("pacerVVI", Params.resTranslate("pacerVVI"), "pacerVVI", 0, 0, -80, 0, 50, 150, getAllowedIniValues("pacerVVI"), getInitUniText("pacerVVI"))
            };

        /// <summary>
        /// SimMom catalogue, fifteen rows in its own order. Only the sinus row carries a nonzero
        /// mask (11), so the allow* checks return false for every other row, including the AV
        /// blocks that carry 9 in the other tables. The svt row reads its ini data from a section
        /// keyed "Supraventricular Tachycardia". In SimMom mode getAllowedIniValues returns null,
        /// so every allowedValues here is null and getAllowedIntValue passes offsets through
        /// unchanged.
        /// </summary>
        private EcgTypes[] ecgsSimMom = new EcgTypes[]
            {
                new EcgTypes("sinus", Params.resTranslate("sinusrtm"), "sinus", 11, "None", -80, 0, 20, 200, getAllowedIniValues("sinus"), getInitUniText("sinus")),
                new EcgTypes("wanderingPacemaker", Params.resTranslate("Atrial Tachycardia"), "wanderingPacemaker", 0, 0, -180, 0, 140, 260, getAllowedIniValues("wanderingPacemaker"), getInitUniText("wanderingPacemaker")),
                new EcgTypes("aFlutter", Params.resTranslate("aFlutter"), "aFlutter", 0, 0, -100, 0, 75, 150, getAllowedIniValues("aFlutter"), getInitUniText("aFlutter")),
                new EcgTypes("aFib", Params.resTranslate("aFib"), "aFib", 0, 0, -160, 0, 60, 200, getAllowedIniValues("aFib"), getInitUniText("aFib")),
                new EcgTypes("junctionalRhythm", Params.resTranslate("Junctional Rhythm"), "ectopicAtrial", 0, 0, -50, 0, 30, 160, getAllowedIniValues("ectopicAtrial"), getInitUniText("ectopicAtrial")),
                new EcgTypes("asystoleIdioventricular", Params.resTranslate("Idioventricular"), "asystoleIdioventricular", 0, 0, -40, 0, 10, 60, getAllowedIniValues("asystoleIdioventricular"), getInitUniText("asystoleIdioventricular")),
                new EcgTypes("vt", Params.resTranslate("vt"), "vt", 0, 0, -180, 0, 120, 280, getAllowedIniValues("vt"), getInitUniText("vt")),
                new EcgTypes("vf", Params.resTranslate("vf"), "vf", 0, 0, 0, 0, 0, 0, getAllowedIniValues("vf"), getInitUniText("vf")),
                new EcgTypes("asystole", Params.resTranslate("ecgasystole"), "asystole", 0, 0, 0, 0, 0, 0, getAllowedIniValues("asystole"), getInitUniText("asystole")),
                new EcgTypes("avBlock1", Params.resTranslate("avBlock1"), "avBlock1", 0, 0, -80, 0, 20, 200, getAllowedIniValues("avBlock1"), getInitUniText("avBlock1")), 
                new EcgTypes("avBlock2I", Params.resTranslate("avBlock2I"), "avBlock2I", 0, 0, -60, 1, 50, 70, getAllowedIniValues("avBlock2I"), getInitUniText("avBlock2I")), 
                new EcgTypes("avBlock2II", Params.resTranslate("avBlock2II"), "avBlock2II", 0, 0, -44, 1, 44, 56, getAllowedIniValues("avBlock2II"), getInitUniText("avBlock2II")), 
                new EcgTypes("avBlock3", Params.resTranslate("avBlock3"), "avBlock3", 0, 0, -50, 0, 30, 60, getAllowedIniValues("avBlock3"), getInitUniText("avBlock3")), 
                new EcgTypes("torsadeDePoint", Params.resTranslate("torsadeDePoint"), "torsadeDePoint", 0, 0, -180, 0, 180, 180, getAllowedIniValues("torsadeDePoint"), getInitUniText("torsadeDePoint")), 
                new EcgTypes("svt", Params.resTranslate("Supraventricular Tachycardia"), "ectopicAtrial", 0, 0, -200, 0, 140, 300, getAllowedIniValues("Supraventricular Tachycardia"), getInitUniText("Supraventricular Tachycardia"))
            };

        /// <summary>
        /// SimJunior catalogue, the same entries and values as the AlsIA table row for row. Because
        /// getAllowedIniValues only reads files in SimNewB and AlsIA modes, allowedValues stays
        /// null in SimJunior mode, while the unit text is still read by getInitUniText.
        /// </summary>
        private EcgTypes[] ecgsSimJunior = new EcgTypes[]
            {
                new EcgTypes("sinus", Params.resTranslate("sinusrtm"), "sinus", 11, "None", -80, 0, 20, 200, getAllowedIniValues("sinus"), getInitUniText("sinus")),
                new EcgTypes("sinusWPW", Params.resTranslate("sinusWPW"), "sinusWPW", 11, "None", -80, 0, 20, 200, getAllowedIniValues("sinusWPW"), getInitUniText("sinusWPW")),
                new EcgTypes("hyperKalemia", Params.resTranslate("hyperKalemia"), "sinus", 11, "None", -80, 0, 20, 200, getAllowedIniValues("sinus"), getInitUniText("sinus")),
                new EcgTypes("sinusProlongedQT", Params.resTranslate("sinusProlongedQT"), "sinus", 11, "None", -80, 0, 20, 200, getAllowedIniValues("sinus"), getInitUniText("sinus")),
                new EcgTypes("sinusIschaemia", Params.resTranslate("sinusIschaemia"), "sinusIschaemia", 11, "Ischaemia", -80, 0, 20, 200, getAllowedIniValues("sinusIschaemia"), getInitUniText("sinusIschaemia")),
                new EcgTypes("sinusAMIInferior", Params.resTranslate("sinusAMIInferior"), "inf_early_st_extinguished", 11, "None", -80, 0, 20, 200, getAllowedIniValues("inf_early_st_extinguished"), getInitUniText("inf_early_st_extinguished")),
                new EcgTypes("sinusLBBB", Params.resTranslate("sinusLBBB"), "sinusLBBB", 11, "LBBB", -80, 0, 20, 200, getAllowedIniValues("sinusLBBB"), getInitUniText("sinusLBBB")),
                new EcgTypes("sinusRBBB", Params.resTranslate("sinusRBBB"), "sinusRBBB", 11, "RBBB", -80, 0, 20, 200, getAllowedIniValues("sinusRBBB"), getInitUniText("sinusRBB")),
                new EcgTypes("wanderingPacemaker", Params.resTranslate("Atrial Tachycardia"), "wanderingPacemaker", 0, 0, -180, 0, 140, 260, getAllowedIniValues("wanderingPacemaker"), getInitUniText("wanderingPacemaker")),
                new EcgTypes("svt", Params.resTranslate("svt"), "ectopicAtrial", 0, 0, -200, 0, 140, 260, getAllowedIniValues("ectopicAtrial"), getInitUniText("ectopicAtrial")),
                new EcgTypes("aFlutter", Params.resTranslate("aFlutter"), "aFlutter", 0, 0, -100, 0, 75, 150, getAllowedIniValues("aFlutter"), getInitUniText("aFlutter")),
                new EcgTypes("aFib", Params.resTranslate("aFib"), "aFib", 0, 0, -160, 0, 50, 240, getAllowedIniValues("aFib"), getInitUniText("aFib")),
                new EcgTypes("junctionalRhythm", Params.resTranslate("Junctional Rhythm"), "ectopicAtrial", 0, 0, -50, 0, 40, 220, getAllowedIniValues("ectopicAtrial"), getInitUniText("ectopicAtrial")), 
                new EcgTypes("avBlock1", Params.resTranslate("avBlock1"), "avBlock1", 11, 0, -80, 0, 20, 135, getAllowedIniValues("avBlock1"), getInitUniText("avBlock1")), 
                new EcgTypes("avBlock2I", Params.resTranslate("avBlock2I"), "avBlock2I", 9, 0, -80, 1, 50, 110, getAllowedIniValues("avBlock2I"), getInitUniText("avBlock2I")), 
                new EcgTypes("avBlock2II", Params.resTranslate("avBlock2II"), "avBlock2II", 9, 0, -80, 1, 50, 110, getAllowedIniValues("avBlock2II"), getInitUniText("avBlock2II")), 
                new EcgTypes("avBlock3", Params.resTranslate("avBlock3"), "avBlock3", 0, 0, -50, 0, 10, 50, getAllowedIniValues("avBlock3"), getInitUniText("avBlock3")), 
                new EcgTypes("vt", Params.resTranslate("vt"), "vt", 0, 0, -180, 0, 120, 240, getAllowedIniValues("vt"), getInitUniText("vt")), 
                new EcgTypes("torsadeDePoint", Params.resTranslate("torsadeDePoint"), "torsadeDePoint", 0, 0, -180, 0, 180, 180, getAllowedIniValues("torsadeDePoint"), getInitUniText("torsadeDePoint")), 
                new EcgTypes("asystoleIdioventricular", Params.resTranslate("Idioventricular"), "asystoleIdioventricular", 0, 0, -40, 0, 1, 100, getAllowedIniValues("asystoleIdioventricular"), getInitUniText("asystoleIdioventricular")),                
                new EcgTypes("vf", Params.resTranslate("vf"), "vf", 0, 0, 0, 0, 0, 0, getAllowedIniValues("vf"), getInitUniText("vf")), 
                new EcgTypes("asystole", Params.resTranslate("ecgasystole"), "asystole", 0, 0, 0, 0, 0, 0, getAllowedIniValues("asystole"), getInitUniText("asystole")),
                new EcgTypes("ventricularStandstill", Params.resTranslate("ventricularStandstill"), "asystoleVentricular", 0, 0, 0, 0, 0, 0, getAllowedIniValues("asystoleVentricular"), getInitUniText("asystoleVentricular")), 
                new EcgTypes("pacerVVI", Params.resTranslate("pacerVVI"), "pacerVVI", 0, 0, -80, 0, 50, 150, getAllowedIniValues("pacerVVI"), getInitUniText("pacerVVI"))
            };

        /// <summary>
        /// definitions of extrasystoles
        /// </summary>
        public ExtraSet[] extraSets = new ExtraSet[7]
            {
                new ExtraSet(0, 0, 0, 0, 0, 0, 0, 0, 0, "None", "None"),
                new ExtraSet(1, 0.25, 0, 0, 0, 0, 0, 0, 0, "Unifocal PVC", "Unifocal PVC"),
                new ExtraSet(0, 0, 0, 0, 0, 0, 0, 0, 0, "Multifocal PVC", "Multifocal PVC"),
                new ExtraSet(1, 0.25, 0, 0, 1, 0, 0, 0, 0, "Coupled PVC", "Coupled PVC"),
                new ExtraSet(1, 0.25, 0, 0, 0, 1, 0, 0, 0, "PVC R on T", "PVC RonT"),
                new ExtraSet(0, 0, 1, 0.25, 0, 0, 0, 0, 0, "PJC", "PJC"),
                new ExtraSet(0, 0, 1, 0.25, 0, 0, 0, 0, 0, "PAC / PJC", "SVES")
            };
        
        #region ValdaVo to SimNewB/mold-ecg mapping

        /// <summary>
        /// Lookup table for getMapIndex. The first three columns are keys: a rhythm label, a QRS
        /// letter where " " accepts any letter, and a rate where -1 accepts any rate. The last
        /// three are results: base rhythm, curve form and amplitude. Labels are compared exactly,
        /// so trailing spaces such as in "V.fibr. coarse " must be passed as they stand. The five
        /// VF rows differ only in label and amplitude, from 150 down to 20. Rows with fixed rates,
        /// such as the three flutter rows, only match at exactly 150, 100 or 75.
        /// </summary>
        private ValdaVoToMoldEcg[] ecgMap = new ValdaVoToMoldEcg[]
            {
                new ValdaVoToMoldEcg("Sinus"     , "A", -1, "sinus"                  , "sinus"                   , -1),
                new ValdaVoToMoldEcg("Sinus"     , "B", -1, "sinusIschaemia"         , "sinusIschaemia"          , -1),
                new ValdaVoToMoldEcg("Sinus"     , "C", -1, "sinusAMIInferior"       , "inf_early_st_medium"     , -1),                                                        
                new ValdaVoToMoldEcg("Sinus"     , "D", -1, "sinusLBBB"              , "sinusLBBB"               , -1),
                new ValdaVoToMoldEcg("Sinus"     , "E", -1, "sinusLBBB"              , "sinusLBBB"               , -1),
                new ValdaVoToMoldEcg("Sinus"     , "F", -1, "sinusRBBB"              , "sinusRBBB"               , -1),
                new ValdaVoToMoldEcg("Sinus"     , "G", -1, "sinusRBBB"              , "sinusRBBB"               , -1),
                new ValdaVoToMoldEcg("A. tach."  , " ", -1, "svt"                    , "ectopicAtrial"           , -1),   // atrial
                new ValdaVoToMoldEcg("A. flutt." , " ", 150,"aFlutter"               , "aFlutter2to1"            ,  3),
                new ValdaVoToMoldEcg("A. flutt." , " ", 100,"aFlutter"               , "aFlutter3to1"            ,  2),
                new ValdaVoToMoldEcg("A. flutt." , " ",  75,"aFlutter"               , "aFlutter"                ,  1),   // atrial
                new ValdaVoToMoldEcg("A. fib."   , " ", -1, "aFib"                   , "aFib"                    , -1),   // atrial
                new ValdaVoToMoldEcg("Junct."    , " ", -1, "wanderingPacemaker"     , "wanderingPacemaker"      , -1),
                new ValdaVoToMoldEcg("V.tach"    , " ", -1, "vt"                     , "vt"                      , -1),
                new ValdaVoToMoldEcg("Torsade de Pointes" , " ", -1, "torsadeDePoint", "torsadeDePoint"          , -1),
                new ValdaVoToMoldEcg("V.fibr. very coarse",  " ", -1, "vf"           , "vf"                      ,150),
                new ValdaVoToMoldEcg("V.fibr. coarse "    ,  " ", -1, "vf"           , "vf"                      ,117),
                new ValdaVoToMoldEcg("V.fibr."            ,  " ", -1, "vf"           , "vf"                      , 85),
                new ValdaVoToMoldEcg("V.fibr. fine "      ,  " ", -1, "vf"           , "vf"                      , 52),
                new ValdaVoToMoldEcg("V.fibr. very fine " ,  " ", -1, "vf"           , "vf"                      , 20),
                new ValdaVoToMoldEcg("Asystole"  , " ", -1, "asystole"               , "asystole"                ,  1),
                new ValdaVoToMoldEcg("Agonal rhythm",    " ", -1,"asystole"          , "asystoleIdeoventricular" ,  3),
                new ValdaVoToMoldEcg("Ventr. standstill",    " ", -1,"asystole"      , "asystoleVentricular"     ,  2),
                new ValdaVoToMoldEcg("Idiov."    , " ", -1, "asystole"               , "asystoleIdeoVentricular" ,  3),
                new ValdaVoToMoldEcg("1o AVB"    , " ", -1, "avBlock1"               , "avBlock1"                , -1),
                new ValdaVoToMoldEcg("2o AVB Type-I"  ," ", 50,"avBlock2I"           , "avBlock2I5to4"           ,  3),
                new ValdaVoToMoldEcg("2o AVB Type-I"  ," ", 60,"avBlock2I"           , "avBlock2I"               ,  2),
                new ValdaVoToMoldEcg("2o AVB Type-I"  ," ", 75,"avBlock2I"           , "avBlock2I3to2"           ,  1),
                new ValdaVoToMoldEcg("2o AVB Type-2"  ," ", 60,"avBlock2II"          , "avBlock2II"              ,  3),
                new ValdaVoToMoldEcg("2o AVB Type-2"  ," ", 70,"avBlock2II"          , "avBlock2II3to2"          ,  2),
                new ValdaVoToMoldEcg("2o AVB Type-2"  ," ", 90,"avBlock2II"          , "avBlock2II2to1"          ,  1),
                new ValdaVoToMoldEcg("3o AVB"    , " ", -1, "avBlock3"               , "avBlock3"                , -1),
                new ValdaVoToMoldEcg("Pacemaker Atr."," ", -1,"pacerDDD"             , "pacerDDD"                , -1),
                new ValdaVoToMoldEcg("Pacemaker A-V seq."," ",-1,"pacerDDD"          , "pacerDDD"                , -1),
                new ValdaVoToMoldEcg("Pacemaker LOC "," ", -1, "pacerVVIMaleFunction", "pacerVVIMaleFunction"    , -1),
                new ValdaVoToMoldEcg("Pacemaker No Ps"," ",-1, "pacerVVI"            , "pacerVVI"                , -1),
                new ValdaVoToMoldEcg("Pacemaker P=90 Q=80"," ", -1, "pacerVVI"       , "pacerVVI"                , -1),
                new ValdaVoToMoldEcg("Pacemaker P=90 Q=100"," ", -1, "pacerVVI"      , "pacerVVI"                , -1),
                new ValdaVoToMoldEcg("Pacemaker A.fib"," ", -1, "pacerVVI"           , "pacerVVI"                , -1)
            };

        #endregion

        #region Partial HeartRateSnapping code

        /// <summary>
        /// Reads one rhythm's section from the active mode's snapping file and returns one (number,
        /// label) pair per step. It returns null when the mode has no file, when "steps" does not
        /// parse as an integer, or when any step's number does not parse. Zero steps gives an empty
        /// array rather than null. It is static because it is called from instance field
        /// initializers, which cannot use instance members.
        /// </summary>
        private static EcgUtilFuncs.allowedHrValuePair[] getAllowedIniValues(string ecgName)
        {
            // writeString names the key whose text becomes the label, and valueiString the key
            // whose text is parsed as the number; for "hrlist" both name the same key.
            string writeString = "";
            string valueiString = "";
            string heartRate = "";
            string leftRightString = "";
            int rightint = 0;
            int steps = 0;
            allowedHrValuePair[] retArray;

            // The ini file is expected next to the executable, in the directory of the running assembly.
            string exePath = System.Reflection.Assembly.GetExecutingAssembly().Location;
            exePath = Path.GetDirectoryName(exePath);
            // Only SimNewB and AlsIA have a snapping file; any other mode logs and returns null,
            // which leaves the row's allowedValues null.
            if (RuntimeModeController.IsSimNewBMode()) {
                exePath = Path.Combine(exePath, Params.HEARTRATE_SNAPPING_FILE_SimNewB);
            } else if (RuntimeModeController.IsAlsIAMode()) {
                exePath = Path.Combine(exePath, Params.HEARTRATE_SNAPPING_FILE_AlsIA);
            } else {
                Console.WriteLine("Heart rate snapping file not defined for this running mode");
                return null;
            }
            
            // The ini path points into the executable's directory, so the snapping files must be
            // deployed beside the assembly.
            Ini.IniFile iniFile = new Ini.IniFile(exePath);
            // First find out how many rates in this array are defined
            try {                
                // A missing or non-numeric "steps" makes Int32.Parse throw, and a negative count
                // makes the array allocation throw an OverflowException; both land in the catch
                // and yield null.
                steps = Int32.Parse(iniFile.IniReadValue(ecgName, "steps"));
                retArray = new allowedHrValuePair[steps];
            } catch {
                Console.WriteLine("could not parse steps in " +
                    "getAllowedIniValues(string ecgName)");

                return null;
            }

            // The "type" entry chooses the key naming scheme used in the loop.
            string hrType = iniFile.IniReadValue(ecgName, "type");

            // Example: with type hrlist and steps 3, the keys hr_00, hr_01 and hr_02 are read. If
            // hr_01 holds "80", the pair at position 1 is (80, "80"). With ratiomapping, step 12
            // takes its label from mapleft_12 and its number from mapright_12. The D2 format pads
            // to two digits only, so step 100 becomes hr_100.
            for(var i=0;i<steps;i++){
                if (hrType.Trim() == "hrlist") {
                    writeString = "hr_" + (i).ToString("D2");
                    valueiString = writeString;
                }
                if (hrType.Trim() == "ratiomapping") {
                    writeString = "mapleft_" + (i).ToString("D2");
                    valueiString = "mapright_" + (i).ToString("D2");
                }

                // For hrlist both reads hit the same key, so the label is the same text that is
                // parsed below.
                heartRate = iniFile.IniReadValue(ecgName, writeString);
                leftRightString = iniFile.IniReadValue(ecgName, valueiString);

                // One unparseable number discards the whole list, not just that step, so callers
                // see either a complete list or null.
                try {
                    rightint = Int32.Parse(leftRightString);
                } catch {
                    return null;
                }

                // The number comes first and the text is stored exactly as read, untrimmed.
                retArray[i] = new allowedHrValuePair(rightint, heartRate);
            }

            return retArray;
        }

        /// <summary>
        /// Returns the unit text for a rhythm's ini section, always from simnewb_heartrates.ini in
        /// the executable's directory whatever the mode, so AlsIA, SimMom and SimJunior rows take
        /// their unit from that same file. An exception or the text "__not_found__" gives "rpm",
        /// the same unit the nine-argument constructors set.
        /// </summary>
        public static string getInitUniText(string ecgName) {
            string ret;
            string exePath = System.Reflection.Assembly.GetExecutingAssembly().Location;
            exePath = Path.GetDirectoryName(exePath);
            Ini.IniFile iniFile = new Ini.IniFile(Path.Combine(exePath, "simnewb_heartrates.ini"));
            try {
                ret = iniFile.IniReadValue(ecgName, "unit");
            } catch {
                Console.WriteLine("could not get unit in getInitUniText(string ecgName)");
                return "rpm";
            }
            // This sentinel comparison is the only not-found check; any other text, including an
            // empty one, is returned unchanged.
            if (ret == "__not_found__") {
                return "rpm";
            }
            return ret;
        }

        #endregion


        /// <summary>
        /// Builds a list box item whose visible text is the translated description of the given
        /// extrasystole set.
        /// </summary>
        public ListBoxItemExtraSys GetNewListBoxItemExtraSys(EcgVesSvesType _type) {
            return new ListBoxItemExtraSys(this, _type);
        }

        /// <summary>
        /// defines possible ecgs
        /// </summary>
        public EcgTypes[] getEcgs() {
            // The mode checks run in a fixed order and the first true one wins. If none reports
            // true, the ValdaVo table is returned. Accessors call this on every use, so a mode
            // change between calls changes what an index refers to.
            if (RuntimeModeController.IsSimBabyMode()) {
                return ecgsSimBaby;
            }

            if (RuntimeModeController.IsValdaVoMode()) {
                return ecgsValdaVo;
            }
            
            if (RuntimeModeController.IsSimNewBMode()) {
                return ecgsSimNewB;
            }
            
            if (RuntimeModeController.IsAlsIAMode()) {
                return ecgsAlsIA;
            }

            if (RuntimeModeController.IsSimMomMode()) {
                return ecgsSimMom;
            }

            if (RuntimeModeController.IsSimJuniorMode()) {
                return ecgsSimJunior;
            } 

            // No runtime mode defined, fallback to ValdaVo
            return ecgsValdaVo;
        }   

        /// <summary>
        /// number of possible ecgs/rhythms
        /// </summary>
        public int numberEcgs() {
            // Re-evaluated on every call against the active table; it is the upper bound in every
            // index check below.
            return getEcgs().Length;
        }

        /// <summary>
        /// Returns the row's array itself, since arrays are reference types, or null for an
        /// out-of-range index or a row without a list.
        /// </summary>
        public allowedHrValuePair[] getAllowedHeartRates(int i) {
            if ((0 > i) || (i >= numberEcgs())) {
                return null;
            }
            return getEcgs()[i].allowedValues;
        }

        /// <summary>
        /// True whenever a list exists, even an empty one from "steps" set to 0, in which case the
        /// value getters still fall back to the offset.
        /// </summary>
        public bool allowedValuesSet(int i) {
            if ((0 > i) || (i >= numberEcgs())) {
                return false;
            }
            if (getEcgs()[i].allowedValues != null) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Maps a position in the allowed list to its number. An out-of-range rhythm index gives 0.
        /// With no list, or an offset at or past the list's end, the offset itself is returned, so
        /// rows without ini data treat the position as the rate. Example: with pairs (60,"60") and
        /// (80,"80"), offset 1 gives 80 and offset 5 gives 5.
        /// </summary>
        public int getAllowedIntValue(int i, int offset) {
            if ((0 > i) || (i >= numberEcgs())) {
                return 0;
            }
            if (
                getEcgs()[i].allowedValues != null &&
                offset < getEcgs()[i].allowedValues.Length
               ) {
                return getEcgs()[i].allowedValues[offset].numValue;
            } else {
                return offset;
            }
        }

        /// <summary>
        /// Same lookup returning the label text. The fallback is the offset in decimal, e.g. offset
        /// 5 gives "5". An out-of-range rhythm index gives null here, unlike the "" returned by the
        /// other string getters.
        /// </summary>
        public string getAllowedHrStringValue(int i, int offset) {
            if ((0 > i) || (i >= numberEcgs())) {
                return null;
            }
            if (
                getEcgs()[i].allowedValues != null &&
                offset < getEcgs()[i].allowedValues.Length
               ) {
                return getEcgs()[i].allowedValues[offset].stringValue;
            } else {
                return offset.ToString();
            }
        }

        /// <summary>
        /// The unit stored on the row: "rpm" for nine-argument rows, otherwise whatever
        /// getInitUniText returned during construction.
        /// </summary>
        public string getAllowedUnitText(int i) {
            if ((0 > i) || (i >= numberEcgs())) {
                return "";
            }
            return getEcgs()[i].unitText;
        }

        /// <summary>
        /// Reverse of getAllowedIntValue: finds the position of a number in the allowed list. The
        /// sign is dropped first, so -80 and 80 find the same entry. The scan does not stop at a
        /// match, so a duplicate value yields its last position. No match, no list or a bad index
        /// all give 0, which cannot be told apart from a match at position 0. Example: list 60, 80,
        /// 100 with numValue -80 gives 1.
        /// </summary>
        public int getAllowedHrIndex(int i, int numValue) {
            numValue=System.Math.Abs(numValue);
            if ( (0 > i) || (i >= numberEcgs())) {
                return 0;
            }
            int result = 0;
            if (getEcgs()[i].allowedValues != null) {
                for (int j = 0; j < getEcgs()[i].allowedValues.Length; j++) {
                    if (numValue == getEcgs()[i].allowedValues[j].numValue) {
                        result = j;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// returns index of ecg
        /// </summary>
        public int findEcgIndex(string ecgType) {
            // Exact, case-sensitive comparison against the key column of the active table. It
            // returns the first matching index or -1, and the index stays valid only while the
            // same mode is active.
            for (int i = 0; i < numberEcgs(); i++) {
                if (ecgType == getEcgType(i)) {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// return the ecg type
        /// </summary>
        public string getEcgType(int i) {
            // Returns the key column, the first constructor argument, which findEcgIndex and the
            // mode tables share as the rhythm's identifier.
            if ((0 > i) || (i >= numberEcgs())) {
                return "";
            }
            return getEcgs()[i].ecgType;
        }

        /// <summary>
        /// default hr for ecg
        /// </summary>
        public int getDefaultHr(int ecgIndex) {
            // Returns the stored default unchanged. The tables hold negative defaults such as -80
            // or -120, and 0 for rows like vf and asystole, the same 0 a bad index gives.
            if ((ecgIndex < 0) || (ecgIndex >= numberEcgs())) {
                return 0;
            }
            return getEcgs()[ecgIndex].heartRate;
        }

        /// <summary>
        /// min hr for ecg
        /// </summary>
        public  int getMinHr(int ecgIndex) {
            // 0 for a bad index, which matches the stored value of rows such as vf and asystole
            // whose limits are all 0.
            if ((ecgIndex < 0) || (ecgIndex >= numberEcgs())) {
                return 0;
            }
            return getEcgs()[ecgIndex].minHR;
        }

        /// <summary>
        /// max hr for ecg
        /// </summary>
        public  int getMaxHr(int ecgIndex) {
            // 0 for a bad index. Some rows have equal limits, e.g. torsadeDePoint at 180 and 180
            // in the newer tables, leaving a single rate.
            if ((ecgIndex < 0) || (ecgIndex >= numberEcgs())) {
                return 0;
            }
            return getEcgs()[ecgIndex].maxHR;
        }

        /// <summary>
        /// frequency atrial
        /// </summary>
        public  int getAtrial(int ecgIndex) {
            // In every table the stored value is 1 only in the avBlock2I and avBlock2II rows and 0
            // elsewhere.
            if ((ecgIndex < 0) || (ecgIndex >= numberEcgs())) {
                return 0;
            }
            return getEcgs()[ecgIndex].atrial;
        }

        /// <summary>
        /// returns ecgdesc
        /// </summary>
        public string getEcgDesc(int i) {
            // The description was translated once, when the instance was constructed, and is
            // returned as stored.
            if ((0 > i) || (i >= numberEcgs())) {
                return "";
            }
            return getEcgs()[i].ecgDesc;
        }

        /// <summary>
        /// whether to allow ves for this ecg type
        /// </summary>
        public bool allowVes(int i) {
            if ((i < 0) || (i >= numberEcgs())) {
                return false;
            }
            // Bit 1 of the mask: 11 and 9 give true, 0 gives false.
            return ((getEcgs()[i].allowsSvesOrVes & 1)!=0);
        }

        /// <summary>
        /// whether to allow sves for this ecg type
        /// </summary>
        public bool allowSves(int i) {
            if ((i < 0) || (i >= numberEcgs())) {
                return false;
            }
            // Bit 2 of the mask: 11 gives true, 9 and 0 give false.
            return ((getEcgs()[i].allowsSvesOrVes & 2) != 0);
        }

        /// <summary>
        /// whether to allow multifocal pvc for this ecg type
        /// </summary>
        public bool allowMultifocalPVC(int i) {
            if ((i < 0) || (i >= numberEcgs())) {
                return false;
            }
            // Bit 8 of the mask: both 11 and 9 include it.
            return ((getEcgs()[i].allowsSvesOrVes & 8) != 0);
        }

        /// <summary>
        /// returns type of extrasystole
        /// </summary>
        public string getExtrasystole(int vesFrequency, double vesProbability, int svesFrequency, double svesProbability, double doubleVesProbability, double pOnTProbability){
            // Scans all seven sets and compares vesFrequency, svesFrequency, doubleVesProbability
            // and pOnTProbability by exact equality; the vesProbability and svesProbability
            // arguments take no part. There is no early exit, so the last match wins. Examples:
            // (1,_,0,_,0,0) matches only "Unifocal PVC"; (0,_,0,_,0,0) matches "None" and
            // "Multifocal PVC" and returns the latter; (0,_,1,_,0,0) matches both PJC sets and
            // returns "PAC / PJC". With no match the result stays "None".
            string description = "None";
            for (var i = 0; i < extraSets.Length;i++) {
                if (extraSets[i].vesFrequency == vesFrequency &&
                extraSets[i].svesFrequency == svesFrequency &&
                extraSets[i].doubleVesProbability == doubleVesProbability &&
                extraSets[i].pOnTProbability == pOnTProbability) {
                    description = extraSets[i].description;
                }
            }
            return description;
        }

        /// <summary>
        /// checks if ecg vesves type has ves
        /// </summary>
        public bool haveVes(EcgVesSvesType ecgVesSvesType) {
            // The enum value is used directly as an index into extraSets, so the enum order has to
            // line up with the seven sets. The range check rejects values below noVesSves and the
            // lastVesSvesType sentinel itself.
            if ((ecgVesSvesType < EcgVesSvesType.noVesSves) || (ecgVesSvesType >= EcgVesSvesType.lastVesSvesType)) {
                return false;
            }
            // The Unifocal, Coupled and R on T sets carry 0.25 and give true; the Multifocal set
            // carries 0 and gives false.
            return (extraSets[(int)ecgVesSvesType].vesProbability > 0);
        }

        /// <summary>
        /// checks if ecg vessves type has sves
        /// </summary>
        public bool haveSves(EcgVesSvesType ecgVesSvesType) {
            if ((ecgVesSvesType < EcgVesSvesType.noVesSves) || (ecgVesSvesType >= EcgVesSvesType.lastVesSvesType)) {
                return false;
            }
            // Only the two PJC sets carry a supraventricular probability above zero.
            return (extraSets[(int)ecgVesSvesType].svesProbability > 0);
        }

        /// <summary>
        /// checks if ecg vessves type has multifoucal pvc
        /// </summary>
        public bool haveMultifocalPVC(EcgVesSvesType ecgVesSvesType) {
            if ((ecgVesSvesType < EcgVesSvesType.noVesSves) || (ecgVesSvesType >= EcgVesSvesType.lastVesSvesType)) {
                return false;
            }
            // Both probabilities must be above zero. In the table as listed no set has both, so
            // this returns false for each in-range value, including the "Multifocal PVC" set.
            return (extraSets[(int)ecgVesSvesType].svesProbability > 0 && extraSets[(int)ecgVesSvesType].vesProbability > 0);
        }

        /// <summary>
        /// returns name of ecg vessves type
        /// </summary>
        public string getVesSvesName(EcgVesSvesType ecgVesSvesType) {
            // Returns the untranslated description; ListBoxItemExtraSys translates it for display.
            if ((ecgVesSvesType < EcgVesSvesType.noVesSves) || (ecgVesSvesType >= EcgVesSvesType.lastVesSvesType)) {
                return "";
            }
            return  extraSets[(int)ecgVesSvesType].description;
        }

        /// <summary>
        /// returns ecg vessves type from name
        /// </summary>
        public EcgVesSvesType getEcgVesSvesTypeFromName(string name) {
            // Reverse lookup by description. The loop bound is the enum sentinel cast to int and
            // it reads extraSets[i], so the sentinel's value must not exceed the seven sets.
            for (int i = 0; i < (int)EcgVesSvesType.lastVesSvesType; i++) {
                if (name == extraSets[i].description) {
                    return (EcgVesSvesType)i;
                }
            }
            // The sentinel signals no match, and the range-checked methods above treat it as
            // invalid, returning false or "".
            return EcgVesSvesType.lastVesSvesType;
        }

        /// <summary>
        /// returns system name of ecg vessves type
        /// </summary>
        public string getVesSvesSystemName(EcgVesSvesType ecgVesSvesType) {
            // Returns the short system name, which differs from the description only for "PVC
            // RonT" and "SVES".
            if ((ecgVesSvesType < EcgVesSvesType.noVesSves) || (ecgVesSvesType >= EcgVesSvesType.lastVesSvesType)) {
                return "";
            }
            return  extraSets[(int)ecgVesSvesType].name;
        }

        /// <summary>
        /// returns ecg vessves type from name
        /// </summary>
        public EcgVesSvesType getEcgVesSvesTypeFromSystemName(string name) {
            // Same as the description lookup but on the name column; "SVES", for example, gives
            // the value 6.
            for (int i = 0; i < (int)EcgVesSvesType.lastVesSvesType; i++) {
                if (name == extraSets[i].name) {
                    return (EcgVesSvesType)i;
                }
            }
            return EcgVesSvesType.lastVesSvesType;
        }

        #region Function for interfacing with mold_ecg

        /// <summary>
        /// Returns the first map row whose label equals secg, whose letter equals sqrsType or is
        /// the " " wildcard, and whose rate is the -1 wildcard or equals srate; otherwise -1.
        /// Examples: ("A. flutt.", any letter, 100) gives 9, which maps to aFlutter3to1 with
        /// amplitude 2; the same label at rate 120 gives -1; ("Sinus", "C", any rate) gives 2;
        /// ("Sinus", "H") gives -1 because the Sinus rows have no wildcard letter.
        /// </summary>
        public int getMapIndex(
            string secg,
            string sqrsType,
            int srate) {


            for(var i = 0;i<ecgMap.Length;i++) {
                if (secg == ecgMap[i].S_ecg) {
                    if (sqrsType == ecgMap[i].S_qrsType ||
                        ecgMap[i].S_qrsType == " ") {
                            // A row with a fixed rate that does not match lets the scan continue,
                            // so later rows with the same label are tried.
                            if (ecgMap[i].S_rate == -1) {
                                return i;
                            } else {
                                if (srate == ecgMap[i].S_rate) {
                                    return i;
                                }
                            }
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// No bounds check: pass only a non-negative result of getMapIndex, since -1 makes the
        /// array index throw. Many rows store -1 as their amplitude.
        /// </summary>
        public int getAmplitude(int MapIndex) {
            return ecgMap[MapIndex].M_amplitude;
        }

        /// <summary>
        /// Returns the base rhythm column; it needs the same valid index as getAmplitude.
        /// </summary>
        public string getBaseRhythm(int MapIndex) {
            return ecgMap[MapIndex].M_baseRhythm;
        }

        /// <summary>
        /// Returns the curve form column, which may differ from the base rhythm, e.g.
        /// "aFlutter2to1" for base "aFlutter".
        /// </summary>
        public string getCurveForm(int MapIndex) {
            return ecgMap[MapIndex].M_curveForm;
        }

        #endregion

        /// <summary>
        /// One catalogue row: identifier, translated text, curve name, extrasystole mask, rate
        /// defaults and limits, and an optional list of allowed rate steps with their unit.
        /// </summary>
        public struct EcgTypes
        {

            /// <summary>
            /// type for mapping from mannekin
            /// </summary>
            public string ecgType;

            /// <summary>
            /// description
            /// </summary>
            public string ecgDesc;

            /// <summary>
            /// curve
            /// </summary>
            public string ecgCurve;

            /// <summary>
            /// does it allow ves(1), sves(2) or both(3)
            /// </summary>
            public int allowsSvesOrVes;

            /// <summary>
            /// what type of configuration
            /// </summary>
            public string complexName; // not used

            /// <summary>
            /// The default rate is stored as given, negative in most rows, and returned unchanged
            /// by getDefaultHr.
            /// </summary>
            public int heartRate;
            public int atrial;
            public int minHR;
            public int maxHR;

            /// <summary>
            /// Null unless the row was built by an eleven-argument constructor that received a
            /// non-null list.
            /// </summary>
            public allowedHrValuePair[] allowedValues;

            /// <summary>
            /// Set to "rpm" by the nine-argument constructors and taken from getInitUniText in the
            /// eleven-argument rows.
            /// </summary>
            public string unitText;

            /// <summary>
            /// Nine-argument form with a complex name string; no allowed list, unit "rpm".
            /// </summary>
            public EcgTypes(string et, string ed, string ec, int asves, string cn, int hr, int a, int minhr, int maxhr)
            {
                ecgType = et;
                ecgDesc = ed;
                ecgCurve = ec;
                allowsSvesOrVes = asves;
                complexName = cn; // Not used
                heartRate = hr;
                atrial = a;
                minHR = minhr;
                maxHR = maxhr;
                allowedValues = null;
                unitText = "rpm";
            }

            /// <summary>
            /// Nine-argument form taking an int in the complex-name slot; the int is not stored and
            /// complexName becomes "".
            /// </summary>
            public EcgTypes(string et, string ed, string ec, int asves, int cn, int hr, int a, int minhr, int maxhr) {
                ecgType = et;
                ecgDesc = ed;
                ecgCurve = ec;
                allowsSvesOrVes = asves;
                complexName = "";
                heartRate = hr;
                atrial = a;
                minHR = minhr;
                maxHR = maxhr;
                allowedValues = null;
                unitText = "rpm";
            }

            /// <summary>
            /// Eleven-argument form with an int in the complex-name slot, which is not stored; the
            /// list and unit are stored as passed, null included.
            /// </summary>
            public EcgTypes(string et, string ed, string ec, int asves, int cn, int hr, int a, int minhr, int maxhr, allowedHrValuePair[] av, string unit) {
                ecgType = et;
                ecgDesc = ed;
                ecgCurve = ec;
                allowsSvesOrVes = asves;
                complexName = "";
                heartRate = hr;
                atrial = a;
                minHR = minhr;
                maxHR = maxhr;
                allowedValues = av;
                unitText = unit;
            }

            /// <summary>
            /// Eleven-argument form that keeps the complex-name string as well as the list and
            /// unit.
            /// </summary>
            public EcgTypes(string et, string ed, string ec, int asves, string cn, int hr, int a, int minhr, int maxhr, allowedHrValuePair[] av, string unit) {
                ecgType = et;
                ecgDesc = ed;
                ecgCurve = ec;
                allowsSvesOrVes = asves;
                complexName = cn;
                heartRate = hr;
                atrial = a;
                minHR = minhr;
                maxHR = maxhr;
                allowedValues = av;
                unitText = unit;
            }
        }

        /// <summary>
        /// numValue is what getAllowedIntValue returns and getAllowedHrIndex compares; stringValue
        /// is what getAllowedHrStringValue returns.
        /// </summary>
        public struct allowedHrValuePair {
            public int numValue;
            public string stringValue;

            public allowedHrValuePair(int numVal, string stringVal) {
                numValue = numVal;
                stringValue = stringVal;
            }
        }

        /// <summary>
        /// class to enable us to put strings into ListBox With extra data for later identification
        /// </summary>
        public class ListBoxItemExtraSys
        {
            /// <summary>
            /// description holds display text, and type carries the set's enum value so the
            /// selected item can be mapped back to an extrasystole set.
            /// </summary>
            public string description;
            public EcgVesSvesType type;

            public ListBoxItemExtraSys(string _desc, EcgVesSvesType _type) {
                description=_desc;
                type=_type;
            }

            /// <summary>
            /// Takes the description via getVesSvesName and passes it through Params.resTranslate,
            /// so the display text follows the translation active at construction.
            /// </summary>
            public ListBoxItemExtraSys(EcgUtilFuncs _ecgUtils, EcgVesSvesType _type) {
                description = Params.resTranslate(_ecgUtils.getVesSvesName(_type));
                type = _type;
            }

            /// <summary>
            /// ListBox displays items via ToString, so this makes the translated description the
            /// visible text.
            /// </summary>
            public override string ToString() {
                return description;
            }
        }

        /// <summary>
        /// One extrasystole pattern; its position in extraSets equals the matching EcgVesSvesType
        /// value. In the table the frequencies are 0 or 1 and the probabilities 0, 0.25 or 1.
        /// </summary>
        public struct ExtraSet
        {
            /// <summary>
            /// allow ves
            /// </summary>
            public int vesFrequency;

            /// <summary>
            /// probability for ves
            /// </summary>
            public double vesProbability;

            /// <summary>
            /// allow sves
            /// </summary>
            public int svesFrequency;

            /// <summary>
            /// probability for sves
            /// </summary>
            public double svesProbability;

            /// <summary>
            /// probability for double ves
            /// </summary>
            public double doubleVesProbability;

            /// <summary>
            /// probability for  pOnTProbability
            /// </summary>
            public double pOnTProbability;

            /// <summary>
            /// All seven sets pass 0 for the three drop-in fields, and no method here reads them.
            /// </summary>
            public int normalBeatsBeforeDropIn;
            public double extraDropInProbability;
            public int extraDropInBeats;
            /// <summary>
            /// description is matched by getExtrasystole and getEcgVesSvesTypeFromName, and name by
            /// getEcgVesSvesTypeFromSystemName.
            /// </summary>
            public string description;
            public string name;

            /// <summary>
            /// constructor for extra set
            /// </summary>
            public ExtraSet(int vesF, double vesP, int svesF, double svesP, double doubleVesP, double pOnTP, int nbbin, double extraDropInP, int edib, string d, string n)
            {
                vesFrequency = vesF;
                vesProbability = vesP;
                svesFrequency = svesF;
                svesProbability = svesP;
                doubleVesProbability = doubleVesP;
                pOnTProbability = pOnTP;
                normalBeatsBeforeDropIn = nbbin;
                extraDropInProbability = extraDropInP;
                extraDropInBeats = edib;
                description = d;
                name = n;
            }
        }

        #region Classes for interfacing with mold-ecg

        /// <summary>
        /// One row of the label-to-curve map: S_ fields are what getMapIndex matches on, M_ fields
        /// are what the accessors return.
        /// </summary>
        public struct ValdaVoToMoldEcg {
            public string S_ecg;
            public string S_qrsType;
            /// <summary>
            /// -1 accepts any rate; any other value must match the requested rate exactly.
            /// </summary>
            public int S_rate;
            public string M_baseRhythm;
            public string M_curveForm;
            /// <summary>
            /// -1 in many rows; the VF rows use it for 150, 117, 85, 52 and 20.
            /// </summary>
            public int M_amplitude;

            public ValdaVoToMoldEcg(
                string      secg,
                string      sqrsType,
                int         srate,
                string      mbaseRhythm,
                string      mcurveForm,
                int         mamp) {
                    S_ecg           = secg;
                    S_qrsType       = sqrsType;
                    S_rate          = srate;
                    M_baseRhythm    = mbaseRhythm;
                    M_curveForm     = mcurveForm;
                    M_amplitude     = mamp;
            }
        }

        #endregion
    }
}
