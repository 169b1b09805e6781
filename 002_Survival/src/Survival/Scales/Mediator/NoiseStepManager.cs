/*
 * Turns forward movement off the raft into noise events sent through CharacteristicChanged. Move
 * accumulates distance while velocity has non-negative z and its squared length reaches SpeedMin
 * squared, and reports progress toward LengthToNoise as NoiseStep. At a full length it sends a
 * clear, fires a random Noise event and restarts. Initialize must run before Move, otherwise
 * _sqrSpeedMin is 0 and any speed counts.
 */
using System;
using Survival.Scales.Interfaces;
using Survival.Signals;
using UnityEngine;
using Zenject;

namespace Survival.Scales.Mediator
{
    public class NoiseStepManager : IInitializable
    {
        private const float SpeedMin = 2f;
        private const float LengthToNoise = 5f;

        private const string NoiseEffect = "NoiseStep.on";
        private const string NoiseClear = "NoiseClear.on";
        private const string NoiseMax = "NoiseMax.on";

        private readonly CharacteristicChanged _characteristicChanged;

        private float _sqrSpeedMin;

        private bool _inSumm;
        private float _length;
        private Vector3 _position;

        public void Move(Vector3 velosity, Vector3 position, bool isOutOfRaft)
        {
            if (isOutOfRaft == false)
            {
                _length = 0f;
                _position = position;
                return;
            }

            // Backward movement, like being on the raft, resets the accumulated length.
            var forward = velosity.z >= 0f;
            var sqrSpeed = velosity.sqrMagnitude;

            if (forward == false)
            {
                _length = 0f;
                _position = position;
                return;
            }

            // Squared values avoid a square root: SpeedMin 2 means a squared speed of at least 4.
            if (sqrSpeed >= _sqrSpeedMin)
            {
                var distance = Vector3.Distance(_position, position);
                _length += distance;
                // After 3.5 units normalized is 0.7; at 5 units it reaches 1 and triggers the
                // noise.
                var normalized = _length / LengthToNoise;

                _characteristicChanged.Invoke(NoiseEffect, normalized);

                if (normalized >= 1f)
                {
                    _characteristicChanged.Invoke(NoiseClear, -100);
                    Noise();
                    _length = 0f;
                }
            }

            // Slow frames still move the reference point, so distance covered below the speed
            // limit never counts.
            _position = position;
        }

        private void Noise()
        {
            // The int overload yields 1 to 9, so each numbered case has a one-in-nine chance and
            // the default has six in nine.
            var force = UnityEngine.Random.Range(1, 10);

            switch (force)
            {
                case 1:
                    _characteristicChanged.Invoke(NoiseEffect, 1f);
                    SetNoiseMax();
                    break;

                case 2:
                    var random1 = UnityEngine.Random.Range(1100, 1700);
                    _characteristicChanged.Invoke(NoiseClear, -random1);
                    break;

                case 3:
                    var random2 = UnityEngine.Random.Range(1000, 1700);
                    _characteristicChanged.Invoke(NoiseEffect, random2);
                    break;

                default:
                    _characteristicChanged.Invoke(NoiseEffect, 100f);
                    break;
            }
        }

        public void Initialize()
        {
            _sqrSpeedMin = SpeedMin * SpeedMin;
        }

        public void SetNoiseMax()
        {
            // When called from Noise, _length still holds the full distance because Move resets it
            // only after Noise returns.
            _characteristicChanged.Invoke(NoiseMax, _length);
        }
    }
}
