#!/usr/bin/env bash
# Starts UpdateDrivers.exe [argument] as on a PC with the device attached, with stand-ins:
# DPInst.exe in the Drivers folder beside the exe, netsh on PATH, and the device's USB network
# adapter as a veth interface named after an entry of FunctionComTCCP_UM.Descriptions, inside a
# private network namespace made for this run. Run as root after the README's build.
set -u
stubs=$(cd "$(dirname "$0")" && pwd)
exe_dir=$stubs/../UpdateDrivers/bin/Debug/net48
adapter=usb0
ns=updatedrivers$$
mkdir -p "$exe_dir/Drivers" && cp "$stubs/DPInst.exe" "$exe_dir/Drivers/" || exit 1
ip netns add $ns || exit 1
trap 'ip netns delete $ns' EXIT
ip -n $ns link set lo up
ip -n $ns link add $adapter type veth peer name device0
ip -n $ns link set $adapter up
display=()
[[ -n ${DISPLAY:-} ]] || display=(xvfb-run -a)
cd "$exe_dir/Drivers"
ip netns exec $ns env PATH="$stubs:$PATH" MONO_EVENTLOG_TYPE="${MONO_EVENTLOG_TYPE:-local:/tmp/devices-eventlog}" \
  "${display[@]}" mono ../UpdateDrivers.exe "$@"
status=$?
echo "adapter $adapter: $(ip -n $ns -4 -o addr show dev $adapter | awk '{print $4}')"
exit $status
