//¶¬‚ğ —\’è‚µ‚Ä‚¢‚éƒCƒxƒ“ƒg“®    bugFrick   ƒCƒxƒ“ƒg‚Å‹­§“I‚É¶¬‚µ‚½‚¢•¨          
public enum EventObjectType
{
    //«‹…
    Ballon,
    // ƒAƒCƒeƒ€
    Item
}
