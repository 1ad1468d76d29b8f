//LayerŠK‘wîñi’l‚Í‚»‚ÌŠK‘w‚Ìvrefab‚ÌOrderAm‚òÚ³®‡«‚ğ‚Á‚Ä‚È‚¢‚È‚šj
public enum LayerType
{
    //½
    Sky = 0,
    //ÓÛÓ
    Ground = 1,
    //ó‚Ì‚ñ…’†
    EmptyWater = 2,
    //¶‚«•¨‚ª“o“oÛ‚·‚é‚Æ‚±‚ëi…’†j
    FullWater = 3,
    //ˆê”Ô‰ö—¤
    Back = 4
}
