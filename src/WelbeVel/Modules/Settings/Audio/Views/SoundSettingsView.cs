/*
 * Sound volume view; all behaviour comes from BaseAudioSettingsView.
 */
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;
using strange.extensions.mediation.impl;

namespace WelbeVel.Modules.Settings.Audio.Views
{
	public class SoundSettingsView : BaseAudioSettingsView
	{
	}
}
