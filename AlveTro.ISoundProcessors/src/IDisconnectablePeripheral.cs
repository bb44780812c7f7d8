namespace AlveTro.ISoundProcessors
{
    public interface IDisconnectablePeripheral
    {
        //It should be called when the app is disconnected by sound processor.
        void DisconnectAndRaiseConnectionLostEvent();
    }
}
