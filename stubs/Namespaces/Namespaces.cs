// Stand-in for outside libraries whose namespaces the game's files import but use no name from:
// Dreamteck Splines, Cinemachine, Doozy UI, I2 Localization, Odin Inspector (Sirenix), NaughtyAttributes,
// Rewired, Lean Localization and Pool, UI Effect (Coffee), Better UI (TheraBytes), Crosstales Color
// Picker, Hellmade Sound, PoolManager (PathologicalGames), Fluid behavior tree and blackboard, UnityHFSM,
// Standard Assets image effects, Boo.Lang, RestClient (Proyecto26) and its promises (RSG), Solid
// Utilities, Easy Character Movement (ECM), Particle Image (AssetKits), GameToolkit's Google Play IAP,
// Chronos, CodeControl, UniTask (Cysharp.Threading.Tasks), MiniJSON, Ninject and the Voodoo SDK. A
// marker keeps each namespace; nothing more is called.
namespace Dreamteck.Splines { static class NamespaceMarker { } }
namespace Dreamteck.Utilities { static class NamespaceMarker { } }
namespace Cinemachine { static class NamespaceMarker { } }
namespace Doozy.Engine { static class NamespaceMarker { } }
namespace Doozy.Engine.Progress { static class NamespaceMarker { } }
namespace I2.Loc { static class NamespaceMarker { } }
namespace Sirenix.OdinInspector { static class NamespaceMarker { } }
namespace Sirenix.Utilities { static class NamespaceMarker { } }
namespace NaughtyAttributes { static class NamespaceMarker { } }
namespace Rewired { static class NamespaceMarker { } }
namespace Lean.Localization { static class NamespaceMarker { } }
namespace Lean.Pool { static class NamespaceMarker { } }
namespace Coffee.UIEffects { static class NamespaceMarker { } }
namespace TheraBytes.BetterUi { static class NamespaceMarker { } }
namespace Crosstales.ColorPicker { static class NamespaceMarker { } }
namespace Hellmade.Sound { static class NamespaceMarker { } }
namespace PathologicalGames { static class NamespaceMarker { } }
namespace Fluid.BehaviorTree { static class NamespaceMarker { } }
namespace Fluid.BehaviorTree.TaskParent { static class NamespaceMarker { } }
namespace Fluid.Blackboard { static class NamespaceMarker { } }
namespace CleverCrow.Fluid.BTs.TaskParents.Composites { static class NamespaceMarker { } }
namespace UnityHFSM { static class NamespaceMarker { } }
namespace UnityStandardAssets.ImageEffects { static class NamespaceMarker { } }
namespace Boo.Lang { static class NamespaceMarker { } }
namespace Proyecto26 { static class NamespaceMarker { } }
namespace RSG { static class NamespaceMarker { } }
namespace SolidUtilities.Extensions { static class NamespaceMarker { } }
namespace ECM.Common { static class NamespaceMarker { } }
namespace AssetKits.ParticleImage.Enumerations { static class NamespaceMarker { } }
namespace GameToolkit.GooglePlayIapUnity.Common { static class NamespaceMarker { } }
namespace Chronos { static class NamespaceMarker { } }
namespace CodeControl { static class NamespaceMarker { } }
namespace Voodoo { static class NamespaceMarker { } }
namespace VoodooSound { static class NamespaceMarker { } }
namespace Cysharp.Threading.Tasks { static class NamespaceMarker { } }
namespace MiniJSON { static class NamespaceMarker { } }
namespace Ninject { static class NamespaceMarker { } }
