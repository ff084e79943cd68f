namespace Mobile.Domain.ChartFrames
{
    /// <summary>
    /// Ticks per bar of a tick chart. A one-tick chart shows every tick.
    /// </summary>
    public enum TickBarVolume
    {
        Ticks1 = 1,
        Ticks10 = 10,
        Ticks25 = 25,
        Ticks50 = 50,
        Ticks100 = 100,
        Ticks250 = 250,
        Ticks500 = 500,
        Ticks1000 = 1000,
        T1 = Ticks1,
        OneTick = Ticks1
    }
}
