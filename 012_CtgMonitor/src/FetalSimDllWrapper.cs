using System;
using System.Runtime.InteropServices;
using System.Windows;
using CtgMonitor.Properties;

namespace CtgMonitor
{
    /// <summary>
    /// Previews a pattern through the native FetalSimPreviewDll. Each Update sends the full
    /// parameter set and gets back one heart rate and contraction sample.
    /// </summary>
    public class FetalSimDllWrapper
    {
        public struct FetalSimSample
        {
            public double FHR;
            public double UA;
        }

        float currBaseHr;
        public FetalSimDllWrapper() {
            try
            {
                // A missing native library shows up as an exception on the first call into it. The
                // object is still created after the message is shown.
                FetalSimInitialize();
            }
            catch (Exception) {
                System.Windows.Forms.MessageBox.Show(Resources.ErrorMissingPreviewDll);
            }
        }

        ~FetalSimDllWrapper()
        {
        }

        public void Restart() {
            FetalSimInitialize();
        }

        public FetalSimSample Update(CtgSetup input) 
        {
            FetalSimSample result = new FetalSimSample();
            // Fields not set below stay zero. By their field comments, that means no drugs, no
            // oxygen, no amnioinfusion and so on.
            FETAL_INIT_ init = new FETAL_INIT_();
            OUTPUT_DATA_ output = new OUTPUT_DATA_();
            // update must be 1, otherwise the simulator ignores every other field.
            init.update = 1;
            // Zero or a negative base keeps the last positive base, and the offset is added to
            // that. For example, a base of 140 followed by 0 with an offset of 10 gives 150.
            if (input.GetFloat(CtgParameterNames.HrBase) > 0 ) {
                currBaseHr = input.GetFloat(CtgParameterNames.HrBase);
            }
            init.baseHR = currBaseHr + input.GetFloat(CtgParameterNames.HrOffset);
            init.fHypotension = input.GetFloat(CtgParameterNames.Acc);
            init.fStimulation = input.GetFloat(CtgParameterNames.Stimulation);

            init.LTVBaseGain = input.GetFloat(CtgParameterNames.LTVBaseGain);
            init.LTVBaseFreq = input.GetFloat(CtgParameterNames.LTVBaseFreq);
            init.STVBaseGain = input.GetFloat(CtgParameterNames.STVBaseGain);

            float LateDelVal = input.GetFloat(CtgParameterNames.LateDecel);
            if ( LateDelVal > 0 ) {
                // A positive value v becomes 0.5 + 0.5v, so 0.2 becomes 0.6 and 1 stays 1. Zero
                // stays zero, meaning no late decelerations.
                LateDelVal = (float) (0.5 + LateDelVal * 0.5);

            }    

            init.PlacentalInsuff = LateDelVal;
            init.CordCompress = input.GetFloat(CtgParameterNames.VariableDecel);
            init.HeadCompress = input.GetFloat(CtgParameterNames.EarlyDecel);
            init.contractCT = input.GetFloat(CtgParameterNames.UaDuration); 
            float contrBaseLine = input.GetFloat(CtgParameterNames.UaBaseLine);
            // contractBaseGain is the peak pressure, which is the height above baseline plus the
            // baseline. For example, 50 + 10 gives 60. tonus gets the baseline alone.
            float contrHeight =   input.GetFloat(CtgParameterNames.UaHeight) + contrBaseLine;
            init.contractBaseGain = contrHeight;

            init.tonus = contrBaseLine;
            init.contractInterval = input.GetFloat(CtgParameterNames.UaInterval);

            // Simulator currently not using dilation.
            init.dilatation = 6.5f;

            // Simulator currently not doing anything with momposition
            init.MomPosition = MOM_POSITION_.SUPINE; 
            init.effacement = input.GetFloat(CtgParameterNames.Effacement);
            init.station = input.GetFloat(CtgParameterNames.Station);
            init.InhibitRandom = input.GetBool(CtgParameterNames.InhibitRandom);

            // Labor follows the same rule as the setup panel: any contraction duration above zero
            // means in labor.
            init.inLabor = (init.contractCT > 0 ? 1 : 0);

            init.fSinusoid = input.GetBool(CtgParameterNames.Sinusoid );
            init.pushing = input.GetInt(CtgParameterNames.Pushing);

            // Both structs are passed by reference, and the native code writes the sample into
            // output.
            FetalSimUpdate(18, ref init, ref output);

            result.FHR = output.FHR;
            result.UA = output.contractionPressure;
            return result;

        }

