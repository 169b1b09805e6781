/*
 * Builds NoiseStepManager with only the CharacteristicChanged signal and records each (uid, value)
 * the signal fires, with the listener attached before Initialize. Moves with false as the last
 * argument must raise nothing; a move with true must raise "NoiseStep.on" with 0.4.
 */
using System.Collections.Generic;
using Survival.Scales.Mediator;
using Survival.Signals;
using UnityEngine;
using Xunit;
using Zenject;

namespace Game.Tests.Player
{
    public class NoiseStepTests
    {
        [Fact]
        public void StepsOffTheRaftRaiseTheNoiseStepEffectAndStepsOnItDoNot()
        {
            var container = new DiContainer();
            container.Bind<CharacteristicChanged>().AsSingle();
            container.BindInterfacesAndSelfTo<NoiseStepManager>().AsSingle();
            var steps = container.Resolve<NoiseStepManager>();
            var changes = new List<(string, float)>();
            container.Resolve<CharacteristicChanged>().AddListener((uid, value) => changes.Add((uid, value)));
            steps.Initialize();

            // With the last argument false, moves of 3 and then 1 along z raise nothing.
            steps.Move(new Vector3(0f, 0f, 3f), new Vector3(0f, 0f, 0f), false);
            steps.Move(new Vector3(0f, 0f, 3f), new Vector3(0f, 0f, 4f), false);
            Assert.Empty(changes);

            // The same kind of move with true raises the effect as the first change recorded.
            steps.Move(new Vector3(0f, 0f, 3f), new Vector3(0f, 0f, 6f), true);
            Assert.Equal(("NoiseStep.on", 0.4f), changes[0]);
        }
    }
}
