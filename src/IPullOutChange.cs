//----------------------------------------------------------------------
//|@gÀŒø‰Ê‚É‚æ‚éØ‚è”²‚«ŠÇ—
//----------------------------------------------------------------------
public interface IPullOutChange
{
    /// <summary>
    /// Takes a rate as a float; how it is applied rests with implementers.
    /// </summary>
    void PullOutChange(float _rate);
}
