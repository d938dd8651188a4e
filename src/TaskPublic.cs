/*
 * Empty class with only a no-argument constructor, holding no state.
 */
using UnityEngine;

internal class TaskPublic 
{
    public TaskPublic()
    { 
        
    }
}
