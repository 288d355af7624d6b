/*
 * Carries the details of an error response to event handlers, and keeps a single shared registry
 * linking a 16-bit function handle to the device type, function kind and label it was registered
 * with. AddFunction fills the registry. DeviceType, FunctionType and Summary read it and return
 * fixed fallbacks for handles that were never added, so callers get a value rather than an
 * exception.
 */
using System;
using System.Collections.Generic;

namespace CommandAndResponse
{
    public class ResponseErrorEventArgs:EventArgs
    {
        public ResponseErrorEventArgs(ushort functionHandle, string summary,
	CPINErrorType errorType,
            StimFaultType stimFaultType,
            byte commandType,
            byte commandPacketIndex)
        {
            // Every property has a private setter, so the values are fixed once the event args are
            // built.
            FunctionHandle = functionHandle;
            Summary = summary;
            ErrorType = errorType;
            StimFaultType = stimFaultType;
            CommandType = commandType;
            CommandPacketIndex = commandPacketIndex;
        }

        public byte CommandPacketIndex { get; private set; }

        public byte CommandType { get; private set; }

        public CPINErrorType ErrorType { get; private set; }

        public ushort FunctionHandle { get; private set; }

        public StimFaultType StimFaultType { get; private set; }

        public string Summary { get; private set; }
    }

    internal class ResponseErrorInformation
    {
        public CPINDeviceType CPINDeviceType;
        public TypeOfFunction TypeOfFunction;
        /// <summary>
        /// Label is private and can be read only through Summary.
        /// </summary>
        string Label;

        public ResponseErrorInformation(CPINDeviceType cpinDeviceType, TypeOfFunction typeOfFunction, string label)
        {
            CPINDeviceType = cpinDeviceType;
            TypeOfFunction = typeOfFunction;
            Label = label;
        }

        /// <summary>
        /// Formats the device type and the label joined by a colon; a SyncController entry labeled
        /// Start gives SyncController:Start.
        /// </summary>
        public string Summary { get { return string.Format("{0}:{1}", CPINDeviceType, Label); } }
    }

    public sealed class ResponseErrorLookup
    {
        /// <summary>
        /// Created with the type's static initialization, so Instance never returns null.
        /// </summary>
        private static readonly ResponseErrorLookup instance = new ResponseErrorLookup();

        private ResponseErrorLookup() { }

        public static ResponseErrorLookup Instance { get { return instance; } }

        private Dictionary<ushort, ResponseErrorInformation> _handleToInfoDictionary = new Dictionary<ushort, ResponseErrorInformation>();

        public void AddFunction(ushort handle, CPINDeviceType cpinDeviceType, TypeOfFunction typeOfFunction, string label)
        {
            ResponseErrorInformation info = new ResponseErrorInformation(cpinDeviceType, typeOfFunction, label);
            // Registering a handle again replaces its earlier entry instead of throwing.
            if (_handleToInfoDictionary.ContainsKey(handle))
            {
                _handleToInfoDictionary[handle] = info;
            }
            else
            {
                _handleToInfoDictionary.Add(handle, info);
            }
        }

        public CPINDeviceType DeviceType(ushort functionHandle)
        {
            try
            {
                // An unknown handle throws KeyNotFoundException, which is caught below and turned
                // into DeviceTypeUnknown.
                return _handleToInfoDictionary[functionHandle].CPINDeviceType;
            }
            catch (Exception)
            {
                return CPINDeviceType.DeviceTypeUnknown;
            }            
        }

        public TypeOfFunction FunctionType(ushort functionHandle)
        {
            try
            {
                return _handleToInfoDictionary[functionHandle].TypeOfFunction;
            }
            catch (Exception)
            {
                return TypeOfFunction.UnknownFunctionFunctionType;
            }
        }

        public string Summary(ushort functionHandle)
        {
            try
            {
                return _handleToInfoDictionary[functionHandle].Summary;
            }
            catch (Exception)
            {
                // Unknown handles yield this fixed text instead of a device:label summary.
                return "no function for specified handle";
            }
        }
    }
}
