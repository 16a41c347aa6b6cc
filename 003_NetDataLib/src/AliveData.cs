/*
 * Serializable status records: AliveData carries a sender's identity, address, revision, time,
 * sound channel states, links and a Session of three strings.
 */
using NetCommonLib;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace NetDataLib
{
  [Serializable]public class Session
  {
    public String mPhysCheck;
    public String mMaster;
    public String mServer;
  }

  [Serializable]
  public class AliveData
  {
    public String mSender;
    public String mIP;
    public String mRev;
    public Int64 mTime;
    public ChannelStatus[] mSoundStatus;
    public String mRPC;
    public List<string> mLink;
    public Session mSession;
    /// <summary>
    /// OptionalField lets older serialized streams that lack these fields still deserialize,
    /// leaving them at their defaults (0, false).
    /// </summary>
    [OptionalField(VersionAdded = 2)]public short ValdaVo3GManikinType;
    [OptionalField(VersionAdded = 2)]public bool IsVirtualManikin;
    [OptionalField(VersionAdded = 3)]public bool ConnectBack;
  }
}
