using UnityEngine;

namespace GartaZa
{
    /// <summary>
    /// Music and sound switches (kept in PlayerPrefs). Nothing is heard here:
    /// it keeps (and logs) the music and the last effect asked for.
    /// </summary>
    public class AudioManager : SingletonUnity<AudioManager>
    {
        // The track last asked for, which turning music on plays again.
        private string bgm = "hall_bgm";
        private string lastEffect;
        private string buttonSound;

        public bool MusicOn
        {
            get => PlayerPrefs.GetInt("MusicOn", 1) == 1;
            set
            {
                PlayerPrefs.SetInt("MusicOn", value ? 1 : 0);
                if (value) PlayBGM(bgm, true); else StopBGM();
            }
        }

        public bool SoundOn
        {
            get => PlayerPrefs.GetFloat("soundVolume", 1) > 0;
            set => PlayerPrefs.SetFloat("soundVolume", value ? 1 : 0);
        }

        public void InitDefaultButtonClickSound(string soundName) => buttonSound = soundName;

        public void PlayBGM(string musicName, bool loop)
        {
            bgm = musicName;
            if (MusicOn)
            {
                Debug.Log("[Audio] music " + bgm);
            }
        }

        public void StopBGM() => Debug.Log("[Audio] music stopped");

        public void PlayOneShotSound(AudioClip clip, float volumeScale)
        {
            if (SoundOn)
            {
                lastEffect = clip.name;
            }
        }

        public void PlayDynamicEffect(string effectName, float delay, bool loop, bool oneShot)
        {
            if (SoundOn)
            {
                lastEffect = effectName;
            }
        }
    }
}
