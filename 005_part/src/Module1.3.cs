/*
 * Static entry points let native code write text to a log stream, set the server flag, free an
 * HGlobal buffer and forward a sync abort to the Simbox manager.
 */
using System;
using System.Runtime.InteropServices;

internal partial class Module1
{
	internal static unsafe void WriteText(LogStream* stream, std.cm* text)
	{
		eyb(stream, fns(text), fnr(text));
	}

	/// <summary>
	/// The flag crosses the boundary as a single byte.
	/// </summary>
	internal static void SetRunningOnServer([MarshalAs(UnmanagedType.U1)] bool isRunningOnServer)
	{
		Simbox.Client.SimboxManager.IsRunningOnServer = isRunningOnServer;
	}

	internal static unsafe void FreeNativeBuffer(byte* bufferCpp)
	{
		// The pointer must come from an HGlobal allocation, because FreeHGlobal releases only such
		// memory.
		IntPtr hglobal = new IntPtr(bufferCpp);
		Marshal.FreeHGlobal(hglobal);
	}

	internal static void SyncAbort()
	{
		Simbox.Client.SimboxManager.SyncAbort();
	}
}
