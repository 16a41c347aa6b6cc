/*
 * Serializable sound status: a sender, whether it is a manikin, and a name and status byte per
 * channel.
 */
using System;

namespace NetDataLib
{
  [Serializable]
  public class ChannelStatus
  {
    public String mName;
    public Byte mStatus;
  }

  [Serializable]
  public class SoundData
  {
    public String mSender;
    public Boolean mSenderIsManikin;
    public ChannelStatus[] mChannelStatus;
  }
}
