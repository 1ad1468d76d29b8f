/*
 * Serializable pairing of a layer to reorder, a second layer it is set against, and whether it
 * goes to the front or the back.
 */
using UnityEngine;

[System.Serializable]
//±ürÌLayer‡Ê•ÏXÇ—f[ƒ^
public struct ChangeOrderLayer
{
    //Layer‡Ê•ÏX‚·‚é±ürÌ
    public LayerType m_changeLayer;
    //ˆê‚Â‰º‚ÉLayer‚ğ“ü‚ê‘Ö‚¦‚é‘ÎÛ‚Ì±ürÌ
    public LayerType m_nextLayer;
    //½‚Ìª¡‚Å‚·‚©H
    public ChangeOrderType m_changeType;
}
