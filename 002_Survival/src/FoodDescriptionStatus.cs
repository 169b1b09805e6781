/*
 * Shows an integer as percentage text, so 40 becomes "40%"; Show changes nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class FoodDescriptionStatus : MonoBehaviour
{
    [SerializeField] private Text _count;

    public void Show(bool cond)
    {
    }

    public void SetText(int count)
    {
        _count.text = count.ToString() + "%";
    }
    
}
