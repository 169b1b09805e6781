/*
 * Converts an old-format builder section into new buildings, using the game scene's container. The
 * "pillar" construction names "pillar_body" as its MinBuilder. The test expects the body to be
 * built first and then the section's own construction "pillar: a", both at the converted position
 * and angle. The finally block clears the static NewCache, so these buildings do not stay behind
 * for other tests.
 */
using System.Collections.Generic;
using System.Linq;
using Construct.Model;
using DefaultNamespace;
using DefaultNamespace.Data;
using NewBuild.GameDesignerData;
using Start;
using UnityEngine;
using Xunit;

namespace Game.Tests.Building
{
    public class ConvertTests
    {
        [Fact]
        public void AnOldPillarIsBuiltAsItsBodyThenItselfAtTheNewPlaceAndAngle()
        {
            EngineLoop.Reset();
            var host = new Host();
            host.Load("GameScene");
            var container = host.Context.Container;
            var constructions = container.Resolve<NewConstructions>().Constructions;
            constructions.Add(new NewConstructionsValue { Uid = "pillar", MinBuilder = "pillar_body" });
            constructions.Add(new NewConstructionsValue { Uid = "pillar_body", Type = NewConstructionTypes.Ordinary });
            constructions.Add(new NewConstructionsValue { Uid = "pillar: a", Type = NewConstructionTypes.Ordinary });
            try
            {
                // The section has type PILLAR and key "a". The built uid is "pillar: a", and the
                // converted place is (-10, 5, 20) rather than the section's stored (12, 6, -24).
                // The section's Angle of 90 becomes the buildings' y rotation.
                container.Instantiate<ConverterToNewBuild>().Convert(new BuilderJson { Sections = new List<Section>
                    { new Section { Type = "PILLAR", Key = "a", Position = new Vector3(12f, 6f, -24f), Angle = 90 } } });

                var built = container.Resolve<INewBuild>().GetAllBuildings().Select(x => x.Value).ToList();
                Assert.Equal(new[] { "pillar_body", "pillar: a" }, built.Select(x => x.Uid));
                Assert.All(built, x => Assert.Equal(new Vector3(-10f, 5f, 20f), x.Position));
                Assert.All(built, x => Assert.Equal(90f, x.Angle.y));
            }
            finally
            {
                NewCache.AllNewBuilds.Clear();
            }
        }
    }
}
