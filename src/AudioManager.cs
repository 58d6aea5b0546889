/*
 * Plays one-shot sounds from a growing pool of AudioSources, and a single music track with fades,
 * all scaled by the player's volume settings. DoAwake builds one lookup from the sound and music
 * clip lists, and every playback call reads it. PlayMusic loops one chosen track, while
 * PlayGameMusic cycles through gameMusicIds. Each one stops the other's coroutine, so only one
 * music loop drives musicSource at a time. Volume changes reach the playing track through
 * UpdateMusic and through the fade loops, which recompute the target level every frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

namespace TimeManagerEngine
{
    public class AudioManager : wqGlobalSingletonBehaviour<AudioManager>
    {
        /// <summary>
        /// With both bounds at 1, each round of game music plays exactly one clip chosen at random
        /// from gameMusicIds.
        /// </summary>
        private const int MIN_MUSIC_CLIPS_IN_ROW = 1;
        private const int MAX_MUSIC_CLIPS_IN_ROW = 1;
        /// <summary>
        /// Sets the pause between game-music rounds and the length of each fade in or out.
        /// </summary>
        private const int SILENCE_TIME_SECONDS = 0;
        private const float FADE_TIME_SECONDS = 1.0f;

        [SerializeField] private List<AudioClipEntity> soundAudioClipEntities;
        [SerializeField] private List<AudioClipEntity> musicAudioClipEntities;
        [SerializeField] private List<AudioClipId> gameMusicIds;

        private AudioSource musicSource;
        /// <summary>
        /// Holds the sources not currently playing. PlaySound takes one from the pool, and
        /// MakeSoundAudioSourceFree returns it after the clip's length.
        /// </summary>
        private List<AudioSource> freeSoundSources = new List<AudioSource>();
        private Dictionary<AudioClipId, AudioClipEntity> cachedAudioClipEntities;

        private AudioClipEntity currentPlayingMusicClip;
        private bool gameMusicPlayingNow;
        private Coroutine musicCoroutine;

        /// <summary>
        /// Example: a music volume setting of 50 and a clip volume of 0.8 give 0.5 * 0.8 = 0.4.
        /// Does nothing before any track has started.
        /// </summary>
        public void UpdateMusic()
        {
            if (currentPlayingMusicClip != null)
            {
                musicSource.volume = Player.Instance.MusicVolume / 100f * currentPlayingMusicClip.Volume;
            }
        }

        /// <summary>
        /// Must run before any playback, because it creates musicSource and the clip lookup. Ids
        /// must be unique across both lists, since Dictionary.Add throws on a duplicate key.
        /// </summary>
        public override void DoAwake()
        {
            base.DoAwake();
            Player.I.event_music_volume_changed += UpdateMusic;
            gameObject.AddComponent<AudioListener>();
            musicSource = CreateNewAudioSource();

            cachedAudioClipEntities = new Dictionary<AudioClipId, AudioClipEntity>();
            if (soundAudioClipEntities != null)
            {
                foreach (var e in soundAudioClipEntities)
                {
                    cachedAudioClipEntities.Add(e.Id, e);
                }
            }

            if (musicAudioClipEntities != null)
            {
                foreach (var e in musicAudioClipEntities)
                {
                    cachedAudioClipEntities.Add(e.Id, e);
                }
            }
        }

        private AudioSource CreateNewAudioSource()
        {
            var res = gameObject.AddComponent<AudioSource>();
            res.loop = false;
            return res;
        }

        /// <summary>
        /// A nonzero delay reschedules the call through a coroutine, which later calls back with a
        /// delay of 0. Otherwise a free source is used, and one is created if the pool is empty.
        /// </summary>
        public void PlaySound(AudioClipId soundId, float delay = 0.0f)
        {
            if (!delay.Equals(0.0f))
            {
                StartCoroutine(PlaySoundDelayed(soundId, delay));
                return;
            }

            if (freeSoundSources.Count == 0)
            {
                freeSoundSources.Add(CreateNewAudioSource());
            }

            var source = freeSoundSources[0];
            freeSoundSources.Remove(source);

            // Unknown ids play nothing.
            if (!cachedAudioClipEntities.ContainsKey(soundId)) return;
            source.clip = cachedAudioClipEntities[soundId].TargetAudioClip;
            source.volume = cachedAudioClipEntities[soundId].Volume * (Player.Instance.SoundVolume / 100f);
            source.Play();

            StartCoroutine(MakeSoundAudioSourceFree(source, cachedAudioClipEntities[soundId].TargetAudioClip.length));
        }

        private IEnumerator MakeSoundAudioSourceFree(AudioSource source, float delay)
        {
            yield return new WaitForSeconds(delay);
            source.Stop();
            freeSoundSources.Add(source);
        }

        private IEnumerator PlaySoundDelayed(AudioClipId soundId, float delay)
        {
            yield return new WaitForSeconds(delay);
            PlaySound(soundId);
        }

        /// <summary>
        /// Stopping the previous coroutine keeps two music loops from switching musicSource's clip.
        /// </summary>
        public void PlayMusic(AudioClipId musicId)
        {
            if (musicCoroutine != null)
            {
                StopCoroutine(musicCoroutine);
            }
            musicCoroutine = StartCoroutine(PlayingMusic(musicId));
        }

        private IEnumerator PlayingMusic(AudioClipId musicId)
        {
            if (gameMusicPlayingNow)
            {
                // Stopping by name works because PlayGameMusic started this coroutine with the
                // same string.
                StopCoroutine("PlayingGameMusic");
                gameMusicPlayingNow = false;
            }

            if (currentPlayingMusicClip != null)
            {
                yield return StartCoroutine(MusicFadeOut());
            }

            // Restarts the same track on each pass: fade in, wait until two seconds before its
            // end, fade out, then play again from the start.
            while (true)
            {
                if (cachedAudioClipEntities.ContainsKey(musicId))
                {
                    currentPlayingMusicClip = cachedAudioClipEntities[musicId];
                    musicSource.clip = currentPlayingMusicClip.TargetAudioClip;
                    musicSource.volume = 0f;
                    musicSource.Play();
                }

                yield return StartCoroutine(MusicFadeIn());
                yield return new WaitForSeconds(currentPlayingMusicClip.TargetAudioClip.length - 2);
                yield return StartCoroutine(MusicFadeOut());
            }
        }

        public void PlayGameMusic()
        {
            StartCoroutine("PlayingGameMusic");
        }

        private IEnumerator PlayingGameMusic()
        {
            // A second call while game music is playing ends at once.
            if (gameMusicPlayingNow) yield break;

            if (musicCoroutine != null)
            {
                StopCoroutine(musicCoroutine);
                yield return StartCoroutine(MusicFadeOut());
                musicCoroutine = null;
            }

            gameMusicPlayingNow = true;

            while (true)
            {
                var goingPlayMusicClips = new List<AudioClipId>();

                if (gameMusicIds == null) yield break;
                foreach (var id in gameMusicIds)
                {
                    goingPlayMusicClips.Add(id);
                }

                // Random.Range on integers excludes the upper bound, hence the + 1. The while loop
                // then removes random ids until that many remain.
                var targetClipsCount = Random.Range(MIN_MUSIC_CLIPS_IN_ROW, MAX_MUSIC_CLIPS_IN_ROW + 1);

                while (goingPlayMusicClips.Count > targetClipsCount)
                {
                    goingPlayMusicClips.RemoveAt(Random.Range(0, goingPlayMusicClips.Count));
                }

                foreach (var musicClip in goingPlayMusicClips)
                {
                    currentPlayingMusicClip = cachedAudioClipEntities[musicClip];
                    musicSource.clip = currentPlayingMusicClip.TargetAudioClip;
                    musicSource.volume = 0f;
                    musicSource.Play();
                    yield return StartCoroutine(MusicFadeIn());

                    yield return new WaitForSeconds(currentPlayingMusicClip.TargetAudioClip.length - 2);
                    yield return StartCoroutine(MusicFadeOut());
                }
                

                yield return new WaitForSeconds(SILENCE_TIME_SECONDS);
            }


        }

        /// <summary>
        /// Volume falls linearly from the current full level to 0 over FADE_TIME_SECONDS. Example:
        /// with a full level of 0.4, delta is 0.2 at 0.5 seconds, giving a volume of 0.2. The final
        /// assignment makes it end at exactly 0 despite uneven frame steps.
        /// </summary>
        private IEnumerator MusicFadeOut()
        {
            var elapsedTime = 0.0f;

            while (elapsedTime <= FADE_TIME_SECONDS)
            {
                var cachedVolume = currentPlayingMusicClip.Volume * (Player.Instance.MusicVolume / 100f);
                var delta = elapsedTime / FADE_TIME_SECONDS * cachedVolume;
                musicSource.volume = Mathf.MoveTowards(cachedVolume, 0f, delta);
                elapsedTime += Time.deltaTime;
                yield return null;
            }

            musicSource.volume = 0f;
        }

        /// <summary>
        /// Starts from the volume musicSource already holds, which is 0 right after a track starts,
        /// and moves linearly toward the current target. The target is recomputed each frame so
        /// volume changes during the fade apply, and the final line sets the exact target.
        /// </summary>
        private IEnumerator MusicFadeIn()
        {
            var elapsedTime = 0.0f;
            var cachedVolume = musicSource.volume;
            while (elapsedTime <= FADE_TIME_SECONDS)
            {
                float targetVolume = currentPlayingMusicClip.Volume * (Player.Instance.MusicVolume / 100f);
                var delta = elapsedTime / FADE_TIME_SECONDS * Mathf.Abs(cachedVolume - targetVolume);
                musicSource.volume = Mathf.MoveTowards(cachedVolume, targetVolume, delta);
                elapsedTime += Time.deltaTime;
                yield return null;
            }

            musicSource.volume = currentPlayingMusicClip.Volume * (Player.Instance.MusicVolume / 100f);
        }
    }



}
