/*
 * On start, sets the VR render scale to 1.0.
 */
using UnityEngine;
using UnityEngine.VR;

public class RenderScale : MonoBehaviour {

    float m_RenderScale = 1.0f;

    // Use this for initialization
    void Start () {
        VRSettings.renderScale = m_RenderScale;
    }

}
