using System;

/// <summary>
/// The on-screen joystick under the name PlayerController uses: the same pad as Joystick.
/// </summary>
[Serializable]
public class JoystickCustom : Joystick
{
}
