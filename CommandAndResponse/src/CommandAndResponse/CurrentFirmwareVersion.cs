/*
 * Maps each device type to the firmware version constant listed for it, and turns that constant
 * into a number on request. The constructor fills the table once. GetCurrentVersion looks the type
 * up, casts the constant to int and passes it to DeviceConfiguration.GetVersionNumber. Any
 * exception along that path yields 0.
 */
using System;
using System.Collections.Generic;

namespace CommandAndResponse
{
    public class CurrentFirmwareVersion
    {
        private Dictionary<CPINDeviceType, DeviceFirmwareVersion> _versionList;

        public CurrentFirmwareVersion()
        {
            // Dictionary.Add throws on a repeated key, so each device type may appear only once
            // here or construction fails.
            _versionList = new Dictionary<CPINDeviceType, DeviceFirmwareVersion>();
            _versionList.Add(CPINDeviceType.DeviceTypeUnknown, DeviceFirmwareVersion.InvalidVersion);
            _versionList.Add(CPINDeviceType.SyncController, DeviceFirmwareVersion.SyncBoardFirmwareVersion);
            _versionList.Add(CPINDeviceType.FailsafeController, DeviceFirmwareVersion.EstimFailSafeFirmwareVersion);
            _versionList.Add(CPINDeviceType.EstimController, DeviceFirmwareVersion.AscentEstimHandleFirmwareVersion);
            _versionList.Add(CPINDeviceType.DataAcqController, DeviceFirmwareVersion.DataAcqFirmwareVersion);
            _versionList.Add(CPINDeviceType.Amp2ChController, DeviceFirmwareVersion.Amp2ChFirmwareVersion);
            _versionList.Add(CPINDeviceType.FootswitchController, DeviceFirmwareVersion.VersionNotSpecified);
            _versionList.Add(CPINDeviceType.KeyboardController, DeviceFirmwareVersion.KeyboardFirmwareVersion);
            // Some device types reuse another device's constant, such as PhoticStimController with
            // EstimFailSafeFirmwareVersion and AudioStimController with KeyboardFirmwareVersion,
            // so each such pair reports the same number.
            _versionList.Add(CPINDeviceType.PhoticStimController, DeviceFirmwareVersion.EstimFailSafeFirmwareVersion);
            _versionList.Add(CPINDeviceType.AudioStimController, DeviceFirmwareVersion.KeyboardFirmwareVersion);
            _versionList.Add(CPINDeviceType.SummitStimHandleController, DeviceFirmwareVersion.SummitEstimHandleFirmwareVersion);
            _versionList.Add(CPINDeviceType.AscentStimHandleController, DeviceFirmwareVersion.AscentEstimHandleFirmwareVersion);
            _versionList.Add(CPINDeviceType.SmartProbeController, DeviceFirmwareVersion.Amp2ChFirmwareVersion);
            _versionList.Add(CPINDeviceType.USBtoCANController, DeviceFirmwareVersion.SyncBoardFirmwareVersion);
            _versionList.Add(CPINDeviceType.VideoSyncController, DeviceFirmwareVersion.Amp2ChFirmwareVersion);
            _versionList.Add(CPINDeviceType.Amp12ChController, DeviceFirmwareVersion.DualAmpControllerFirmwareVersion);
            _versionList.Add(CPINDeviceType.TCS9Controller, DeviceFirmwareVersion.TCS9ControllerFirmwareVersion);
            _versionList.Add(CPINDeviceType.PepSwitchController, DeviceFirmwareVersion.PepSwitchFirmwareVersion);
        }
        public double GetCurrentVersion(CPINDeviceType cpinDeviceType)
        {
            try
            {
                // A device type not in the table throws KeyNotFoundException, which is caught
                // below, so it reports 0.
                return DeviceConfiguration.GetVersionNumber((int)(_versionList[cpinDeviceType]));
            }
            catch (Exception)
            {
                return 0;
            }            
        }
    }
}
