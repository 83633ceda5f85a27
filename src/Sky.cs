/*
 * Declares serializable groups of sky settings: cycle position, day and night atmosphere, sun,
 * moon and clouds. The Sky component holds one of each group and has no behaviour of its own.
 */
using System;
using UnityEngine;

/// <summary>
/// Serializable lets Unity save these plain classes inside the Sky component and edit them inline
/// in the inspector.
/// </summary>
[Serializable]
public class CycleParameters
{
	public float Latitude;
	public float Longitude;
	public float TimeOfDay = 12.0f;
	public float JulianDate = 180.0f;
}

[Serializable]
public class DayParameters
{
	public float RayleighMultiplier = 1.0f;
	public float MieMultiplier = 0.1f;
	public float Brightness = 10.0f;
	public float Haziness = 0.5f;
	public Color Color = Color.black;
}

[Serializable]
public class SunParameters
{
	public float LightIntensity = 0.75f;
	public float Falloff = 1.25f;
	public float Coloring = 0.25f;
}

[Serializable]
public class NightParameters
{
	public float Haziness = 0.5f;
	public Color Color = Color.black;
	public Color HazeColor = Color.black;
	public Color CloudColor = Color.clear;
}

[Serializable]
public class MoonParameters
{
	public float Phase = 0;
	public float LightIntensity = 0.05f;
	public Color HaloColor = Color.black;
}

[Serializable]
public class CloudParameters
{
	public float Tone = 1.5f;
	public float Shading = 0.5f;
	public float Density = 1.0f;
	public float Sharpness = 1.0f;
	public float Speed1 = 0.5f;
	public float Speed2 = 1.0f;
	public float Scale1 = 3;
	public float Scale2 = 7;
}

/// <summary>
/// Holds the sky's parameter groups; SkyCamera keeps it centred on the camera.
/// </summary>
public class Sky : MonoBehaviour
{
	/// <summary>
	/// The field initializers in each group class supply the starting values that a newly added Sky
	/// shows.
	/// </summary>
	public CycleParameters Cycle;
	public DayParameters Day;
	public SunParameters Sun;
	public NightParameters Night;
	public MoonParameters Moon;
	public CloudParameters Clouds;
}
