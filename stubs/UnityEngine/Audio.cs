// Stand-in for the Unity engine's audio, written for this project (not Unity's code): there is no
// speaker, so a played clip is one line naming it.
using System;

namespace UnityEngine
{
	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public void PlayOneShot(AudioClip clip)
		{
			Console.WriteLine("[speaker] " + clip.name);
		}
	}
}
