namespace CommandAndResponse
{
    /// <summary>
    /// Number of entries in a trigger out descriptor
    /// </summary>
    public enum TriggerOutDescriptorProperties
    {
        /// <summary>
        /// This is a table size and not a message code.
        /// </summary>
        TriggerOutDescriptorTableSize = 4
    } ; 
}
