/*
 * Represents one program slot of a connected unit through a shared array of characteristics. The
 * same characteristics serve every program, so each access first drives PROGRAM_DATA_SELECTOR to
 * this program's slot. The constructor reads the name, the category and, for non-streaming slots,
 * the gain data, and caches the treble and bass levels. Changing a level rebuilds the gain bytes
 * from both cached levels, writes them, waits 200 ms and then signals the unit unless the change
 * is silent. Failed characteristic reads and writes are caught and turned into a disconnect that
 * raises the connection-lost event.
 */
using AlveTro.ISoundProcessors;
using Oblalin.SmartApp.LowLevel.Common;
using System;

namespace AlveTro.SoundProcessors
{
    public abstract class SoundProcessorProgramBase : ISoundProcessorProgram
    {
        /// <summary>
        /// Static, so one lock serializes the selector-then-write sequence across every program
        /// instance. Without it, two programs could interleave a selector change with another
        /// program's gain write.
        /// </summary>
        private static readonly object trebleAndBassLock = new object();

        private readonly ICharacteristic[] oblalinCharacteristics;

        private int trebleLevelCache;
        private int bassLevelCache;
        /// <summary>
        /// Raw gain bytes as read in the constructor. The array stays null for streaming slots or
        /// when the read fails, and later writes do not update it.
        /// </summary>
        private byte[] gainDataCache;
        private string name;
        private readonly IDisconnectablePeripheral peripheral;
        
        protected SoundProcessorProgramBase(int programNumber, int slotNumber, ICharacteristic[] oblalinCharacteristics, IDisconnectablePeripheral peripheral)
        {
            this.peripheral = peripheral;
            this.oblalinCharacteristics = oblalinCharacteristics;
            Number = programNumber;
            SlotNumber = slotNumber;
            // Live-listen and phone-clip slots count as streaming; they skip every gain-data read,
            // write and signal.
            IsStreaming = (slotNumber == ISoundProcessors.Constants.LIVE_LISTEN_SLOT_NUMBER) || (slotNumber == ISoundProcessors.Constants.PHONE_CLIP_SLOT_NUMBER);
            IsDemo = false;

            RefreshCachedProgramData();
        }

        public int Number { get; protected set; }

        public int SlotNumber { get; protected set; }

        public string Name
        {
            get { return name;}
            internal set { name = value; }
        }

        public int TrebleLevel
        {
            get { return trebleLevelCache; }
            set
            {
                // Each setter writes both levels and signals the unit once. Setting treble and
                // then bass therefore makes two writes; the three-argument SetTrebleAndBassLevel
                // does it in one.
                trebleLevelCache = value;
                SetTrebleAndBassLevel();
                SignalGainDataValueChanged();
            }
        }

        public int BassLevel
        {
            get { return bassLevelCache; }
            set
            {
                bassLevelCache = value;
                SetTrebleAndBassLevel();
                SignalGainDataValueChanged();
            }
        }

        public bool IsWireless { get; private set; }

        public bool IsStreaming { get; }

        public bool IsDemo { get; }

        /// <summary>
        /// With silent set to true, the levels are still written, but the unit is not signalled
        /// afterwards.
        /// </summary>
        public void SetTrebleAndBassLevel(int trebleLevel, int bassLevel, bool silent)
        {
            trebleLevelCache = trebleLevel;
            bassLevelCache = bassLevel;
            SetTrebleAndBassLevel();
            if (!silent)
            {
                SignalGainDataValueChanged();
            }
        }

        private void RefreshCachedProgramData()
        {
            try
            {
                SetProgramDataSelectorToProgramNumber();

                name = oblalinCharacteristics.GetCharacteristicByKey(CharacteristicConstants.PROGRAM_NAME).ReadStringValue(true);
                
                // A category value of exactly 201 marks the program as wireless; any other value
                // clears the flag.
                IsWireless = oblalinCharacteristics.GetCharacteristicByKey(CharacteristicConstants.PROGRAM_CATEGORY).ReadIntValue(true) == 201;
                if (!IsStreaming)
                {
                    gainDataCache = oblalinCharacteristics.GetCharacteristicByKey(CharacteristicConstants.GAIN_DATA).ReadBytesValue(true);

                    trebleLevelCache = GetGainDataValueAtIndex(ISoundProcessors.Constants.GAIN_DATA_TREBLE_LEVEL_OFFSET);
                    bassLevelCache = GetGainDataValueAtIndex(ISoundProcessors.Constants.GAIN_DATA_BASS_LEVEL_OFFSET);
                }
            }
            catch
            {
                // Fields read before the failure keep their new values; the rest keep their
                // defaults.
                peripheral.DisconnectAndRaiseConnectionLostEvent();
            }
        }

        private void SignalGainDataValueChanged()
        {
            if(IsStreaming)
            {
              return;
            }
            try
            {
                oblalinCharacteristics.GetCharacteristicByKey(CharacteristicConstants.MELODY_PLAYER).WriteIntValue(5);
            }
            catch
            {
                peripheral.DisconnectAndRaiseConnectionLostEvent();
            }
        }

