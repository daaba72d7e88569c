/*
 * Click handler that checks its assigned level's unlock flag.
 */
using UnityEngine;

public class LevelEvent : MonoBehaviour
{
    public Level level;
   
    public void OnClick()
    {
        if (level.UnLock == true)
        {
        }
    }

}
