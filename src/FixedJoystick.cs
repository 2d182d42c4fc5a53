/*
 * Adds nothing to Joystick, so the base class behaviour applies unchanged.
 */
using UnityEngine;

public class FixedJoystick : Joystick
{

}
