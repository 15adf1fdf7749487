/*
 * Enums naming what an audio source can do and which standard Unity events can prompt it.
 */
using UnityEngine;

namespace antilunchbox
{
    public enum AudioSourceAction
    {
        None,
        Play,
        PlayLoop,
        PlayCapped,
        Stop
    }

    /// <summary>
    /// Covers lifecycle, visibility, 3D and 2D physics, mouse and particle callbacks.
    /// </summary>
    public enum AudioSourceStandardEvent
    {
        OnStart,
        OnVisible,
        OnInvisible,
        OnCollisionEnter,
        OnCollisionExit,
        OnTriggerEnter,
        OnTriggerExit,
        OnMouseEnter,
        OnMouseClick,
        OnEnable,
        OnDisable,
        OnCollisionEnter2D,
        OnCollisionExit2D,
        OnTriggerEnter2D,
        OnTriggerExit2D,
        OnParticleCollision
    }



}
