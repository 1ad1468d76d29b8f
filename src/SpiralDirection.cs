/// <summary>
/// Random sits last, apart from the two fixed turning directions.
/// </summary>
public enum SpiralDirection
{
    //‚æ‚¤H
    Clockwise,
    //‚í‚¤H
    CounterClockwise,
    //—£’e‰ñ]—p‚É—”
    Random
}
