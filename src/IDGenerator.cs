/*
 * Hands out increasing uint IDs from zero until Reset restarts them.
 */
using UnityEngine;

public class IDGenerator : Singleton<IDGenerator>
{
    protected uint id;

    public IDGenerator()
    {

    }

    public void Reset()
    {
        id = 0;
    }

    public uint NewID()
    {
        return id++;
    }
}
