/*
 * Where a sound clip comes from: a direct clip, the manager, or a group.
 */
using UnityEngine;

namespace antilunchbox
{
    public enum ClipType
    {
        AudioClip,
        ClipFromSoundManager,
        ClipFromGroup
    }

}
