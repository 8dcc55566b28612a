/*
 * Plays all sounds through the static Instance. Awake collects the four cat clips into a list and
 * takes the first two AudioSource components on this object: a[0] plays cat voices and a[1] plays
 * every effect. Each play_ method swaps the clip on its source and restarts it, so a new effect
 * cuts off any effect still playing on a_eff.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
/**
 * SoundController
 */
public class SoundController : MonoBehaviour
{

	public static SoundController Instance;
	[SerializeField]
	private AudioClip cat1a;
	[SerializeField]
	private AudioClip cat1b;
	[SerializeField]
	private AudioClip cat3a;
	[SerializeField]
	private AudioClip cat3b;
	[SerializeField]
	private AudioClip s_doki;
	[SerializeField]
	private AudioClip s_kare;
	[SerializeField]
	private AudioClip s_lvup;
	[SerializeField]
	private AudioClip s_pi;
	[SerializeField]
	private AudioClip s_pirori;
	[SerializeField]
	private AudioClip s_ta_da;
	AudioSource a_cat1;
	AudioSource a_eff;
	/// <summary>
	/// Filled in Awake with cat1a, cat1b, cat3a, cat3b in that order, so index 0 to 3 maps to those
	/// clips.
	/// </summary>
	List<AudioClip> audioClipList = new List<AudioClip>();
	public void play_ta_da()
	{
		a_eff.clip = s_ta_da;
		a_eff.Play ();
	}
	public void play_cat()
	{
		// keta is 4 after Awake. If the list were empty, Next(0) would return 0 and the index
		// would throw.
		int keta = audioClipList.Count;
		// A new System.Random is created on each call. For example, rx = 2 picks cat3a.
		System.Random r = new System.Random ();
		int rx = r.Next(keta);  //0から keta-1までの数値を返す
		Debug.Log ("play_cat " + rx);
		a_cat1.clip = audioClipList[rx];
		a_cat1.Play ();
	}
	public void play_kare()
	{
		a_eff.clip = s_kare;
		a_eff.Play ();
	}
	public void play_lvup()
	{
		a_eff.clip = s_lvup;
		a_eff.Play ();
	}
	public void play_pi()
	{
		a_eff.clip = s_pi;
		a_eff.Play ();
	}
	public void play_pirori()
	{
		a_eff.clip = s_pirori;
		a_eff.Play ();
	}
	void Awake() {
		Instance = this;

		audioClipList.Add (cat1a);
		audioClipList.Add (cat1b);
		audioClipList.Add (cat3a);
		audioClipList.Add (cat3b);

		// Needs at least two AudioSource components on this object. Their order from GetComponents
		// decides which one is the voice source and which is the effect source.
		AudioSource[] a = GetComponents<AudioSource>();
		a_cat1 = a[0];
		a_eff = a[1];
	}
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}
