/*
 * Adds LED indication to the sound processor base: a pattern is written to the LED indicator
 * characteristic while connected, and that characteristic is read along with the base ones.
 */
using Oblalin.SmartApp.LowLevel.Common;
using AlveTro.ISoundProcessors;

namespace AlveTro.SoundProcessors
{
  internal abstract class VisualIndicationSoundProcessorBase : SoundProcessorBase, ISupportsVisualIndications
  {
    protected VisualIndicationSoundProcessorBase(IDetectInformation detectInformation) : base(detectInformation)
    {
    }

    public void IndicatePattern(VisualIndication visualIndication)
    {
      // When not connected the call does nothing and raises no error.
      if(this.State == State.Connected)
      {
        ICharacteristic characteristic = OblalinCharacteristics.GetCharacteristicByKey(CharacteristicConstants.LED_INDICATOR);
        // The enum's integer value is what gets written.
        characteristic.WriteIntValue((int)visualIndication);
      }
    }

    protected override void ReadAllSoundProcessorCharacteristics()
    {
      // The base characteristics are read first, then the LED characteristic.
      base.ReadAllSoundProcessorCharacteristics();
      ICharacteristic visualIndication = OblalinCharacteristics.GetCharacteristicByKey(CharacteristicConstants.LED_INDICATOR);
      visualIndication.ReadData();
    }
  }
}
