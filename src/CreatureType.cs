//¶‚«•¨‚Ìíœ
public enum CreatureType
{
    //”N—î
    Native,
    //ŠO—îi˜Q¬—”‚ğ‰æ–Ê‚ÉˆêŠÔo‚³‚È‚¢ˆ—
    Alien
}
