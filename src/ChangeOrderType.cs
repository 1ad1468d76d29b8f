/// <summary>
/// Only two members, so this can act as a front/back flag for layer swaps.
/// </summary>
public enum ChangeOrderType
{
    //‘O‚É‚·‚é
    Front,
    //Œã‚É‚·‚é
    Back
}
