/*
 * Response IDs for AmbAmplifier; 1 marks an EEG live data packet.
 */
namespace CommandAndResponse
{
    public enum AmbAmplifierResponses
    {
        EEGLiveDataPacketResponse = 1,
    }
}
