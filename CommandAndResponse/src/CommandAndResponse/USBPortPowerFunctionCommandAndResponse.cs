/*
 * Power manager command code and power targets; after AudioPower, USB port N maps to value N + 1.
 */
namespace CommandAndResponse
{
   public enum PowerManagerCommands
   {
     EnablePowerCommand = 1
   };
   public enum PowerManagerDeviceSelection
   {
      AudioPower = 1,
      USBPort1Power,
      USBPort2Power,
      USBPort3Power,
      USBPort4Power,
      USBPort5Power,
      USBPort6Power,
      USBPort7Power
   } ;
}
