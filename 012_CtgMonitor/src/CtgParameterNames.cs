namespace CtgMonitor
{
    /// <summary>
    /// The names of the CTG setup parameters, in the order of the simulator's FETAL_INIT_ fields.
    /// </summary>
    public enum CtgParameterNames
    {
        HrBase,
        HrOffset,
        Acc,
        Stimulation,
        BasefSPO2,
        LTVBaseGain,
        LTVBaseFreq,
        STVBaseGain,
        LateDecel,
        VariableDecel,
        EarlyDecel,
        UaDuration,
        UaHeight,
        UaBaseLine,
        UaInterval,
        MomPosition,
        Effacement,
        Station,
        Sinusoid,
        Pushing,
        UaInLabor,
        MomOnO2,
        Amnioinfusion,
        InhibitRandom,
        UARef,
        Oxytocin,
        Terbutaline,
        MagnesiumSulfate,
        Nifedipine,
        OpenIV,
        ProlapsedCord
    }
}
