using System;
using UnityEngine;
using Random = UnityEngine.Random;

    /// <summary>
    /// Plays a random footstep on every 30th call.
    /// </summary>
    [RequireComponent(typeof (AudioSource))]
    public class FootStepSound : MonoBehaviour
    {
		int stepCount;

		
        public AudioClip[] m_FootstepSounds;    // an array of footstep sounds that will be randomly selected from.

        private AudioSource m_AudioSource;

        // Use this for initialization
        void Start()
        {
            
            m_AudioSource = GetComponent <AudioSource>();
        }

        public void FootStepSound_()
        {
            stepCount++;
        if (stepCount/30 == 1)
	 
        {
            // Index 0 is skipped, so the last sound played cannot repeat right away; this needs at
            // least two clips.
            int n = Random.Range(1, m_FootstepSounds.Length);
            m_AudioSource.clip = m_FootstepSounds[n];
            m_AudioSource.PlayOneShot(m_AudioSource.clip);
            // move picked sound to index 0 so it's not picked next time
            m_FootstepSounds[n] = m_FootstepSounds[0];
            m_FootstepSounds[0] = m_AudioSource.clip;
				// Resetting keeps stepCount/30 equal to 1 only at the 30th call.
				stepCount=0;
        }

        }
    }
