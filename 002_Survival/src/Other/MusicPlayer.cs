/*
 * Drives background music and ambient random sounds from game events. Flight, landing and monster
 * events from the injected managers pick a MusicType, PlayMusic finds its MusicValue in
 * _music.List, and StartPlayMusic plays its clip on the source at _currentChannel. Update calls
 * Fading each frame while a music or random-sound fade is flagged, and both share one step
 * counter. Handlers are attached in Awake and detached in OnDestroy, so the injected fields must
 * be set before Awake.
 */
using System.Collections.Generic;
using Audio;
using DefaultNamespace;
using JetBrains.Annotations;
using Survival;
using Survival.Ai.Monster;
using Survival.Signals;
using UnityEngine;
using Zenject;
using Random = UnityEngine.Random;

namespace Other
{
    public class MusicPlayer : MonoBehaviour
    {
        [Header("Music")]
        [SerializeField] private float _fadingSpeed = 0.1f;
        [SerializeField] private float _volume = 0.5f;
        [SerializeField] private Music _music;

        [Header("Random sounds")]
        [SerializeField] private float[] _randomSoundsEnableTimes = new float[] { 20, 30, 40 };
        [SerializeField] private float _volumeRandomSounds = 0.5f;

        [Header("Audio sources")]
        [SerializeField] private AudioSource[] _musicChannels;
        [SerializeField] private AudioSource[] _randomSounds;

        private MusicValue _currentMusicValue;
        private float _currentStopTime;
        private MusicValue _nextMusicValue;
        private float _nextPlayTime;
        /// <summary>
        /// Index into _musicChannels; each started track takes the source here and then advances
        /// it, so consecutive tracks use different sources.
        /// </summary>
        private int _currentChannel;

        private bool _monsterIsHere;
        private bool _isPlayerOutRaft;

        private bool _isFadingNow;
        private float _fadingVolume;
        private float _startFadingVolume;

        private float[] _nextTimeRandomSounds;
        private int _indexTimeRandomSounds;

        private bool _isFadingRandomSounds;
        private float _fadingVolumeRandomSounds;
        private float _fadingVolumeRandomSoundsSign;

        [Inject, UsedImplicitly] private readonly FlyManager _flyManager;
        [Inject, UsedImplicitly] private readonly MonsterManager _monsterManager;
        [Inject, UsedImplicitly] private readonly PlayerOutRaft _playerOutRaft;

        private void Awake()
        {
            foreach (var source in _musicChannels)
            {
                // Music sources start silent and fully 2D, so a source is heard only after
                // StartPlayMusic or Fading sets its volume.
                source.volume = 0;
                source.spatialBlend = 0;
            }

            _fadingVolume = _volume;
            _startFadingVolume = _volume;

            _nextTimeRandomSounds = _randomSoundsEnableTimes;
            _fadingVolumeRandomSounds = _volumeRandomSounds;
            _fadingVolumeRandomSoundsSign = 1.0f;

            _flyManager.OnFlyUp += OnFlyUp;
            _flyManager.OnLanding += OnLanding;

            _monsterManager.Summon += OnMonsterSummon;
            _monsterManager.MonsterLeave += OnMonsterLeave;

            _playerOutRaft.Event += ChangePlayerOnRaft;
        }

        private void OnDestroy()
        {
            _flyManager.OnFlyUp -= OnFlyUp;
            _flyManager.OnLanding -= OnLanding;
            
            _monsterManager.Summon -= OnMonsterSummon;
            _monsterManager.MonsterLeave -= OnMonsterLeave;
            
            _playerOutRaft.Event -= ChangePlayerOnRaft;
        }

        private void OnFlyUp()
        {
            PlayMusic(MusicType.Fly);
        }

        private void OnLanding()
        {
            bool playOff = _monsterIsHere;
            MusicType type = playOff ? MusicType.OffTwo : MusicType.On;
            PlayMusic(type);
        }

        private void OnMonsterSummon()
        {
            _monsterIsHere = true;
            
            // The flag set above is what later landings and WinOne requests read; here flight
            // keeps the Fly track and otherwise On plays.
            if (_flyManager.FlyHere)
            {
                PlayMusic(MusicType.Fly);
            }
            else
            {
                PlayMusic(MusicType.On);
            }
        }

        private void OnMonsterLeave()
        {
            _monsterIsHere = false;
            
            PlayMusic(MusicType.On);
        }

        private void ChangePlayerOnRaft(bool isOutRaft)
        {
            if (isOutRaft)
            {
                PlayerLeaveRaft();
            }
            else
            {
                PlayerEnterRaft();
            }
        }

