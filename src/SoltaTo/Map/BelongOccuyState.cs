/*
 * Holds a MapBelong value and a MapOccupy value together in one settable holder, filled either by
 * the two-argument constructor or through the properties after using the empty constructor.
 */
using SoltaTo;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;
using SoltaTo.Entity;
using UnityEngine;

namespace SoltaTo.Map
{
    public class BelongOccuyState
    {
        public BelongOccuyState(MapBelong belong,MapOccupy occupy)
        {
            this.MapBelongState = belong;
            this.MapOccupyState = occupy;
        }

        public BelongOccuyState()
        {
        }
        
        public MapBelong MapBelongState { get; set; }

        public MapOccupy MapOccupyState { get; set; }
    }
}
