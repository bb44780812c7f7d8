/*
 * Holds a program's settings in memory without touching any device: treble, bass and two volume
 * levels, where a level of 0 counts as muted. Muting saves the current level and sets the level to
 * 0. Unmuting restores the saved level, or a default constant when the saved level is 0.
 */
using AlveTro.ISoundProcessors;

namespace AlveTro.SoundProcessors
{
	public class DemoProgram : ISoundProcessorProgram
	{
		private int micLevelValueBeforeMute;
		private int streamLevelValueBeforeMute;
		private int microphoneVolumeLevel;
		private int streamVolumeLevel;

		internal DemoProgram(int programNumber, bool isWireless = false)
		{
			this.Number = programNumber;
			this.IsWireless = isWireless;
			// Both volumes start at 171, so a new program begins unmuted.
			this.microphoneVolumeLevel = 171;
			this.streamVolumeLevel = 171;
		}

		public int Number { get; }

		public string Name { get; set; }

		public int TrebleLevel { get; set; }

		public int BassLevel { get; set; }

		public int MicrophoneVolumeLevel { get { return microphoneVolumeLevel; } set { microphoneVolumeLevel = value; } }

		public int StreamVolumeLevel { get { return streamVolumeLevel; } set { streamVolumeLevel = value; } }

		public bool MicrophoneMuted { get { return microphoneVolumeLevel == 0; } }

		public bool StreamMuted { get { return streamVolumeLevel == 0; } }

		public bool IsWireless { get; }

		public bool IsStreaming { get { return false; } }

		public bool IsDemo { get { return true; } }

		/// <summary>
		/// The silent flag is ignored, so this does the same as SetTrebleAndBassLevelSilently.
		/// </summary>
		public void SetTrebleAndBassLevel(int trebleLevel, int bassLevel, bool silent)
		{
			this.TrebleLevel = trebleLevel;
			this.BassLevel = bassLevel;
		}

		public void SetTrebleAndBassLevelSilently(int trebleLevel, int bassLevel)
		{
			this.TrebleLevel = trebleLevel;
			this.BassLevel = bassLevel;
		}

		public void MuteMicrophone()
		{
			// If the microphone is already muted, this saves 0, and a later unmute then falls back
			// to the default level.
			this.micLevelValueBeforeMute = this.MicrophoneVolumeLevel;
			this.MicrophoneVolumeLevel = 0;
		}

		public void UnmuteMicrophone()
		{
			this.MicrophoneVolumeLevel = micLevelValueBeforeMute == 0 ? Constants.DEFAULT_VOLUME_AND_STREAM_WHEN_SP_UNMUTED : micLevelValueBeforeMute;
		}

		public void MuteStream()
		{
			this.streamLevelValueBeforeMute = this.StreamVolumeLevel;
			this.StreamVolumeLevel = 0;
		}

		public void UnmuteStream()
		{
			this.StreamVolumeLevel = streamLevelValueBeforeMute == 0 ? Constants.DEFAULT_VOLUME_AND_STREAM_WHEN_SP_UNMUTED : streamLevelValueBeforeMute;
		}
	}
}
