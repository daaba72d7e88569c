/*
 * Plain record of one level's id, name and unlock flag.
 */
using UnityEngine;

public class Level
{
    public string ID;
    public string Name;
    public bool UnLock;
}