        private void SetGainDataCharacteristicValue(byte[] gainDataCharacteristicValue)
        {
            if (IsStreaming)
            {
                return;
            }

            try
            {
                oblalinCharacteristics.GetCharacteristicByKey(CharacteristicConstants.GAIN_DATA).WriteBytesValue(gainDataCharacteristicValue);
            }
            catch
            {
                peripheral.DisconnectAndRaiseConnectionLostEvent();
            }
        }

        private void SetTrebleAndBassLevel()
        {
            lock (trebleAndBassLock)
            {
                // The cutoff indicator is 0 only when both levels are 0, and 4 otherwise.
                int trebleBassCutoffFlatIndication = (trebleLevelCache == 0 && bassLevelCache == 0) ? 0 : 4;
                // The product must fit in -128 to 127, or Convert.ToSByte throws
                // OverflowException. That exception is not caught here, so it reaches the caller
                // of the level setter.
                sbyte trebleSbyteValue = Convert.ToSByte(trebleLevelCache * ISoundProcessors.Constants.GAIN_RESOLUTION_COEFFICIENT);
                sbyte bassSbyteValue = Convert.ToSByte(bassLevelCache * ISoundProcessors.Constants.GAIN_RESOLUTION_COEFFICIENT);
                sbyte cutoffFlatSbyteValue = Convert.ToSByte(trebleBassCutoffFlatIndication);
                // Hex formatting of an sbyte gives its two's-complement digits, so the byte keeps
                // the same bit pattern. For example, -6 becomes "FA" and then 250, while 6 becomes
                // "6" and then 6.
                byte trebleLevel = Convert.ToByte(trebleSbyteValue.ToString("X"), 16);
                byte bassLevel = Convert.ToByte(bassSbyteValue.ToString("X"), 16);
                byte cutoffFrequency = Convert.ToByte(cutoffFlatSbyteValue.ToString("X"), 16);
                SetProgramDataSelectorToProgramNumber();
                SetTrebleBassAndCutoffFrequency(trebleLevel, bassLevel, cutoffFrequency);
            }
        }

        private void SetTrebleBassAndCutoffFrequency(byte trebleLevel, byte bassLevel, byte cutoffFrequency)
        {
            // A fresh array is used, so every byte except the three offsets is written as zero
            // rather than taken from gainDataCache.
            byte[] gainDataCharacteristicValue = new byte[ISoundProcessors.Constants.NUMBER_OF_GAIN_DATA_BYTES];
            gainDataCharacteristicValue[ISoundProcessors.Constants.GAIN_DATA_TREBLE_LEVEL_OFFSET] = trebleLevel;
            gainDataCharacteristicValue[ISoundProcessors.Constants.GAIN_DATA_BASS_LEVEL_OFFSET] = bassLevel;
            gainDataCharacteristicValue[ISoundProcessors.Constants.GAIN_DATA_CUTOFF_FREQUENCY_SELECTOR_OFFSET] = cutoffFrequency;
            SetGainDataCharacteristicValue(gainDataCharacteristicValue);
            // The 200 ms wait happens while the lock is held, so consecutive level writes from any
            // program are at least 200 ms apart.
            ThreadingHelper.Sleep(200);
        }

        private int GetGainDataValueAtIndex(int gainDataIndex)
        {
            // Returns 0 when no gain data was cached, as for streaming slots or after a failed
            // read.
            if (gainDataCache == null)
            {
                return 0;
            }

            string valueAsString = Convert.ToString(gainDataCache[gainDataIndex]);
            int tmpInt;
            if (int.TryParse(valueAsString, out tmpInt))
            {
                // The raw byte is reinterpreted as signed, so 250 (0xFA) reads as -6. It is then
                // divided by GAIN_RESOLUTION_COEFFICIENT using integer division, which truncates
                // toward zero.
                return ((sbyte)(gainDataCache[gainDataIndex])) / ISoundProcessors.Constants.GAIN_RESOLUTION_COEFFICIENT;
            }

            return Convert.ToSByte(valueAsString, 16) / ISoundProcessors.Constants.GAIN_RESOLUTION_COEFFICIENT;
        }

        private void SetProgramDataSelectorToProgramNumber()
        {
            ICharacteristic characteristic = oblalinCharacteristics.GetCharacteristicByKey(CharacteristicConstants.PROGRAM_DATA_SELECTOR);

            try
            {
                // Writes the slot number and re-reads it until the unit reports SlotNumber. A read
                // or write that throws ends the wait by disconnecting.
                while (characteristic.ReadIntValue(true) != SlotNumber)
                {
                    characteristic.WriteIntValue(SlotNumber);
                }
            }
            catch
            {
                peripheral.DisconnectAndRaiseConnectionLostEvent();
            }
        }
    }
}
