/*
 * Shows a quest condition: sets its description text and turns _galka on only when isChecked is
 * true.
 */
using Acme.Localization.Controllers;
using UnityEngine;
using UnityEngine.UI;

namespace DefaultNamespace
{
	  public class QuestConditionView : MonoBehaviour
	  {
		    [SerializeField] private Text _description;
		    [SerializeField] private GameObject _galka;
		    
		    public void Set(string description, bool isChecked)
		    {
			      _description.text = description;
			      _galka.SetActive(isChecked);
		    }
	  }
}
