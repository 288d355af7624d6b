/// <summary>
/// Channel numbers 1 and 2 of the dual amp controller; 0 is unused.
/// </summary>
public enum DualAmpControllerChannel
{
    DualAmpControllerChannel1 = 0x01,
    DualAmpControllerChannel2 = 0x02,
}
