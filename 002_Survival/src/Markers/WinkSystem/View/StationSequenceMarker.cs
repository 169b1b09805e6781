/*
 * A sequence station's marker: besides the shortest countdown, it fills the field row with a
 * common-field icon for each empty cell and each missing sub item. It also shows a waiting cell's
 * two items on the sub icons. It keeps its own _icon, separate from the base marker's.
 */
using Markers.WinkSystem.StationProgress;
using Survival.Models;
using Survival.Services;
using System.Collections.Generic;
using UnityEngine;

namespace Markers.WinkSystem.View
{
    public class StationSequenceMarker : StationMarker
    {
        private string _icon;

        public override bool SetData(StationProgress.StationProgress data)
        {
            // The first frozen cell and the first other producing cell each set
            // _indexFirstEmptyCell, so whichever of the two comes later in the array decides the
            // final value.
            bool isProgress = false;
            bool isFrozen = false;
            List<string> removeds = new List<string>();

            for(int i = 0; i < data.Cells.Length; i++)
            {
                if(data.Cells[i].IsEmpty == true)
                {
                    removeds.Add(ResourceNamesService.COMMON_FIELD);
                    continue;
                }

                if(data.Cells[i].IsProduсe == true)
                {
                    // A frozen plant shows its inner resource instead of the frozen icon.
                    _icon = data.Cells[i].Icon;

                    if(_icon == ResourceNamesService.FROZEN_PLANT)
                    {
                        _icon = data.Cells[i].Cell.InnerResource;

                        if (isFrozen == false)
                        {
                            _indexFirstEmptyCell = i;
                            isFrozen = true;
                        }
                        continue;
                    }
                    else
                    {
                        if (isProgress == false)
                        {
                            _indexFirstEmptyCell = i;
                            isProgress = true;
                        }
                        continue;
                    }
                }

                // A cell that is neither empty nor producing puts its two items on icons 1 and 2;
                // with several such cells, the last one's items stay shown.
                string icon1 = data.Cells[i].Cell.Item1;
                string icon2 = data.Cells[i].Cell.Item2;

                if (SetSubIcons(_icons[1], icon1) == false)
                    removeds.Add(ResourceNamesService.COMMON_FIELD);
                if (SetSubIcons(_icons[2], icon2) == false)
                    removeds.Add(ResourceNamesService.COMMON_FIELD);
            }

            // For example, two entries light fields 0 and 1 with the common icon and turn off
            // fields 2 onward; an inactive field stops the lighting early.
            for(int i = 0; i < removeds.Count && i < _fields.Length; i++)
            {
                if (_fields[i].gameObject.activeSelf == false)
                    break;

                _fields[i].SetIcon(removeds[i]);
            }

            for (int i = removeds.Count; i < _fields.Length; i++)
                _fields[i].Off();

            _masterTime = data.GetMinimusSeconds();

            if (_masterTime < 0)
                return false;

            return true;
        }

        private void SetFirstCellEmpty()
        {
            if (_fields[0].gameObject.activeSelf == false)
                return;

            _indexFirstEmptyCell = 0;
            _fields[0].SetIcon(ResourceNamesService.COMMON_FIELD);
        }

        public override void SetIcon(string iconName)
        {
            _icons[0].sprite = IconService.GetSprite(iconName);
        }
    }
}