        /// <summary>
        /// These values are passed to native code as int, so their order must match the native
        /// enum. SUPINE is 0 and the rest count up from it.
        /// </summary>
        public enum MOM_POSITION_
        {
            SUPINE = 0,
            LATERAL_LEFT,
            LATERAL_RIGHT,
            HIGH_FOWLERS,
            SEMI_FOWLERS,
            SLIGHT_TRENDELENBURG,
            LITHOTOMY,
            SIMS
        };

        [DllImport("FetalSimPreviewDll.dll", EntryPoint = "FetalSimInitialize")]
        public static extern int FetalSimInitialize();

        [DllImport("FetalSimPreviewDll.dll", EntryPoint = "FetalSimUpdate")]
        public static extern int FetalSimUpdate(int execMode, [In, Out] ref FETAL_INIT_ init, [In, Out] ref OUTPUT_DATA_ output);

        [DllImport("FetalSimPreviewDll.dll", EntryPoint = "FetalSimShutdown")]
        public static extern int FetalSimShutdown();


        /// <summary>
        /// Field order and types must match the native struct exactly, because a sequential layout
        /// places each field by position. Adding, removing or retyping a field shifts every field
        /// after it.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct FETAL_INIT_
        {
            public int update;              // 0 = means ignore ALL other members in this struct
            public int newIC;               // 1 = [onlyUsed during PC control] assign new ICnumber
            public int ICnumber;            //assign a given ic value [1,4,8,6,5,2 7]
            public float ICSetTime;           //assign the given ic value starting at this specific time [0...9999?] 
            public float NextICSetTime;       //reassign a new ic value at this specific tiem in script run
            public float baseHR;              //25 - 270 allow 5 b.p.m. resolution. maybe even 0.1 precision
            public float fHypotension;        //affects accelerations
            public float fStimulation;
            public float BasefSPO2;
            public float LTVBaseGain;         //30 - 120 allow 4 wavelengths per min resolution 2 min per cycle (2 to 1/2 cycle per minute)
            public float LTVBaseFreq;         //amplitude range some arbitrary integer e.g. 1-30
            public float STVBaseGain;         //wavelengths per minute resolution [0-33] 0 = flat line.
            public float PlacentalInsuff;     //0-1, 0 = none,1=full stop, used to modulate LTV,STV,baseline and scale late decels
            public float CordCompress;        // 0-1
            public float HeadCompress;        // 0-1
            public float contractCT;          //0-65
            public float contractBaseGain;    //0-90 mm hg above BaseFHR.
            public float tonus;               //0-20 mmHg - should not exceed HR BaseFHR - Final Pressure Level
            public float contractInterval;    //0-8min [60, 120, 240, 300]
            public float dilatation;          //0-10cm
            public MOM_POSITION_ MomPosition;       //[0,1,2,3,4,5,6]
            public float effacement;          //Cervical effacement expressed as a percent (0-100%)
            public float station;             //station is primarily the relationship of the fetal head. [-5 to +5]
            public int fSinusoid;           // 0/1 = 1 set the stim mode to sinusoidal
            public int pushing;             //0/1/2 = combine labor push with other decelerations. 0 is no, 1 is combined, 2 is forced
            public int inLabor;             //0=not in labor 1 = In Labor and contract around 60-120 s and based around the default 9 mmHg
            public int MomOnO2;             //0=not on oxygen, 1=clear mask 8-10 L/min
            public int Amnioinfusion;       //0 = not, 1 = yes
            public int InhibitRandom;       //0 = allow random variations, 1=inhibit random variations
            public int UARef;               //0 = NO, 1 = YES
            public int Oxytocin;            //0 = NO, 1 = YES
            public int Terbutaline;         //0 = NO, 1 = YES
            public int MagnesiumSulfate;    //0 = NO, 1 = YES
            public int Nifedipine;          //0 = NO, 1 = YES
            public int OpenIV;              //0 = NO, 1 = YES
            public int ProlapsedCord;       //0 = NO, 1 = YES
            public byte status;
            public int USOffset;              // how many seconds ahead to show ultrasound information
        };

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct OUTPUT_DATA_
        {
            /// <summary>
            /// FHR arrives as an int, so preview heart rates are whole numbers.
            /// </summary>
            public int FHR;
            public float contractionPressure;
            public float scenarioTime;   //Actual Elapsed scenario time in seconds 
            public int status;
        };
    }
}
