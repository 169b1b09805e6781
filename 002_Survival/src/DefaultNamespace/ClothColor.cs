/*
 * Gives each object one of eight fixed colours, chosen at random when the component wakes, by
 * setting its renderer's material colour.
 */
using System.Collections.Generic;
using UnityEngine;

namespace DefaultNamespace
{
    public class ClothColor : MonoBehaviour
    {
        private readonly List<Color32> _colors = new List<Color32>()
        {
            new Color32(175, 133, 79, 255), 
            new Color32(200, 106, 155, 255), 
            new Color32(120, 169, 71, 255), 
            new Color32(84, 161, 167, 255), 
            new Color32(201, 92, 75, 255), 
            new Color32(119, 167, 167, 255), 
            new Color32(104, 58, 176, 255), 
            new Color32(176, 57, 54, 255), 
        };

        private void Awake()
        {
            // The integer Random.Range excludes its upper bound, so the index always falls from 0
            // to 7.
            SetColor(Random.Range(0, _colors.Count));
        }

        private void SetColor(int index)
        {
            GetComponent<Renderer>().material.color = _colors[index];
        }
    }
}