        private void PlayerEnterRaft()
        {
            _isPlayerOutRaft = false;
            MuteRandomSounds(false);
        }
        
        private void PlayerLeaveRaft()
        {
            _isPlayerOutRaft = true;
            MuteRandomSounds(true);
        }

        private void Update()
        {
            if (_isFadingNow)
            {
                Fading();
            }

            // Random-sound triggers and their fade run only while the player is off the raft;
            // music fades run either way.
            if (_isPlayerOutRaft == false)
                return;
            
            PlayRandomSounds();

            // When both fades are flagged, Fading runs twice this frame, so the counter advances
            // by two steps.
            if (_isFadingRandomSounds)
            {
                Fading();
            }
        }

        private void PlayMusic(MusicType type)
        {
            // WinOne is never played itself; it becomes OffTwo with a monster present and On
            // otherwise.
            if (type == MusicType.WinOne)
            {
                type = _monsterIsHere ? MusicType.OffTwo : MusicType.On;
            }

            // A type missing from _music.List gives null here, which then throws at IsImportant or
            // in Play.
            var musicValue = GetMusicValue(type);
            
            if (_currentMusicValue != null)
            {
                // Requests are ignored while the current track is stopping or when it already is
                // the requested value.
                if (_currentMusicValue.Stopping || _currentMusicValue == musicValue)
                    return;

                SetDuration(_currentMusicValue);

                // Only an important request interrupts: the current value is marked Stopping, Play
                // stops it again and StartPlayMusic makes the new value current at full volume; a
                // non-important request only gets Pause set to 1 and nothing new starts.
                if (musicValue.IsImportant)
                {
                    StopMusic();
                    _nextMusicValue = musicValue;
                    Play(_nextMusicValue, false);
                }
                else
                {
                    SetPause(musicValue);
                }

                return;
            }

            Play(musicValue, false);
        }

        private void StopMusic(bool withFading = true)
        {
            if (_currentMusicValue == null)
                return;

            _currentMusicValue.Stopping = true;

            // With fading, Stopping stays true, _isFadingNow is cleared and the counter is set to
            // _volume, and the next Fading call stops the source; without fading, the source at
            // _currentChannel is silenced and stopped at once.
            if (withFading)
            {
                SetDuration(_currentMusicValue);
                SetFading(false);
            }
            else
            {
                AudioSource source = _musicChannels[_currentChannel];
                NextChannel();

                source.volume = 0f;
                source.Stop();

                _currentMusicValue.Stopping = false;
                _currentMusicValue = null;
            }
        }

        public void Play(MusicValue musicValue, bool withFading = true)
        {
            // The clip is picked from Clips only the first time a value plays and is kept on the
            // value, so later plays reuse it.
            if (musicValue.Clip == null)
            {
                musicValue.Clip = GetClip(musicValue.Clips);
            }

            if (_currentMusicValue == null)
            {
                StartPlayMusic(musicValue, withFading);

                return;
            }

            StopMusic();

            _nextMusicValue = musicValue;
            StartPlayMusic(_nextMusicValue, false);
        }

        private void StartPlayMusic(MusicValue musicValue, bool withFading)
        {
            _currentMusicValue = musicValue;
            SetDuration(_currentMusicValue);
            // SetDuration always writes 30, so a track started at Time.time 100 gets stop time
            // 130, and with DeltaFadingNext 5 _nextPlayTime becomes 125.
            _currentStopTime = Time.time + _currentMusicValue.Duration;
            AudioSource source = _musicChannels[_currentChannel];
            source.volume = withFading ? 0f : _volume;
            source.clip = _currentMusicValue.Clip;
            source.time = musicValue.PlayTime;

            source.Play();

            if (withFading)
            {
                SetFading(true);
            }

            _nextPlayTime = _currentStopTime - _currentMusicValue.DeltaFadingNext;

            NextChannel();
        }

        private void SetDuration(MusicValue musicValue)
        {
            musicValue.Duration = 30;
        }

        private void SetPause(MusicValue musicValue)
        {
            musicValue.Pause = 1f;
        }

        private void SetFading(bool withFading)
        {
            _isFadingNow = withFading;
            // Fading in starts the counter at 0; fading out sets it to _volume and clears
            // _isFadingNow.
            _fadingVolume = withFading ? 0 : _volume;
            _startFadingVolume = _fadingVolume;
        }

        private MusicValue GetMusicValue(MusicType type)
        {
            foreach (var value in _music.List)
            {
                if (value.MusicType == type)
                {
                    return value;
                }
            }

            return null;
        }

