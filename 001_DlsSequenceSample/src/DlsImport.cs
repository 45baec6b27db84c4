/*
 * Declares the bindings to the native DlsApi library: status and control codes, a frame-size
 * struct, and entry points that the tests call in the order Alloc, Inquire, Control, Prepare,
 * Start, Get, Halt, Free. Prepare and Get wrap private imports and pass the managed array's own
 * Length as the buffer size, so callers cannot give a length that differs from the array.
 */
using System.Runtime.InteropServices;

/// <summary>
/// Calls into the device library, DlsApi (libDlsApi.so under Mono). Both samples compile this file.
/// </summary>
public static class DlsImport
{
    public enum Result
    {
        /// <summary>
        /// DLS_STATUS_OK is fixed at 0 and DLS_STATUS_NOT_ONLINE follows as 1; the native int
        /// result is read through these values.
        /// </summary>
        DLS_STATUS_OK = 0,
        DLS_STATUS_NOT_ONLINE
    }

    /// <summary>
    /// No values are given, so the codes run from 0 to 8 in declaration order, and reordering them
    /// changes the number passed to the library.
    /// </summary>
    public enum DlsControlCodes
    {
        DLS_MINIMUM_FRAME_TIME,
        DLS_MINIMUM_EXPOSURE_TIME,
        DLS_MAXIMUM_SENSOR_GAIN,
        DLS_LED_BRIGHTNESS,
        DLS_SENSOR_GAIN,
        DLS_SENSOR2_GAIN,
        DLS_EXPOSURE_TIME,
        DLS_MAXIMUM_SENSOR_PIXEL_VALUE,
        DLS_MAXIMUM_SENSOR2_PIXEL_VALUE
    }

    /// <summary>
    /// Sequential layout keeps Width, Height and Stride in this order when the struct is passed by
    /// ref to the Inquire_*ImageInfo calls.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct tDlsFrameInfo
    {
        public int Width;
        public int Height;
        public int Stride;
    }

    [DllImport("DlsApi", EntryPoint = "DlsAlloc")]
    public static extern Result Alloc(int a, int b, ref uint[] Handles);

    [DllImport("DlsApi", EntryPoint = "DlsFree")]
    public static extern Result Free(int Device);

    [DllImport("DlsApi", EntryPoint = "DlsInquire")]
    public static extern Result Inquire(int Device, DlsControlCodes Code, ref int Value);

    [DllImport("DlsApi", EntryPoint = "DlsControl")]
    public static extern Result Control(int Device, DlsControlCodes Code, ref int Value);

    [DllImport("DlsApi", EntryPoint = "DlsInquire_ProjectorImageInfo")]
    public static extern Result Inquire_ProjectorImageInfo(int Device, ref tDlsFrameInfo FrameInfo);

    [DllImport("DlsApi", EntryPoint = "DlsInquire_SensorImageInfo")]
    public static extern Result Inquire_SensorImageInfo(int Device, ref tDlsFrameInfo FrameInfo);

    [DllImport("DlsApi", EntryPoint = "DlsInquire_Sensor2ImageInfo")]
    public static extern Result Inquire_Sensor2ImageInfo(int Device, ref tDlsFrameInfo FrameInfo);

    [DllImport("DlsApi", EntryPoint = "DlsPrepare")]
    private static extern Result DlsPrepare(int Device, int FrameCount, byte[] Frames, int Length, int Continuous);

    /// <summary>
    /// Hands FrameCount projector frames to the device; the library refuses an array too short.
    /// </summary>
    public static Result Prepare(int Device, int FrameCount, ref byte[] Frames, int Continuous)
    {
        // Frames.Length is read before the call, so a null array throws NullReferenceException in
        // managed code and never reaches the library.
        return DlsPrepare(Device, FrameCount, Frames, Frames.Length, Continuous);
    }

    [DllImport("DlsApi", EntryPoint = "DlsStart")]
    public static extern Result Start(int Device);

    /// <summary>
    /// [Out] lets the native side write into CameraFrames, and those writes are copied back into
    /// the managed array.
    /// </summary>
    [DllImport("DlsApi", EntryPoint = "DlsGet")]
    private static extern Result DlsGet(int Device, [Out] ushort[] CameraFrames, int Length, ref uint FrameNumber);

    /// <summary>
    /// Fills CameraFrames with the camera images; the library refuses an array too short.
    /// </summary>
    public static Result Get(int Device, ref ushort[] CameraFrames, ref uint FrameNumber)
    {
        return DlsGet(Device, CameraFrames, CameraFrames.Length, ref FrameNumber);
    }

    [DllImport("DlsApi", EntryPoint = "DlsHalt")]
    public static extern Result Halt(int Device);
}
