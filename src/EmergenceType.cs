/// <summary>
/// Stored as an integer in Unity, so keep the member order when adding entries.
/// </summary>
public enum EmergenceType
{
    //½–â
    Sky,
    //‰ö—¤
    Back
}
