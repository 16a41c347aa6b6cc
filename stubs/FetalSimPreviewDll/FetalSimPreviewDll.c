/* Stand-in for FetalSimPreviewDll.dll, the maker's native fetal simulator that CtgMonitor's
   FetalSimDllWrapper P/Invokes for the pattern preview. Built by 012_CtgMonitor/CtgMonitor.csproj
   with gcc into libFetalSimPreviewDll.so and mapped in by <dllmap> in CtgMonitor.dll.config.
   The three functions and the struct layouts the wrapper uses; each update is one sample 0.1 s
   later, and the outputs are computed from the inputs in the plainest way (no physiology, no
   randomness): the contraction is a half sine of contractCT seconds every contractInterval
   minutes on top of tonus; the heart rate is baseHR with the variability as sine waves and the
   accelerations and decelerations shaped after the contraction. */
#include <math.h>

typedef struct {
    int update, newIC, ICnumber;
    float ICSetTime, NextICSetTime, baseHR, fHypotension, fStimulation, BasefSPO2,
          LTVBaseGain, LTVBaseFreq, STVBaseGain, PlacentalInsuff, CordCompress, HeadCompress,
          contractCT, contractBaseGain, tonus, contractInterval, dilatation;
    int MomPosition;
    float effacement, station;
    int fSinusoid, pushing, inLabor, MomOnO2, Amnioinfusion, InhibitRandom, UARef, Oxytocin,
        Terbutaline, MagnesiumSulfate, Nifedipine, OpenIV, ProlapsedCord;
    unsigned char status;
    int USOffset;
} FETAL_INIT_;

typedef struct {
    int FHR;
    float contractionPressure;
    float scenarioTime;
    int status;
} OUTPUT_DATA_;

static const double SAMPLE_TIME = 0.1; /* seconds per update: the preview draws 10 samples/s */
static const double PI = 3.14159265358979323846;
static FETAL_INIT_ current;
static double scenarioTime;

int FetalSimInitialize(void)
{
    FETAL_INIT_ empty = {0};
    current = empty;
    current.baseHR = 140;
    scenarioTime = 0;
    return 0;
}

int FetalSimShutdown(void)
{
    return 0;
}

/* 0..1: how far into the contraction time t is (a half sine), 0 outside one or out of labour */
static double contraction(const FETAL_INIT_ *in, double t)
{
    double period = in->contractInterval * 60.0, phase;
    if (!in->inLabor || in->contractCT <= 0 || period <= 0 || t < 0)
        return 0;
    phase = fmod(t, period);
    return phase < in->contractCT ? sin(PI * phase / in->contractCT) : 0;
}

int FetalSimUpdate(int execMode, FETAL_INIT_ *init, OUTPUT_DATA_ *output)
{
    double t, c, fhr, pressure;
    if (init->update)
        current = *init;
    t = scenarioTime;
    scenarioTime += SAMPLE_TIME;

    c = contraction(&current, t);
    pressure = current.tonus + (current.contractBaseGain - current.tonus) * c;

    fhr = current.baseHR;
    if (current.fSinusoid)
        fhr += 10 * sin(2 * PI * t * 4 / 60.0);                      /* 4 cycles a minute */
    else
        fhr += current.LTVBaseGain * sin(2 * PI * current.LTVBaseFreq * t)
             + current.STVBaseGain * sin(2 * PI * 1.3 * t);
    fhr += 15 * current.fHypotension * c;                            /* accelerations */
    fhr -= 30 * current.HeadCompress * c;                            /* early: with the contraction */
    fhr -= 30 * current.PlacentalInsuff * contraction(&current, t - 30); /* late: 30 s after */
    fhr -= 60 * current.CordCompress * c * c * c * c;                /* variable: abrupt */

    output->FHR = (int)floor(fhr + 0.5);
    output->contractionPressure = (float)pressure;
    output->scenarioTime = (float)scenarioTime;
    output->status = 0;
    return 0;
}
