/*
 * Serializable pair of a sprite and its rect transform data.
 */
using UnityEngine;
[System.Serializable]
public struct ExtensionImage
{
    // ‰æ‘œ‚Ìî•ñ(ƒXƒvƒ‰ƒCƒgAˆÊ’uAscaleAsizeA)
    public Sprite m_sprite;
    public RecttransformData m_transform;
}
