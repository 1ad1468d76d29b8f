/*
 * Serializable data for one background cloud: its sprite, position, display scale and speed along
 * the x axis.
 */
using UnityEngine;

[System.Serializable]
//_jÌ‚Ìî•ñƒf[ƒ^
public struct BackCloud
{
    //_‚ÌƒXƒvƒ‰ƒCƒgæ“¾—p
    public Sprite m_sprite;
    //ˆÚ“®‚µnß‚ÆŒëŒ·‚È‚­è‚É“ü‚ê‚é‚½‚ßposition‚Ìw’v
    public Vector3 m_position;
    //–Úİ‚Ì‘å‚«‚³‚ğw’è
    public Vector2 m_scale;
    //ˆÚ“®‚·‚é‘¬“x‚Ì—ê”
    public float m_velocityX;
}
