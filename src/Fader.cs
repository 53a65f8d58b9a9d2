using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Fades the screen over frames. FadeIn(seconds).LoadLevel(name).FadeOut(seconds) queues the steps,
/// which run in that order: darken the screen, load the scene, clear the screen.
/// </summary>
public class Fader : MonoBehaviour
{
	private static Fader instance;
	private readonly Queue<Func<bool>> Steps = new Queue<Func<bool>>();
	// 0 is a clear screen, 1 a black one.
	private float Alpha;

	public static Fader Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new GameObject("Fader").AddComponent<Fader>();
				DontDestroyOnLoad(instance);
			}
			return instance;
		}
	}

	public Fader FadeIn(float duration) => Then(() => Fade(1, duration));
	public Fader FadeOut(float duration) => Then(() => Fade(0, duration));

	public Fader LoadLevel(string name) => Then(() =>
	{
		SceneManager.LoadScene(name);
		return true;
	});

	void Update()
	{
		if (Steps.Count > 0 && Steps.Peek()())
			Steps.Dequeue();
	}

	private Fader Then(Func<bool> step)
	{
		Steps.Enqueue(step);
		return this;
	}

	private bool Fade(float target, float duration)
	{
		Alpha = Mathf.MoveTowards(Alpha, target, Time.deltaTime / duration);
		return Alpha == target;
	}
}
