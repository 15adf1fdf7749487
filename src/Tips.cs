/*
 * Unity component holding one public float, showTime, with no behaviour.
 */
using UnityEngine;

public class Tips
    : MonoBehaviour
{
    public float showTime;
}
