/*
 * Shows a quest reward: loads the icon sprite from Resources by path and shows the quantity as "x"
 * and the number, e.g. x3.
 */
using UnityEngine;
using UnityEngine.UI;

namespace DefaultNamespace
{
	  public class QuestRewardView : MonoBehaviour
	  {
		    [SerializeField] private Image _icon;
		    [SerializeField] private Text _quantity;

		    public void Set(string icon, int quantity)
		    {
			      _icon.sprite = Resources.Load<Sprite>(icon);
			      _quantity.text = $"x{quantity}";
		    }
	  }
}
