// Stand-in for the ad, billing, analytics and platform SDKs whose namespaces the game's files import
// but use no name from: Firebase Analytics and Extensions, GameAnalytics, AppsFlyer, Facebook's
// MiniJSON, Yandex Games (Agava) and Unity IAP (UnityEngine.Purchasing). Nothing is sent or bought.
namespace Firebase.Analytics { static class NamespaceMarker { } }
namespace Firebase.Extensions { static class NamespaceMarker { } }
namespace GameAnalyticsSDK { static class NamespaceMarker { } }
namespace Appsflyer { static class NamespaceMarker { } }
namespace Facebook.MiniJSON { static class NamespaceMarker { } }
namespace Agava.YandexGames { static class NamespaceMarker { } }
namespace UnityEngine.Purchasing { static class NamespaceMarker { } }