        private AudioClip GetClip(string musicClip)
        {
            MusicClip clip = Locator.Get<StaticDataService>().GetMusicClip(musicClip);
            return clip.Clip;
        }

        private AudioClip GetClip(List<string> musicClips)
        {
            string musicClip = GetRandomClip(musicClips);
            return GetClip(musicClip);
        }

        private string GetRandomClip(List<string> musicClips)
        {
            // Integer Range excludes the upper bound, so every name can be picked; an empty list
            // throws.
            int rnd = Random.Range(0, musicClips.Count);
            return musicClips[rnd];
        }

        private void MuteRandomSounds(bool mute)
        {
            // Mute sets the random-sound level to _volumeRandomSounds; unmute sets it to 0, resets
            // the schedule to its first time and restarts every random source.
            _isFadingRandomSounds = true;

            if (mute)
            {
                _fadingVolumeRandomSounds = _volumeRandomSounds;
                _fadingVolumeRandomSoundsSign = -1.0f;
            }
            else
            {
                _fadingVolumeRandomSounds = 0.0f;
                _fadingVolumeRandomSoundsSign = 1.0f;
                
                _indexTimeRandomSounds = 0;
                _nextTimeRandomSounds = _randomSoundsEnableTimes;
                
                foreach (var sound in _randomSounds)
                {
                    sound.Play();
                }
            }
        }
        
        private void Fading()
        {
            // Once the stop time has passed and no random-sound fade is pending, music fading ends
            // and the channel index advances.
            if (Time.time >= _currentStopTime && _isFadingRandomSounds == false)
            {
                _isFadingNow = false;
                NextChannel();
                return;
            }

            // The step ignores deltaTime, so fade length counts calls: with _fadingSpeed 0.1 and
            // _volume 0.5, Lerp(0, 0.5, f / 0.5) equals f, giving 0.1 to 0.5 over five calls
            // before the sixth resets the counter.
            _fadingVolume += _fadingSpeed;
            AudioSource source = _musicChannels[_currentChannel];

            if (_fadingVolume <= _volume)
            {
                source.volume = Mathf.Lerp(0, _volume, _fadingVolume / _volume);

                // With _isFadingNow cleared, as StopMusic leaves it, the first call silences and
                // stops the source and clears the current value.
                if (_isFadingNow == false)
                {
                    source.volume = 0;
                    source.Stop();
                    _currentMusicValue.Stopping = false;
                    _currentMusicValue = null;
                }

                if (_isFadingRandomSounds)
                {
                    foreach (var sound in _randomSounds)
                    {
                        // _fadingVolumeRandomSounds does not change inside Fading, so every random
                        // source is set straight to that level: 0 after a trigger or unmute,
                        // _volumeRandomSounds after mute.
                        sound.volume = Mathf.Lerp(0, _volumeRandomSounds, _fadingVolumeRandomSounds / _volumeRandomSounds);
                    }

                    if (source.volume <= 0.0f)
                    {
                        _isFadingRandomSounds = false;
                    }
                }

                return;
            }

            _fadingVolume = 0;

            if (_isFadingNow == false)
            {
                source.volume = 0;
                source.Stop();
                _currentMusicValue.Stopping = false;
                _currentMusicValue = null;
            }

            if (_isFadingRandomSounds)
            {
                foreach (var sound in _randomSounds)
                {
                    sound.volume = Mathf.Lerp(0, _volumeRandomSounds, _fadingVolumeRandomSounds / _volumeRandomSounds);
                }

                _isFadingRandomSounds = false;
            }
        }

        /// <summary>
        /// Each reached entry fires once and moves the index on: with times {20, 30, 40}, fades
        /// start at Time.time 20, 30 and 40, then the method returns at once until unmute resets
        /// the index.
        /// </summary>
        private void PlayRandomSounds()
        {
            if (_indexTimeRandomSounds >= _nextTimeRandomSounds.Length)
                return;
            
            if (_nextTimeRandomSounds[_indexTimeRandomSounds] > Time.time)
                return;

            _indexTimeRandomSounds++;
            _isFadingRandomSounds = true;

            _fadingVolumeRandomSounds = 0.0f;
            _fadingVolumeRandomSoundsSign = 1.0f;
        }

        private void NextChannel()
        {
            _currentChannel++;

            // Wraps to 0, so with two channels the index alternates 0, 1, 0.
            if (_currentChannel >= _musicChannels.Length)
            {
                _currentChannel = 0;
            }
        }

        /// <summary>
        /// The music for a monster near (true) or the calm music (false) plays from the next track.
        /// </summary>
        public void SetActiveMusicType(bool active) => _monsterIsHere = active;
    }
}
