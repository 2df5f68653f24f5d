/*
 * Two on/off enums, each with its off value as 0 and its on value as 1.
 */
using UnityEngine;

public enum AudioState
{
    turnOff = 0,
    turnOn = 1
}

public enum ReviewState
{
    Off = 0,
    On = 1
}
