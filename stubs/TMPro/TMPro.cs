// Stand-in for TextMesh Pro (TMPro): TMP_Text and TextMeshProUGUI hold their text; textInfo lists the
// <link="id"> tags of the text. Nothing is drawn, so no link lies under a screen point.
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
    public abstract class TMP_Text : MaskableGraphic
    {
        string _text = "";
        public virtual string text { get { return _text; } set { _text = value ?? ""; } }

        /// <summary>What the text holds, worked out from the text (its link tags).</summary>
        public TMP_TextInfo textInfo { get { return new TMP_TextInfo(_text); } }
    }

    public class TMP_TextInfo
    {
        static readonly Regex Link = new Regex("<link=\"?([^\">]*)\"?>(.*?)</link>", RegexOptions.Singleline);
        public TMP_LinkInfo[] linkInfo;
        public int linkCount;

        public TMP_TextInfo(string text)
        {
            var links = new List<TMP_LinkInfo>();
            foreach (Match m in Link.Matches(text ?? "")) links.Add(new TMP_LinkInfo(m.Groups[1].Value, m.Groups[2].Value));
            linkInfo = links.ToArray();
            linkCount = linkInfo.Length;
        }
    }

    public struct TMP_LinkInfo
    {
        readonly string _id;
        readonly string _text;
        public TMP_LinkInfo(string id, string text) { _id = id; _text = text; }
        public string GetLinkID() { return _id; }
    }

    public static class TMP_TextUtilities
    {
        /// <summary>Nothing is drawn, so no link lies under the position: -1.</summary>
        public static int FindIntersectingLink(TMP_Text text, Vector3 position, Camera camera) { return -1; }
    }
}
