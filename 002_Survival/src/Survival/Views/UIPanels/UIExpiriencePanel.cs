using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Acme.Localization.Controllers;

namespace Survival.Views.UIPanels
{

    public class UIExpiriencePanel : MonoBehaviour
	{
        [SerializeField]
        private Text[] _objects;
        private List<string> _list;
        private Coroutine _routine;
        
        public void Show(string amount)
        {
            string text = amount + " " + LocalizationManager.Instance.GetText("Messages_text_Experience");
            
            if(_routine != null) {
                StopCoroutine(_routine);
            }
            
            // Lines pile up until the coroutine ends, so a restart during the animation replays
            // every pending line.
            if (_list != null)
                _list.Add(text);
            else
                _list = new List<string>{text};

            foreach (var l in _objects)
            {
                l.gameObject.SetActive(false);
            }

            _routine = StartCoroutine(ShowElement());
        }
        
        private IEnumerator ShowElement()
        {
            int count = _list.Count;
            
            for(int i = 0; i < count; i++)
            {
                int index = i;

                // Labels are reused modulo 4, so the fifth queued line takes the first label
                // again.
                _objects[index % 4].transform.parent.localPosition = Vector2.zero;
                _objects[index % 4].GetComponent<Animator>().SetTrigger("ShowExp");
                _objects[index % 4].text = _list[index];
                _objects[index % 4].gameObject.SetActive(true);

                yield return new WaitForSeconds(0.2f);
            }
            
            yield return new WaitForSeconds(0.5f);
            
            // The labels rise until the first one reaches 232.5 units per queued line; for 2 lines
            // that is 465 units, about 1.13 s at 410 units per second.
            while(_objects[0].transform.parent.localPosition.y < (232.5f * count)) {
                foreach (var t in _objects)
                {
                    t.transform.parent.localPosition += new Vector3(0, 410f * Time.deltaTime, 0);
                }

                yield return new WaitForEndOfFrame();
            }

            // Clearing the queue makes the next Show start a fresh batch.
            _list = null;
            _routine = null;
        }
		
        public void Unlisten()
        {
            _list = null;

            if (_routine != null)
            {
                StopCoroutine(_routine);
                _routine = null;
            }

            foreach (var t in _objects)
            {
                t.transform.parent.localPosition = Vector2.zero;
                t.text = "";
            }
        }
	}
	
}
