/*
 * Holds an audio clip assigned in the inspector; Awake and Update do nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class Sonidos : MonoBehaviour
{
	public AudioClip flareSound;
    void Awake ()
    {
    }
    void Update ()
    {
    }
}
