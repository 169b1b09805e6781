/*
 * Waits 0.3 seconds, then pushes the scroll toward the viewport's position with a speed that grows
 * with the distance relative to the content's size.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace DefaultNamespace.Construct.BeautifulBuild
{
    public partial class ScrollToObject2 : MonoBehaviour
    {
        public IEnumerator SetContentPositionSmooth(ScrollRect _scrollRect)
        {
            yield return new WaitForSeconds(0.3f);
            
            Vector2 viewportLocalPosition = _scrollRect.viewport.localPosition;
            Vector2 childLocalPosition = _scrollRect.content.localPosition;
            
            Vector2 result = new Vector2(viewportLocalPosition.x - childLocalPosition.x, viewportLocalPosition.y - childLocalPosition.y);
            
            var distanceRatio = result.magnitude / _scrollRect.content.sizeDelta.magnitude;

            // Example: an offset of (0,-400) with a 300x400 content gives ratio 400/500 = 0.8, so
            // the velocity is (0,-400)*1.6 = (0,-640).
            _scrollRect.velocity = result * (distanceRatio * 2f);
        }
    }
}
