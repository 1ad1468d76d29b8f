/*
 * Writes the elapsed game time into the _Second property of this object's material on every frame.
 */
using UnityEngine;

public class FlatterShaderController : MonoBehaviour
{
    Material m_mat = null;

    [SerializeField]
    bool m_animationOnAwake = false;

    private void Awake()
    {
        m_mat = GetComponent<Renderer>().material;
    }

    void Start()
    {

    }

    void Update()
    {
        m_mat.SetFloat( "_Second", Time.time );
    }
}
