// Stand-in for the host platform (Brimerel.MIP.Reader.Domain), which can't be had: the reader step model.
namespace Brimerel.MIP.Reader.Domain
{
    public enum MovementType
    {
        ROWS_LEFT_TO_RIGHT
    }

    public enum BandwidthSelection
    {
        NARROW,
        WIDE
    }

    public enum ReadingType
    {
        OnTop,
        Bottom
    }

    public enum WavelengthType
    {
        EXCITATION,
        EMISSION
    }

    public enum AutoPrimeVolume
    {
        SMALL
    }

    public enum ShakingForce
    {
        Low = 1,
        Medium = 2,
        High = 3
    }

    public enum ShakeType
    {
        CONTINUES,
        Pulse
    }

    public enum ShakeEndType
    {
        ALWAYS_STOP_AFTER_END_LOOP
    }
}
