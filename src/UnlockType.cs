/*
 * Unlock conditions, set by pond id, rank or creature.
 */
#region WƒA[ƒgƒ“
public enum UnlockType
{
    PondID,
    Rank,
    Creature,
}

#endregion
