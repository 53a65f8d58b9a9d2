using UnityEngine;

/// <summary>
/// Plays the game's sounds on one source. The first controller to wake lasts across scenes.
/// </summary>
public class GDK_SFXController : MonoBehaviour
{
	public static GDK_SFXController Instance;

	// One clip per SoundType, in its order.
	[SerializeField] private AudioClip[] Clips;
	private AudioSource Source;

	void Awake()
	{
		if (Instance == null)
		{
			Instance = this;
			DontDestroyOnLoad(gameObject);
			Source = gameObject.AddComponent<AudioSource>();
		}
	}

	public void PlayMusicLoop(SoundType type)
	{
		Source.clip = Clips[(int)type];
		Source.loop = true;
		Source.Play();
	}

	public void PlaySingleSFX(SoundType type)
	{
		Source.PlayOneShot(Clips[(int)type]);
	}
}
