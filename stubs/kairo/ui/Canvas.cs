// Stand-in for the framework's canvas (kairo.unity.ui.Canvas): the key state that the host sets each
// frame (pulse = pressed this frame, repeat = pulse or held past the repeat delay, state = held),
// and the browser, which prints the address.
using System;

namespace kairo.unity.ui
{
	public class Canvas
	{
		// Key codes. KEY_2/4/6/8 are the keypad's direction keys and KEY_FIRE its centre.
		public const int UP = 131072;
		public const int DOWN = 524288;
		public const int FIRE = 1048576;
		public const int SELECT = 8388608;
		public const int BACK = 16777216;
		public const int KEY_2 = UP;
		public const int KEY_4 = 65536;
		public const int KEY_6 = 262144;
		public const int KEY_8 = DOWN;
		public const int KEY_FIRE = FIRE;

		// A held key repeats after REPEAT_DELAY frames, then every REPEAT_INTERVAL frames.
		public const int REPEAT_DELAY = 10;
		public const int REPEAT_INTERVAL = 3;

		private static Canvas instance_;

		private int keys_;
		private int state_;
		private int pulse_;
		private int repeat_;
		private int[] held_ = new int[32];

		public static Canvas GetInstance()
		{
			if (instance_ == null) {
				instance_ = new Canvas();
			}
			return instance_;
		}

		// The host's call at the start of a frame, with the keys held in it.
		public void SetKeyState(int keys)
		{
			pulse_ = keys & ~keys_;
			keys_ = keys;
			repeat_ = 0;
			for (int i = 0; i < 32; i++) {
				if ((keys & (1 << i)) == 0) {
					held_[i] = 0;
					continue;
				}
				int n = held_[i]++;
				if (n == 0 || (n >= REPEAT_DELAY && (n - REPEAT_DELAY) % REPEAT_INTERVAL == 0)) {
					repeat_ |= 1 << i;
				}
			}
			state_ = keys;
		}

		public bool CheckKeyPulse(int mask)
		{
			return (pulse_ & mask) != 0;
		}

		public bool CheckKeyRepeat(int mask)
		{
			return (repeat_ & mask) != 0;
		}

		public bool CheckKeyState(int mask)
		{
			return (state_ & mask) != 0;
		}

		// Forgets this frame's keys.
		public void ClearKeyBuffer()
		{
			pulse_ = 0;
			repeat_ = 0;
			state_ = 0;
		}

		public static void OpenBrowser(string url)
		{
			Console.WriteLine("[browser] " + url);
		}
	}
}
