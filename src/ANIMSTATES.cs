/*
 * Animation states the farmer can be switched into, including PLANTING.
 */
using UnityEngine;

public enum ANIMSTATES
{
    IDLE,
    WALKING,
    PUSHING,
    PLANTING,
    CUTTING
}
