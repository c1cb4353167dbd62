/*
 * Keeps the game's sound clips and two audio sources behind a static instance set while enabled,
 * so other scripts can play effects on the main camera's source.
 */
using UnityEngine;
using UnityEngine.UI;

public class AudioManager : MonoBehaviour
{

    public static AudioManager _instance;

    public AudioClip MenuBg, SelectionBg,
                     Hit1, Hit2, kick1, kick2, levelFial, levelCompleted,
                     gotHit, enemyDie, heroDie;

    public AudioClip sideick, enemyWithWeapon, enemyHit1, enemyHit2, flipHit, upperCut, enemyReaction1, enemyReaction2, playArea;
    public AudioSource _selfAudio, _camAudio;

    private void OnEnable()
    {
        _instance = this;
        _camAudio = Camera.main.gameObject.GetComponent<AudioSource>();
    }

    private void OnDisable()
    {
        _instance = null;
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void ChangeSound(AudioClip _clip)
    {
        // Uses the static instance's source, so the last enabled manager plays the clip, replacing
        // whatever that source was playing.
        _instance._selfAudio.clip = _clip;
        _instance._selfAudio.Play();
    }

}
