// Stand-in for the framework's sound player (kairo.unity.util.SoundPlayer). Nothing sounds: it
// records the volumes, the mutes and what would play (channel 0 BGM, 1 SE).
using System.Collections.Generic;

namespace kairo.unity.util
{
	public class SoundPlayer
	{
		private static SoundPlayer instance_;

		public int[] volume_ = new int[] { 255, 255 };
		public bool[] mute_ = new bool[2];
		public List<object> played_ = new List<object>();

		public static SoundPlayer GetInstance()
		{
			if (instance_ == null) {
				instance_ = new SoundPlayer();
			}
			return instance_;
		}

		public void SetVolume(int channel, int volume)
		{
			volume_[channel] = volume;
		}

		public void SetMute(int channel, bool mute)
		{
			mute_[channel] = mute;
		}

		public void Play(object sound)
		{
			played_.Add(sound);
		}
	}
}
