/*
 * Base class for tool activities that gives each tool five sound sets: in, action, out, attack hit
 * and attack miss. UpdateAudioData builds all five sets from a tool name, and only on its first
 * call. Each Play method picks a clip from its set with GetRandom the first time it is called and
 * keeps it. Every later call replays that same cached clip. Subclasses must call UpdateAudioData
 * before playing; until then the sets are null and the Play methods stay silent.
 */
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using DG.Tweening.Settings;
using JetBrains.Annotations;
using Survival.Models;
using UnityEngine;

namespace Survival.Activities
{
    public class AudioActivity
    {
        private readonly ArmsData _armsData;
        private readonly Other.AudioPlayer _audioPlayer;

        /// <summary>
        /// The five sound sets, built together in UpdateAudioData; all stay null until its first
        /// call.
        /// </summary>
        private ToolsAudio _toolsInAudio;
        private ToolsAudio _toolsActionAudio;
        private ToolsAudio _toolsOutAudio;
        private ToolsAudio _toolsAttack;
        private ToolsAudio _toolsMiss;

        private string _thingName;
        /// <summary>
        /// Clips cached from the sets, one per set; null means no clip has been picked yet, so the
        /// next Play call picks one.
        /// </summary>
        private AudioClip _clipInAudioClip;
        private AudioClip _clipActionAudioClip;
        private AudioClip _clipOutAudioClip;
        private AudioClip _clipAttack;
        private AudioClip _clipMiss;

        /// <summary>
        /// Only the first call does anything: once _thingName is set, later calls are ignored, even
        /// with another name. For example, UpdateAudioData("Hammer") followed by
        /// UpdateAudioData("Axe") keeps the hammer sets.
        /// </summary>
        protected void UpdateAudioData(string thingName)
        {
            if (_thingName == null)
            {
                _thingName = thingName;
                // Each set gets a folder prefix, the tool name and its clip names. The in and out
                // sets both end with "PlayerWeapon_Hide", so that name belongs to both.
                _toolsActionAudio = new ToolsAudio(
                    "Weapons/",
                    _thingName,
                    "craft_select_action_015",
                    "craft_select_action_014",
                    "craft_select_action_013",
                    "craft_select_action_012",
                    "craft_select_action_011",
                    "craft_select_action_010",
                    "craft_select_action_009",
                    "craft_select_action_008",
                    "craft_select_action_007",
                    "craft_select_action_006",
                    "craft_select_action_005",
                    "craft_select_action_004",
                    "craft_select_action_003",
                    "craft_select_action_002",
                    "craft_select_action_001"
                );
                _toolsInAudio = new ToolsAudio(
                    "Weapons/",
                    _thingName,
                    "craft_select_in_011",
                    "craft_select_in_010",
                    "craft_select_in_009",
                    "craft_select_in_008",
                    "craft_select_in_007",
                    "craft_select_in_006",
                    "PlayerWeapon_Hide"
                );
                _toolsOutAudio = new ToolsAudio(
                    "Weapons/",
                    _thingName,
                    "craft_select_out_010",
                    "craft_select_out_009",
                    "craft_select_out_008",
                    "craft_select_out_007",
                    "craft_select_out_006",
                    "craft_select_out_005",
                    "craft_select_out_004",
                    "craft_select_out_003",
                    "craft_select_out_002",
                    "craft_select_out_001",
                    "PlayerWeapon_Hide"
                );
                // Hit and miss sounds come from their own "AttackHit/" and "AttackMiss/" folders
                // instead of "Weapons/".
                _toolsAttack = new ToolsAudio(
                    "AttackHit/",
                    _thingName,
                    "damage_attack_hit_1",
                    "damage_attack_hit_2"
                );
                _toolsMiss = new ToolsAudio(
                    "AttackMiss/",
                    _thingName,
                    "damage_attack_miss_1",
                    "damage_attack_miss_2"
                );
                // Drops any clip picked earlier, so the next Play calls pick from the new sets.
                CleanAudio();
            }
        }

        /// <summary>
        /// The checks use UnityEngine.Object's bool conversion, which is false for null or
        /// destroyed clips; each field ends as null either way.
        /// </summary>
        private void CleanAudio()
        {
            if (_clipInAudioClip)
            {
                _clipInAudioClip = null;
            }

            if (_clipActionAudioClip)
            {
                _clipActionAudioClip = null;
            }

            if (_clipOutAudioClip)
            {
                _clipOutAudioClip = null;
            }

            if (_clipAttack)
            {
                _clipAttack = null;
            }

            if (_clipMiss)
            {
                _clipMiss = null;
            }
        }

        /// <summary>
        /// A clip is picked only while none is cached and the set exists. If GetRandom returns
        /// nothing, nothing plays and the next call tries again. Once a clip is cached, every call
        /// replays it.
        /// </summary>
        protected void PlayRandomInAudio()
        {
            if (_clipInAudioClip == null
             && _toolsInAudio != null)
            {
                _clipInAudioClip = _toolsInAudio.GetRandom();
            }

            if (_clipInAudioClip)
            {
                _audioPlayer.Play(_clipInAudioClip);
            }
        }

        protected void PlayRandomActionAudio()
        {
            if (_clipActionAudioClip == null
             && _toolsActionAudio != null)
            {
                _clipActionAudioClip = _toolsActionAudio.GetRandom();
            }

            if (_clipActionAudioClip)
            {
                _audioPlayer.Play(_clipActionAudioClip);
            }
        }

        protected void PlayRandomOutAudio()
        {
            if (_clipOutAudioClip == null
             && _toolsOutAudio != null)
            {
                _clipOutAudioClip = _toolsOutAudio.GetRandom();
            }

            if (_clipOutAudioClip)
            {
                _audioPlayer.Play(_clipOutAudioClip);
            }
        }

        /// <summary>
        /// Same pick-once-then-replay pattern as PlayRandomInAudio, drawing from the attack-hit
        /// set.
        /// </summary>
        protected void PlayAttack()
        {
            if (_clipAttack == null
                && _toolsAttack != null)
            {
                _clipAttack = _toolsAttack.GetRandom();
            }

            if (_clipAttack)
            {
                _audioPlayer.Play(_clipAttack);
            }
        }

        /// <summary>
        /// Same pattern for the miss set, kept apart from the hit clip.
        /// </summary>
        protected void PlayMiss()
        {
            if (_clipMiss == null
                && _toolsMiss != null)
            {
                _clipMiss = _toolsMiss.GetRandom();
            }

            if (_clipMiss)
            {
                _audioPlayer.Play(_clipMiss);
            }
        }
    }
}
