/*
 * Ten setting keys, numbered 0 to 9 from ControlMode to CloudSave, in declaration order.
 */
using System;

[System.Serializable]
public enum GameSetting
{
	ControlMode,
	TouchSensitivity,
	SoundVolume,
	EffectLevel,
	TouchShakeLevel,
	MusicVolume,
	RelativeSensitivity,
	RelativeAccuracyLevel,
	Country,
	CloudSave,
}
