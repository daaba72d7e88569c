/*
 * Plain record of one level's id, name and timed-challenge flag.
 */
using UnityEngine;

public class LevelTime 
{
    public string ID;
    public string Name;
    public bool TimeRequest;
}
