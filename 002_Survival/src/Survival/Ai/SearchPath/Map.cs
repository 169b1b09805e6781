/*
 * Keeps a start cell, an end cell and the path between them on the grid from MapBase, and prints
 * path cells as "P" when the map is turned into text. Assigning Start recomputes the path with
 * FindPath, so End must hold a value first, or reading End.Value throws InvalidOperationException.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Zenject;

namespace Survival.Ai.SearchPath
{
    public class Map: MapBase
    {        	
    	private List<Vector2Int> _path;

        private Vector2Int? _end;

        private Vector2Int? _start;

        public List<Vector2Int> Path
        {
            get => _path;

            set { _path = value;}
        }

        public Vector2Int? End
        {
            get => _end;

            set { _end = value; }
        }

        public Vector2Int? Start
        {
            set
            {
                _start = value;
                _path = FindPath(_start.Value, End.Value);
            }
            get => _start;
        }    

        protected override string NodeToString(Vector2Int point)
        {
            // A cell on the current path prints as "P"; any other cell falls back to the base
            // rendering, so the path must be set before printing.
            if (_path.Exists(p => p.Equals(point)))
            {
                return "P";
            }
            
            return base.NodeToString(point);
        }
    }

}
